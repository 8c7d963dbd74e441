// The random wind on the character's spring bones, and the collider gizmo.
using UnityChan;
using UnityEngine;
using Xunit;

public class WindTests
{
    /// <summary>
    /// Reads the x of each spring bone's force.
    /// </summary>
    static float[] Forces() => System.Array.ConvertAll(GameObject.Find("Character").GetComponent<SpringManager>().springBones, b => b.springForce.x);

    [Fact]
    public void WindPushesEveryBoneUntilTheToggleTurnsItOff()
    {
        Play.Load("Game", 40);
        float Now = Time.time;
        Play.Frames(1);
        // On the first frame each of the three bones gets PerlinNoise(time at load, 0) × 0.005, a
        // positive push.
        Assert.Equal(new[] { 1f, 1f, 1f }, System.Array.ConvertAll(Forces(), f => f / (Mathf.PerlinNoise(Now, 0) * 0.005f)));
        Assert.True(Forces()[0] > 0);
        // Pixel (100, 25) turned into canvas coordinates; a press there turns the wind off, and
        // the next frame zeroes every force.
        Play.Mouse(100 - 640, 25 - 360);
        Play.Frames(1, KeyCode.Mouse0);
        Play.Frames(1);
        Assert.Equal(new[] { 0f, 0f, 0f }, Forces());
    }

    [Fact]
    public void ToggleFlipsOnlyOnAPressInsideIt()
    {
        Play.Load("Game", 40);
        RandomWind Wind = GameObject.Find("Character").GetComponent<RandomWind>();
        Play.Frames(1);
        Play.Mouse(409 - 640, 39 - 360);
        // Holding for three frames flips the toggle only once, from on to off.
        Play.Frames(3, KeyCode.Mouse0);
        Assert.False(Wind.isWindActive);
        Play.Frames(1);
        Play.Mouse(412 - 640, 25 - 360);
        Play.Frames(1, KeyCode.Mouse0);
        Play.Frames(1);
        Play.Mouse(20 - 640, 12 - 360);
        Play.Frames(1, KeyCode.Mouse0);
        Assert.True(Wind.isWindActive);
    }

    [Fact]
    public void SelectedColliderDrawsAGreenWireSphere()
    {
        Play.Load("Game", 40);
        // With nothing selected no gizmo is printed.
        Assert.Equal("", Play.Printed(() => Play.Frames(1)));
        Player.Selected = "HeadCollider";
        Assert.Equal("gizmo wire sphere RGBA(0, 1, 0, 1) at (-96, -2.3, 110) radius 0.5", Play.Printed(() => Play.Frames(1)).Trim());
    }
}
