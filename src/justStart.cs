using UnityEngine;

/// <summary>
/// On the gameplay root: set when the root is enabled, so the tap that started the run is not
/// taken as a jump. CameraState's checkActivation clears it.
/// </summary>
public class justStart : MonoBehaviour {

	public bool justEnabled;

	void OnEnable () {
		justEnabled = true;
	}
}
