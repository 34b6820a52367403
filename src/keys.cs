using UnityEngine;

/// <summary>
/// Handles the start menu buttons by object name and slides the tutorial and achievement panels.
/// </summary>
public class keys : MonoBehaviour {

	public Transform tuturial;
	public Transform score;
	public Transform credit;
	public Transform noSound;
	private static Transform tutorialPanel;
	private static Transform achievementPanel;
	public Transform achivement;
	public static bool soundActive;
	public static bool tuturialActive;
	public static bool acivementActive;
	private bool popin;
	private bool popOut;
	private  bool popinX;
	private bool popOutX;
	
	public void Start()
	{
		soundActive = true;
		acivementActive = false;
		noSound.renderer.enabled = false;
		tuturialActive = false;
		popin = false;
		popOut = false;
		popinX = false;
		popOutX = false;
	}
	
	void Update()
	{
		// The tutorial panel drops 0.1 each frame from y 3.5 until it reaches 1.5, or until it is
		// closed or removed on the way.
		if (popin){
			if(!tuturialActive || tutorialPanel.position.y <= 1.5f)
				popin = false;
			else
				tutorialPanel.position -= new Vector3(0f,0.1f,0f);
		}
		if(popOut){
			// When sliding out, the panel is destroyed once it returns to its starting height.
			if(tutorialPanel.position.y >= 3.5f){
				popOut = false;
				Destroy(tutorialPanel.gameObject);
			}else
				tutorialPanel.position += new Vector3(0f,0.1f,0f);}
		// The achievement panel slides in from x -3.5 toward -0.3 and back out the same way.
		if (popinX){
			if(!acivementActive || achievementPanel.position.x >= -0.3f)
				popinX = false;
			else
				achievementPanel.position += new Vector3(0.1f,0f,0f);
		}
		if(popOutX){
			if(achievementPanel.position.x <= -3.5f){
				popOutX = false;
				Destroy(achievementPanel.gameObject);
			}else
				achievementPanel.position -= new Vector3(0.1f,0f,0f);}
	}
	private void OnMouseDown()
	{
		if (transform.name == "shop"){
			CameraState.appScene = 2;
			GA.API.Design.NewEvent("shopFromStart");
		}
		else if (transform.name == "play") CameraState.appScene = 0;
		else if (transform.name == "score")
			Instantiate(score);            
		else if (transform.name == "tuturial")
		{
			if (!tuturialActive)
			{
				// Only one panel is open at a time, so opening the tutorial removes the
				// achievement panel, or its own panel still sliding out, immediately.
				if(acivementActive){
					acivementActive = false;
					Destroy(achievementPanel.gameObject); //this menu is the achivemnt tab
				}
				if(popOut){
					popOut = false;
					Destroy(tutorialPanel.gameObject);
				}
				tutorialPanel = (Transform)Instantiate(this.tuturial, new Vector3(0f,3.5f,5f), Quaternion.Euler(90f,0f,0f));
				tuturialActive = true;
				popin = true;
			}
			else
			{
				tuturialActive = false;
				popOut = true;
			}
		}
		else if (transform.name == "achivement")
		{
			if(!acivementActive)
			{
				// Opening the achievements also removes an open tutorial panel, or its own panel
				// still sliding out, immediately.
				if(tuturialActive){
					tuturialActive = false;
					Destroy(tutorialPanel.gameObject); //this menu is the tuturial Menu.
				}
				if(popOutX){
					popOutX = false;
					Destroy(achievementPanel.gameObject);
				}
				achievementPanel = (Transform)Instantiate(achivement, new Vector3(-3.5f,1.4f,1.4f) , Quaternion.Euler(90f,0f,0f));
				acivementActive = true;
				popinX = true;
			}
			else
			{
				acivementActive = false;
				popOutX = true;
			
			}
		}
		else if(transform.name == "sound"){
			if(soundActive){
				soundActive = false;
				noSound.renderer.enabled = true;
				// Mute is global, through the AudioListener, and noSound shows the muted icon.
				AudioListener.volume = 0f;
			}
			else{
				soundActive = true;
				noSound.renderer.enabled = false;
				AudioListener.volume = 1f;
			}
		}else if(transform.name == "credit"){
		
		}else if(transform.name == "facebook"){
			CameraState.appScene = 1;
		}
		
		
	}
}
