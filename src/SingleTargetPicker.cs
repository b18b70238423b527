/*
 * Picks from the filtered choices and reports back at once. By itself it takes the first choice;
 * subclasses choose otherwise.
 */
using System.Collections.Generic;

public class SingleTargetPicker : ITargetPicker
{
    public SingleTargetPicker(ITargetFilter filter)
    {
        Filter = filter;
        Targets = new List<CombatCharacter>();
    }

    public ITargetFilter Filter { get; private set; }

    public List<CombatCharacter> Targets { get; protected set; }

    public virtual void BeginPicking(List<CombatCharacter> allies, List<CombatCharacter> enemies, CombatCharacter picker, SingleTargetPickerSpace.FinishedPickingTarget finishedPickingCallback)
    {
        SelectFromChoices(Filter.FilterTargetChoices(allies, enemies));
        finishedPickingCallback();
    }

    protected virtual void SelectFromChoices(List<CombatCharacter> choices)
    {
        Targets.Clear();
        if (choices.Count > 0)
        {
            Targets.Add(choices[0]);
        }
    }
}
