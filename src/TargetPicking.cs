/*
 * The contracts of target picking and filtering, and the plain filter rule that keeps the dead out.
 */
using System.Collections.Generic;

public static class SingleTargetPickerSpace
{
    public delegate void FinishedPickingTarget();
}

public interface ITargetPicker
{
    List<CombatCharacter> Targets { get; }
    void BeginPicking(List<CombatCharacter> allies, List<CombatCharacter> enemies, CombatCharacter picker, SingleTargetPickerSpace.FinishedPickingTarget finishedPickingCallback);
}

public interface ITargetFilter
{
    List<CombatCharacter> FilterTargetChoices(List<CombatCharacter> allies, List<CombatCharacter> enemies);
}

public interface ITargetFilterRule
{
    bool CanTarget(CombatCharacter character);
}

/// <summary>
/// Only living characters can be targeted.
/// </summary>
public class AliveTargetFilterRule : ITargetFilterRule
{
    public bool CanTarget(CombatCharacter character)
    {
        return !character.IsDead;
    }
}
