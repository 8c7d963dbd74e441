/*
 * Copies Device.CameraFiledOfView to this camera at start and every frame.
 */
using UnityEngine;

public class ViewAdjust : MonoBehaviour
{
    void Start()
    {
        GetComponent<Camera>().fieldOfView = Device.CameraFiledOfView;
    }

    void Update()
    {
        Start();
    }
}
