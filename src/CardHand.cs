/*
 * The player's cards. Each action has one card in the hand, named "Card:" and the action's name,
 * shown active or inactive as it was last added. Clicking an active card picks its action into the
 * combo (ActionPickedEvent), where a card named "Combo:" and the name stands; clicking that returns
 * it (ActionReturnedEvent). No card can be picked while the hand is deactivated or forced inactive.
 */
using System;
using System.Collections.Generic;
using GameAction;
using UnityEngine;

public class CardHand : MonoBehaviour
{
    public float _cardWidth = 40f;
    public float _comboY = 60f;

    public event Action<IAction> ActionPickedEvent = delegate { };
    public event Action<IAction> ActionReturnedEvent = delegate { };

    private Dictionary<IAction, Card> _cards = new Dictionary<IAction, Card>();
    private List<Card> _comboCards = new List<Card>();
    private bool _deactivated;
    private bool _forcedInactive;

    public void AddActiveAction(IAction action)
    {
        GetCard(action).SetActive(true);
    }

    public void AddInactiveAction(IAction action)
    {
        GetCard(action).SetActive(false);
    }

    private Card GetCard(IAction action)
    {
        if (!_cards.TryGetValue(action, out Card card))
        {
            card = CreateCard("Card:", action);
            _cards.Add(action, card);
        }
        return card;
    }

    private Card CreateCard(string prefix, IAction action)
    {
        GameObject go = new GameObject(prefix + action.Name);
        go.transform.parent = transform;
        go.AddComponent<TextMesh>().text = action.Name;
        Card card = go.AddComponent<Card>();
        card.Init(this, action);
        return card;
    }

    public void FinishAddingCards()
    {
        int i = 0;
        foreach (Card card in _cards.Values)
        {
            card.transform.position = transform.position + new Vector3(_cardWidth * i++, 0f, 0f);
        }
        for (i = 0; i < _comboCards.Count; i++)
        {
            _comboCards[i].transform.position = transform.position + new Vector3(_cardWidth * i, _comboY, 0f);
        }
    }

    public void CardClicked(Card card)
    {
        if (_deactivated || _forcedInactive)
        {
            return;
        }
        if (_comboCards.Remove(card))
        {
            Destroy(card.gameObject);
            ActionReturnedEvent(card.Action);
        }
        else if (card.IsActive)
        {
            _comboCards.Add(CreateCard("Combo:", card.Action));
            ActionPickedEvent(card.Action);
        }
    }

    public void PickingBegan()
    {
        _deactivated = false;
    }

    public void ShowHand()
    {
        gameObject.SetActive(true);
    }

    public void ReactivateAvailableCards()
    {
        _deactivated = false;
    }

    public void DeactivateCards()
    {
        _deactivated = true;
    }

    public void ClearComboCards()
    {
        foreach (Card card in _comboCards)
        {
            Destroy(card.gameObject);
        }
        _comboCards.Clear();
    }

    public void ForceInactive()
    {
        _forcedInactive = true;
    }

    public void StopForcingInactive()
    {
        _forcedInactive = false;
    }
}

/// <summary>
/// One card: its action's name in a TextMesh, white when active and grey when not.
/// </summary>
public class Card : MonoBehaviour
{
    private CardHand _hand;

    public IAction Action { get; private set; }
    public bool IsActive { get; private set; }

    public void Init(CardHand hand, IAction action)
    {
        _hand = hand;
        Action = action;
    }

    public void SetActive(bool active)
    {
        IsActive = active;
        GetComponent<TextMesh>().color = active ? Color.white : new Color(0.5f, 0.5f, 0.5f, 1f);
    }

    void OnMouseDown()
    {
        _hand.CardClicked(this);
    }
}
