/// <summary>
/// Heals the character by 1 at the start of each of its turns for as long as this effect exists.
/// </summary>
public class HolyKnightEffect
{
    private CombatCharacter holyKnight;
    
    public HolyKnightEffect(CombatCharacter character)
    {
        character.BeginTurnEvent += BeginTurn;
        holyKnight = character;
    }

    private void BeginTurn()
    {
        holyKnight.Heal(1);
    }
	
}
