using UnityEngine;

/// <summary>
/// Pitches this object so its local x angle follows the aircraft's Gimbal value with the sign
/// flipped.
/// </summary>
public class GimbalController : MonoBehaviour {

    // states
    float TimeCounter = 0.0f;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // DeltaAngle returns the shortest signed difference, in the range -180 to 180. Rotating by
        // it reaches the target in one frame without going the long way around 0/360.
        this.transform.Rotate(new Vector3(Mathf.DeltaAngle(this.transform.localRotation.eulerAngles.x, AircraftController.Gimbal * -1), 0.0f, 0.0f));

        TimeCounter += Time.deltaTime;
    }
}
