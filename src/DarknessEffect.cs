/// <summary>
/// Watches for damage to one character. When a single hit is at least as large as that character's
/// HP, as read inside the handler, every character in its formation gains 2 block and an animation
/// plays. For example, at 5 HP a hit of 3 does nothing, while a hit of 5 or more triggers the
/// block. The handler stays subscribed, so it can trigger again.
/// </summary>
public class DarknessEffect
{
    private ICombatAnimation _animation;
    private CombatFormation _formation;
    private CombatCharacter _character;

    public DarknessEffect(CombatCharacter character, CombatFormation formation, ICombatAnimation animation)
    {
        _formation = formation;
        _character = character;
        _character.DamagedEvent += Damaged;
        _animation = animation;
    }

    private void Damaged(int damage)
    {
        if (damage < _character.HP)
        {
            return;
        }

        foreach (CombatCharacter character in _formation.Characters)
        {
            character.AddBlock(2);
        }

        _animation.BeginAnimation(() => { });
    }
	
}
