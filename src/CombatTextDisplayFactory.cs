/*
 * Makes floating combat text: a TextMesh object named "CombatText" showing the text (and the sub
 * text on a second line) in the given colour, faded out by FadeText.
 */
using UnityEngine;

public class CombatTextDisplayFactory
{
    public GameObject CreateCombatTextDisplay(string text, string subText, Color colour)
    {
        GameObject go = new GameObject("CombatText");
        TextMesh textMesh = go.AddComponent<TextMesh>();
        textMesh.text = string.IsNullOrEmpty(subText) ? text : text + "\n" + subText;
        textMesh.color = colour;
        go.AddComponent<FadeText>();
        return go;
    }
}
