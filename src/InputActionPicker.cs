/*
 * Drives the player's action choice in combat through the card hand. Init wires the end-turn
 * button, the card hand's pick and return events, and the mana-change events. BeginPickingAction
 * stores the available actions and starts a fresh MultiActionCombatAction for the turn. Each card
 * picked or returned adds the action to that bundle or removes it, and the hand is redrawn:
 * actions that pass the ranged filter and the focus rule are active, and the rest are inactive.
 * Pressing end turn hands the bundle to the stored callback, then raises the turn-execute event.
 * Cards only refresh between BeginCombat and EndCombat.
 */
using System.Collections.Generic;
using GameAction;
using System;
using UnityEngine;

public class InputActionPicker : MonoBehaviour, IActionPicker, ICombatSpellPicker
{
    public Rect _initialButton = new Rect(50, 50, 100, 50);
    public int _buttonYMoveDownBy = 50;

    private List<ICombatAction> _combatActions = new List<ICombatAction>();
    private ActionPickerSpace.CombatActionPicked _callback;
    private CardHand _cardHand;
    private Tab _combatCardsTab;
    private Tab _worldCardsTab;
    private SimpleButton _endTurnButton;
    /// <summary>
    /// Copied from BeginPickingAction and passed to ActionFilter each time the hand is refreshed.
    /// </summary>
    private bool _requiresRanged;
    private bool _inCombat;
    private MultiActionCombatAction _multiCombatAction;
    /// <summary>
    /// Set while a picked action needs focus, so at most one focus action can be chosen per turn.
    /// It is cleared at each BeginPickingAction and when that card is returned.
    /// </summary>
    private bool _focusUsed;

    private List<ICombatAction> _actions;

    public void Init(CardHand cardHand, 
        Tab combatCardsTab, 
        Tab worldCardsTab, 
        SimpleButton endTurnButton,
        SorcererManaSystem manaSystem)
    {
        SetupEndTurnButton(endTurnButton);
       
        _combatCardsTab = combatCardsTab;
        _worldCardsTab = worldCardsTab;
        SetupCardHand(cardHand);

        // A change in fire, earth or water mana redraws the hand, so affordability shown on the
        // cards follows the current mana.
        manaSystem.FireManaChangedEvent += delegate
        {
            AddActions();
        };

        manaSystem.EarthManaChangedEvent += delegate
        {
            AddActions();
        };

        manaSystem.WaterManaChangedEvent += delegate
        {
            AddActions();
        };
    }

    private void SetupEndTurnButton(SimpleButton endTurnButton)
    {
        _endTurnButton = endTurnButton;
        // Hidden until BeginPickingAction, so the turn cannot be ended before there is a bundle
        // and a callback.
        _endTurnButton.gameObject.SetActive(false);
        _endTurnButton._mouseDownEvent += EndTurnHit;
    }

    private void SetupCardHand(CardHand cardHand)
    {
        _cardHand = cardHand;
        _cardHand.ActionPickedEvent += ChooseCombatAction;
        _cardHand.ActionReturnedEvent += UnchooseCombatAction;
    }

    private void EndTurnHit()
    {
        // The bundle is handed to the callback before ExecuteTurnClickedEvent fires, and that
        // event also triggers cleanup in open target pickers.
        SFXAudioManager.Instance.PlayClick();
        FinishPicking();
        WorldEventsManager.CallExecuteTurnClickedEvent();
    }

    public void BeginPickingAction(List<ICombatAction> actions, List<CombatCharacter> allies, List<CombatCharacter> enemies,
        ActionPickerSpace.CombatActionPicked combatAction, bool requiresRanged, CombatCharacter owner)
    {
        _callback = combatAction;
        _requiresRanged = requiresRanged;
        _actions = actions;
        // Reset before AddActions, so focus actions are offered again at the start of every turn.
        _focusUsed = false;
        
        AddActions();

        _cardHand.FinishAddingCards();
        _endTurnButton.gameObject.SetActive(true);
        // A new bundle each turn, holding this turn's allies and enemies, which its nested actions
        // are prepared against.
        _multiCombatAction = new MultiActionCombatAction(owner, allies, enemies); 
        _cardHand.PickingBegan();
    }

    private void AddActions()
    {
        // Skips redraws caused by mana events before the first BeginPickingAction or outside
        // combat.
        if (_actions == null || !_inCombat)
        {
            return;
        }

        _combatActions = ActionFilter.FilterActions(_actions, _requiresRanged);

        if (_focusUsed)
        {
            // Once a focus action is picked, the other focus actions move from active to inactive
            // on the next redraw.
            _combatActions.RemoveAll((action) => action.RequiresFocus());
        }

        AddActiveActionsToCardHand();
        AddInactiveActionsToCardHand(_actions);
    }

    private void AddActiveActionsToCardHand()
    {
        foreach (ICombatAction action in _combatActions)
        {
            _cardHand.AddActiveAction((IAction)action);
        }
    }

    private void AddInactiveActionsToCardHand(List<ICombatAction> actions)
    {
        List<ICombatAction> inactiveActions = new List<ICombatAction>(actions);
        // Inactive actions are all stored actions minus the active ones. For example, with actions
        // A, B and C where only A passes the filters, B and C are added as inactive.
        inactiveActions.RemoveAll((action) => _combatActions.Contains(action) );
        foreach (ICombatAction action in inactiveActions)
        {
            _cardHand.AddInactiveAction((IAction)action);
        }
    }

    private void ChooseCombatAction(IAction action)
    {
        if ((action as ICombatAction).RequiresFocus())
        {
            _focusUsed = true;
        }

        // Redrawing right after the focus flag is set greys out the other focus cards before the
        // picked action is prepared.
        AddActions();

        // Preparing the action can wait on player input, such as choosing a target. FinishedAdding
        // runs only when that preparation reports back.
        _multiCombatAction.AddAction(action as ICombatAction, FinishedAdding);
    }

    private void UnchooseCombatAction(IAction action)
    {
        if ((action as ICombatAction).RequiresFocus())
        {
            _focusUsed = false;
        }

        _multiCombatAction.RemoveAction(action as ICombatAction);
        // A removal needs no preparation, so the redraw happens at once.
        FinishedAdding();
    }

    private void FinishedAdding()
    {
        AddActions();
        _cardHand.FinishAddingCards();
    }

    private void FinishPicking()
    {
        _endTurnButton.gameObject.SetActive(false);
        _callback(_multiCombatAction);
    }

    public void BeginCombat()
    {
        _inCombat = true;
        _combatCardsTab.SetActive();
        _cardHand.ShowHand();
        // Switches to the combat cards tab and shows the hand. EndCombat undoes this with the
        // world cards tab.
        _cardHand.ReactivateAvailableCards();
    }

    public void EndCombat()
    {
        _inCombat = false;
        _worldCardsTab.SetActive();
        _cardHand.DeactivateCards();
    }

    public void EndTurn()
    {
        _cardHand.ClearComboCards();
    }

    public void AddAction(ICombatAction action)
    {
        // Adds the card as active, then deactivates the hand's cards.
        _cardHand.AddActiveAction((IAction)action);
        _cardHand.FinishAddingCards();
        _cardHand.DeactivateCards();
    }
}
