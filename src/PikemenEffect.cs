/*
 * Counterattacks whenever the character is attacked. The attacker takes fixed damage, "Counter"
 * text appears, the attack's animation is lengthened and the counter animation plays on the
 * attacker. It can unhook itself when combat ends.
 */
using System.Collections.Generic;

public class PikemenEffect
{
    private CombatTextDisplayFactory _combatTextDisplayFactory = new CombatTextDisplayFactory();
    private int _damage;
    private ITargetedCombatAnimation _counterAnimation;
    private bool _removeOnCombatEnded;
    private CombatCharacter _character;

    public PikemenEffect(CombatCharacter character, int damage, ITargetedCombatAnimation animation, bool removeOnCombatEnded)
    {
        _character = character;
        _character.AttackedEvent += AttackedBy;
        _character.CombatEndedEvent += CombatEnded;
        _damage = damage;
        _counterAnimation = animation;
        _removeOnCombatEnded = removeOnCombatEnded;
    }

    private void AttackedBy(CombatCharacter attacker, ITargetedCombatAnimation animation)
    {
        // Damage is applied at once, not at the end of the animation, and it does not depend on
        // how hard the attack hit.
        attacker.Damage(_damage);
        _combatTextDisplayFactory.CreateCombatTextDisplay("Counter", string.Empty, new UnityEngine.Color(0.5f, 0.5f, 1f, 1f));
        // Lengthens the incoming attack's animation by 0.9 seconds, which leaves time for the
        // counter to play.
        animation.IncreaseAnimationTime(.9f);
        List<CombatCharacter> targets = new List<CombatCharacter>();
        targets.Add(attacker);
        _counterAnimation.PrepareAnimation(targets);
        _counterAnimation.BeginAnimation(() => { });
    }

    private void CombatEnded()
    {
        // When removeOnCombatEnded is false, the counter stays active into later combats.
        if (_removeOnCombatEnded)
        {
            _character.AttackedEvent -= AttackedBy;
            _character.CombatEndedEvent -= CombatEnded;
        }
    }
}
