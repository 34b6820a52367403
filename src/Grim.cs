using UnityEngine;

/// <summary>
/// The chaser, on a pivot at the ring centre. It closes the gap RandomizedLoadSector.deadline and
/// shows it by its angle behind the runner; a gap of 0 catches the runner.
/// </summary>
public class Grim : MonoBehaviour {

	public float startGap = 10;
	public float nearGap = 3;
	public float degreesPerGap = 6;
	public float freezeTime = 5;
	public float backwardTime = 3;
	public float backwardSpeed = 4;
	/// <summary>
	/// Grim's speed until RandomizedLoadSector sets one for the page.
	/// </summary>
	public float startSpeed = 1;

	public static bool animStart;
	public static bool backBar;
	public static bool backward;
	public static bool Freeze;
	/// <summary>
	/// Set while a boost or the wheelchair runs: Grim does not close in and cannot catch the runner.
	/// </summary>
	public static bool holdOff;
	public static bool magic;
	public static bool freezeJustFinish;
	public static bool grimIsNear;
	public static bool showNearMissOnGui;
	public static int magicUse;
	public static int sendGrimBackCount;
	public static int nearMissCount;
	public static float forward_Speed;

	private bool freezeCounting;
	private float freezeStart;
	private float backwardStart;
	private bool clearCount;
	private bool nearMissShown;
	private float nearMissStart;

	public void Start () {
		animStart = true;
		Freeze = false;
		backward = false;
		backBar = false;
		holdOff = false;
		magic = false;
		freezeJustFinish = false;
		grimIsNear = false;
		freezeCounting = false;
		clearCount = false;
		// Every run and every revival begins with Grim at the start gap and speed.
		RandomizedLoadSector.deadline = startGap;
		forward_Speed = startSpeed;
	}

	void Update () {
		if (CameraState.appScene != 0 || rotateWorld.pause_menu || AnimateTiledTexture.dead)
			return;

		if (Freeze) {
			if (!freezeCounting) {
				freezeCounting = true;
				freezeStart = Time.time;
			}
			else if (Time.time - freezeStart > freezeTime) {
				Freeze = false;
				freezeCounting = false;
				freezeJustFinish = true;
			}
		}
		else
			freezeCounting = false;

		// The count is set back a frame later, so Bar sees the 3 once and drains.
		if (clearCount) {
			Bar.Collectiblecount = 0;
			clearCount = false;
		}
		if (Bar.Collectiblecount >= 3 && !backward) {
			backward = true;
			backBar = true;
			backwardStart = Time.time;
			clearCount = true;
		}

		if (backward) {
			RandomizedLoadSector.deadline += backwardSpeed * Time.deltaTime;
			if (Time.time - backwardStart > backwardTime) {
				backward = false;
				backBar = false;
			}
		}
		else if (!Freeze && !holdOff)
			RandomizedLoadSector.deadline -= forward_Speed * Time.deltaTime;

		grimIsNear = RandomizedLoadSector.deadline < nearGap;
		if (RandomizedLoadSector.deadline <= 0 && !holdOff)
			Raycast.ladyDeath = true;

		transform.rotation = Quaternion.Euler(0, 0, Mathf.Clamp(RandomizedLoadSector.deadline, 0, 30) * degreesPerGap);
	}

	void OnGUI () {
		if (showNearMissOnGui) {
			if (!nearMissShown) {
				nearMissShown = true;
				nearMissStart = Time.time;
			}
			GUI.Label(new Rect(Screen.width / 2 - Screen.width / 8, Screen.height / 4, Screen.width / 4, Screen.height / 8), "Near miss!");
			if (Time.time - nearMissStart > 1) {
				showNearMissOnGui = false;
				nearMissShown = false;
			}
		}
	}

	/// <summary>
	/// A tap on Grim spends one freeze bought in the shop: Grim is frozen and sent back. A tap while
	/// Grim is frozen spends nothing.
	/// </summary>
	void OnMouseDown () {
		if (CameraState.appScene == 0 && !AnimateTiledTexture.dead && !Freeze && PlayerPrefs.GetInt("NumberOfFreeze") > 0) {
			PlayerPrefs.SetInt("NumberOfFreeze", PlayerPrefs.GetInt("NumberOfFreeze") - 1);
			magic = true;
			Freeze = true;
			magicUse++;
			sendGrimBackCount++;
		}
	}
}
