/*
 * Slides a pop-up menu in and out along x when this object is clicked, working with other pop-ups
 * through static flags. Each click plays a sound and, unless a slide-in is already running, starts
 * one. Every click also raises popOut, resets count and tells any open tutorial, achievement or
 * settings pop-up to close. Start slides the menu out if it was left active.
 */
using UnityEngine;

public class firstmenu : MonoBehaviour {
	public Transform popMenu;
	public AudioClip clip;
	public static bool  activePop;
	public static bool popin;
	public static bool popOut;
	private int count;

	public void Start(){
		
		if (activePop) {
			popOut = true;		} else {
			popOut=false;		}
        credit.incredit = false;
		activePop = false;
		popin=false;
		count =0;
		}

	void Update () {
	
		// popin runs first and clears popOut on every frame it moves the menu, so a popOut raised
		// on the same click acts only if the menu already sits at x 0.2 or less. A click on an
		// open menu therefore slides it out. At 0.1 per frame, a full slide between x 0.2 and 3.6
		// takes 34 frames.
		if (popin) {
			if(popMenu.position.x<=.2 ){
				
				popin=false;
				
			}
			else{
				popOut=false;
				popMenu.position-=new Vector3(.1f,0,0);
			}
		}

		if (popOut) {
			if(popMenu.position.x>=3.6f ){
				popOut=false;
				activePop = false;
			}
			else{
				popin=false;
				popMenu.position+=new Vector3(.1f,0,0);
			}
				}
	
	}

	void OnMouseDown(){
        count++;
		popMenu.GetComponent<AudioSource>().clip = clip;
		popMenu.GetComponent<AudioSource>().Play();


		if (count == 1 && !popin) {

			popin=true;
			activePop=true;
		}

		if (count == 2 && !popOut) {
			popOut=true;

			if(popTuturial.tuturialActive)
			   popTuturial.PopOut1=true;
			if(PopAchive.AchivmentActive)
			   PopAchive.PopOut2=true;
			if(PopSetting.settingActive)
			   PopSetting.PopOut3=true;
				count = 0;
		} 
		else {
			popOut=true;
			
			
			if(popTuturial.tuturialActive)
				popTuturial.PopOut1=true;
			if(PopAchive.AchivmentActive)
				PopAchive.PopOut2=true;
			if(PopSetting.settingActive)
				PopSetting.PopOut3=true;
				count = 0;
		}

	}

}
