/// <summary>
/// Adds strength and block to a character at once. After a set number of its turns, or when combat
/// ends, it takes back the added strength. The block is not taken back.
/// </summary>
public class GrowthEffect
{
    private int _duration;
    private int _extraStrength;
    private CombatCharacter _combatCharacter;
    /// <summary>
    /// Guards Finish. After the turn count runs out, CombatEnded stays subscribed, and without the
    /// flag it would remove the strength a second time.
    /// </summary>
    private bool _didFinish;

    public GrowthEffect(CombatCharacter combatCharacter, int extraStrength, int block, int duration)
    {
        _extraStrength = extraStrength;
        _combatCharacter = combatCharacter;
        // For example, strength 3 with extraStrength 2 becomes 5, and Finish brings it back down
        // by 2.
        combatCharacter.Strength += extraStrength;
        combatCharacter.AddBlock(block);
        _duration = duration;
        combatCharacter.BeginTurnEvent += TurnBegan;
        combatCharacter.CombatEndedEvent += CombatEnded;
    }

    private void CombatEnded()
    {
        Finish();
    }

    private void TurnBegan()
    {
        _duration--;
        if (_duration <= 0)
        {
            Finish();
        }
    }

    private void Finish()
    {
        if (_didFinish)
        {
            return;
        }

        _combatCharacter.Strength -= _extraStrength;
        _combatCharacter.BeginTurnEvent -= TurnBegan;

        _didFinish = true;
    }
}
