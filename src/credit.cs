/*
 * Drives a scrolling credits screen through static fields shared by several objects. On any object
 * not named back2, the component scrolls creditTXT up by step each frame until it passes y 21.6. A
 * click on that object resets the game's shared run state and sets appScene to -1. The back2
 * object only changes step: holding it speeds the scroll from 0.01 to 0.1 units per frame, and
 * releasing it restores the slower speed.
 */
using UnityEngine;

public class credit : MonoBehaviour {
    public static bool incredit;
    public Transform creditTXT;
    public static float step;
    public void Start() {
        creditTXT.position = new Vector3(79, -6.8f, 10.9f);
        incredit = true;
        step = .01f;
    }

    void Update()
    {
        if (transform.name != "back2")
        {
            // Rising from -6.8 to 21.6 takes 2840 frames at 0.01 per frame, or 284 at 0.1.
            if (creditTXT.position.y <= 21.6)
            {
                creditTXT.position += new Vector3(0, step, 0);
            }
        }

    }


    void OnMouseDown()
    {
        if (transform.name != "back2")
        {
            CameraState.appScene = -1;
            rotateWorld.isRight = true;
            rotateWorld.isLeft = false;
            RandomizedLoadSector.counter = 0;
            RandomizedLoadSector.deadline = 0;
            Raycast.Boost = false;
            Raycast.ladyDeath = false;
            Raycast.SthOnLeft = false;
            Raycast.SthOnRight = false;
            Raycast.fallJump = false;
            Raycast.grounded = false;
            Raycast.JumpFallBoost = false;
            Raycast.jumping = false;
            rotateWorld.stop = false;
            RandomizedLoadSector.number = 0;
            Grim.animStart = false;
            Grim.backBar = false;
            Grim.backward = false;
            Grim.Freeze = false;
            Grim.holdOff = false;

            Collectible.isnormal = false;
            Raycast.endOfBoost = false;
            Raycast.insideBoost = 0;
            Bar.Collectiblecount = 0;
        }
        
    }

    void OnMouseDrag()
    {
        if (transform.name == "back2")
        {
            step =.1f;
        }

    }

    void OnMouseUp()
    {
        if (transform.name == "back2")
        {
            step = .01f;
        }
    }
}
