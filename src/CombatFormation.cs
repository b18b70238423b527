/// <summary>
/// One side of a combat.
/// </summary>
using System.Collections.Generic;

public class CombatFormation
{
    public CombatFormation(List<CombatCharacter> characters)
    {
        Characters = characters;
    }

    public List<CombatCharacter> Characters { get; private set; }
}
