using System.Collections.Generic;
using UnityEngine;
using UnityStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene in play mode, with the log it reads.
public abstract class SceneTest
{
    protected static readonly List<string> Log = new List<string>();

    static SceneTest() => Application.logMessageReceived += (message, stackTrace, type) => Log.Add(message);

    protected SceneTest()
    {
        Host.Reset();
        Log.Clear();
    }

    protected static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.01f) =>
        Assert.True(Vector3.Distance(expected, actual) <= tolerance, $"expected {expected}, got {actual}");
}
