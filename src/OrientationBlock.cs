/*
 * Gives a placed block a quarter-turn yaw. If the FM existence check passes, the FM load call sets
 * MyOrientation. Otherwise MyOrientation comes from the player's yaw and is passed to
 * FM.Save_Orientation. The block's yaw is then set through Orientation.OrientationToFloat.
 */
using UnityEngine;

public class OrientationBlock : MonoBehaviour {
	public Vector3 myPos;
	public int MyOrientation;
	// Use this for initialization
	void Start () {
		myPos = new Vector3 (Mathf.RoundToInt(transform.position.x - 0.5f), Mathf.RoundToInt(transform.position.y - 0.5f), Mathf.RoundToInt(transform.position.z - 0.5f));
		if (FM.Exist_Orientation (this, FM.currentworldname)) {
			FM.Load_Orientation (this, FM.currentworldname);
		} else {
			MyOrientation = Orientation.FloatToOrientation (PlayerIO.currentPlayerIO.PlayerObject.transform.eulerAngles.y);
			FM.Save_Orientation (this, FM.currentworldname);
		}
		transform.eulerAngles = new Vector3 (transform.eulerAngles.x, Orientation.OrientationToFloat(MyOrientation), transform.eulerAngles.z);
	}
}
