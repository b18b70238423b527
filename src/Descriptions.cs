/*
 * Description tags: small text objects that explain a keyword on a card, and the save system's
 * unlock, and the prompts of picking two actions.
 */
using System.Collections.Generic;
using UnityEngine;

public class DescriptionVisuals : MonoBehaviour
{
    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}

public static class DescriptionManager
{
    private static readonly Dictionary<string, string> Descriptions = new Dictionary<string, string>
    {
        { "Ranged", "Ranged: can be used from the back row." },
        { "First Strike", "First Strike: acts before other actions." },
        { "Focus", "Focus: only one focus action a turn." },
    };

    /// <summary>
    /// A new tag object under parent showing the tag's description, or null for an unknown tag.
    /// </summary>
    public static DescriptionVisuals GetDescriptionTag(string tag, GameObject parent)
    {
        if (!Descriptions.TryGetValue(tag, out string description))
        {
            return null;
        }
        GameObject go = new GameObject("Tag:" + tag);
        go.transform.parent = parent.transform;
        go.AddComponent<TextMesh>().text = description;
        return go.AddComponent<DescriptionVisuals>();
    }
}

public interface IPerformTwoActionsVisuals
{
    void BeginChoosingFirstAction();
    void BeginChoosingSecondAction();
    void FinishChoosingActions();
}

/// <summary>
/// The saved game's unlocks, kept for this run of the game.
/// </summary>
public static class SaveSystem
{
    public static bool AllUnlocked { get; private set; }

    public static void UnlockAll()
    {
        AllUnlocked = true;
    }
}
