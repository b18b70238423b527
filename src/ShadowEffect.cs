/*
 * Kills its character when combat ends, after unsubscribing, so the kill happens once.
 */
using UnityEngine;

public class ShadowEffect
{
    private CombatCharacter _character;

    public ShadowEffect(CombatCharacter character)
    {
        _character = character;
        _character.CombatEndedEvent += CombatEnded;
    }

    private void CombatEnded()
    {
        _character.CombatEndedEvent -= CombatEnded;
        _character.Kill();
    }
}
