using UnityEngine;

/// <summary>
/// Single-use items during a run. On the head-start button: a tap at the start of a run spends one
/// head start and flies the runner ahead until headStartCounter reaches 570. Landing after a head
/// start or a revival is a long fall.
/// </summary>
public class singleUses : MonoBehaviour {

	public Transform lady;
	public float flyHeight = 7;
	/// <summary>
	/// World degrees per second during the flight.
	/// </summary>
	public float headStartSpeed = 400;
	public static bool resurrect;
	public static bool endOfResurrection;
	public static bool headStart;
	public static bool endOfHeadStart;
	public static int headStartUse;
	public static int headStartCounter;
	private float saveSpeed;

	public void Start () {
		resurrect = false;
		endOfResurrection = false;
		headStart = false;
		endOfHeadStart = false;
		headStartUse = 0;
		headStartCounter = 0;
	}

	void Update () {
		if (headStart) {
			lady.position = new Vector3(lady.position.x, flyHeight, lady.position.z);
			lady.rigidbody.velocity = Vector3.zero;
			rotateWorld.world_speed = headStartSpeed;
			rotateWorld.isRight = true;
			rotateWorld.isLeft = false;
			if (headStartCounter >= 570) {
				headStart = false;
				endOfHeadStart = true;
				Raycast.longFall = true;
				Hazard.hazardEnable = false;
				rotateWorld.world_speed = saveSpeed;
			}
		}
		if (endOfResurrection) {
			if (!Raycast.grounded) {
				Raycast.longFall = true;
				Hazard.hazardEnable = false;
			}
			else
				endOfResurrection = false;
		}
		// The button shows only while a head start can be taken.
		renderer.enabled = !headStart && TimeManager.myTime < 36 && PlayerPrefs.GetInt("totalNumberOfheadStart") > 0;
	}

	void OnMouseDown () {
		// Only before the run has passed its first page.
		if (TimeManager.myTime < 36 && !headStart && PlayerPrefs.GetInt("totalNumberOfheadStart") > 0) {
			PlayerPrefs.SetInt("totalNumberOfheadStart", PlayerPrefs.GetInt("totalNumberOfheadStart") - 1);
			headStartUse++;
			headStart = true;
			headStartCounter = 0;
			saveSpeed = rotateWorld.world_speed;
			rotateWorld.DiresctionUpdatePermision = false;
			rotateWorld.isRight = true;
			rotateWorld.isLeft = false;
		}
	}
}
