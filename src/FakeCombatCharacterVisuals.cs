/*
 * An ICombatCharacterVisuals that draws nothing. Every update call is a no-op, the position is
 * always Vector3.zero, there is no GameObject, and DiedEvent is never raised by this class.
 */
using UnityEngine;

public class FakeCombatCharacterVisuals : ICombatCharacterVisuals
{
    public event DiedDelegate DiedEvent;

    public void SetupAsAttacker(CombatCharacter combatCharacter, bool inBackRow, ICombatVisuals visuals)
    {
    }

    public void SetupAsDefender(CombatCharacter combatCharacter, bool inBackRow, ICombatVisuals visuals)
    {
    }

    public Vector3 GetPosition()
    {
        return Vector3.zero;
    }

    public void SetPosition(Vector3 position)
    {
    }

    public void UpdateHP(int hp, int maxHP)
    {
    }

    public void UpdateStrength(int strength)
    {
    }

    public void Heal(int health)
    {
    }

    public void UpdateBlock(int block)
    {
    }

    public void Die()
    {
    }

    public void HPDamage(int damage)
    {
    }

    public void BlockDamage(int damage)
    {
    }

    public GameObject GetGameObject()
    {
        // Callers that need a real object get null here.
        return null;
    }

    public void CombatEnded() { }

    public void CombatTurnEnded() { }
}
