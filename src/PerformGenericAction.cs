/*
 * An action whose effect is an arbitrary delegate. Targets are picked and animated by the base
 * class, but they are not passed to the delegate.
 */
using System;

public class PerformGenericAction : AnimatedCombatAction
{
    private Action _action;

    public PerformGenericAction(Action action, ITargetPicker targetPicker, ITargetedCombatAnimation combatAnimation, IActionPurchaser actionPurchaser, CombatCharacter owner, bool isRanged, bool isFirstStrike, string name, string description)
        : base(targetPicker, combatAnimation, actionPurchaser, owner, isRanged, isFirstStrike, name, description)
    {
        _action = action;
    }

    protected override void PerformAction(PerformActionCallback callback)
    {
        // The delegate runs before the callback, so its effects are in place when the action
        // reports completion.
        _action();
        callback();
    }
}
