/*
 * The base of the actions that pick targets, play an animation on them and then take effect.
 * PrepareForExecute pays through the purchaser and lets the target picker pick. Execute plays the
 * animation on the targets; when it finishes, PerformAction takes effect and reports back.
 */
using System.Collections.Generic;
using GameAction;
using UnityEngine;

/// <summary>
/// Couples three collaborators: the purchaser pays, the target picker fills Targets, and the
/// animation plays before the subclass's PerformAction applies the effect. PrepareForExecute has to
/// report back before Execute is called, because Execute reads Targets from the picker. The
/// combat's FinishedExecuting callback only fires at the end of this whole chain.
/// </summary>
public abstract class AnimatedCombatAction : IAction, ICombatAction
{
    public delegate void PerformActionCallback();

    protected ITargetedCombatAnimation _combatAnimation;
    private ITargetPicker _targetPicker;
    private IActionPurchaser _actionPurchaser;
    private CombatCharacter _owner;
    private bool _isRanged;
    private bool _isFirstStrike;
    /// <summary>
    /// Stays false until SetRequiresFocus is called, which CombatStarter does for Growth.
    /// </summary>
    private bool _requiresFocus;

    protected AnimatedCombatAction(ITargetPicker targetPicker, ITargetedCombatAnimation combatAnimation, IActionPurchaser actionPurchaser, CombatCharacter owner, bool isRanged, bool isFirstStrike, string name, string description)
    {
        _targetPicker = targetPicker;
        _combatAnimation = combatAnimation;
        _actionPurchaser = actionPurchaser;
        _owner = owner;
        _isRanged = isRanged;
        _isFirstStrike = isFirstStrike;
        Name = name;
    }

    public string Name { get; private set; }

    /// <summary>
    /// Reads the picker's current list on every access, so it holds this action's targets only
    /// after picking has finished.
    /// </summary>
    public List<CombatCharacter> Targets
    {
        get { return _targetPicker.Targets; }
    }

    public void PrepareForExecute(List<CombatCharacter> allies, List<CombatCharacter> enemies, CombatActionSpace.FinishedPreparingToExecute callback)
    {
        // Payment is taken before targets are picked, so the cost is already spent while the
        // player is choosing; Unpurchase is how it is returned.
        _actionPurchaser.Purchase();
        _targetPicker.BeginPicking(allies, enemies, _owner, () => callback());
    }

    public virtual void Execute(List<CombatCharacter> allies, List<CombatCharacter> enemies, CombatActionSpace.FinishedExecuting callback)
    {
        _combatAnimation.PrepareAnimation(Targets);
        // The effect waits for the animation to end, and the caller's callback waits for
        // PerformAction to report back.
        _combatAnimation.BeginAnimation(() => PerformAction(() => callback()));
    }

    /// <summary>
    /// An override must invoke the callback, or CombatStarter's turn never reaches EndTurn.
    /// </summary>
    protected abstract void PerformAction(PerformActionCallback callback);

    public bool CanAfford()
    {
        return _actionPurchaser.CanAfford();
    }

    public void Unpurchase()
    {
        _actionPurchaser.Unpurchase();
    }

    /// <summary>
    /// By default the description is returned unchanged.
    /// </summary>
    public virtual string UpdateDescription(string description)
    {
        return description;
    }

    public bool IsRanged() { return _isRanged; }

    public bool RequiresFocus() { return _requiresFocus; }

    public void SetRequiresFocus() { _requiresFocus = true; }

    public void SetOwnerVisuals(ICombatCharacterVisuals visuals) { }

    /// <summary>
    /// Both overloads only add this action to cSpellPicker; the other arguments are not used here.
    /// </summary>
    public void MakeActionUseable(CombatCharacter character, IWorldSpellPicker spellPicker, ICombatSpellPicker cSpellPicker)
    {
        ActionActivator.MakeCombatActionUseable(character, cSpellPicker, this);
    }

    public void MakeActionUseable(CombatCharacter character, IWorldSpellPicker spellPicker, ICombatSpellPicker cSpellPicker, Vector3 startPosition)
    {
        ActionActivator.MakeCombatActionUseable(character, cSpellPicker, this, startPosition);
    }
}
