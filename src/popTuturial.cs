using UnityEngine;

/// <summary>
/// A button of the pop-up menu: a tap slides its tutorial panel in along x, a second tap or
/// PopOut1 (set by firstmenu) slides it out and hides it. PopAchive and PopSetting are the same
/// button for their panels, each with its own pair of flags.
/// </summary>
public class popTuturial : MonoBehaviour {

	public Transform panel;
	public float inX = 0.2f;
	public float outX = 3.6f;
	public static bool tuturialActive;
	public static bool PopOut1;
	private bool popin;
	private bool popOut;

	/// <summary>
	/// This button's panel is open.
	/// </summary>
	protected virtual bool active { get { return tuturialActive; } set { tuturialActive = value; } }
	/// <summary>
	/// firstmenu asks this button's panel to slide out.
	/// </summary>
	protected virtual bool askedOut { get { return PopOut1; } set { PopOut1 = value; } }

	public void Start () {
		panel.gameObject.SetActive(false);
		active = false;
		askedOut = false;
		popin = false;
		popOut = false;
	}

	void Update () {
		// Moves 0.1 per frame toward outX when sliding out, toward inX when sliding in.
		float step = outX > inX ? 0.1f : -0.1f;
		if (popOut || askedOut) {
			popin = false;
			if ((panel.position.x - outX) * step >= 0) {
				panel.gameObject.SetActive(false);
				active = false;
				askedOut = false;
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
		if (!active) {
			active = true;
			panel.gameObject.SetActive(true);
			panel.position = new Vector3(outX, panel.position.y, panel.position.z);
			popin = true;
			popOut = false;
		}
		else
			popOut = true;
	}
}
