using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test begins on a new scene that has run its first frame.
public abstract class SceneTest
{
    protected readonly Scene scene;

    protected SceneTest()
    {
        Engine.Reset();
        scene = new Scene();
        Engine.Run(0.02f);
    }
}
