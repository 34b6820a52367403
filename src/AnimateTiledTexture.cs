using UnityEngine;
using System.Collections;

/// <summary>
/// The runner's sprite sheet, played by texture offset. When the runner is caught it plays the
/// death frames and offers a revival for 5 seconds, then goes to the death screen.
/// </summary>
public class AnimateTiledTexture : MonoBehaviour {

	public int columns = 4;
	public int rows = 2;
	public float framesPerSecond = 10;
	/// <summary>
	/// Frame indices, counted from the first column of the first row.
	/// </summary>
	public int[] runFrames;
	public int[] deathFrames;
	/// <summary>
	/// The panel whose child carries resurectionMenu.
	/// </summary>
	public GameObject resurrectionPanel;
	public static bool dead;
	public static int deathFrame;
	private int index;
	private float frameTime;

	public void Start () {
		dead = false;
		deathFrame = 0;
		index = 0;
		frameTime = Time.time;
	}

	void Update () {
		if (Raycast.ladyDeath && !dead) {
			dead = true;
			deathFrame = 0;
			showFrame(deathFrames[0]);
			frameTime = Time.time;
			resurrectionPanel.SetActive(true);
			resurrectionPanel.BroadcastMessage("Start");
			StartCoroutine("deathOrRessurect");
		}

		if (Time.time - frameTime < 1.0f / framesPerSecond)
			return;
		frameTime = Time.time;
		if (dead) {
			// The death frames play once and stay on the last.
			if (deathFrame < deathFrames.Length - 1) {
				deathFrame++;
				showFrame(deathFrames[deathFrame]);
			}
		}
		else {
			index++;
			if (index >= runFrames.Length)
				index = 0;
			showFrame(runFrames[index]);
		}
	}

	void showFrame (int frame) {
		renderer.material.mainTextureScale = new Vector2(1.0f / columns, 1.0f / rows);
		renderer.material.mainTextureOffset = new Vector2((float)(frame % columns) / columns, (float)(frame / columns) / rows);
	}

	/// <summary>
	/// Still dead after 5 seconds: the revival offer closes and the death screen comes.
	/// </summary>
	IEnumerator deathOrRessurect () {
		yield return new WaitForSeconds(5);
		if (dead) {
			resurrectionPanel.SetActive(false);
			resurectionMenu.resurectionActive = false;
			CameraState.appScene = 1;
		}
	}

	public void AfterRessurection () {
		StopCoroutine("deathOrRessurect");
		index = 0;
		frameTime = Time.time;
		showFrame(runFrames[0]);
	}
}
