using UnityEngine;

/// <summary>
/// The run's distance in degree rows (RandomizedLoadSector adds to myTime), shown on this object's
/// GUIText until timeStop.
/// </summary>
public class TimeManager : MonoBehaviour {

	public static int myTime;
	public static bool timeStop;
	private GUIText timerText;

	public void Start () {
		myTime = 0;
		timeStop = false;
		timerText = GetComponent<GUIText>();
	}

	void Update () {
		if (!timeStop)
			timerText.text = myTime.ToString();
	}
}
