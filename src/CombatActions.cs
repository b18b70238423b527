/*
 * The contracts of combat actions: what the combat runs (ICombatAction), what a card shows and
 * unlocks (GameAction.IAction), and the callbacks they report through.
 */
using System.Collections.Generic;
using UnityEngine;

public delegate void ActionExecutedDelegate();

public static class CombatActionSpace
{
    public delegate void FinishedPreparingToExecute();
    public delegate void FinishedExecuting();
}

public interface ICombatAction
{
    void PrepareForExecute(List<CombatCharacter> allies, List<CombatCharacter> enemies, CombatActionSpace.FinishedPreparingToExecute callback);
    void Execute(List<CombatCharacter> allies, List<CombatCharacter> enemies, CombatActionSpace.FinishedExecuting callback);
    bool CanAfford();
    bool IsRanged();
    bool RequiresFocus();
    void SetOwnerVisuals(ICombatCharacterVisuals visuals);
}

namespace GameAction
{
    public interface IAction
    {
        string Name { get; }
        void MakeActionUseable(CombatCharacter character, IWorldSpellPicker spellPicker, ICombatSpellPicker cSpellPicker);
        void MakeActionUseable(CombatCharacter character, IWorldSpellPicker spellPicker, ICombatSpellPicker cSpellPicker, Vector3 startPosition);
    }
}

/// <summary>
/// Pays for an action and gives the payment back.
/// </summary>
public interface IActionPurchaser
{
    bool CanAfford();
    void Purchase();
    void Unpurchase();
}

public interface IWorldSpellPicker
{
}

/// <summary>
/// Where a combat action is made available to be picked in combat.
/// </summary>
public interface ICombatSpellPicker
{
    void AddAction(ICombatAction action);
}

public static class ActionActivator
{
    public static void MakeCombatActionUseable(CombatCharacter character, ICombatSpellPicker cSpellPicker, ICombatAction action)
    {
        cSpellPicker.AddAction(action);
    }

    public static void MakeCombatActionUseable(CombatCharacter character, ICombatSpellPicker cSpellPicker, ICombatAction action, Vector3 startPosition)
    {
        MakeCombatActionUseable(character, cSpellPicker, action);
    }
}
