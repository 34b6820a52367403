/*
 * Draws the current score each frame at a tracked screen point. Whenever Collectible raises one of
 * its pickup flags, it plays a sound and clears the flag, so each flag raise sounds once. Start
 * resets only score.
 */
using UnityEngine;
public class ScoringSYS : MonoBehaviour
{
    public static int score;
    public static int scoreMagnet;
    public static int scoreBroomstick;
    public static int scoreBackwardGrim;
    public static int scoreForAchievment;

    public GUIText scoreGU;
    
    public Camera cam;
    public AudioClip[] GearsClips;
    public AudioClip[] ClockClips;
    public AudioClip[] GearsInMagnet;
    public AudioSource source;
    public AudioSource sourceClock;

    public Transform justAPos;
    private int gearClipIndex;
    private int clockClipIndex;
    public Font ff;
    // Use this for initialization
    public void Start()
    {
        score = 0;
        gearClipIndex = 0;
        clockClipIndex = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // GUIText position takes viewport coordinates from 0 to 1. The font size scales with
        // screen height: at 1080 pixels, 0.0527 × 1080 − 0.3512 ≈ 56.6, truncated to 56.
        scoreGU.transform.position = cam.WorldToViewportPoint(justAPos.position);
        scoreGU.text = score+ "";
        scoreGU.color = Color.white;
        scoreGU.fontSize = (int)(0.0527f * Screen.height - 0.3512f);
        if (Collectible.isnormal)
        {
            
            // Gear clips cycle through indices 0..14, so GearsClips and GearsInMagnet each need
            // fifteen entries; the magnet set plays while a magnet runs.
            if (gearClipIndex == 15)
            {
                gearClipIndex = 0;
            }
            if (Raycast.magnet)
                source.clip = GearsInMagnet[gearClipIndex];
            else
                source.clip = GearsClips[gearClipIndex];
            source.Play();
            gearClipIndex++;
            Collectible.isnormal = false;
        }
        if(Collectible.isGrimBackward)
        {
            // Clock clips alternate between indices 0 and 1.
            if (clockClipIndex == 2)
            {
                clockClipIndex = 0; 
            }

            sourceClock.clip = ClockClips[clockClipIndex];
            sourceClock.Play();
            clockClipIndex++;
            Collectible.isGrimBackward = false;
               
        }
    }
}
