/// <summary>
/// Heals every picked target that is still alive by a fixed amount, then invokes the callback.
/// </summary>
public class HealTargetsAction : AnimatedCombatAction
{
    public int _health;

    public HealTargetsAction(int health, ITargetPicker targetPicker, ITargetedCombatAnimation combatAnimation, IActionPurchaser actionPurchaser, CombatCharacter owner, bool isRanged, bool isFirstStrike, string name, string description)
        : base(targetPicker, combatAnimation, actionPurchaser, owner, isRanged, isFirstStrike, name, description)
    {
        _health = health;
    }

    protected override void PerformAction(PerformActionCallback callback)
    {
        foreach (CombatCharacter target in Targets)
        {
            // Dead targets are skipped, so healing never touches a character that has already
            // died.
            if (!target.IsDead)
            {
                target.Heal(_health);
            }
        }
        callback();
    }
}
