/*
 * Turns this camera each frame to face a point 0.5 above the object named Aircraft, found once in
 * Start.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {
	private Transform Aircraft;
	private float TimeCounter;

	void Start () {
		Aircraft = GameObject.Find("Aircraft").transform;
	}

	void Update () {
		Vector3 Target = Aircraft.transform.localPosition;
		Target.y += 0.5f;
		transform.LookAt(Target);
		TimeCounter += Time.deltaTime;
	}
}
