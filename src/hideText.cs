using UnityEngine;

public class hideText : MonoBehaviour {

	private float timer;
	private GUIText compo;
	// Use this for initialization
	void Start () {
	
	}
	void OnEnable()
	{
		compo = transform.GetComponent<GUIText> ();
		// Font size grows with screen height and has a floor of 10 so it stays readable on small
		// screens.
		compo.fontSize = (int)(0.0527f * Screen.height - 0.3512f); //magic formula for font size
		if (compo.fontSize < 10)
			compo.fontSize = 10;
		timer = Time.time;
	}

	// Update is called once per frame
	void Update () {
		// Grows by about 10% each frame; the size limit hides the text early on high frame rates.
		compo.fontSize = (int)(compo.fontSize * 1.1f);
		if(Time.time - timer > 3.0f || compo.fontSize > 400){
			gameObject.SetActive(false);
		}
	}
}
