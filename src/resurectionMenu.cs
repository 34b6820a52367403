/*
 * Runs the resurrection prompt shown while the player is dead. Start freezes game time and starts
 * a five-dot countdown that Update shortens by one dot per second. Update also places and sizes
 * the labels for the countdown, the stored key total and the current cost. A click spends keys to
 * revive the player by clearing shared death flags and restarting other components. Without enough
 * keys, OnGUI shows a short notice instead.
 */
using UnityEngine;
using System.Collections;

public class resurectionMenu : MonoBehaviour
{
	public GUIStyle notEnoughStyle;
	public static bool resurectionActive;
	public Font mfont;
	public Camera cam;
	public Transform plan;
	public GUIText gu;
	public Transform guiTimerPlace;
	public GUIText guiRez;
	public Transform RezPlace;
	public GUIText needGUI;
	public Transform needPos;
	float time;
	bool message;
	int count;
	/// <summary>
	/// Cost in keys of the next resurrection. Awake resets it to 1, and each use doubles it up to
	/// 32.
	/// </summary>
	public static int resurectionNeed;
	public static int resurrectionUseForRes;

	public void Awake ()
	{
		resurectionNeed = 1;
	}

	public void Start ()
	{
		message = false;
		resurectionActive = true;
		TimeManager.timeStop = true;
		gu.enabled = false;
		guiRez.enabled = false;
		needGUI.enabled = false;
		count = 5;
		gu.text = ". . . . .";
		time = Time.time;

	}

	void Update ()
	{	

		gu.enabled = true;
		// Font size follows screen height. At 1080 pixels the base is 56.57, truncated to 56 and
		// doubled to 112. guiRez scales by 1.5 before truncating, giving 84, and needGUI uses the
		// base of 56.
		gu.fontSize = (int)(0.0527f * Screen.height - 0.3512f) * 2;
		gu.color = Color.white;
		gu.transform.position = Camera.main.WorldToViewportPoint (guiTimerPlace.position);
	
		guiRez.enabled = true;
		guiRez.color = new Color (0.8392157f, 0.011764706f, 0.8117647f, 1);
		guiRez.fontSize = (int)((0.0527f * Screen.height - 0.3512f) * 1.5f);
		guiRez.transform.position = Camera.main.WorldToViewportPoint (RezPlace.position);
		guiRez.text = PlayerPrefs.GetInt ("totalNumberOfKook").ToString ();
		
		needGUI.enabled = true;
		needGUI.fontSize = (int)(0.0527f * Screen.height - 0.3512f);
		needGUI.color = Color.black;
		needGUI.transform.position = Camera.main.WorldToViewportPoint (needPos.position);
		needGUI.text = resurectionNeed.ToString ();

		// Time.time is stored again after each drop, so one dot goes for each elapsed second.
		if (Time.time - time > 1) {
			count--;
			gu.text = string.Empty;

			for (int i =0; i<count; i++) {
				gu.text += ". ";
			}

			time = Time.time;
		}

	}

	void OnMouseDown ()
	{
				// While singleUses.resurrect stays true, a second resurrection is blocked.
				if (!singleUses.resurrect && CameraState.appScene == 0 && AnimateTiledTexture.dead && resurectionNeed<= PlayerPrefs.GetInt ("totalNumberOfKook")) {
						message = false;
						Time.timeScale = 0.1f;
						singleUses.resurrect = true;
						AnimateTiledTexture.dead = false;
						Raycast.ladyDeath = false;
						AnimateTiledTexture.deathFrame = 0;
						Grim.freezeJustFinish = false;
						resurrectionUseForRes += resurectionNeed;
						PlayerPrefs.SetInt ("totalNumberOfKook", PlayerPrefs.GetInt ("totalNumberOfKook") - resurectionNeed);
						// The cost runs 1, 2, 4, 8, 16, 32 and then stays at 32.
						if (resurectionNeed != 32)
								resurectionNeed *= 2;

						Grim.Freeze = false;
						Grim.magic = false;
						count = 5;
						rotateWorld.lastWasStop = false;
						TimeManager.timeStop = false;
						rotateWorld.DiresctionUpdatePermision = true;
						resurectionActive = false;
						
						StopCoroutine ("deathOrRessurect");

						
						// These components' Start methods are called directly to reinitialise them
						// after the flags above are reset.
						FindObjectOfType<AnimateTiledTexture> ().AfterRessurection ();
						transform.parent.gameObject.SetActive (false);
						FindObjectOfType<Grim> ().SendMessage ("Start");
						FindObjectOfType<particleManager> ().Start ();
						FindObjectOfType<Raycast> ().Start ();
						Raycast.ladyDeath = false;
						FindObjectOfType<rotateWorld> ().Start ();
			
						Time.timeScale = 1;
		
			
				} else {
						message = true;
				}

	}


	void OnGUI ()
	{
		if (message) {
			notEnoughStyle.fontSize = (int)((0.04f * Screen.height - 0.3512f) * 0.9f);
			GUI.skin.font.material.color = Color.black;
			GUI.Box (new Rect (Screen.width / 2 - Screen.width / 4,Screen.height/2, Screen.width / 2, Screen.height / 7), "You don't have enough Keys.", notEnoughStyle);
			// OnGUI can run several times per frame, so several waits may start. The earliest one
			// clears message after about one second.
			StartCoroutine ("messageWait");
		}
		
	}

	IEnumerator messageWait ()
	{
		yield return new WaitForSeconds(1f);
		message = false;
	}


}
