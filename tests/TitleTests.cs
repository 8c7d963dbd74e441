// The title screen, and Daemon's scene switching, quit and frame count.
using UnityEngine;
using Xunit;

public class TitleTests
{
    [Fact]
    public void PromptBlinksAndAClickSeedsAndLoadsTheGameThreeSecondsLater()
    {
        Play.Load("Title", 10);
        // The prompt blinks on a 40-frame cycle: on at frame 20, off at frame 40.
        Play.Frames(20);
        Assert.Equal("prompt on", Play.Shown("Prompt"));
        Play.Frames(20);
        Assert.Equal("prompt off", Play.Shown("Prompt"));
        // The seed comes from TimeCounter on the click frame: 10.508 gives 119, stored in both
        // Random.seed and Daemon.RandomSeed.
        Daemon.TimeCounter = 10.508f;
        string Printed = Play.Printed(() => Play.Frames(1, KeyCode.Mouse0));
        Assert.Equal("sound start", Printed.Trim());
        Assert.Equal((119, 119), (Random.seed, Daemon.RandomSeed));
        // After the click the blink changes: off at 19 frames, on again at 34.
        Play.Frames(19);
        Assert.Equal("prompt off", Play.Shown("Prompt"));
        Play.Frames(15);
        Assert.Equal("prompt on", Play.Shown("Prompt"));
        // 179 frames after the click Title is still up with request 10; within four more frames
        // Game loads as scene 40.
        Play.Frames(144);
        Assert.Equal((10, "Title"), (Daemon.SceneRequest, Player.Scene));
        Play.Frames(4);
        Assert.Equal((40, "Game"), (Daemon.SceneNumber, Player.Scene));
    }

    [Fact]
    public void OnlyThePressFrameOfTheLeftButtonOrEnterClicks()
    {
        Play.Load("Title", 10);
        Random.seed = -1;
        // A button held since the load, and its release, never click; only the frame Return goes
        // down does, changing the seed.
        Play.Frames(30, KeyCode.Mouse0);
        Play.Frames(1);
        Assert.Equal(-1, Random.seed);
        Play.Frames(1, KeyCode.Return);
        Assert.NotEqual(-1, Random.seed);
    }

    [Fact]
    public void DaemonLoadsARequestOnceQuitsOnEscapeAndCountsFrames()
    {
        Random.seed = 0;
        Play.Load("Initialize", 0);
        // UpdatePerSecond starts at 0 here so that the 150 frames below show Daemon counting it
        // back up to 60.
        Daemon.UpdatePerSecond = 0;
        Play.Frames(1);
        // In scene 0 a seed of 0 is replaced with 42.
        Assert.Equal((42, 42), (Random.seed, Daemon.RandomSeed));
        Daemon.SceneRequest = 10;
        Play.Frames(1);
        GameObject Prompt = GameObject.Find("Prompt");
        Play.Frames(1);
        // A request equal to the scene already loaded is not loaded again: the Prompt object stays
        // the same.
        Assert.Same(Prompt, GameObject.Find("Prompt"));
        Daemon.SceneRequest = 20;
        Play.Frames(1);
        Assert.Equal((20, "Title"), (Daemon.SceneNumber, Player.Scene));
        Play.Frames(150);
        Assert.Equal(60, Daemon.UpdatePerSecond);
        Assert.False(Player.Quitting);
        Play.Frames(1, KeyCode.Escape);
        Assert.True(Player.Quitting);
    }

    [Fact]
    public void SeedIsSetOnlyInSceneZero()
    {
        // Outside scene 0 the seed is left as set.
        Play.Load("Title", 10);
        Random.seed = 7;
        Play.Frames(1);
        Assert.Equal(7, Random.seed);
    }
}
