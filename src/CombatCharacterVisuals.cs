/*
 * Draws a combatant: its HP, block and strength in TextMeshes. It takes its place in the battle
 * area through ICombatVisuals, and on Die gives the place back, hides itself and raises DiedEvent.
 */
using UnityEngine;

/// <summary>
/// Shows one combatant's numbers as text and remembers which side and row it was placed on. On
/// death, it can tell ICombatVisuals which slot to give back. The HP, block and strength calls come
/// from CombatCharacter, and Setup copies the starting values.
/// </summary>
public class CombatCharacterVisuals : MonoBehaviour, ICombatCharacterVisuals
{
    public TextMesh _hpText;
    public TextMesh _blockText;
    public TextMesh _strengthText;

    private ICombatVisuals _visuals;
    /// <summary>
    /// Decides whether Die reports AttackerDied or DefenderDied.
    /// </summary>
    private bool _isAttacker;
    private bool _inBackRow;

    public event DiedDelegate DiedEvent = delegate { };

    public void SetupAsAttacker(CombatCharacter combatCharacter, bool inBackRow, ICombatVisuals visuals)
    {
        Setup(combatCharacter, inBackRow, visuals, true);
        // The texts are filled in before the battle area places this object.
        visuals.SetupAsAttacker(this, inBackRow);
    }

    public void SetupAsDefender(CombatCharacter combatCharacter, bool inBackRow, ICombatVisuals visuals)
    {
        Setup(combatCharacter, inBackRow, visuals, false);
        visuals.SetupAsDefender(this, inBackRow);
    }

    private void Setup(CombatCharacter combatCharacter, bool inBackRow, ICombatVisuals visuals, bool isAttacker)
    {
        _visuals = visuals;
        _inBackRow = inBackRow;
        _isAttacker = isAttacker;
        UpdateHP(combatCharacter.HP, combatCharacter.MaxHP);
        UpdateBlock(combatCharacter.Block);
        UpdateStrength(combatCharacter.Strength);
    }

    public Vector3 GetPosition()
    {
        return transform.position;
    }

    public void SetPosition(Vector3 position)
    {
        transform.position = position;
    }

    public void UpdateHP(int hp, int maxHP)
    {
        // For example, 30 HP out of 30 shows as "30/30", which is the form Program prints.
        _hpText.text = hp + "/" + maxHP;
    }

    public void UpdateStrength(int strength)
    {
        _strengthText.text = strength.ToString();
    }

    public void UpdateBlock(int block)
    {
        _blockText.text = block.ToString();
    }

    /// <summary>
    /// Healing and damage amounts are ignored here; only the Update calls change the shown numbers.
    /// </summary>
    public void Heal(int health)
    {
    }

    public void HPDamage(int damage)
    {
    }

    public void BlockDamage(int damage)
    {
    }

    public void Die()
    {
        if (_isAttacker)
        {
            // The row remembered from setup is passed back so the right slot is freed.
            _visuals.AttackerDied(this, _inBackRow);
        }
        else
        {
            _visuals.DefenderDied(this, _inBackRow);
        }
        // Once inactive, the object can no longer be found by GameObject.Find, which
        // ExampleScene.Click uses.
        gameObject.SetActive(false);
        // Listeners hear of the death only after the place is freed and the object is hidden.
        DiedEvent();
    }

    public GameObject GetGameObject()
    {
        return gameObject;
    }

    public void CombatEnded() { }

    public void CombatTurnEnded() { }
}
