// The start menu's rows, info pages and splash.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    // Loads the menu with every button up, which state 0 waits for, until Daemon's count of the
    // frames a second is 60: the first second also counts the frame on its boundary.
    static void Menu()
    {
        Play.Load("Initialize", 0);
        Play.Frames(122);
    }

    [Fact]
    public void HoldingARowOverASecondPicksThePlayerAndLoadsTitle()
    {
        Menu();
        // The point (100, 120) lies in the box of row 1, centred at y 120.
        Play.Mouse(100, 120);
        // The first pressed frame picks the row, and the 61st writes PlayerSetting and requests
        // scene 10. Daemon loads Title on the frame after that.
        Play.Frames(61, KeyCode.Mouse0);
        Assert.Equal((1, 1, 10), (InitializeController.SelectNumber, Daemon.PlayerSetting, Daemon.SceneRequest));
        Assert.Equal(120f, Play.Find("Cursor").localPosition.y);
        Assert.Equal("cursor on row", Play.Shown("Cursor"));
        Play.Frames(1, KeyCode.Mouse0);
        Assert.Equal("Title", Player.Scene);
    }

    [Fact]
    public void RowsAnswerInsideTheirBoxesToTheLeftButtonAloneHeldOverASecond()
    {
        // Row centres are 120 apart, from row 0 at the top to row 4 at the bottom.
        float[] RowY = { 240, 120, 0, -120, -240 };
        for (int Row = 0; Row < 5; Row++)
        {
            Menu();
            // Even 239 left of the centre and 31 above it, a press still lands inside the box.
            Play.Mouse(-239, RowY[Row] + 31);
            Play.Frames(1, KeyCode.Mouse0);
            Assert.Equal(Row, InitializeController.SelectNumber);
            Assert.Equal(RowY[Row], Play.Find("Cursor").localPosition.y);
        }
        Menu();
        // These points miss every box: right of the boxes, halfway between rows 1 and 2, and above
        // row 0. So nothing is selected and the cursor shows its plain texture.
        foreach ((float x, float y) in new[] { (240f, 0f), (0f, 60f), (0f, 300f) })
        {
            Play.Mouse(x, y);
            Play.Frames(1, KeyCode.Mouse0);
            Assert.Equal(-1, InitializeController.SelectNumber);
            Assert.Equal("cursor", Play.Shown("Cursor"));
        }
        Play.Mouse(0, 0);
        // The left button with the middle one also held is not a press.
        Play.Frames(2, KeyCode.Mouse0, KeyCode.Mouse2);
        Assert.Equal(-1, InitializeController.SelectNumber);

        for (int Row = 0; Row < 3; Row++)
        {
            Menu();
            // The 9 is a marker: a hold of exactly 60 frames leaves it in place with no request,
            // and only the 61st frame writes the row number and scene 10.
            Daemon.PlayerSetting = 9;
            Play.Mouse(0, RowY[Row]);
            Play.Frames(60, KeyCode.Mouse0);
            Assert.Equal((9, 0), (Daemon.PlayerSetting, Daemon.SceneRequest));
            Play.Frames(1, KeyCode.Mouse0);
            Assert.Equal((Row, 10), (Daemon.PlayerSetting, Daemon.SceneRequest));
        }
    }

    [Fact]
    public void RowsThreeAndFourOpenPagesAndAllThreeButtonsGoBack()
    {
        Menu();
        // Row 3 opens state 2, page 3, and leaves nothing selected. Row 4 opens state 3, page 4.
        Play.Mouse(50, -120);
        Play.Frames(61, KeyCode.Mouse0);
        Assert.Equal((2, -1), (InitializeController.StateNumber, InitializeController.SelectNumber));
        Assert.Equal(("page 3", "cross on page 3"), (Play.Shown("Menu"), Play.Shown("Cross")));
        Play.Mouse(-300, 200);
        // On a page the cross follows the mouse. All three buttons held 61 frames return to state
        // 0, and state 1 follows on the first frame with every button up.
        Play.Frames(61, KeyCode.Mouse0, KeyCode.Mouse1, KeyCode.Mouse2);
        Assert.Equal((-300f, 200f), (Play.Find("Cross").localPosition.x, Play.Find("Cross").localPosition.y));
        Assert.Equal((0, "menu", "cross"), (InitializeController.StateNumber, Play.Shown("Menu"), Play.Shown("Cross")));
        Play.Frames(1);
        Assert.Equal(1, InitializeController.StateNumber);

        Play.Mouse(0, -240);
        Play.Frames(61, KeyCode.Mouse0);
        Assert.Equal((3, "page 4", "cross"), (InitializeController.StateNumber, Play.Shown("Menu"), Play.Shown("Cross")));
    }

    [Fact]
    public void PagesGoBackOnlyOnAllThreeButtonsHeldOverASecond()
    {
        Menu();
        Play.Mouse(0, -240);
        Play.Frames(61, KeyCode.Mouse0);
        Play.Frames(1);
        // The thirty frames with two buttons don't count toward the hold: after 60 frames with all
        // three the page stays, and the 61st goes back.
        Play.Frames(30, KeyCode.Mouse0, KeyCode.Mouse1);
        Play.Frames(60, KeyCode.Mouse0, KeyCode.Mouse1, KeyCode.Mouse2);
        Assert.Equal(3, InitializeController.StateNumber);
        Play.Frames(1, KeyCode.Mouse0, KeyCode.Mouse1, KeyCode.Mouse2);
        Assert.Equal(0, InitializeController.StateNumber);
        // State 0 holds until every button is up.
        Play.Frames(10, KeyCode.Mouse1);
        Assert.Equal(0, InitializeController.StateNumber);
    }

    [Fact]
    public void AllThreeButtonsOnTheMenuShowSplashAndVersionForThreeSeconds()
    {
        Menu();
        // The same three-button hold on the menu plays a sound and enters state -1 instead of
        // opening a page.
        string Printed = Play.Printed(() => Play.Frames(61, KeyCode.Mouse0, KeyCode.Mouse1, KeyCode.Mouse2));
        Assert.Equal("sound splash", Printed.Trim());
        Assert.Equal((-1, "splash"), (InitializeController.StateNumber, Play.Shown("Menu")));
        // The splash and version show through 179 more frames, and the menu comes back within 3
        // after that, with the version text emptied: about three seconds at 60 frames.
        Play.Frames(179);
        Assert.Equal("\n\n      Version 0.0.0.0", GameObject.Find("Version").GetComponent<Text>().text);
        Assert.Equal("splash", Play.Shown("Menu"));
        Play.Frames(3);
        Assert.Equal(("menu", ""), (Play.Shown("Menu"), GameObject.Find("Version").GetComponent<Text>().text));
    }
}
