/*
 * Puts one choice, chosen uniformly at random, into the first slot of Targets.
 */
using System.Collections.Generic;

public class RandomSingleTargetPicker : SingleTargetPicker
{
    public RandomSingleTargetPicker(ITargetFilter filter)
        : base(filter)
    { }

    protected virtual void SelectFromChoices(List<CombatCharacter> choices)
    {
        Targets[0] = choices[UnityEngine.Random.Range(0, choices.Count)];
    }
}
