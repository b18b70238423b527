/*
 * Makes one choice, chosen uniformly at random, the only target.
 */
using System.Collections.Generic;

public class RandomSingleTargetPicker : SingleTargetPicker
{
    public RandomSingleTargetPicker(ITargetFilter filter)
        : base(filter)
    { }

    protected override void SelectFromChoices(List<CombatCharacter> choices)
    {
        Targets.Clear();
        Targets.Add(choices[UnityEngine.Random.Range(0, choices.Count)]);
    }
}
