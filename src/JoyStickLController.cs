/*
 * Swaps the texture shown on DisplayImage every frame to match the left stick value in
 * Device.JoyStickWASD.
 */
using UnityEngine;
using UnityEngine.UI;

public class JoyStickLController : MonoBehaviour
{
    public RawImage DisplayImage;
    public Texture[] Element;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Values 0 through 8 each pick the Element texture with the same index, so Element needs
        // at least nine entries; any other value leaves the current texture in place.
        switch (Device.JoyStickWASD)
        {
            case (0):
                DisplayImage.texture = Element[0];
                break;

            case (1):
                DisplayImage.texture = Element[1];
                break;

            case (2):
                DisplayImage.texture = Element[2];
                break;

            case (3):
                DisplayImage.texture = Element[3];
                break;

            case (4):
                DisplayImage.texture = Element[4];
                break;

            case (5):
                DisplayImage.texture = Element[5];
                break;

            case (6):
                DisplayImage.texture = Element[6];
                break;

            case (7):
                DisplayImage.texture = Element[7];
                break;

            case (8):
                DisplayImage.texture = Element[8];
                break;
        }
    }
}
