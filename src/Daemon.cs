/*
 * Holds shared game state in statics: setting SceneRequest to a new number makes the next Update
 * load the matching scene (0, 10 and 40 load scenes; other numbers are only recorded). It also
 * quits on Escape, seeds Random while SceneNumber is 0, and counts updates per second. Statics
 * outlive scene loads, so these values carry from scene to scene.
 */
using UnityEngine;

public class Daemon : MonoBehaviour {
	public static int PlayerSetting;
	public static float TimeCounter;
	public static int SceneNumber;
	public static int SceneRequest;
	private int TimeCounterSecond;
	public static int UpdatePerSecond = 60;
	private int UpdateCounter;
	public static int RandomSeed = 42;
	public static int OtherJoyStick;
	public static int OtherButtonA;
	public static int OtherButtonB;
	public static int OtherButtonC;
	public static float OtherPositionX;
	public static float OtherPositionY;
	public static float OtherPositionZ;
	public static float OtherRotationX;
	public static float OtherRotationY;
	public static float OtherRotationZ;

	void Start () {
		// Once SceneNumber has changed, Daemon instances in later scenes skip the seeding.
		if (SceneNumber == 0) {
			Random.seed = 42;
			RandomSeed = Random.seed;
		}
	}

	void Update () {
		// SceneNumber takes the request before loading, so each request is acted on once.
		if (SceneNumber != SceneRequest){
			SceneNumber = SceneRequest;
			switch (SceneNumber){
			case 0:
				Application.LoadLevel("Initialize");
				break;
			case 10:
				Application.LoadLevel("Title");
				break;
			case 20:
				break;
			case 30:
				break;
			case 40:
				Application.LoadLevel("Game");
				break;
			case 50:
				break;
			case 60:
				break;
			case 70:
				break;
			case 80:
				break;
			case 90:
				break;
			default:
				break;
			}
		}
		if (Device.KeyBoardEscape != 0){
			Application.Quit();
		}
		// UpdatePerSecond receives the count of Updates since the whole-second part of TimeCounter
		// last changed, e.g. 60 between 1.0 and 2.0; until the first change it keeps its starting
		// 60.
		UpdateCounter ++;
		if (TimeCounterSecond != (int)TimeCounter){
			TimeCounterSecond = (int)TimeCounter;
			UpdatePerSecond = UpdateCounter;
			UpdateCounter = 0;
		}
		TimeCounter += Time.deltaTime;
	}
}
