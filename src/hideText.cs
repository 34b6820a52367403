using UnityEngine;

public class hideText : MonoBehaviour {

	private float startTime;
	private GUIText text;
	// Use this for initialization
	void Start () {
	
	}
	void OnEnable()
	{
		text = transform.GetComponent<GUIText> ();
		// Font size grows with screen height and has a floor of 10 so it stays readable on small
		// screens.
		text.fontSize = (int)(0.0527f * Screen.height - 0.3512f); //magic formula for font size
		if (text.fontSize < 10)
			text.fontSize = 10;
		startTime = Time.time;
	}

	// Update is called once per frame
	void Update () {
		// Grows by about 10% each frame; the size limit hides the text early on high frame rates.
		text.fontSize = (int)(text.fontSize * 1.1f);
		if(Time.time - startTime > 3.0f || text.fontSize > 400){
			gameObject.SetActive(false);
		}
	}
}
