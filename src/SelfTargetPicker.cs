/*
 * A target picker that always picks its own owner, and reports back immediately.
 */
using System.Collections.Generic;

public class SelfTargetPicker : ITargetPicker
{
    private CombatCharacter _self;

    public SelfTargetPicker(CombatCharacter self)
    {
        _self = self;
    }

    public List<CombatCharacter> Targets { get; protected set; }

    public void BeginPicking(List<CombatCharacter> allies, List<CombatCharacter> enemies, CombatCharacter picker, SingleTargetPickerSpace.FinishedPickingTarget finishedPickingCallback)
    {
        // A new list on every call, so an earlier result is not changed.
        Targets = new List<CombatCharacter>();
        Targets.Add(_self);
        // The callback fires within BeginPicking, before it returns, because no player input is
        // waited for.
        finishedPickingCallback();
    }

    public void ConfirmPick(List<CombatCharacter> allies, List<CombatCharacter> enemies)
    {

    }
}
