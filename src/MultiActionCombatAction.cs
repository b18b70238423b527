/*
 * Bundles the actions the player picks during one turn. Each added action is prepared at once
 * against the allies and enemies given at construction. CanAfford holds only if every nested
 * action can be afforded. Execute raises ActionExecutedEvent, empties the bundle, raises
 * ActionFinishedExecutingEvent and invokes the callback. The bundle reports itself as ranged, not
 * first strike, not needing focus and a player action, with an empty name and description.
 */
using System.Collections.Generic;
using GameAction;
using System;
using UnityEngine;

public class MultiActionCombatAction : IAction, ICombatAction
{
    /// <summary>
    /// Nested actions in the order they were added. GetNestedActions exposes this same list.
    /// </summary>
    private List<ICombatAction> _actions = new List<ICombatAction>();

    private List<CombatCharacter> _allies;
    private List<CombatCharacter> _enemies;
    private CombatActionSpace.FinishedPreparingToExecute _prepareToExecuteCallback;
    private int _orderValue;
    private int _actionIndex;

    /// <summary>
    /// Both events start with an empty delegate, so raising them without subscribers does not
    /// throw.
    /// </summary>
    public event ActionExecutedDelegate ActionExecutedEvent = delegate { };
    public event Action ActionFinishedExecutingEvent = delegate { };

    public MultiActionCombatAction(CombatCharacter owner, List<CombatCharacter> allies, List<CombatCharacter> enemies)
    {
        _allies = allies;
        _enemies = enemies;
        Owner = owner;
    }

    public CombatCharacter Owner { get; private set; }
    public string Name
    {
        get { return string.Empty; }
    }

    public void AddAction(ICombatAction action, Action finishedAddingCallback)
    {
        _actions.Add(action);
        // Preparation starts when the action is added, not when the bundle runs. The wrapper
        // adapts the preparation callback to the caller's parameterless Action.
        action.PrepareForExecute(_allies, _enemies, delegate { finishedAddingCallback(); });
    }

    public void RemoveAction(ICombatAction action)
    {
        // Removes only the first matching entry. An action that was added twice stays in the list
        // once.
        _actions.Remove(action);
    }

    public void MakeActionUseable(CombatCharacter character, IWorldSpellPicker spellPicker, ICombatSpellPicker cSpellPicker)
    {
        ActionActivator.MakeCombatActionUseable(character, cSpellPicker, this);
    }

    public void MakeActionUseable(CombatCharacter character, 
        IWorldSpellPicker spellPicker,
        ICombatSpellPicker cSpellPicker,
        Vector3 startPosition)
    {
        ActionActivator.MakeCombatActionUseable(character, cSpellPicker, this, startPosition);
    }

    public bool CanAfford()
    {
        // An empty bundle counts as affordable, because the loop finds nothing to reject.
        foreach (ICombatAction action in _actions)
        {
            if (!action.CanAfford())
            {
                return false;
            }
        }
        return true;
    }

    public List<ICombatAction> GetNestedActions()
    {
        // Returns the live list, so changes the caller makes show up in the bundle.
        return _actions;
    }

    public void DelayActionExecution(float amount)
    {

    }

    public void PrepareForExecute(List<CombatCharacter> allies, List<CombatCharacter> enemies, CombatActionSpace.FinishedPreparingToExecute callback)
    {
        _actionIndex = -1;
        // Nested actions were already prepared in AddAction, so the callback runs immediately.
        callback();
    }

    public void Execute(List<CombatCharacter> allies, List<CombatCharacter> enemies, CombatActionSpace.FinishedExecuting callback)
    {
        ActionExecutedEvent();
        if (_orderValue < 0)
        {
            _orderValue = -1;
        }
        // The list is emptied before ActionFinishedExecutingEvent fires, so handlers see an empty
        // bundle.
        _actions.Clear();
        ActionFinishedExecutingEvent();
        callback();
    }

    public void SetOwnerVisuals(ICombatCharacterVisuals visuals)
    {
        foreach (ICombatAction action in _actions)
        {
            action.SetOwnerVisuals(visuals);
        }
    }

    public bool IsRanged()
    {
        return true;
    }

    public bool IsFirstStrike()
    {
        return false;
    }

    public string GetDescription()
    {
        return string.Empty;
    }

    public void SetOrderValue(int orderValue)
    {
        _orderValue = orderValue;
    }

    public string UpdateDescription(string description)
    {
        return description;
    }

    public void Unpurchase()
    {
    }

    public void SetRequiresFocus()
    {
    }

    public bool RequiresFocus()
    {
        return false;
    }

    public bool IsPlayerAction()
    {
        return true;
    }
}
