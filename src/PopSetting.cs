using UnityEngine;

/// <summary>
/// A button of the pop-up menu: a tap slides its settings panel in along x, a second tap or
/// PopOut3 (set by firstmenu) slides it out and hides it.
/// </summary>
public class PopSetting : MonoBehaviour {

	public Transform panel;
	public float inX = 0.2f;
	public float outX = 3.6f;
	public static bool settingActive;
	public static bool PopOut3;
	private bool popin;
	private bool popOut;

	public void Start () {
		panel.gameObject.SetActive(false);
		settingActive = false;
		PopOut3 = false;
		popin = false;
		popOut = false;
	}

	void Update () {
		// Moves 0.1 per frame toward outX when sliding out, toward inX when sliding in.
		float step = outX > inX ? 0.1f : -0.1f;
		if (popOut || PopOut3) {
			popin = false;
			if ((panel.position.x - outX) * step >= 0) {
				panel.gameObject.SetActive(false);
				settingActive = false;
				PopOut3 = false;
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
		if (!settingActive) {
			settingActive = true;
			panel.gameObject.SetActive(true);
			panel.position = new Vector3(outX, panel.position.y, panel.position.z);
			popin = true;
			popOut = false;
		}
		else
			popOut = true;
	}
}
