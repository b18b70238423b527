/*
 * The small clickable parts of the UI: a button that raises _mouseDownEvent, a callback that hands
 * over the clicked GameObject, a tab, and the world's events.
 */
using System;
using UnityEngine;

public class SimpleButton : MonoBehaviour
{
    public event Action _mouseDownEvent = delegate { };

    void OnMouseDown()
    {
        _mouseDownEvent();
    }
}

public class MouseClickCallback : MonoBehaviour
{
    private Action<GameObject> _mouseClicked = delegate { };

    public void RegisterToMouseClickedEvent(Action<GameObject> callback)
    {
        _mouseClicked += callback;
    }

    void OnMouseDown()
    {
        _mouseClicked(gameObject);
    }
}

/// <summary>
/// A tab shows its name on its TextMesh and is named "Tab:" and that name. A click activates it;
/// an active tab stands out by _activeOffset.
/// </summary>
public class Tab : MonoBehaviour
{
    public float _activeOffset = 5f;

    public event Action<Tab> TabActivatedEvent = delegate { };

    public float Offset { get; private set; }

    public void SetTabName(string tabName)
    {
        gameObject.name = "Tab:" + tabName;
        GetComponent<TextMesh>().text = tabName;
    }

    public void SetActive()
    {
        Offset = _activeOffset;
        TabActivatedEvent(this);
    }

    public void SetInactive()
    {
        Offset = 0f;
    }

    void OnMouseDown()
    {
        SetActive();
    }
}

public static class WorldEventsManager
{
    public static event Action SpellPickedEvent = delegate { };
    public static event Action ExecuteTurnClickedEvent = delegate { };

    public static void CallExecuteTurnClickedEvent()
    {
        ExecuteTurnClickedEvent();
    }
}

public static class VisualFactory
{
    /// <summary>
    /// A tinted object over the art, scale times its size, that moves with it.
    /// </summary>
    public static GameObject CreateHighlightForArt(GameObject art, Color colour, float scale)
    {
        GameObject highlight = new GameObject("Highlight");
        highlight.AddComponent<Renderer>().material.color = colour;
        highlight.transform.position = art.transform.position;
        highlight.transform.parent = art.transform;
        highlight.transform.localScale = new Vector3(scale, scale, 1f);
        return highlight;
    }
}
