using UnityEngine;

/// <summary>
/// The in-game hint. When enabled and armed it shows for showTime seconds, then disarms and hides;
/// not armed, it hides at once.
/// </summary>
public class tutorialInGame : MonoBehaviour {

	public float showTime = 3;
	public static bool tutoSetActive;
	private float startTime;

	void OnEnable () {
		startTime = Time.time;
	}

	void Update () {
		if (!tutoSetActive || Time.time - startTime > showTime) {
			tutoSetActive = false;
			gameObject.SetActive(false);
		}
	}
}
