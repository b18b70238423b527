/*
 * The contract of picking a character's action for its turn, and the base of the pickers that
 * choose by themselves: it narrows the actions to the affordable ones that pass ActionFilter.
 */
using System.Collections.Generic;

public static class ActionPickerSpace
{
    public delegate void CombatActionPicked(ICombatAction action);
}

public interface IActionPicker
{
    void BeginPickingAction(List<ICombatAction> actions, List<CombatCharacter> allies, List<CombatCharacter> enemies,
        ActionPickerSpace.CombatActionPicked combatAction, bool requiresRanged, CombatCharacter owner);
    void BeginCombat();
    void EndCombat();
    void EndTurn();
}

public abstract class ActionPicker : IActionPicker
{
    protected ActionPickerSpace.CombatActionPicked _pickedCallback;

    public void BeginPickingAction(List<ICombatAction> actions, List<CombatCharacter> allies, List<CombatCharacter> enemies,
        ActionPickerSpace.CombatActionPicked combatAction, bool requiresRanged, CombatCharacter owner)
    {
        _pickedCallback = combatAction;
        PickFromReasonableActions(ActionFilter.FilterActions(actions, requiresRanged), allies, enemies);
    }

    protected abstract void PickFromReasonableActions(List<ICombatAction> reasonableActions, List<CombatCharacter> allies, List<CombatCharacter> enemies);

    public void BeginCombat() { }

    public void EndCombat() { }

    public void EndTurn() { }
}

public static class ActionFilter
{
    /// <summary>
    /// A new list of the actions that can be afforded and, when ranged is required, are ranged.
    /// </summary>
    public static List<ICombatAction> FilterActions(List<ICombatAction> actions, bool requiresRanged)
    {
        return actions.FindAll((action) => action.CanAfford() && (!requiresRanged || action.IsRanged()));
    }
}
