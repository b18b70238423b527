/*
 * Hands out the slots where combatants stand. Each side has a front and a back row; slots in a
 * row are _xOffset apart, running away from the middle, and the back row is _rowYOffset above.
 * A released slot is handed out again first.
 */
using System.Collections.Generic;
using UnityEngine;

public class UnitPlacer
{
    private GameObject _attackerPosition;
    private GameObject _defenderPosition;
    private float _xOffset;
    private float _rowYOffset;
    /// <summary>
    /// Index 0 is the front row and index 1 is the back row; a list index is the slot number, and a
    /// null entry is a released slot waiting to be reused.
    /// </summary>
    private List<CombatCharacterVisuals>[] _attackerRows = { new List<CombatCharacterVisuals>(), new List<CombatCharacterVisuals>() };
    private List<CombatCharacterVisuals>[] _defenderRows = { new List<CombatCharacterVisuals>(), new List<CombatCharacterVisuals>() };

    public UnitPlacer(GameObject attackerPosition, GameObject defenderPosition, float xOffset, float rowYOffset)
    {
        _attackerPosition = attackerPosition;
        _defenderPosition = defenderPosition;
        _xOffset = xOffset;
        _rowYOffset = rowYOffset;
    }

    public Vector3 GrabAttackerPosition(CombatCharacterVisuals character, bool inBackRow)
    {
        // Attackers step by -_xOffset and defenders by +_xOffset, so the two sides' rows run in
        // opposite x directions from their origins.
        return Grab(_attackerRows, _attackerPosition, -_xOffset, character, inBackRow);
    }

    public Vector3 GrabDefenderPosition(CombatCharacterVisuals character, bool inBackRow)
    {
        return Grab(_defenderRows, _defenderPosition, _xOffset, character, inBackRow);
    }

    public void ReleaseAttackerPosition(CombatCharacterVisuals character, bool inBackRow)
    {
        Release(_attackerRows[inBackRow ? 1 : 0], character);
    }

    public void ReleaseDefenderPosition(CombatCharacterVisuals character, bool inBackRow)
    {
        Release(_defenderRows[inBackRow ? 1 : 0], character);
    }

    private Vector3 Grab(List<CombatCharacterVisuals>[] rows, GameObject origin, float xStep, CombatCharacterVisuals character, bool inBackRow)
    {
        List<CombatCharacterVisuals> row = rows[inBackRow ? 1 : 0];
        // The lowest released slot is reused before the row grows; with slots 0, 1 and 2 taken and
        // slot 1 released, the next grab gets slot 1. A character grabbed twice takes two slots.
        int slot = row.IndexOf(null);
        if (slot < 0)
        {
            slot = row.Count;
            row.Add(character);
        }
        else
        {
            row[slot] = character;
        }
        // Example: xOffset 2, an attacker in the back row, slot 1 gives origin + (-2, _rowYOffset,
        // 0). The origin is read at grab time, and the result does not follow later moves.
        return origin.transform.position + new Vector3(xStep * slot, inBackRow ? _rowYOffset : 0f, 0f);
    }

    private void Release(List<CombatCharacterVisuals> row, CombatCharacterVisuals character)
    {
        // Clears only the first slot holding the character; a character not found in that row, for
        // example because the wrong row flag was passed, changes nothing. Released slots stay as
        // nulls, so the row never shrinks.
        int slot = row.IndexOf(character);
        if (slot >= 0)
        {
            row[slot] = null;
        }
    }
}
