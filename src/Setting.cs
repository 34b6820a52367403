/*
 * Handles settings-menu buttons, told apart by object name: a sound toggle whose visible icon
 * means muted, a credits button and a web link. The static soundEnable keeps the choice across
 * scenes, and Start reapplies it to the listener and the icon.
 */
using UnityEngine;

public class Setting : MonoBehaviour
{
    public Transform _sound;
    public static bool soundEnable = true;
	// Use this for initialization
	public void Start () 
    {
        if(soundEnable)
        {
            _sound.renderer.enabled = false;
            // AudioListener volume works on a 0..1 scale, so 1 is full volume.
            AudioListener.volume = 1;
        }
        if (!soundEnable)
        {
            _sound.renderer.enabled = true;
            AudioListener.volume = 0;
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnMouseDown()
    {
        if (transform.name == "facebook")
        {
            Application.OpenURL("https://social.example/game-page/");
        }
        if (transform.name == "credit")
        {
            // Switches the app state to 3, removes the whole settings menu, then frees assets no
            // longer referenced.
            CameraState.appScene = 3;
            Destroy(transform.parent.gameObject);
            Resources.UnloadUnusedAssets();
        }
        if (transform.name == "Sound")
        {
            // A shown icon means muted, so clicking it hides the icon and restores full volume;
            // clicking while it is hidden mutes.
            if (transform.renderer.enabled)
            {
                transform.renderer.enabled = false;
                soundEnable = true;
                AudioListener.volume = 1;
            }
            else
            {
                transform.renderer.enabled = true;
                soundEnable = false;
                AudioListener.volume = 0;
            }
        }
    }
}
