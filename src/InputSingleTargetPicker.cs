/*
 * A target picker that lets the player click one target. BeginPicking filters the allies and
 * enemies into choices and hands them to the UI TargetChooser. A click stores that character as
 * the only target and reports back. If a spell is picked or the turn is executed first,
 * ClickCleanup reports back with whatever targets exist, closes the chooser and unsubscribes.
 */
using System.Collections.Generic;

public class InputSingleTargetPicker : SingleTargetPicker
{
    private TargetChooser _uiTargetPicker;
    private SingleTargetPickerSpace.FinishedPickingTarget _finishedPickingCallback;

    public InputSingleTargetPicker(TargetChooser uiTargetPicker, ITargetFilter filter) : base(filter)
    {
        _uiTargetPicker = uiTargetPicker;
    }

    public override void BeginPicking(List<CombatCharacter> allies, List<CombatCharacter> enemies, CombatCharacter picker, SingleTargetPickerSpace.FinishedPickingTarget finishedPickingCallback)
    {
        List<CombatCharacter> choices = Filter.FilterTargetChoices(allies, enemies);
        _finishedPickingCallback = finishedPickingCallback;
        _uiTargetPicker.BeginPicking(choices, picker, FinishedUIPicking);
        // Targets is reset to empty, so if cleanup fires before any click, the callback sees no
        // targets.
        Targets = new List<CombatCharacter>();
        // Subscribed on every BeginPicking and removed in ClickCleanup, so cleanup runs at most
        // once for each subscription.
        WorldEventsManager.SpellPickedEvent += ClickCleanup;
        WorldEventsManager.ExecuteTurnClickedEvent += ClickCleanup;
    }

    private void FinishedUIPicking(CombatCharacter character)
    {
        SFXAudioManager.Instance.PlayClick();

        // A fresh one-element list on every click, so repeated clicks replace the target rather
        // than add to it.
        Targets = new List<CombatCharacter>();
        Targets.Add(character);
        _finishedPickingCallback();
    }

    private void ClickCleanup()
    {
        // After a click has already reported back, this callback fires a second time when cleanup
        // runs.
        _finishedPickingCallback();
      
        _uiTargetPicker.FinishTargetChooser();

        WorldEventsManager.SpellPickedEvent -= ClickCleanup;
        WorldEventsManager.ExecuteTurnClickedEvent -= ClickCleanup;
    }
}
