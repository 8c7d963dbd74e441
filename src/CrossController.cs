/*
 * Shows Element[1] on DisplayImage while InitializeController.StateNumber is 2 and Element[0]
 * otherwise, and moves this object's local x and y to Device's mouse position each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class CrossController : MonoBehaviour {
    public RawImage DisplayImage;
    public Texture[] Element;

	void Start () {
	}

	void Update () {
        if (InitializeController.StateNumber != 2)
        {
            DisplayImage.texture = Element[0];
        }
        else
        {
            DisplayImage.texture = Element[1];
        }
		Vector3 Position = transform.localPosition;
		Position.x = Device.MouseXposition;
		Position.y = Device.MouseYposition;
		transform.localPosition = Position;
	}
}
