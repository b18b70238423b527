/// <summary>
/// A damage action that first deals its damage through the base action. Then, only if at least one
/// target was picked, it calls the supplied delegate with the owner. The base PerformAction has
/// already invoked the finished callback before the delegate runs, so any effects of the delegate
/// happen after the action reports completion.
/// </summary>
public class DamageAndDoSomething : DamageTargetsAction
{
    public delegate void DoSomethingDelegate(CombatCharacter owner);

    private DoSomethingDelegate _somethingToDo;
    private CombatCharacter _owner;
    
    public DamageAndDoSomething(DoSomethingDelegate somethingToDo, int damage, 
        ITargetPicker targetPicker, 
        ITargetedCombatAnimation combatAnimation, 
        IActionPurchaser actionPurchaser, 
        CombatCharacter owner, 
        bool isRanged, bool isFirstStrike,
        string name,
        string description)
        : base(damage, targetPicker, combatAnimation, actionPurchaser, owner, isRanged, isFirstStrike, 
            name, description)
    {
        _somethingToDo = somethingToDo;
        _owner = owner;
    }

    protected override void PerformAction(AnimatedCombatAction.PerformActionCallback callback)
    {
        base.PerformAction(callback);

        if (Targets.Count > 0)
        {
            // With an empty Targets list the delegate is skipped.
            _somethingToDo(_owner);
        }
    }

}
