// Helpers for the tests: a fresh scene for each test, and frames to run.
using System;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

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

    public static void Run(float seconds)
    {
        EngineHost.RunFrames((int)Math.Ceiling(seconds / Frame), Frame);
    }
}
