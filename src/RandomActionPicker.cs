/*
 * An action picker that picks uniformly at random among the actions it is given, or reports null
 * when there are none.
 */
using System.Collections.Generic;

public class RandomActionPicker : ActionPicker
{
    protected override void PickFromReasonableActions(List<ICombatAction> reasonableActions, List<CombatCharacter> allies, List<CombatCharacter> enemies)
    {
        if (reasonableActions.Count == 0)
        {
            _pickedCallback(null);
		}
		else
		{
			// The integer Range excludes its upper bound, so the index runs from 0 to Count - 1.
			// For example, with 3 actions it is 0, 1 or 2.
			ICombatAction action = reasonableActions[UnityEngine.Random.Range(0, reasonableActions.Count)];
			_pickedCallback(action);
		}
	}
}
