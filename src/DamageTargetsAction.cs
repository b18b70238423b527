/*
 * Deals a fixed amount of damage to every picked target, then invokes the callback. When the
 * action's name is exactly "Attack", Execute also raises Attacked on each target after
 * base.Execute returns. That event is what lets reactive effects such as counterattacks respond.
 */
using System.Collections.Generic;

public class DamageTargetsAction : AnimatedCombatAction
{
    private string _name;
    private CombatCharacter _owner;
    
    public DamageTargetsAction(int damage, ITargetPicker targetPicker, ITargetedCombatAnimation combatAnimation, IActionPurchaser actionPurchaser, CombatCharacter owner, bool isRanged, bool isFirstStrike, string name, string description)
        : base(targetPicker, combatAnimation, actionPurchaser, owner, isRanged, isFirstStrike, name, description)
    {
        Damage = damage;
        _name = name;
        _owner = owner;
    }

    /// <summary>
    /// Public and settable, so subclasses can change it just before PerformAction.
    /// DamageBasedOnSoulsAction does this.
    /// </summary>
    public int Damage { get; set; }

    public override void Execute(List<CombatCharacter> allies, List<CombatCharacter> enemies, CombatActionSpace.FinishedExecuting callback)
    {
        base.Execute(allies, enemies, callback);
        CheckAttack();
    }

    protected virtual void CheckAttack()
    {
        // An exact, case-sensitive comparison with the name string. Renamed actions, or other
        // damage actions, do not raise Attacked.
        if (_name == "Attack")
        {
            foreach (CombatCharacter target in Targets)
            {
                target.Attacked(_owner, _combatAnimation);
            }
        }
    }

    protected override void PerformAction(AnimatedCombatAction.PerformActionCallback callback)
    {
        // Each target takes the full Damage, so a list holding the same character twice damages it
        // twice.
        foreach (CombatCharacter target in Targets)
        {
            target.Damage(Damage);
        }
        callback();
    }
	
}
