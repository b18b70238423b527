/// <summary>
/// An action that always targets only its owner, through a SelfTargetPicker. It is built as ranged
/// and not first strike, and when performed it adds a fixed amount to a ShadowManaSource.
/// </summary>
public class GainShadowManaCombatAction : AnimatedCombatAction
{
    private ShadowManaSource _manaSource;
    private int _amount;

    public GainShadowManaCombatAction(int amount,
        ITargetedCombatAnimation combatAnimation,
        IActionPurchaser actionPurchaser,
        CombatCharacter owner,
        ShadowManaSource manaSource,
        string name,
        string description)
        : base(new SelfTargetPicker(owner), combatAnimation, actionPurchaser, owner, true, false, name, description)
    {
        _amount = amount;
        _manaSource = manaSource;
    }

    protected override void PerformAction(PerformActionCallback callback)
    {
        // Mana is added before the callback, so code that runs after the action sees the new
        // total.
        _manaSource.GainMana(_amount);
        callback();
    }

}
