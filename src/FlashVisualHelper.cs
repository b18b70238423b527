/*
 * Shows an on-screen prompt while the player picks two actions in a row. BeginChoosingFirstAction,
 * BeginChoosingSecondAction and FinishChoosingActions move the state between first, second and
 * off. OnGUI draws a labelled box each frame unless the state is off.
 */
using UnityEngine;

// This is specifically for Flash behavior.
public class FlashVisualHelper : MonoBehaviour, IPerformTwoActionsVisuals
{
    private enum State
    {
        Off,
        ChoosingFirst,
        ChoosingSecond
    };

    public float _y = 40f;
    public float _width = 100f;
    public float _height = 30f;
    
    /// <summary>
    /// Starts at Off, the enum's default, so nothing is drawn until BeginChoosingFirstAction is
    /// called.
    /// </summary>
    private State currentState;

    public void BeginChoosingFirstAction()
    {
        currentState = State.ChoosingFirst;
    }

    public void BeginChoosingSecondAction()
    {
        currentState = State.ChoosingSecond;
    }

    public void FinishChoosingActions()
    {
        currentState = State.Off;
    }

    private void OnGUI()
    {
        if (currentState == State.Off)
        {
            return;
        }

        string message = "Pick First Action";
        if (currentState == State.ChoosingSecond)
        {
            message = "Pick Second Action";
        }

        // The box is centred horizontally. For example, on an 800-pixel-wide screen with _width
        // 100, it starts at x = 350 and y = _y.
        GUI.Box(new Rect(Screen.width / 2 - _width / 2f, _y, _width, _height), message);
    }
}
