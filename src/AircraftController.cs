/*
 * Flies this object from joystick and button states read from Device: one stick code climbs,
 * descends or yaws, another drives forward and sideways speeds along the current yaw, and bracket
 * keys or buttons A/B tilt a gimbal. Speeds ramp up by 0.1 per frame to a clamp and ease 10% per
 * frame toward zero without input. The four propellers and the gimbal are found by hierarchy path
 * in Start, then turned in every Update. Position is copied at the start of Update and written
 * back at the end, so the reset step replaces that frame's motion. Gimbal is public static and
 * shared with other code.
 */
using UnityEngine;

public class AircraftController : MonoBehaviour {
	/// <summary>
	/// Starts at 0, moves to 1 on the first Update; input is read only in state 1, while
	/// propellers, gimbal and reset run in every state.
	/// </summary>
	private int StateNumber;
	/// <summary>
	/// Vertical speed in units per second; input keeps it within -3 to 5, and the side speeds
	/// within -16 to 16.
	/// </summary>
	private float GoingUpDown;
	private float GoingFrontRear;
	private float GoingLeftRight;
	private Transform PlopellerFL;
	private Transform PlopellerFR;
	private Transform PlopellerRL;
	private Transform PlopellerRR;
	private Transform GimbalObject;
	private float TimeCounter;
	public static float Gimbal = 0;

	void Start () {
		PlopellerFL = GameObject.Find ("15.!Root/0.!joint_Master/1.joint_Center/3.!joint_hanechuuou/7.joint_perazenhidari").transform;
		PlopellerFR = GameObject.Find ("15.!Root/0.!joint_Master/1.joint_Center/3.!joint_hanechuuou/6.joint_perazenmigi").transform;
		PlopellerRL = GameObject.Find ("15.!Root/0.!joint_Master/1.joint_Center/3.!joint_hanechuuou/4.joint_peragohidari").transform;
		PlopellerRR = GameObject.Find ("15.!Root/0.!joint_Master/1.joint_Center/3.!joint_hanechuuou/5.joint_peragomigi").transform;
		GimbalObject = GameObject.Find ("15.!Root/0.!joint_Master/1.joint_Center/2.!joint_chuuou/12.joint_jinbarujouge").transform;
	}

	void Update () {
		Vector3 Position = transform.localPosition;
		Vector3 Rotation = transform.localRotation.eulerAngles;
		
		switch (StateNumber){
		case 0:
			StateNumber = 1;
			break;
		case 1:
			// Code 1 climbs, 5 descends, 3 and 7 yaw at 10 degrees per second in opposite
			// directions while vertical speed decays; any other code only decays.
			switch (Device.JoyStickWASD){
			case 1:
				// Reversing is faster than starting: at -2 a climb input first eases to -1.8, then
				// adds 0.1 to give -1.7.
				if (GoingUpDown < 0){
			GoingUpDown += (0 - GoingUpDown) * 0.1f;
				}
				GoingUpDown += 0.1f;
				if (GoingUpDown > 5){
					GoingUpDown = 5;
				}
				break;
			case 3:
				GoingUpDown += (0 - GoingUpDown) * 0.1f;
				transform.Rotate (new Vector3(0, 10 * Time.deltaTime, 0));
				break;
			case 5:
				if (GoingUpDown > 0){
					GoingUpDown += (0 - GoingUpDown) * 0.1f;
				}
				GoingUpDown -= 0.1f;
				if (GoingUpDown < -3){
					GoingUpDown = -3;
				}
				break;
			case 7:
				GoingUpDown += (0 - GoingUpDown) * 0.1f;
				transform.Rotate (new Vector3(0, -10 * Time.deltaTime, 0));
				break;
			default:
				GoingUpDown += (0 - GoingUpDown) * 0.1f;
				break;
			}
			// Scaling by deltaTime makes the speed per second, so the top speed of 5 climbs 5
			// units each second at any frame rate.
			Position.y += GoingUpDown * Time.deltaTime;
			// Codes 1 and 5 push forward speed up or down, 3 and 7 push sideways speed; whichever
			// axis is not being pushed decays.
			switch (Device.JoyStick){
			case 1:
				if (GoingFrontRear < 0){
					GoingFrontRear += (0 - GoingFrontRear) * 0.1f;
				}
				GoingFrontRear += 0.1f;
				if (GoingFrontRear > 16){
					GoingFrontRear = 16;
				}
				GoingLeftRight += (0 - GoingLeftRight) * 0.1f;
				break;
			case 3:
				if (GoingLeftRight < 0){
					GoingLeftRight += (0 - GoingLeftRight) * 0.1f;
				}
				GoingLeftRight += 0.1f;
				if (GoingLeftRight > 16){
					GoingLeftRight = 16;
				}
				GoingFrontRear += (0 - GoingFrontRear) * 0.1f;
				break;
			case 5:
				if (GoingFrontRear > 0){
					GoingFrontRear += (0 - GoingFrontRear) * 0.1f;
				}
				GoingFrontRear -= 0.1f;
				if (GoingFrontRear < -16){
					GoingFrontRear = -16;
				}
				GoingLeftRight += (0 - GoingLeftRight) * 0.1f;
				break;
			case 7:
				if (GoingLeftRight > 0){
					GoingLeftRight += (0 - GoingLeftRight) * 0.1f;
				}
				GoingLeftRight -= 0.1f;
				if (GoingLeftRight < -16){
					GoingLeftRight = -16;
				}
				GoingFrontRear += (0 - GoingFrontRear) * 0.1f;
				break;
			default:
				GoingFrontRear += (0 - GoingFrontRear) * 0.1f;
				GoingLeftRight += (0 - GoingLeftRight) * 0.1f;
				break;
			}
			// Speeds are resolved against yaw: at yaw 0 forward speed moves along +z and sideways
			// speed (yaw + 90) along +x; at yaw 90 forward becomes +x.
			Position.x += Mathf.Sin (Mathf.Deg2Rad * (Rotation.y +   0)) * GoingFrontRear * Time.deltaTime;
			Position.z += Mathf.Cos (Mathf.Deg2Rad * (Rotation.y +   0)) * GoingFrontRear * Time.deltaTime;
			Position.x += Mathf.Sin (Mathf.Deg2Rad * (Rotation.y +  90)) * GoingLeftRight  * Time.deltaTime;
			Position.z += Mathf.Cos (Mathf.Deg2Rad * (Rotation.y +  90)) * GoingLeftRight  * Time.deltaTime;
			// The gimbal angle changes 10 degrees per second between 30 and -90, so holding from 0
			// reaches 30 after 3 seconds.
			if (Device.KeyBoardLeftBracket !=0 || Device.ButtonA!=0){
				Gimbal += 10 * Time.deltaTime;
				if (Gimbal > 30){
					Gimbal = 30;
				}
			}
			if (Device.KeyBoardRightBracket !=0 || Device.ButtonB!=0){
				Gimbal -= 10 * Time.deltaTime;
				if (Gimbal < -90){
					Gimbal = -90;
				}
			}
			break;
		default:
			break;
		}

		// Each propeller turns 2520 degrees per second, 7 turns, with FL and RR one way and FR and
		// RL the other.
		PlopellerFL.transform.Rotate(new Vector3(0,2520 * Time.deltaTime,0));
		PlopellerFR.transform.Rotate(new Vector3(0,-2520 * Time.deltaTime,0));
		PlopellerRL.transform.Rotate(new Vector3(0,-2520 * Time.deltaTime,0));
		PlopellerRR.transform.Rotate(new Vector3(0,2520 * Time.deltaTime,0));
		// Rotating by DeltaAngle sets the z angle to Gimbal in one step along the shorter way:
		// from 350 to -90 is a turn of -80.
		GimbalObject.transform.Rotate(new Vector3(0,0,Mathf.DeltaAngle(GimbalObject.transform.eulerAngles.z , Gimbal)));

		// Reset runs after the movement above so it overrides this frame's motion.
		if (Device.KeyBoardQ!=0 || Device.ButtonC!=0){
			// Reset zeroes both Rigidbody velocities and the speeds, places the object at a fixed
			// point, turns it by the deltas from the frame's starting angles to (0, 160, 0), and
			// centres the gimbal.
			GetComponent<Rigidbody>().velocity = Vector3.zero;
			GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
			Position.x =  -100;
			Position.y = -3.5f;
			Position.z = 115;
			GoingUpDown = 0;
			GoingFrontRear = 0;
			GoingLeftRight = 0;
			transform.Rotate(new Vector3(Mathf.DeltaAngle(Rotation.x , 0), Mathf.DeltaAngle(Rotation.y , 160), Mathf.DeltaAngle(Rotation.z , 0))  );
			Gimbal = 0;
		}

		transform.localPosition = Position;
		TimeCounter += Time.deltaTime;
	}

	//オブジェクトに衝突時に呼び出される関数
	void OnCollisionEnter(Collision other) {
		//衝突した場合は上昇するようにする
		if (other.gameObject.name == "Gekido"){
			// Overwrites any vertical speed, so a -3 descent becomes a climb of 1 that then eases
			// off 10% per frame without input.
			GoingUpDown = 1;
		}
	}
}
