/*
 * Hides this object's particle renderer two seconds after it is seen enabled, but not while
 * rotateWorld.pause_menu is true; counter marks that the start time was taken.
 */
using UnityEngine;

public class BarParticle : MonoBehaviour {

    float timer;
    int counter;
	// Use this for initialization
	public void Start () {
     timer = Time.time;
	}
	
	// Update is called once per frame
	void Update () {

        if (this.particleSystem.renderer.enabled == true && counter == 0)
        {
            counter++;
            timer = Time.time;
        }

        if(Time.time - timer > 2 && rotateWorld.pause_menu == false)
        {
            this.particleSystem.renderer.enabled = false;
            counter = 0;
        }
	}
}
