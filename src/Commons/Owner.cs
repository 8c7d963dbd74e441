/*
 * Static helpers for headings and distances on the x–z plane, with degrees measured from +z toward
 * +x, as getDeltaX (sine) and getDeltaZ (cosine) expect.
 */
using UnityEngine;

namespace Commons
{
	public class Owner{

		/// <summary>
		/// Wraps by one turn only, so results lie in [0, 360) just for input in [-360, 720): -30
		/// gives 330, 370 gives 10.
		/// </summary>
		public static float clipDirection360(float direction){
			if (direction < 0) return 360 + direction;
			if (direction >= 360) return direction - 360;
			return direction;
		}
		/// <summary>
		/// Maps into [-180, 180): 270 becomes 450, wraps to 90, and returns -90.
		/// </summary>
		public static float clipDirection180(float direction){
			direction = clipDirection360(direction);
			direction += 180;
			if (direction >= 360) direction -= 360;
			return direction - 180;
		}
		public static float getDirection(float x1, float z1, float x2, float z2){
			if (x2 - x1 == 0 && z2 - z1 == 0) return 0;
			// From (0,0) to (1,0): atan2(0,-1) is π, π/2 - π is -90 degrees, plus 180 gives 90, so
			// +x is 90 and +z comes out as 0.
			return clipDirection360(((Mathf.PI/2) - Mathf.Atan2(z1 - z2, x1 - x2)) * Mathf.Rad2Deg+180);
		}
		public static float getLength(float x1, float z1, float x2, float z2){
			return Mathf.Sqrt((x1 - x2) * (x1 - x2) + (z1 - z2) * (z1 - z2));
		}
		public static float getDeltaX(float direction, float length){
			return Mathf.Sin(direction * Mathf.Deg2Rad) * length;
		}
		/// <summary>
		/// The forward component, like getDeltaZ.
		/// </summary>
		public static float getDeltaY(float direction, float length){
			return Mathf.Cos(direction * Mathf.Deg2Rad) * length;
		}
		public static float getDeltaZ(float direction, float length){
			return Mathf.Cos(direction * Mathf.Deg2Rad) * length;
		}
	}
}
