// Helpers for the tests: a fresh scene for each test, and frames to run.
using System;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Resets the shared engine host before and after each test. Because every test works on that one
/// host, parallel test runs are disabled for the assembly.
/// </summary>
public class SceneTest : IDisposable
{
    public const float Frame = 0.1f;

    public SceneTest()
    {
        EngineHost.Reset();
    }

    public void Dispose()
    {
        EngineHost.Reset();
    }

    /// <summary>
    /// Converts seconds to whole frames of Frame length, rounding up, so Run(Frame) steps exactly
    /// one frame and any leftover fraction still costs a full frame.
    /// </summary>
    public static void Run(float seconds)
    {
        EngineHost.RunFrames((int)Math.Ceiling(seconds / Frame), Frame);
    }
}

public static class Make
{
    /// <summary>
    /// A 10-HP front-row character by default, backed by fake visuals.
    /// </summary>
    public static CombatCharacter Character(int hp = 10, bool inBackRow = false)
    {
        return new CombatCharacter("C", hp, inBackRow, new FakeCombatCharacterVisuals());
    }

    public static ITargetedCombatAnimation Animation()
    {
        GameObject prefab = new GameObject("AttackAnimation");
        prefab.AddComponent<AttackAnimation>();
        Resources.Register("Prefabs/AttackAnimation", prefab);
        // The prefab must be registered under this resource path before the factory builds the
        // animation from it.
        return CombatAnimationFactory.CreateAttackAnimation();
    }

    public static SorcererManaSystem Mana(int fire, int earth, int water)
    {
        SorcererManaSystem mana = new GameObject("Mana").AddComponent<SorcererManaSystem>();
        mana.ChangeMana(fire, earth, water);
        return mana;
    }

    public static IActionPurchaser Free()
    {
        // A purchaser that costs nothing, backed by its own empty mana system.
        return new ManaActionPurchaser(Mana(0, 0, 0), 0, 0, 0);
    }

    public static ITargetFilter Enemies()
    {
        // Enemy targets, limited to those that are alive.
        return new EnemyTargetFilter(new ITargetFilterRule[] { new AliveTargetFilterRule() });
    }
}
