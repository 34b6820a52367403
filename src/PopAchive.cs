using UnityEngine;

/// <summary>
/// A button of the pop-up menu: a tap slides its achievements panel in along x, a second tap or
/// PopOut2 (set by firstmenu) slides it out and hides it.
/// </summary>
public class PopAchive : MonoBehaviour {

	public Transform panel;
	public float inX = 0.2f;
	public float outX = 3.6f;
	public static bool AchivmentActive;
	public static bool PopOut2;
	private bool popin;
	private bool popOut;

	public void Start () {
		panel.gameObject.SetActive(false);
		AchivmentActive = false;
		PopOut2 = false;
		popin = false;
		popOut = false;
	}

	void Update () {
		// Moves 0.1 per frame toward outX when sliding out, toward inX when sliding in.
		float step = outX > inX ? 0.1f : -0.1f;
		if (popOut || PopOut2) {
			popin = false;
			if ((panel.position.x - outX) * step >= 0) {
				panel.gameObject.SetActive(false);
				AchivmentActive = false;
				PopOut2 = false;
				popOut = false;
			}
			else
				panel.position += new Vector3(step, 0, 0);
		}
		else if (popin) {
			if ((panel.position.x - inX) * step <= 0)
				popin = false;
			else
				panel.position -= new Vector3(step, 0, 0);
		}
	}

	void OnMouseDown () {
		if (!AchivmentActive) {
			AchivmentActive = true;
			panel.gameObject.SetActive(true);
			panel.position = new Vector3(outX, panel.position.y, panel.position.z);
			popin = true;
			popOut = false;
		}
		else
			popOut = true;
	}
}
