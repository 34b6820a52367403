using UnityEngine;

/// <summary>
/// Name entry box shown until Return is pressed; the text is kept in static playerName.
/// </summary>
public class getName : MonoBehaviour {
	public static string playerName = string.Empty;
	private bool nameEntered;
	public Font myfont;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (CameraState.changState [0]) {
				Start();
		}
		// Once set, nameEntered is never cleared, so the box stays hidden for the life of this object.
		if (Input.GetKey (KeyCode.Return))
			nameEntered = true;
	}
	///user set name from true key
	void OnGUI() {
		if(!nameEntered){
		GUI.backgroundColor=Color.blue;
		GUI.skin.font=myfont;
		GUI.SetNextControlName("Next");
		playerName = GUI.TextField(new Rect(230, 225, 270, 40), playerName,GUIStyle.none);
		// Refocused every GUI pass so that typing always goes to this field.
		GUI.FocusControl("Next");
		}

   }
}
