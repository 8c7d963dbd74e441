/*
 * Turns raw Unity mouse, touch and keyboard input into static, frame-counted values that other
 * scripts read, expressed in a virtual 1280x720 space centred on the origin. Each frame, Update
 * first recomputes the screen scale and letterbox offset, then maps the mouse and up to three
 * touches into that space. It then combines keys with on-screen hit boxes, which only exist in
 * scenes 0 and 40, into two 0–8 direction codes and three button counters. Order matters: the pad
 * and button checks read the mouse and touch values stored earlier in the same frame. It ends by
 * appending the frame's direction and button state to NetWork.SendingData.
 */
using UnityEngine;

public class Device : MonoBehaviour
{
    /// <summary>
    /// Camera vertical angle in degrees, derived from the screen shape. The initial value is what
    /// Awake computes for a 1280x720 screen, so it holds that until the first Awake runs.
    /// </summary>
    public static float CameraFiledOfView = 58.715508f;

    // states
    float TimeCounter = 0.0f;

    /// <summary>
    /// Current screen size in pixels, refreshed every frame by Awake.
    /// </summary>
    float CanvasRealXwide = 0.0f;
    float CanvasRealYwide = 0.0f;
    /// <summary>
    /// Pixel-to-virtual scale factors. Both are set from the screen width, so scaling is uniform
    /// and the virtual width is always 1280.
    /// </summary>
    float CanvasAspectX = 1.0f;
    float CanvasAspectY = 1.0f;
    /// <summary>
    /// Pixel shifts applied before scaling. X is always zero; Y centres a 16:9 band vertically
    /// within the screen.
    /// </summary>
    float CanvasXoffset = 0.0f;
    float CanvasYoffset = 0.0f;

    /// <summary>
    /// Direction code 0–8 from the arrow keys, or from the right on-screen pad in scenes 0 and 40;
    /// 0 means no direction or a conflicting combination. This code, not JoyStickWASD, is the one
    /// sent over the network.
    /// </summary>
    public static int JoyStick = 0;
    /// <summary>
    /// Direction code 0–8 from W/A/S/D, or from the left on-screen pad in scenes 0 and 40, using
    /// the same numbering as JoyStick.
    /// </summary>
    public static int JoyStickWASD = 0;
    /// <summary>
    /// Button and key values count consecutive frames held and drop to 0 on release, so 1 marks the
    /// press frame and larger values measure hold time.
    /// </summary>
    public static int ButtonA = 0;
    public static int ButtonB = 0;
    public static int ButtonC = 0;
    public static int KeyBoardEnter = 0;
    public static int KeyBoardEscape = 0;
    public static int KeyBoardQ = 0;
    public static int KeyBoardLeftBracket = 0;
    public static int KeyBoardRightBracket = 0;
    /// <summary>
    /// Mouse pointer in virtual coordinates, roughly -640..640 horizontally and -360..360 inside
    /// the 16:9 band, with y growing upward.
    /// </summary>
    public static float MouseXposition = 0.0f;
    public static float MouseYposition = 0.0f;
    /// <summary>
    /// Frames each mouse button (left, right, middle) has been held; 0 when up.
    /// </summary>
    public static int MouseL = 0;
    public static int MouseR = 0;
    public static int MouseC = 0;
    public static float MouseWheel = 0.0f;
    /// <summary>
    /// Virtual position where each button's current or last press began, captured on the frame its
    /// counter equals 1.
    /// </summary>
    public static float MouseLstartXposition = 0.0f;
    public static float MouseLstartYposition = 0.0f;
    public static float MouseRstartXposition = 0.0f;
    public static float MouseRstartYposition = 0.0f;
    public static float MouseCstartXposition = 0.0f;
    public static float MouseCstartYposition = 0.0f;
    /// <summary>
    /// Frames since each mouse button was released. Reset to 0 on a new press and counted up while
    /// the button stays up.
    /// </summary>
    public static int MouseLend = 0;
    public static int MouseRend = 0;
    public static int MouseCend = 0;
    /// <summary>
    /// Virtual position on the first released frame. This also fills on the very first frame, since
    /// both counters start at 0.
    /// </summary>
    public static float MouseLendXposition = 0.0f;
    public static float MouseLendYposition = 0.0f;
    public static float MouseRendXposition = 0.0f;
    public static float MouseRendYposition = 0.0f;
    public static float MouseCendXposition = 0.0f;
    public static float MouseCendYposition = 0.0f;
    /// <summary>
    /// Up to three touches, each with a held-frame counter and a virtual position. Unused slots are
    /// parked at (1280, 720).
    /// </summary>
    public static int TouchA = 0;
    public static float TouchXpositionA = 0.0f;
    public static float TouchYpositionA = 0.0f;
    public static int TouchB = 0;
    public static float TouchXpositionB = 0.0f;
    public static float TouchYpositionB = 0.0f;
    public static int TouchC = 0;
    public static float TouchXpositionC = 0.0f;
    public static float TouchYpositionC = 0.0f;

    // Use this for initialization
    void Awake()
    {
        // Runs at startup and again from every Update, so a change of window size is picked up on
        // the next frame.
        this.CanvasRealXwide = Screen.width;
        this.CanvasRealYwide = Screen.height;
        this.CanvasAspectX = 1280.0f / this.CanvasRealXwide;
        this.CanvasAspectY = 1280.0f / this.CanvasRealXwide;
        // Equals twice atan(height/width) in degrees. For 1280x720, atan2(1280,720) ≈ 60.64°, 90 −
        // 60.64 = 29.36, doubled ≈ 58.72, which matches the field's initial value.
        CameraFiledOfView = (90.0f - Mathf.Atan2(this.CanvasRealXwide, this.CanvasRealYwide) * Mathf.Rad2Deg) * 2;
        this.CanvasXoffset = -0.0f;
        // Half of the height left over after a 16:9 band. For 1920x1200 the band is 1080 tall, so
        // the offset is -(1200−1080)/2 = -60. For exactly 16:9 screens it is 0, and it becomes
        // positive when the screen is wider than 16:9.
        this.CanvasYoffset = -(CanvasRealYwide - CanvasRealXwide * 9.0f / 16.0f) * 0.5f;
    }

    // Update is called once per frame
    void Update()
    {
        // Recomputes scale, offset and field of view before any position is mapped this frame.
        Awake();

        Vector3 vMousePosition = Input.mousePosition;
        // Worked example at 1920x1200 with the pointer at the screen centre (960, 600): x = 960 ×
        // 0.667 − 640 = 0, and y = (600 − 60) × 0.667 − 360 = 0.
        MouseXposition = (vMousePosition.x + this.CanvasXoffset) * this.CanvasAspectX - 640.0f;
        MouseYposition = (vMousePosition.y + this.CanvasYoffset) * this.CanvasAspectY - 360.0f;
        // Increment while held, zero when up. The edge checks further down depend on seeing
        // exactly 1 on the press frame.
        if (Input.GetMouseButton(0))
        {
            Device.MouseL++;
        }
        else
        {
            Device.MouseL = 0;
        }
        if (Input.GetMouseButton(1))
        {
            Device.MouseR++;
        }
        else
        {
            Device.MouseR = 0;
        }
        if (Input.GetMouseButton(2))
        {
            Device.MouseC++;
        }
        else
        {
            Device.MouseC = 0;
        }
        // Scroll axis scaled by ten. It is not accumulated, so it only reflects this frame.
        Device.MouseWheel = Input.GetAxis("Mouse ScrollWheel") * 10.0f;
        // Only counts 1–3 map touches. Zero touches, or more than three, clear all slots.
        switch (Input.touchCount)
        {
            case 0:
                {
                    // Parking at (1280, 720) puts the slot outside every hit box used below, whose
                    // edges stay within x ±600 and y ±320, so an absent touch can never press a
                    // pad or button.
                    TouchXpositionA = 1280;
                    TouchYpositionA = 720;
                    TouchA = 0;
                    TouchXpositionB = 1280;
                    TouchYpositionB = 720;
                    TouchB = 0;
                    TouchXpositionC = 1280;
                    TouchYpositionC = 720;
                    TouchC = 0;
                    break;
                }
            case 1:
                {
                    // With one touch, only slot A gets coordinates; slots B and C are parked and
                    // cleared.
                    Touch localTouch = Input.GetTouch(0);
                    TouchXpositionA = (localTouch.position.x + this.CanvasXoffset) * this.CanvasAspectX - 640.0f;
                    TouchYpositionA = (localTouch.position.y + this.CanvasYoffset) * this.CanvasAspectY - 360.0f;
                    // Ended and Canceled phases neither count nor reset, so the counter keeps its
                    // last value until a frame with fewer touches clears it.
                    if ((localTouch.phase == TouchPhase.Began) || (localTouch.phase == TouchPhase.Stationary) || (localTouch.phase == TouchPhase.Moved))
                    {
                        Device.TouchA++;
                    }
                    TouchXpositionB = 1280;
                    TouchYpositionB = 720;
                    TouchB = 0;
                    TouchXpositionC = 1280;
                    TouchYpositionC = 720;
                    TouchC = 0;
                    break;
                }
            case 2:
                {
                    Touch localTouch = Input.GetTouch(0);
                    TouchXpositionA = (localTouch.position.x + this.CanvasXoffset) * this.CanvasAspectX - 640.0f;
                    TouchYpositionA = (localTouch.position.y + this.CanvasYoffset) * this.CanvasAspectY - 360.0f;
                    if ((localTouch.phase == TouchPhase.Began) || (localTouch.phase == TouchPhase.Stationary) || (localTouch.phase == TouchPhase.Moved))
                    {
                        Device.TouchA++;
                    }
                    // The second touch fills slot B by index, in the same way as slot A.
                    localTouch = Input.GetTouch(1);
                    TouchXpositionB = (localTouch.position.x + this.CanvasXoffset) * this.CanvasAspectX - 640.0f;
                    TouchYpositionB = (localTouch.position.y + this.CanvasYoffset) * this.CanvasAspectY - 360.0f;
                    if ((localTouch.phase == TouchPhase.Began) || (localTouch.phase == TouchPhase.Stationary) || (localTouch.phase == TouchPhase.Moved))
                    {
                        Device.TouchB++;
                    }
                    TouchXpositionC = 1280;
                    TouchYpositionC = 720;
                    TouchC = 0;
                    break;
                }
            case 3:
                {
                    Touch localTouch = Input.GetTouch(0);
                    TouchXpositionA = (localTouch.position.x + this.CanvasXoffset) * this.CanvasAspectX - 640.0f;
                    TouchYpositionA = (localTouch.position.y + this.CanvasYoffset) * this.CanvasAspectY - 360.0f;
                    if ((localTouch.phase == TouchPhase.Began) || (localTouch.phase == TouchPhase.Stationary) || (localTouch.phase == TouchPhase.Moved))
                    {
                        Device.TouchA++;
                    }
                    localTouch = Input.GetTouch(1);
                    TouchXpositionB = (localTouch.position.x + this.CanvasXoffset) * this.CanvasAspectX - 640.0f;
                    TouchYpositionB = (localTouch.position.y + this.CanvasYoffset) * this.CanvasAspectY - 360.0f;
                    if ((localTouch.phase == TouchPhase.Began) || (localTouch.phase == TouchPhase.Stationary) || (localTouch.phase == TouchPhase.Moved))
                    {
                        Device.TouchB++;
                    }
                    localTouch = Input.GetTouch(2);
                    TouchXpositionC = (localTouch.position.x + this.CanvasXoffset) * this.CanvasAspectX - 640.0f;
                    TouchYpositionC = (localTouch.position.y + this.CanvasYoffset) * this.CanvasAspectY - 360.0f;
                    if ((localTouch.phase == TouchPhase.Began) || (localTouch.phase == TouchPhase.Stationary) || (localTouch.phase == TouchPhase.Moved))
                    {
                        Device.TouchC++;
                    }
                    break;
                }
            // Four or more touches are treated exactly like none: every slot is parked and every
            // counter zeroed.
            default:
                {
                    TouchXpositionA = 1280;
                    TouchYpositionA = 720;
                    TouchA = 0;
                    TouchXpositionB = 1280;
                    TouchYpositionB = 720;
                    TouchB = 0;
                    TouchXpositionC = 1280;
                    TouchYpositionC = 720;
                    TouchC = 0;
                    break;
                }
        }

        // The press frame records the start point and restarts the release count. While the button
        // is held beyond that, nothing here changes.
        if (Device.MouseL == 1)
        {
            Device.MouseLstartXposition = Device.MouseXposition;
            Device.MouseLstartYposition = Device.MouseYposition;
            Device.MouseLend = 0;
        }
        else
        {
            // While the button is up, the end point is captured only on the first released frame,
            // and the release counter then keeps rising each frame.
            if (Device.MouseL == 0)
            {
                if (Device.MouseLend == 0)
                {
                    Device.MouseLendXposition = Device.MouseXposition;
                    Device.MouseLendYposition = Device.MouseYposition;
                }
                Device.MouseLend++;
            }
        }
        if (Device.MouseR == 1)
        {
            Device.MouseRstartXposition = Device.MouseXposition;
            Device.MouseRstartYposition = Device.MouseYposition;
            Device.MouseRend = 0;
        }
        else
        {
            if (Device.MouseR == 0)
            {
                if (Device.MouseRend == 0)
                {
                    Device.MouseRendXposition = Device.MouseXposition;
                    Device.MouseRendYposition = Device.MouseYposition;
                }
                Device.MouseRend++;
            }
        }
        if (Device.MouseC == 1)
        {
            Device.MouseCstartXposition = Device.MouseXposition;
            Device.MouseCstartYposition = Device.MouseYposition;
            Device.MouseCend = 0;
        }
        else
        {
            if (Device.MouseC == 0)
            {
                if (Device.MouseCend == 0)
                {
                    Device.MouseCendXposition = Device.MouseXposition;
                    Device.MouseCendYposition = Device.MouseYposition;
                }
                Device.MouseCend++;
            }
        }
        // WASD(8421)
        int rWASD = 0;
        // Packs held keys into bits: W=8, S=4, A=2, D=1. For example, W with D gives 0x09.
        if (Input.GetKey(KeyCode.W) == true)
        {
            rWASD |= 0x08;
        }
        if (Input.GetKey(KeyCode.S) == true)
        {
            rWASD |= 0x04;
        }
        if (Input.GetKey(KeyCode.A) == true)
        {
            rWASD |= 0x02;
        }
        if (Input.GetKey(KeyCode.D) == true)
        {
            rWASD |= 0x01;
        }
        // Keyboard input takes priority. The on-screen pad is consulted only when none of W/A/S/D
        // is held.
        switch (rWASD)
        {
            case 0x00:
                // The on-screen pads only exist in scenes 0 and 40. In any other scene, having no
                // keys held gives direction 0.
                switch (Daemon.SceneNumber)
                {
                    case 0:
                    case 40:
                        // If any touch slot is active, touches alone are tested and the mouse is
                        // ignored. Otherwise a left-button hold at the same spot counts as a
                        // press.
                        if (Device.TouchA != 0 || Device.TouchB != 0 || Device.TouchC != 0)
                        {
                            // Up box of the left pad, centred at (-500, -150) and spanning ±100 in
                            // x and ±30 in y. For example, a touch at (-450, -140) sets the W bit.
                            // Any one of the three slots is enough.
                            if ((Mathf.Abs(Device.TouchXpositionA - -500.0f) < 100.0f) && (Mathf.Abs(Device.TouchYpositionA - -150.0f) < 30.0f))
                            {
                                rWASD |= 0x08;
                            }
                            else if ((Mathf.Abs(Device.TouchXpositionB - -500.0f) < 100.0f) && (Mathf.Abs(Device.TouchYpositionB - -150.0f) < 30.0f))
                            {
                                rWASD |= 0x08;
                            }
                            else if ((Mathf.Abs(Device.TouchXpositionC - -500.0f) < 100.0f) && (Mathf.Abs(Device.TouchYpositionC - -150.0f) < 30.0f))
                            {
                                rWASD |= 0x08;
                            }
                        }
                        else if ((Device.MouseL != 0) && (Mathf.Abs(Device.MouseXposition - -500.0f) < 100.0f) && (Mathf.Abs(Device.MouseYposition - -150.0f) < 30.0f))
                        {
                            rWASD |= 0x08;
                        }
                        // Down box of the left pad, centred at (-500, -290) with the same size as
                        // the up box.
                        if (Device.TouchA != 0 || Device.TouchB != 0 || Device.TouchC != 0)
                        {
                            if ((Mathf.Abs(Device.TouchXpositionA - -500.0f) < 100.0f) && (Mathf.Abs(Device.TouchYpositionA - -290.0f) < 30.0f))
                            {
                                rWASD |= 0x04;
                            }
                            else if ((Mathf.Abs(Device.TouchXpositionB - -500.0f) < 100.0f) && (Mathf.Abs(Device.TouchYpositionB - -290.0f) < 30.0f))
                            {
                                rWASD |= 0x04;
                            }
                            else if ((Mathf.Abs(Device.TouchXpositionC - -500.0f) < 100.0f) && (Mathf.Abs(Device.TouchYpositionC - -290.0f) < 30.0f))
                            {
                                rWASD |= 0x04;
                            }
                        }
                        else if ((Device.MouseL != 0) && (Mathf.Abs(Device.MouseXposition - -500.0f) < 100.0f) && (Mathf.Abs(Device.MouseYposition - -290.0f) < 30.0f))
                        {
                            rWASD |= 0x04;
                        }
                        // Left box, centred at (-570, -220). It is tall and narrow: ±30 in x and
                        // ±100 in y.
                        if (Device.TouchA != 0 || Device.TouchB != 0 || Device.TouchC != 0)
                        {
                            if ((Mathf.Abs(Device.TouchXpositionA - -570.0f) < 30.0f) && (Mathf.Abs(Device.TouchYpositionA - -220.0f) < 100.0f))
                            {
                                rWASD |= 0x02;
                            }
                            else if ((Mathf.Abs(Device.TouchXpositionB - -570.0f) < 30.0f) && (Mathf.Abs(Device.TouchYpositionB - -220.0f) < 100.0f))
                            {
                                rWASD |= 0x02;
                            }
                            else if ((Mathf.Abs(Device.TouchXpositionC - -570.0f) < 30.0f) && (Mathf.Abs(Device.TouchYpositionC - -220.0f) < 100.0f))
                            {
                                rWASD |= 0x02;
                            }
                        }
                        else if ((Device.MouseL != 0) && (Mathf.Abs(Device.MouseXposition - -570.0f) < 30.0f) && (Mathf.Abs(Device.MouseYposition - -220.0f) < 100.0f))
                        {
                            rWASD |= 0x02;
                        }
                        // Right box, centred at (-430, -220). Its x range (-460..-400) adjoins the
                        // left box's range (-600..-540) without overlapping it.
                        if (Device.TouchA != 0 || Device.TouchB != 0 || Device.TouchC != 0)
                        {
                            if ((Mathf.Abs(Device.TouchXpositionA - -430.0f) < 30.0f) && (Mathf.Abs(Device.TouchYpositionA - -220.0f) < 100.0f))
                            {
                                rWASD |= 0x01;
                            }
                            else if ((Mathf.Abs(Device.TouchXpositionB - -430.0f) < 30.0f) && (Mathf.Abs(Device.TouchYpositionB - -220.0f) < 100.0f))
                            {
                                rWASD |= 0x01;
                            }
                            else if ((Mathf.Abs(Device.TouchXpositionC - -430.0f) < 30.0f) && (Mathf.Abs(Device.TouchYpositionC - -220.0f) < 100.0f))
                            {
                                rWASD |= 0x01;
                            }
                        }
                        else if ((Device.MouseL != 0) && (Mathf.Abs(Device.MouseXposition - -430.0f) < 30.0f) && (Mathf.Abs(Device.MouseYposition - -220.0f) < 100.0f))
                        {
                            rWASD |= 0x01;
                        }
                        // Same bits-to-code table as the keyboard branch below. Codes run
                        // clockwise from W: 8→1, 9→2, 1→3, 5→4, 4→5, 6→6, 2→7, 10→8.
                        switch (rWASD)
                        {
                            case 0x00:
                                JoyStickWASD = 0x0;
                                break;
                            case 0x01:
                                JoyStickWASD = 0x3;
                                break;
                            case 0x02:
                                JoyStickWASD = 0x7;
                                break;
                            // Opposing directions (A+D here, W+S at 0x0c) and any three or four
                            // bits produce 0.
                            case 0x03:
                                JoyStickWASD = 0x0;
                                break;
                            case 0x04:
                                JoyStickWASD = 0x5;
                                break;
                            case 0x05:
                                JoyStickWASD = 0x4;
                                break;
                            case 0x06:
                                JoyStickWASD = 0x6;
                                break;
                            case 0x07:
                                JoyStickWASD = 0x0;
                                break;
                            case 0x08:
                                JoyStickWASD = 0x1;
                                break;
                            case 0x09:
                                JoyStickWASD = 0x2;
                                break;
                            case 0x0a:
                                JoyStickWASD = 0x8;
                                break;
                            case 0x0b:
                                JoyStickWASD = 0x0;
                                break;
                            case 0x0c:
                                JoyStickWASD = 0x0;
                                break;
                            case 0x0d:
                                JoyStickWASD = 0x0;
                                break;
                            case 0x0e:
                                JoyStickWASD = 0x0;
                                break;
                            case 0x0f:
                                JoyStickWASD = 0x0;
                                break;

                        }
                        break;

                    // Scenes without pads leave the direction at 0 when no key is held.
                    default:
                        JoyStickWASD = 0x0;
                        break;
                }
                break;
            // Held keys map directly with the same clockwise table. For example, W+A (0x0a) gives
            // 8.
            case 0x01:
                JoyStickWASD = 0x3;
                break;
            case 0x02:
                JoyStickWASD = 0x7;
                break;
            case 0x03:
                JoyStickWASD = 0x0;
                break;
            case 0x04:
                JoyStickWASD = 0x5;
                break;
            case 0x05:
                JoyStickWASD = 0x4;
                break;
            case 0x06:
                JoyStickWASD = 0x6;
                break;
            case 0x07:
                JoyStickWASD = 0x0;
                break;
            case 0x08:
                JoyStickWASD = 0x1;
                break;
            case 0x09:
                JoyStickWASD = 0x2;
                break;
            case 0x0a:
                JoyStickWASD = 0x8;
                break;
            case 0x0b:
                JoyStickWASD = 0x0;
                break;
            case 0x0c:
                JoyStickWASD = 0x0;
                break;
            case 0x0d:
                JoyStickWASD = 0x0;
                break;
            case 0x0e:
                JoyStickWASD = 0x0;
                break;
            case 0x0f:
                JoyStickWASD = 0x0;
                break;
        }
        // The bit mask is reused for the arrow keys with the same bit layout, and the result feeds
        // JoyStick instead of JoyStickWASD.
        rWASD = 0;
        if (Input.GetKey(KeyCode.UpArrow) == true)
        {
            rWASD |= 0x08;
        }
        if (Input.GetKey(KeyCode.DownArrow) == true)
        {
            rWASD |= 0x04;
        }
        if (Input.GetKey(KeyCode.LeftArrow) == true)
        {
            rWASD |= 0x02;
        }
        if (Input.GetKey(KeyCode.RightArrow) == true)
        {
            rWASD |= 0x01;
        }
        switch (rWASD)
        {
            case 0x00:
                // The right pad mirrors the left one around x = 0 and likewise exists only in
                // scenes 0 and 40.
                switch (Daemon.SceneNumber)
                {
                    case 0:
                    case 40:
                        if (Device.TouchA != 0 || Device.TouchB != 0 || Device.TouchC != 0)
                        {
                            // Up box of the right pad, centred at (500, -150), ±100 by ±30.
                            if ((Mathf.Abs(Device.TouchXpositionA - 500.0f) < 100.0f) && (Mathf.Abs(Device.TouchYpositionA - -150.0f) < 30.0f))
                            {
                                rWASD |= 0x08;
                            }
                            else if ((Mathf.Abs(Device.TouchXpositionB - 500.0f) < 100.0f) && (Mathf.Abs(Device.TouchYpositionB - -150.0f) < 30.0f))
                            {
                                rWASD |= 0x08;
                            }
                            else if ((Mathf.Abs(Device.TouchXpositionC - 500.0f) < 100.0f) && (Mathf.Abs(Device.TouchYpositionC - -150.0f) < 30.0f))
                            {
                                rWASD |= 0x08;
                            }
                        }
                        else if ((Device.MouseL != 0) && (Mathf.Abs(Device.MouseXposition - 500.0f) < 100.0f) && (Mathf.Abs(Device.MouseYposition - -150.0f) < 30.0f))
                        {
                            rWASD |= 0x08;
                        }
                        // Down box of the right pad, centred at (500, -290).
                        if (Device.TouchA != 0 || Device.TouchB != 0 || Device.TouchC != 0)
                        {
                            if ((Mathf.Abs(Device.TouchXpositionA - 500.0f) < 100.0f) && (Mathf.Abs(Device.TouchYpositionA - -290.0f) < 30.0f))
                            {
                                rWASD |= 0x04;
                            }
                            else if ((Mathf.Abs(Device.TouchXpositionB - 500.0f) < 100.0f) && (Mathf.Abs(Device.TouchYpositionB - -290.0f) < 30.0f))
                            {
                                rWASD |= 0x04;
                            }
                            else if ((Mathf.Abs(Device.TouchXpositionC - 500.0f) < 100.0f) && (Mathf.Abs(Device.TouchYpositionC - -290.0f) < 30.0f))
                            {
                                rWASD |= 0x04;
                            }
                        }
                        else if ((Device.MouseL != 0) && (Mathf.Abs(Device.MouseXposition - 500.0f) < 100.0f) && (Mathf.Abs(Device.MouseYposition - -290.0f) < 30.0f))
                        {
                            rWASD |= 0x04;
                        }
                        // Left box of the right pad, at x = 430, the inner side of the pad.
                        if (Device.TouchA != 0 || Device.TouchB != 0 || Device.TouchC != 0)
                        {
                            if ((Mathf.Abs(Device.TouchXpositionA - 430.0f) < 30.0f) && (Mathf.Abs(Device.TouchYpositionA - -220.0f) < 100.0f))
                            {
                                rWASD |= 0x02;
                            }
                            else if ((Mathf.Abs(Device.TouchXpositionB - 430.0f) < 30.0f) && (Mathf.Abs(Device.TouchYpositionB - -220.0f) < 100.0f))
                            {
                                rWASD |= 0x02;
                            }
                            else if ((Mathf.Abs(Device.TouchXpositionC - 430.0f) < 30.0f) && (Mathf.Abs(Device.TouchYpositionC - -220.0f) < 100.0f))
                            {
                                rWASD |= 0x02;
                            }
                        }
                        else if ((Device.MouseL != 0) && (Mathf.Abs(Device.MouseXposition - 430.0f) < 30.0f) && (Mathf.Abs(Device.MouseYposition - -220.0f) < 100.0f))
                        {
                            rWASD |= 0x02;
                        }
                        // Right box of the right pad, at x = 570, the outer side of the pad.
                        if (Device.TouchA != 0 || Device.TouchB != 0 || Device.TouchC != 0)
                        {
                            if ((Mathf.Abs(Device.TouchXpositionA - 570.0f) < 30.0f) && (Mathf.Abs(Device.TouchYpositionA - -220.0f) < 100.0f))
                            {
                                rWASD |= 0x01;
                            }
                            else if ((Mathf.Abs(Device.TouchXpositionB - 570.0f) < 30.0f) && (Mathf.Abs(Device.TouchYpositionB - -220.0f) < 100.0f))
                            {
                                rWASD |= 0x01;
                            }
                            else if ((Mathf.Abs(Device.TouchXpositionC - 570.0f) < 30.0f) && (Mathf.Abs(Device.TouchYpositionC - -220.0f) < 100.0f))
                            {
                                rWASD |= 0x01;
                            }
                        }
                        else if ((Device.MouseL != 0) && (Mathf.Abs(Device.MouseXposition - 570.0f) < 30.0f) && (Mathf.Abs(Device.MouseYposition - -220.0f) < 100.0f))
                        {
                            rWASD |= 0x01;
                        }
                        // Converts the combined arrow and pad bits with the same table used for
                        // JoyStickWASD.
                        switch (rWASD)
                        {
                            case 0x00:
                                Device.JoyStick = 0x0;
                                break;
                            case 0x01:
                                Device.JoyStick = 0x3;
                                break;
                            case 0x02:
                                Device.JoyStick = 0x7;
                                break;
                            case 0x03:
                                Device.JoyStick = 0x0;
                                break;
                            case 0x04:
                                Device.JoyStick = 0x5;
                                break;
                            case 0x05:
                                Device.JoyStick = 0x4;
                                break;
                            case 0x06:
                                Device.JoyStick = 0x6;
                                break;
                            case 0x07:
                                Device.JoyStick = 0x0;
                                break;
                            case 0x08:
                                Device.JoyStick = 0x1;
                                break;
                            case 0x09:
                                Device.JoyStick = 0x2;
                                break;
                            case 0x0a:
                                Device.JoyStick = 0x8;
                                break;
                            case 0x0b:
                                Device.JoyStick = 0x0;
                                break;
                            case 0x0c:
                                Device.JoyStick = 0x0;
                                break;
                            case 0x0d:
                                Device.JoyStick = 0x0;
                                break;
                            case 0x0e:
                                Device.JoyStick = 0x0;
                                break;
                            case 0x0f:
                                Device.JoyStick = 0x0;
                                break;

                        }
                        break;

                    default:
                        Device.JoyStick = 0x0;
                        break;
                }
                break;
            // Arrow keys held: direct mapping to JoyStick, with the on-screen pad not consulted.
            case 0x01:
                JoyStick = 0x3;
                break;
            case 0x02:
                JoyStick = 0x7;
                break;
            case 0x03:
                JoyStick = 0x0;
                break;
            case 0x04:
                JoyStick = 0x5;
                break;
            case 0x05:
                JoyStick = 0x4;
                break;
            case 0x06:
                JoyStick = 0x6;
                break;
            case 0x07:
                JoyStick = 0x0;
                break;
            case 0x08:
                JoyStick = 0x1;
                break;
            case 0x09:
                JoyStick = 0x2;
                break;
            case 0x0a:
                JoyStick = 0x8;
                break;
            case 0x0b:
                JoyStick = 0x0;
                break;
            case 0x0c:
                JoyStick = 0x0;
                break;
            case 0x0d:
                JoyStick = 0x0;
                break;
            case 0x0e:
                JoyStick = 0x0;
                break;
            case 0x0f:
                JoyStick = 0x0;
                break;
        }
        // [z][x][c]A/B/C
        if ((Input.GetKey(KeyCode.Z) == true) || (Input.GetKey(KeyCode.Space) == true))
        {
            // Z or Space keeps counting button A in every scene. The on-screen button is checked
            // only when neither key is held.
            Device.ButtonA++;
        }
        else
        {
            switch (Daemon.SceneNumber)
            {
                case 0:
                case 40:
                    // As with the pads, touch slots take precedence over the mouse, and the button
                    // counts only while some pointer is inside its box.
                    if (Device.TouchA != 0 || Device.TouchB != 0 || Device.TouchC != 0)
                    {
                        // Button A box, centred at (560, 260), ±30 square, near the upper right.
                        if ((Mathf.Abs(Device.TouchXpositionA - 560.0f) < 30.0f) && (Mathf.Abs(Device.TouchYpositionA - 260.0f) < 30.0f))
                        {
                            Device.ButtonA++;
                        }
                        else if ((Mathf.Abs(Device.TouchXpositionB - 560.0f) < 30.0f) && (Mathf.Abs(Device.TouchYpositionB - 260.0f) < 30.0f))
                        {
                            Device.ButtonA++;
                        }
                        else if ((Mathf.Abs(Device.TouchXpositionC - 560.0f) < 30.0f) && (Mathf.Abs(Device.TouchYpositionC - 260.0f) < 30.0f))
                        {
                            Device.ButtonA++;
                        }
                        else
                        {
                            // A touch active outside the box, or a mouse held outside it, resets
                            // the count, so the press frame is seen again when the box is next
                            // hit.
                            Device.ButtonA = 0;
                        }
                    }
                    else if (Device.MouseL != 0)
                    {
                        if ((Mathf.Abs(Device.MouseXposition - 560.0f) < 30.0f) && (Mathf.Abs(Device.MouseYposition - 260.0f) < 30.0f))
                        {
                            Device.ButtonA++;
                        }
                        else
                        {
                            Device.ButtonA = 0;
                        }
                    }
                    else
                    {
                        Device.ButtonA = 0;
                    }
                    break;

                // In scenes without on-screen buttons, releasing the keys is the only way to leave
                // 0.
                default:
                    Device.ButtonA = 0;
                    break;
            }
        }
        // Button B follows the same rules as A, with X or N as keys and a box centred at (560,
        // 160).
        if ((Input.GetKey(KeyCode.X) == true) || (Input.GetKey(KeyCode.N) == true))
        {
            Device.ButtonB++;
        }
        else
        {
            switch (Daemon.SceneNumber)
            {
                case 0:
                case 40:
                    if (Device.TouchA != 0 || Device.TouchB != 0 || Device.TouchC != 0)
                    {
                        // Button B box, 100 units below button A.
                        if ((Mathf.Abs(Device.TouchXpositionA - 560.0f) < 30.0f) && (Mathf.Abs(Device.TouchYpositionA - 160.0f) < 30.0f))
                        {
                            Device.ButtonB++;
                        }
                        else if ((Mathf.Abs(Device.TouchXpositionB - 560.0f) < 30.0f) && (Mathf.Abs(Device.TouchYpositionB - 160.0f) < 30.0f))
                        {
                            Device.ButtonB++;
                        }
                        else if ((Mathf.Abs(Device.TouchXpositionC - 560.0f) < 30.0f) && (Mathf.Abs(Device.TouchYpositionC - 160.0f) < 30.0f))
                        {
                            Device.ButtonB++;
                        }
                        else
                        {
                            Device.ButtonB = 0;
                        }
                    }
                    else if (Device.MouseL != 0)
                    {
                        if ((Mathf.Abs(Device.MouseXposition - 560.0f) < 30.0f) && (Mathf.Abs(Device.MouseYposition - 160.0f) < 30.0f))
                        {
                            Device.ButtonB++;
                        }
                        else
                        {
                            Device.ButtonB = 0;
                        }
                    }
                    else
                    {
                        Device.ButtonB = 0;
                    }
                    break;

                default:
                    Device.ButtonB = 0;
                    break;
            }
        }
        // Button C follows the same rules, with C or M as keys and a box centred at (-560, 260) in
        // the upper left.
        if ((Input.GetKey(KeyCode.C) == true) || (Input.GetKey(KeyCode.M) == true))
        {
            Device.ButtonC++;
        }
        else
        {
            switch (Daemon.SceneNumber)
            {
                case 0:
                case 40:
                    if (Device.TouchA != 0 || Device.TouchB != 0 || Device.TouchC != 0)
                    {
                        if ((Mathf.Abs(Device.TouchXpositionA - -560.0f) < 30.0f) && (Mathf.Abs(Device.TouchYpositionA - 260.0f) < 30.0f))
                        {
                            Device.ButtonC++;
                        }
                        else if ((Mathf.Abs(Device.TouchXpositionB - -560.0f) < 30.0f) && (Mathf.Abs(Device.TouchYpositionB - 260.0f) < 30.0f))
                        {
                            Device.ButtonC++;
                        }
                        else if ((Mathf.Abs(Device.TouchXpositionC - -560.0f) < 30.0f) && (Mathf.Abs(Device.TouchYpositionC - 260.0f) < 30.0f))
                        {
                            Device.ButtonC++;
                        }
                        else
                        {
                            Device.ButtonC = 0;
                        }
                    }
                    else if (Device.MouseL != 0)
                    {
                        if ((Mathf.Abs(Device.MouseXposition - -560.0f) < 30.0f) && (Mathf.Abs(Device.MouseYposition - 260.0f) < 30.0f))
                        {
                            Device.ButtonC++;
                        }
                        else
                        {
                            Device.ButtonC = 0;
                        }
                    }
                    else
                    {
                        Device.ButtonC = 0;
                    }
                    break;
                default:
                    Device.ButtonC = 0;
                    break;
            }
        }
        // Plain held-frame counters for five keys. They have no on-screen equivalent and are not
        // scene-dependent.
        if (Input.GetKey(KeyCode.Return) == true)
        {
            Device.KeyBoardEnter++;
        }
        else
        {
            Device.KeyBoardEnter = 0;
        }
        if (Input.GetKey(KeyCode.Escape) == true)
        {
            Device.KeyBoardEscape++;
        }
        else
        {
            Device.KeyBoardEscape = 0;
        }
        if (Input.GetKey(KeyCode.Q) == true)
        {
            Device.KeyBoardQ++;
        }
        else
        {
            Device.KeyBoardQ = 0;
        }
        if (Input.GetKey(KeyCode.LeftBracket) == true)
        {
            Device.KeyBoardLeftBracket++;
        }
        else
        {
            Device.KeyBoardLeftBracket = 0;
        }
        if (Input.GetKey(KeyCode.RightBracket) == true)
        {
            Device.KeyBoardRightBracket++;
        }
        else
        {
            Device.KeyBoardRightBracket = 0;
        }

        // Three-button gesture: outside scene 0, with no arrow or right-pad direction and no A/B/C
        // button active, holding all three mouse buttons for more than Daemon.UpdatePerSecond
        // frames sets the player setting and scene request to 0. If UpdatePerSecond is 60, this
        // first fires on the 61st held frame, and it fires again every later frame while the
        // buttons are held.
        if ((Daemon.SceneNumber != 0) && (Device.JoyStick == 0) && (Device.ButtonA == 0) && (Device.ButtonB == 0) && (Device.ButtonC == 0) && (Device.MouseL > Daemon.UpdatePerSecond * 1.0f) && (Device.MouseR > Daemon.UpdatePerSecond * 1.0f) && (Device.MouseC > Daemon.UpdatePerSecond * 1.0f))
        {
            Daemon.PlayerSetting = 0;
            Daemon.SceneRequest = 0;
        }

        // Appends one record per frame in the form "5,JoyStick,A,B,C;". For example, up held for
        // three frames with no buttons gives "5,1,0,0,0;" on each of those frames. This method
        // only appends and never clears the string.
        NetWork.SendingData = NetWork.SendingData + "5," + Device.JoyStick + "," + Device.ButtonA + "," + Device.ButtonB + "," + Device.ButtonC + ";";

        // Accumulates elapsed seconds since the component started.
        TimeCounter += Time.deltaTime;
    }

}
