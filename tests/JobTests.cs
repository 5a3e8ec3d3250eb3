using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine is one per process, as Unity's: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    readonly StringWriter output = new StringWriter();

    public JobTests() => Console.SetOut(output);

    [Fact]
    public void TitleSpaceLoadsTheGameScene()
    {
        Engine.Register("TitleMenu", () => new GameObject("SceneChange").AddComponent<SceneChange>());
        Engine.Register("BelbenixVer3Scene", () => new GameObject("Game"));
        Engine.Load("TitleMenu");
        Engine.Frame();
        Assert.DoesNotContain("[scene] BelbenixVer3Scene loaded", output.ToString());
        Engine.Frame(KeyCode.Space);
        Assert.Contains("[scene] BelbenixVer3Scene loaded", output.ToString());
        Assert.NotNull(GameObject.Find("Game"));
    }
}
