using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh engine, fresh saved settings and the game's statics as at launch.
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        EngineHost.Reset();
        Scenes.Register();
        UnityEngine.Random.InitState(7);
    }

    public void Dispose() { EngineHost.Reset(); }
}
