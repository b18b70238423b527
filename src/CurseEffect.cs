/// <summary>
/// Doubles every damage value passed through the character's ModifyDamageEvent for a set number of
/// its turns, then unhooks both of its handlers.
/// </summary>
public class CurseEffect
{
    private CombatCharacter _character;
    private int _duration;

    public CurseEffect(CombatCharacter character, int duration)
    {
        _character = character;
        _character.ModifyDamageEvent += ModifyDamage;
        _character.BeginTurnEvent += BeginTurn;
        _duration = duration;
    }

    private void ModifyDamage(ref int damage)
    {
        damage = damage * 2;
    }

    private void BeginTurn()
    {
        // For example, with a duration of 2 the doubling ends at the second BeginTurn. A duration
        // of 0 or less ends it at the first.
        _duration--;
        if (_duration <= 0)
        {
            _character.ModifyDamageEvent -= ModifyDamage;
            _character.BeginTurnEvent -= BeginTurn;
        }
    }
}
