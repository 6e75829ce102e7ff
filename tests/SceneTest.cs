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

    // The lose screen shows, and time stands still, the given seconds after a death.
    protected void AssertLosesAfter(float seconds)
    {
        Engine.Run(seconds - 0.1f);
        Assert.False(scene.YouLose.activeSelf);
        Engine.Run(0.2f);
        Assert.True(scene.YouLose.activeSelf);
        Assert.Equal(0f, Time.timeScale);
    }
}
