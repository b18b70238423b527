/*
 * Picks up to a set number of random targets from the filtered choices, either allowing repeats or
 * not.
 */
using System.Collections.Generic;

public class RandomMultiTargetPicker : SingleTargetPicker
{
    private int _numCharacters;
    private bool _uniqueTargets;

    public RandomMultiTargetPicker(ITargetFilter filter, int numCharacters, bool uniqueTargets) : base(filter)
    {
        _numCharacters = numCharacters;
        _uniqueTargets = uniqueTargets;
    }

    protected override void SelectFromChoices(List<CombatCharacter> choices)
    {
        PickTargets(choices);
    }

    private void PickTargets(List<CombatCharacter> characters)
    {
        Targets.Clear();
        for (int i = 0; i < _numCharacters; i++)
        {
            // When repeats are not allowed, choices can run out. For example, 3 picks from 2
            // choices gives 2 targets, while with repeats allowed it gives 3.
            if (characters.Count == 0)
            {
                break;
            }
            CombatCharacter character = characters[UnityEngine.Random.Range(0, characters.Count)];
            Targets.Add(character);
            if (_uniqueTargets)
            {
                // Removes the pick from the list the caller passed in, so that list shrinks as
                // targets are chosen.
                characters.Remove(character);
            }
        }
    }
}
