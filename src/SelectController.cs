/*
 * Moves this selection cursor to the row picked by InitializeController.SelectNumber and shows
 * Element[1] on it; any other number shows Element[0] and keeps the current height.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectController : MonoBehaviour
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
        Vector3 Setting = transform.localPosition;

        // Rows sit 120 units apart: 0 is at y 240, 2 on the centre line and 4 at y -240; Element
        // needs at least two entries.
        switch (InitializeController.SelectNumber)
        {
            case (0):
                DisplayImage.texture = Element[1];
                Setting.y = 240f;
                break;

            case (1):
                DisplayImage.texture = Element[1];
                Setting.y = 120f;
                break;

            case (2):
                DisplayImage.texture = Element[1];
                Setting.y = 0f;
                break;

            case (3):
                DisplayImage.texture = Element[1];
                Setting.y = -120f;
                break;

            case (4):
                DisplayImage.texture = Element[1];
                Setting.y = -240f;
                break;

            default:
                DisplayImage.texture = Element[0];
                break;
        }

        transform.localPosition = Setting;
    }
}
