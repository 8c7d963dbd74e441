// Device reads keys, mouse and touches into the shared counters every frame.
using UnityEngine;
using Xunit;

public class DeviceTests
{
    [Fact]
    public void InputBecomesSticksButtonsCanvasPointsAndOneRecordAFrame()
    {
        Play.Load("Initialize", 0);
        Input.mousePosition = new Vector3(1280, 720, 0);
        Play.Frames(1);
        // The stub screen is 1280 by 720, and pixel (1280, 720) is expected as (640, 360), so
        // points are measured from the screen centre.
        Assert.Equal((640f, 360f), (Device.MouseXposition, Device.MouseYposition));
        Input.mousePosition = new Vector3(0, 0, 0);
        Play.Frames(2, KeyCode.W, KeyCode.UpArrow, KeyCode.Z, KeyCode.N, KeyCode.M);
        // Likewise, pixel (0, 0) is expected as (-640, -360).
        Assert.Equal((-640f, -360f), (Device.MouseXposition, Device.MouseYposition));
        Assert.Equal((1, 1), (Device.JoyStickWASD, Device.JoyStick));
        // W and UpArrow both give 1. After two held frames the buttons read 2, so they count
        // consecutive held frames.
        Assert.Equal((2, 2, 2), (Device.ButtonA, Device.ButtonB, Device.ButtonC));
        // There is one ";"-ended record per frame: first the idle frame, then the two held ones.
        // Their second field follows the sticks (0, 1, 1) and their last three follow the buttons
        // (0, 1, 2).
        Assert.Equal("5,0,0,0,0;5,1,1,1,1;5,1,2,2,2;", NetWork.SendingData);
        Assert.Equal(58.72f, Device.CameraFiledOfView, 2);
    }

    [Fact]
    public void KeysGiveEightWaysAndContradictionsGiveNone()
    {
        Play.Load("Game", 40);
        (KeyCode[] Keys, int WASD, int Arrows)[] Table =
        {
            (new[] { KeyCode.D, KeyCode.RightArrow }, 3, 3),
            (new[] { KeyCode.W, KeyCode.D, KeyCode.DownArrow, KeyCode.RightArrow }, 2, 4),
            (new[] { KeyCode.S, KeyCode.A, KeyCode.UpArrow, KeyCode.LeftArrow }, 6, 8),
            (new[] { KeyCode.S, KeyCode.D, KeyCode.DownArrow, KeyCode.LeftArrow }, 4, 6),
            (new[] { KeyCode.W, KeyCode.A, KeyCode.LeftArrow }, 8, 7),
            (new[] { KeyCode.A, KeyCode.D, KeyCode.UpArrow, KeyCode.DownArrow }, 0, 0),
            (new[] { KeyCode.W, KeyCode.S, KeyCode.D, KeyCode.UpArrow, KeyCode.LeftArrow, KeyCode.RightArrow }, 0, 0),
        };
        // By the table, directions run clockwise from up as 1: W+D gives 2, D 3, S+D 4, S+A 6,
        // LeftArrow 7 and W+A 8. Opposite keys on one axis give 0 even when the other axis has a
        // key, as with W+S+D.
        foreach ((KeyCode[] Keys, int WASD, int Arrows) in Table)
        {
            Play.Frames(1, Keys);
            Assert.Equal((WASD, Arrows), (Device.JoyStickWASD, Device.JoyStick));
        }
        Play.Frames(3, KeyCode.Space, KeyCode.X, KeyCode.Q, KeyCode.LeftBracket, KeyCode.RightBracket, KeyCode.Return);
        // Space and X count for A and B here, and nothing held counts for C.
        Assert.Equal((3, 3, 0), (Device.ButtonA, Device.ButtonB, Device.ButtonC));
        Assert.Equal((3, 3, 3, 3), (Device.KeyBoardQ, Device.KeyBoardLeftBracket, Device.KeyBoardRightBracket, Device.KeyBoardEnter));
        // A single idle frame drops the counters straight back to 0.
        Play.Frames(1);
        Assert.Equal((0, 0, 0), (Device.ButtonA, Device.KeyBoardQ, Device.KeyBoardEnter));
    }

    [Fact]
    public void PadsAndButtonBoxesAnswerMouseAndTouchInScenes0And40Only()
    {
        Play.Load("Game", 40);
        Play.Mouse(-500, -150);
        Play.Frames(1, KeyCode.Mouse0);
        // The left button over this point moves only the WASD stick, to up.
        Assert.Equal((1, 0), (Device.JoyStickWASD, Device.JoyStick));
        // The left strip overlaps the end of the up box: a corner gives the diagonal.
        Play.Mouse(-580, -150);
        Play.Frames(1, KeyCode.Mouse0);
        Assert.Equal(8, Device.JoyStickWASD);
        Play.Mouse(560, 260);
        Play.Frames(2, KeyCode.Mouse0);
        // Over the button box the A counter rises for both frames, and the stick falls back to 0.
        Assert.Equal((2, 0, 0), (Device.ButtonA, Device.ButtonB, Device.JoyStickWASD));

        // A finger decides while one is down: the mouse over button A no longer counts.
        Play.Touch(500, -290);
        Play.Touch(430, -220);
        Play.Touch(-560, 260);
        Play.Frames(1, KeyCode.Mouse0);
        // Three fingers give the arrows stick 6 and button C 1, while button A stays 0 even though
        // the mouse is held over it.
        Assert.Equal((6, 0, 1), (Device.JoyStick, Device.ButtonA, Device.ButtonC));
        // The finger list is emptied directly, so the next touch is a new finger: B counts 1 and
        // the arrows stick returns to 0.
        Input.Touches.Clear();
        Play.Touch(560, 160);
        Play.Frames(1);
        Assert.Equal((1, 0), (Device.ButtonB, Device.JoyStick));

        Play.Load("Title", 10);
        Play.Touch(560, 160);
        Play.Frames(1);
        // In the title scene the same finger and mouse positions move nothing.
        Assert.Equal(0, Device.ButtonB);
        Input.Touches.Clear();
        Play.Mouse(-500, -150);
        Play.Frames(1, KeyCode.Mouse0);
        Assert.Equal(0, Device.JoyStickWASD);
    }

    [Fact]
    public void PressAndReleasePositionsAreTakenOnceEach()
    {
        Play.Load("Title", 10);
        Play.Mouse(100, 50);
        Play.Frames(1, KeyCode.Mouse1);
        Play.Mouse(-200, -100);
        Play.Frames(5, KeyCode.Mouse1);
        Play.Mouse(300, 0);
        Play.Frames(1);
        Play.Mouse(0, 0);
        Play.Frames(3);
        // The right button is pressed at (100, 50), held five frames elsewhere and released at
        // (300, 0). The start keeps the press position and the end keeps the release position,
        // even after the mouse moves on.
        Assert.Equal((100f, 50f), (Device.MouseRstartXposition, Device.MouseRstartYposition));
        // MouseRend reads 4: the release frame plus the three idle frames after it.
        Assert.Equal((300f, 0f, 4), (Device.MouseRendXposition, Device.MouseRendYposition, Device.MouseRend));
    }

    [Fact]
    public void AllThreeButtonsHeldOverASecondOutsideTheMenuGoBackToIt()
    {
        Play.Load("Game", 40, 2);
        Play.Mouse(0, 0);
        // Sixty frames are one second at 1/60 s each, and the request is still unchanged after
        // them.
        Play.Frames(60, KeyCode.Mouse0, KeyCode.Mouse1, KeyCode.Mouse2);
        Assert.Equal(40, Daemon.SceneRequest);
        Play.Frames(1, KeyCode.Mouse0, KeyCode.Mouse1, KeyCode.Mouse2);
        // The 61st frame clears both values, and the scene switch is checked one frame later.
        Assert.Equal((0, 0), (Daemon.SceneRequest, Daemon.PlayerSetting));
        Play.Frames(1);
        Assert.Equal("Initialize", Player.Scene);

        // Not while a stick or button is active.
        Play.Load("Game", 40, 2);
        // With UpArrow held as well, 80 frames change nothing.
        Play.Frames(80, KeyCode.Mouse0, KeyCode.Mouse1, KeyCode.Mouse2, KeyCode.UpArrow);
        Assert.Equal((40, 2), (Daemon.SceneRequest, Daemon.PlayerSetting));
    }
}
