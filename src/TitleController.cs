/*
 * Runs the title screen: DisplayImage blinks between two textures once a second until a mouse
 * click or Enter, which seeds the random generator, plays a sound and starts a blink twice as
 * fast; three seconds later it asks Daemon for scene 40.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleController : MonoBehaviour
{
    private int StateNumber;
    private float TimeCounter;

    public RawImage DisplayImage;
    public Texture[] Element;
    public AudioSource Audio1;

    // 効果音の要求
    void requestSoundEffect(int number)
    {
        switch (number)
        {
            case (0):
                break;

            case (1):
                Audio1.PlayOneShot(Audio1.clip);
                break;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        AudioSource[] Audio = GetComponents<AudioSource>();
        Audio1 = Audio[0];
    }

    // Update is called once per frame
    void Update()
    {
        switch (StateNumber)
        {
            case (0):
                StateNumber = 1;
                break;

            case (1):
                // Element[0] shows during the first half of each second, Element[1] during the
                // second half.
                if ((TimeCounter % 1f) < 0.5f)
                {
                    DisplayImage.texture = Element[0];
                }
                else
                {
                    DisplayImage.texture = Element[1];
                }
                if (Device.MouseL == 1 || Device.KeyBoardEnter == 1)
                {

                    // 乱数を決める
                    Random.seed = (int)(Daemon.TimeCounter * 60f) % 256;
                    // The seed is Daemon.TimeCounter times 60, truncated and taken modulo 256, so
                    // it stays in 0 to 255: 10.5 s gives 630 % 256 = 118.
                    Daemon.RandomSeed = Random.seed;

                    // 効果音
                    requestSoundEffect(1);

                    // 秒数を初期化する
                    TimeCounter = 0f;
                    StateNumber = 2;
                }
                break;

            case (2):
                if ((TimeCounter % 0.5f) < 0.25f)
                {
                    DisplayImage.texture = Element[0];
                }
                else
                {
                    DisplayImage.texture = Element[1];
                }
                // TimeCounter was zeroed on the press, so this fires three seconds later and keeps
                // setting the request every frame after.
                if (TimeCounter > 3f)
                {
                    Daemon.SceneRequest = 40;
                }
                break;
        }

        TimeCounter += Time.deltaTime;
    }
}
