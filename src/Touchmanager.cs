using UnityEngine;

/// <summary>
/// During play a touch that begins asks for a jump (Raycast reads justJump and clears it on
/// landing), except the tap that started the run.
/// </summary>
public class Touchmanager : MonoBehaviour {

	public static bool justJump;
	/// <summary>
	/// The gameplay root; found in the scene when left empty.
	/// </summary>
	public justStart root;

	void Start () {
		if (root == null)
			root = FindObjectOfType<justStart>();
	}

	void Update () {
		if (CameraState.appScene == 0 && !root.justEnabled) {
			for (int i = 0; i < Input.touchCount; i++) {
				if (Input.GetTouch(i).phase == TouchPhase.Began)
					justJump = true;
			}
		}
	}
}
