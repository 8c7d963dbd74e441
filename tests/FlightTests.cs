// The drone, its cameras, the altitude readout, the HUD icons and the field of view.
using Commons;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FlightTests
{
    /// <summary>
    /// Set by Game from the freshly loaded scene, so each test calls Game before touching it.
    /// </summary>
    static Transform Drone;

    // Loads the Game scene and runs its first frame, which the drone spends leaving state 0.
    static void Game()
    {
        // Scene number 40 goes into both SceneNumber and SceneRequest, so Daemon sees no pending
        // switch, and Load puts Gimbal back to 0 with no input held.
        Play.Load("Game", 40);
        Play.Frames(1);
        Drone = Play.Find("Aircraft");
    }

    // How far one frame with these keys moves the drone.
    static Vector3 Step(params KeyCode[] held)
    {
        Vector3 From = Drone.localPosition;
        Play.Frames(1, held);
        // The result is one frame's displacement, so the asserts compare it with a per-second
        // speed divided by 60: a climb of 5 a second shows as 5/60 ≈ 0.0833.
        return new Vector3(Drone.localPosition.x - From.x, Drone.localPosition.y - From.y, Drone.localPosition.z - From.z);
    }

    [Fact]
    public void DroneClimbsFliesAlongItsHeadingSpinsItsPropellersAndResets()
    {
        Game();
        // A hundred frames of W let the climb rate reach its cap before the single measured frame.
        Play.Frames(100, KeyCode.W);
        Assert.Equal(5f / 60, Step(KeyCode.W).y, 4);
        Play.Frames(200, KeyCode.UpArrow);
        Vector3 Forward = Step(KeyCode.UpArrow);
        Assert.Equal(160f, Owner.getDirection(0, 0, Forward.x, Forward.z), 2);
        Assert.Equal(16f / 60, Owner.getLength(0, 0, Forward.x, Forward.z), 4);

        Transform Left = Play.Find("7.joint_perazenhidari"), Right = Play.Find("6.joint_perazenmigi");
        float LeftAngle = Left.localRotation.eulerAngles.y, RightAngle = Right.localRotation.eulerAngles.y;
        Play.Frames(60, KeyCode.LeftBracket);
        // Each propeller turns 42 degrees a frame, left positive and right negative: 60 frames
        // give 2520, which DeltaAngle compares modulo 360.
        Assert.Equal(0f, Mathf.DeltaAngle(LeftAngle + 60 * 42, Left.localRotation.eulerAngles.y), 1);
        Assert.Equal(0f, Mathf.DeltaAngle(RightAngle - 60 * 42, Right.localRotation.eulerAngles.y), 1);
        // Sixty frames of LeftBracket raise Gimbal to 10, and joint 12 turns its z to the same
        // value.
        Assert.Equal(10f, AircraftController.Gimbal, 3);
        Assert.Equal(10f, Play.Find("12.joint_jinbarujouge").eulerAngles.z, 3);

        // A non-zero velocity is planted so the reset is seen to clear it, not just the position.
        Drone.GetComponent<Rigidbody>().velocity = new Vector3(1, 2, 3);
        // Q resets even with RightArrow held in the same frame; after 30 idle frames the drone
        // sits at its start pose, at rest, with the gimbal back to 0.
        Play.Frames(1, KeyCode.RightArrow, KeyCode.Q);
        Play.Frames(30);
        Assert.Equal("(-100, -3.5, 115) (0, 160, 0) (0, 0, 0)", Drone.position + " " + Drone.eulerAngles + " " + Drone.GetComponent<Rigidbody>().velocity);
        Assert.Equal(0f, AircraftController.Gimbal);
    }

    [Fact]
    public void SpeedsCapAndCutOnReversalTurnsTurnTheHeadingAndTheGroundBumpsUp()
    {
        Game();
        Play.Frames(100, KeyCode.W);
        // The first frame of S after the climb still rises, at 4.4/60. Sixty more frames of S
        // bring the descent to its cap of 3/60.
        Assert.Equal(4.4f / 60, Step(KeyCode.S).y, 4);
        Play.Frames(60, KeyCode.S);
        Assert.Equal(-3f / 60, Step(KeyCode.S).y, 4);

        Play.Frames(200, KeyCode.DownArrow);
        // The step's z divided by cos 160 ≈ -0.940 gives the speed along the heading. After 200
        // frames backward, one UpArrow frame still moves back at 14.3 a second.
        Assert.Equal(-14.3f / 60, Step(KeyCode.UpArrow).z / Mathf.Cos(160 * Mathf.Deg2Rad), 4);
        Play.Frames(200, KeyCode.RightArrow);
        Vector3 Sideways = Step(KeyCode.RightArrow);
        // RightArrow slides along 250 = 160 + 90, square to the heading.
        Assert.Equal(250f, Owner.getDirection(0, 0, Sideways.x, Sideways.z), 2);
        Play.Frames(60, KeyCode.D);
        // D turns the yaw 10 degrees in 60 frames, and A turns it back at the same rate: 120
        // frames take it from 170 to 150.
        Assert.Equal(170f, Drone.eulerAngles.y, 2);
        Play.Frames(120, KeyCode.A);
        Assert.Equal(150f, Drone.eulerAngles.y, 2);

        Play.Frames(400, KeyCode.Z);
        // Gimbal is held to 30 at the top and -90 at the bottom, and the joint shows -90 as 270.
        Assert.Equal(30f, AircraftController.Gimbal);
        Play.Frames(400, KeyCode.RightBracket);
        Play.Frames(400, KeyCode.X);
        Assert.Equal(-90f, AircraftController.Gimbal);
        Assert.Equal(270f, Play.Find("12.joint_jinbarujouge").eulerAngles.z, 3);

        // C alone restores the start position and heading.
        Play.Frames(1, KeyCode.C);
        Assert.Equal("(-100, -3.5, 115) (0, 160, 0)", Drone.position + " " + Drone.eulerAngles);
        while (Drone.position.y > -3.7f) Play.Frames(1, KeyCode.S);
        // Once the drone sinks below -3.7, holding S makes it rise, so the ground pushes it back
        // up.
        Assert.True(Step(KeyCode.S).y > 0);
    }

    [Fact]
    public void ChaseCameraLooksHalfAUnitAboveTheDrone()
    {
        Game();
        Vector3 Angles = Play.Find("MainCamera").eulerAngles;
        // From (-103, -1.5, 124) to (-100, -3, 115): 3 across, 1.5 down, 9 back.
        Assert.Equal(161.565f, Angles.y, 2);
        // Pitch = atan(1.5 / √(3² + 9²)) = atan(1.5 / 9.487) ≈ 8.985 degrees down.
        Assert.Equal(8.985f, Angles.x, 2);
    }

    [Fact]
    public void GimbalCameraPitchesToMinusGimbal()
    {
        Game();
        Play.Frames(60, KeyCode.LeftBracket);
        // A gimbal of 10 gives the camera a local pitch of -10, read back as 350.
        Assert.Equal(350f, Play.Find("GimbalCamera").localRotation.eulerAngles.x, 2);
    }

    [Fact]
    public void AltitudeReadsTheDronesHeight()
    {
        Game();
        Assert.Equal("　　　高度 0.213ｍ", GameObject.Find("Altitude").GetComponent<Text>().text);
        // The readout adds 3.71292 to y: 6.28708 shows 10.000, and the start y of about -3.5 shows
        // 0.213, printed to three decimals.
        Drone.localPosition = new Vector3(-100, 6.28708f, 115);
        Play.Frames(1);
        Assert.Equal("　　　高度 10.000ｍ", GameObject.Find("Altitude").GetComponent<Text>().text);
    }

    [Fact]
    public void HudIconsShowTheStickDirectionsAndButtons()
    {
        Game();
        Play.Frames(1, KeyCode.W, KeyCode.A, KeyCode.DownArrow, KeyCode.RightArrow, KeyCode.Z, KeyCode.X, KeyCode.C);
        Assert.Equal(("stick WASD 8", "stick arrows 4"), (Play.Shown("StickWASD"), Play.Shown("StickArrows")));
        // Z, X and C drive the A, B and C icons; in the next frame, with only S held, A reads up
        // again.
        Assert.Equal(("A down", "B down", "C down"), (Play.Shown("ButtonA"), Play.Shown("ButtonB"), Play.Shown("ButtonC")));
        Play.Frames(1, KeyCode.S);
        Assert.Equal(("stick WASD 5", "stick arrows 0", "A up"), (Play.Shown("StickWASD"), Play.Shown("StickArrows"), Play.Shown("ButtonA")));
    }

    [Fact]
    public void CamerasTakeTheFieldOfViewForTheScreen()
    {
        Game();
        // Both cameras end up with the same field of view after the first frame.
        Assert.Equal(58.72f, Play.Find("MainCamera").GetComponent<Camera>().fieldOfView, 2);
        Assert.Equal(58.72f, Play.Find("GimbalCamera").GetComponent<Camera>().fieldOfView, 2);
    }
}
