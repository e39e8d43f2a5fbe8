/*
 * Converts yaw angles to orientation codes 1 to 4 and back; a yaw of 90 gives 2, which maps back
 * to 180.
 */
using UnityEngine;

public class Orientation : MonoBehaviour {
	public static int FloatToOrientation(float rotation){
		if (rotation >= 45 && rotation < 135) {
			return 2;
		} else if (rotation >= 135 && rotation < 225) {
			return 3;
		} else if (rotation >= 225 && rotation < 315) {
			return 4;
		} else {
			return 1;
		}
	}
	public static float OrientationToFloat (int orientation){
		return orientation * 90;
	}

}
