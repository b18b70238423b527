/*
 * Gives a character extra block and strength once, at the start of its second turn after the
 * effect is made.
 */
using UnityEngine;

public class PhoenixEffect
{
    private CombatCharacter _phoenix;
    private int _blockToAdd;
    private int _strengthToAdd;
    private int _curTurn;

    public PhoenixEffect(CombatCharacter character, int blockToAdd, int strengthToAdd)
    {
        character.BeginTurnEvent += BeginTurn;
        _phoenix = character;
        _blockToAdd = blockToAdd;
        _strengthToAdd = strengthToAdd;
    }

    private void BeginTurn()
    {
        // _curTurn starts at 0, so the first BeginTurn only counts. The second applies the bonus,
        // and later turns do nothing. The added strength is never removed here.
        if (_curTurn == 1)
        {
            _phoenix.AddBlock(_blockToAdd);
            _phoenix.Strength += _strengthToAdd;
        }
        _curTurn++;
    }
}
