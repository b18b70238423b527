/// <summary>
/// A damage action whose damage is computed when the action is performed, not when it is built. The
/// constructor passes a placeholder of 1, and PerformAction sets the damage to the SoulEater's
/// souls plus one before the base damages each target.
/// </summary>
public class DamageBasedOnSoulsAction : DamageTargetsAction
{
    private SoulEater _soulEater;

    public DamageBasedOnSoulsAction(ITargetPicker targetPicker,
        ITargetedCombatAnimation combatAnimation,
        IActionPurchaser actionPurchaser,
        CombatCharacter owner,
        bool isRanged,
        bool isFirstStrike,
        string name,
        string description,
        SoulEater soulEater)
        : base(1, targetPicker, combatAnimation, actionPurchaser, owner, isRanged, isFirstStrike, name, description)
    {
        _soulEater = soulEater;
    }

    public override string UpdateDescription(string description)
    {
        // Shows the Damage value from the last PerformAction, or 1 before the action has ever been
        // performed.
        return description.Replace("[Damage]", Damage.ToString());
    }

    protected override void PerformAction(AnimatedCombatAction.PerformActionCallback callback)
    {
        // For example, 3 souls deals 4 damage to each target, and 0 souls deals 1.
        Damage = _soulEater.Souls + 1;
        base.PerformAction(callback);
    }
}
