/*
 * Shows Element[0] on DisplayImage while Device.ButtonA is zero and Element[1] otherwise; Element
 * needs two textures.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonAController : MonoBehaviour {
    public RawImage DisplayImage;
    public Texture[] Element;

	void Start () {
	}

	void Update () {
        if (Device.ButtonA == 0)
        {
            DisplayImage.texture = Element[0];
        }
        else
        {
            DisplayImage.texture = Element[1];
        }
	}
}
