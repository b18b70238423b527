/*
 * Filters target choices in three steps: the subclass picks the starting pool, every rule must
 * allow a character, and back-row characters are left out while a front-row one remains.
 */
using System.Collections.Generic;

public abstract class BaseTargetFilter : ITargetFilter
{
    private ITargetFilterRule[] _targetFilterRules;

    protected BaseTargetFilter(ITargetFilterRule[] targetFilterRules)
    {
        _targetFilterRules = targetFilterRules;
    }

    protected abstract List<CombatCharacter> FilterBeforeBackRowFiltering(List<CombatCharacter> allies, List<CombatCharacter> enemies);

    public List<CombatCharacter> FilterTargetChoices(List<CombatCharacter> allies, List<CombatCharacter> enemies)
    {
        List<CombatCharacter> choices = new List<CombatCharacter>(FilterBeforeBackRowFiltering(allies, enemies));
        foreach (ITargetFilterRule rule in _targetFilterRules)
        {
            choices.RemoveAll((character) => !rule.CanTarget(character));
        }

        if (choices.Exists((character) => !character.InBackRow))
        {
            choices.RemoveAll((character) => character.InBackRow);
        }
        return choices;
    }
}
