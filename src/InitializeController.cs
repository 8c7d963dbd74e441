/*
 * Drives a five-row title menu from the mouse values published by Device, swapping images on a
 * RawImage as its state changes. A small state machine in Update waits for all mouse buttons to be
 * released, then lets a left-button hold of more than Daemon.UpdatePerSecond frames on a row
 * either request scene 10 with a player setting or open one of two extra pages. Holding all three
 * mouse buttons returns from those pages, or from the menu plays a sound and shows a splash for
 * three seconds before returning.
 */
using UnityEngine;
using UnityEngine.UI;

public class InitializeController : MonoBehaviour {

    /// <summary>
    /// Menu state: -1 splash timer, 0 waiting for release, 1 menu, 2 and 3 extra pages. It is
    /// static, so Start resets it when the scene loads again.
    /// </summary>
    public static int StateNumber = 0;
    /// <summary>
    /// Row currently held with the left button (0–4), or -1 when none is held.
    /// </summary>
    public static int SelectNumber = -1;

    // states
    float TimeCounter = 0.0f;

    public RawImage DisplayImage;

    /// <summary>
    /// Needs at least four textures: index 0 splash, 1 menu, 2 and 3 extra pages.
    /// </summary>
    public Texture[] Element;
    public AudioSource Audio1;

    /// <summary>
    /// Sound 1 plays Audio1's clip once; 0 and any other number do nothing.
    /// </summary>
    void requestSoundEffect(int number) {
        switch (number) {
            case 0:
                break;

            case 1:
                Audio1.PlayOneShot(Audio1.clip);
                break;

        }
    }

    void Start () {
        // for audio
        AudioSource[] tAudioSources = GetComponents<AudioSource>();
        // Replaces any inspector assignment with the first AudioSource on this object. The object
        // must have at least one, or the index fails.
        Audio1 = tAudioSources[0];

        StateNumber = 0;
        SelectNumber = -1;
    }
	
	// Update is called once per frame
	void Update () {
		
        // Each state reads Device values that Device.Update has already refreshed this frame.
        switch (StateNumber)
        {
            case -1:
		        // TimeCounter was zeroed on entering -1, so the splash stays up for just over
		        // three seconds.
		        if (TimeCounter > 3.0f) {
                    DisplayImage.texture = Element[1];
                    StateNumber = 0;
                }
                break;

            case 0:
                // Requiring every button to be up first keeps a hold carried over from the
                // previous screen from activating a menu row immediately.
                if ((Device.MouseL == 0) && (Device.MouseR == 0) && (Device.MouseC == 0)) {
                    StateNumber = 1;
                }
                break;

            case 1:
                if (Mathf.Abs(Device.MouseXposition) < 240) {
                    if (Mathf.Abs(Device.MouseYposition - 240.0f) < 32.0f) {
                        // Rows react only to the left button alone, so the three-button hold
                        // checked below can never also trigger a row.
                        if ((Device.MouseL != 0) && (Device.MouseR == 0) && (Device.MouseC == 0)) {
                            SelectNumber = 0;
                            // The row activates once the hold passes Daemon.UpdatePerSecond
                            // frames. Rows 0–2 set player setting 0, 1 or 2 and request scene 10.
                            if (Device.MouseL > Daemon.UpdatePerSecond * 1.0f) {
                                Daemon.PlayerSetting = 0;
                                Daemon.SceneRequest = 10;
                            }
                        } else {
                            SelectNumber = -1;
                        }
                    } else if (Mathf.Abs(Device.MouseYposition - 120.0f) < 32.0f) {
                        if ((Device.MouseL != 0) && (Device.MouseR == 0) && (Device.MouseC == 0)) {
                            SelectNumber = 1;
                            if (Device.MouseL > Daemon.UpdatePerSecond * 1.0f) {
                                Daemon.PlayerSetting = 1;
                                Daemon.SceneRequest = 10;
                            }
                        } else {
                            SelectNumber = -1;
                        }
                    } else if (Mathf.Abs(Device.MouseYposition) < 32.0f) {
                        if ((Device.MouseL != 0) && (Device.MouseR == 0) && (Device.MouseC == 0)) {
                            SelectNumber = 2;
                            if (Device.MouseL > Daemon.UpdatePerSecond * 1.0f) {
                                Daemon.PlayerSetting = 2;
                                Daemon.SceneRequest = 10;
                            }
                        } else {
                            SelectNumber = -1;
                        }
                    } else if (Mathf.Abs(Device.MouseYposition - -120.0f) < 32.0f) {
                        if ((Device.MouseL != 0) && (Device.MouseR == 0) && (Device.MouseC == 0)) {
                            SelectNumber = 3;
                            if (Device.MouseL > Daemon.UpdatePerSecond * 1.0f) {
                                // Rows 3 and 4 stay in this scene and switch to Element[2] or
                                // Element[3] instead of requesting a scene.
                                SelectNumber = -1;
                                DisplayImage.texture = Element[2];
                                StateNumber = 2;
                            }
                        } else {
                            SelectNumber = -1;
                        }
                    } else if (Mathf.Abs(Device.MouseYposition - -240.0f) < 32.0f) {
                        if ((Device.MouseL != 0) && (Device.MouseR == 0) && (Device.MouseC == 0)) {
                            SelectNumber = 4;
                            if (Device.MouseL > Daemon.UpdatePerSecond * 1.0f) {
                                SelectNumber = -1;
                                DisplayImage.texture = Element[3];
                                StateNumber = 3;
                            }
                        } else {
                            SelectNumber = -1;
                        }
                    } else {
                        SelectNumber = -1;
                    }
                } else {
                    SelectNumber = -1;
                }
                // All three mouse buttons held past the threshold plays the sound and shows the
                // splash, restarting the three-second timer.
                if ((Device.MouseL > Daemon.UpdatePerSecond * 1.0f) && (Device.MouseR > Daemon.UpdatePerSecond * 1.0f) && (Device.MouseC > Daemon.UpdatePerSecond * 1.0f)) {
                    SelectNumber = -1;
                    requestSoundEffect(1);
                    DisplayImage.texture = Element[0];
                    TimeCounter = 0.0f;
                    StateNumber = -1;
                }
                break;

            case 2:
                if ((Device.MouseL > Daemon.UpdatePerSecond * 1.0f) && (Device.MouseR > Daemon.UpdatePerSecond * 1.0f) && (Device.MouseC > Daemon.UpdatePerSecond * 1.0f)) {
                    // Returns to state 0 rather than 1, so the buttons still held from the gesture
                    // must be released before the menu reacts again.
                    DisplayImage.texture = Element[1];
                    StateNumber = 0;
                }
                break;

            case 3:
                if ((Device.MouseL > Daemon.UpdatePerSecond * 1.0f) && (Device.MouseR > Daemon.UpdatePerSecond * 1.0f) && (Device.MouseC > Daemon.UpdatePerSecond * 1.0f)) {
                    DisplayImage.texture = Element[1];
                    StateNumber = 0;
                }
                break;

        }

        TimeCounter += Time.deltaTime;
	}

}
