using UnityEngine;

/// <summary>
/// On hazard objects with a trigger collider: the runner entering it dies, unless hazards are off
/// (a long fall turns them off until Raycast's setPermision gives them back).
/// </summary>
public class Hazard : MonoBehaviour {

	public static bool hazardEnable = true;

	void OnTriggerEnter (Collider other) {
		if (other.name == "Lady Runner" && hazardEnable)
			Raycast.ladyDeath = true;
	}
}
