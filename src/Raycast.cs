/*
 * Drives the player runner each frame. Ray casts decide whether it is grounded, blocked on either
 * side or hitting a ceiling, and input starts jumps. Three timed power states (boost, wheelchair
 * and magnet) change its scale, depth, camera, world speed and audio. Most state is public static,
 * so it outlives the instance and is read or set from other classes; Start resets all of it for
 * each new run. Update does nothing while paused or dead. Otherwise it runs the ground and jump
 * logic outside boost, then the boost, wheelchair and magnet branches in that order, each doing
 * its setup on its first frame and restoring speed, scale and audio when its time runs out.
 */
using UnityEngine;
using System.Collections;

public class Raycast : MonoBehaviour
{
    /// <summary>
    /// Length of the downward, upward and side probes. The ground check first tests a short pass at
    /// rayLenght - 0.2 (0.3 by default), then the full length.
    /// </summary>
    public float rayLenght = 0.5f;
    /// <summary>
    /// Holds the single bit for layer 8 here; Start inverts it so the side probes hit every layer
    /// except 8.
    /// </summary>
    private int layerMask = 1 << 8;
    /// <summary>
    /// Static power and contact flags are shared by all instances and outlive a scene object, so
    /// Start clears them for each new run.
    /// </summary>
    public static bool Boost = false; 
    public static bool SthOnRight = false;
    public static bool SthOnLeft = false;
    public static bool grounded = false;
    public static bool jumping = false;
    public static bool JumpFallBoost = false;
    public static bool fallJump = false;
    public static bool endOfBoost = false;
    public static bool endOfWheelchair = false;
    public static bool ladyDeath = false;
    public static bool ladySweeper = false;
    public static bool wheelchair = false;
    public static bool magnet = false;
    public static bool longFall = false;
    /// <summary>
    /// Base downward acceleration, set to 100 in Start and scaled by GaravityForce in the per-frame
    /// force.
    /// </summary>
    private float gravity;
    /// <summary>
    /// Frames since boost or wheelchair began; a value of 1 marks the setup frame and 10 starts the
    /// looping music.
    /// </summary>
    public static int insideBoost = 0;
    public static int insideWheechair = 0;
    /// <summary>
    /// Length of boost and wheelchair, compared against boostCounter and wheelchairCounter; Awake
    /// restores the defaults of 54.
    /// </summary>
    public static int BoostTime = 54;
    public static int wheelchairTime = 54;
    /// <summary>
    /// Magnet lasts this many seconds, measured with Time.time from the first magnet frame.
    /// </summary>
    public static float MagnetTime = 7f;
    public static int sweeperTime = 90;
    public static int boostCounter = 0;
    public static int magnetCounter = 0;
    public static int wheelchairCounter = 0;
    public static int jumpCount=0;
    public static int upDownCount = 0;
    public float fallspeed = 300f;
    public float Speed = 0.15f;
    public float ForceValue = 100f;
    public float jumpForceValue = 25f;
    public float GroundForce = 25f;
    /// <summary>
    /// World speed from before a boost or wheelchair began, written back when it ends.
    /// </summary>
    public float SaveSpeed;
    // The runner's size outside boost and wheelchair, which enlarge it by 1.7.
    private Vector3 normalScale;
    /// <summary>
    /// Upward speed a jump is cut to when the touch is released early; with 0 the rise stops at
    /// once.
    /// </summary>
    public float EndTouchSpeed = 0f;
    public Transform Bar;
    public Transform particle;
    public Transform mplan;
    /// <summary>
    /// World speeds forced every frame during boost and wheelchair.
    /// </summary>
    public int worldBoostSpead = 30;
    public int worldWheelchairSpead = 14;
    public static bool firstMagnet = false;
    
    /// <summary>
    /// Frames since magnet started; 0 means the next magnet frame is the setup frame.
    /// </summary>
    private int myMagnetCounter = 0;
    /// <summary>
    /// True only until the first Update after Start, which lifts the runner to at least y = 1.4.
    /// </summary>
    private bool justStart = true;
    /// <summary>
    /// Last vertical steering direction during boost; with no input the runner keeps drifting that
    /// way.
    /// </summary>
    private bool lastWasUp = false;
    public static float GaravityForce = 30;
    /// <summary>
    /// Height at which the boost rise stops and steering begins: 10 for the sweeper, 8.7 otherwise.
    /// </summary>
    private float posUpBoost;
    /// <summary>
    /// Frames a touch has been held still; cleared on landing.
    /// </summary>
    private float touchHoldFrames = 0;
    /// <summary>
    /// Accelerometer y at boost start, the baseline that tilt is compared against.
    /// </summary>
    private float neutralTiltY;
    private float MusicTime;

    public Camera myCamera;

    private AudioSource jumpS;
    public AudioClip[] jumpClips;
    
    private AudioSource boostS;
    public AudioClip[] BoostClips;

    private AudioSource fallS;
    public AudioClip[] FallClips;
    public AudioClip[] magnetClips;

    public AudioSource source;
    public AudioSource mainSource;

    private Touch touch;
    private Material cover_mat;
	public Material Jaro;

    private GameObject co;
    private Collectible[] Nobj;
    public GameObject normalFake;
    public GameObject grimBackFake;
	

    private Transform copy_particle;
    private RaycastHit hitInfo;
	
	public GUIText mm;
    
    /// <summary>
    /// Captures the camera's scene position and size, which Update restores whenever no boost runs,
    /// and the runner's starting scale. Also resets power durations that may have been changed in
    /// an earlier run.
    /// </summary>
    void Awake()
    {
        BoostTime = 54;
        MagnetTime = 7f;
        wheelchairTime = 54;
        campos = myCamera.transform.position;
        camsize = myCamera.orthographicSize;
        Collectible.megaCoinValu = 10;
        normalScale = transform.localScale;
        
    }
    /// <summary>
    /// Resets the runner for a new run or a resurrection: position, every static flag and counter,
    /// gravity, scale, audio, and any boost particle or child objects. Being public, it can be
    /// called again to restart.
    /// </summary>
    public void Start()
    {
        Camera.main.orthographicSize = 4.8f;
        if (Camera.mainCamera.GetComponent<Animation>() != null && Camera.mainCamera.animation.isPlaying)
        {
            Camera.mainCamera.animation.Stop();
        }
        transform.renderer.enabled = true;
        source.Stop();
        myMagnetCounter = 0;
        // Reset to the bare layer-8 bit before the inversion below, so every call to Start yields
        // the same "every layer but 8" mask instead of flipping it back.
        layerMask = 1 << 8;
        justStart = true;
        
        // A fresh run starts on the ground; a resurrection places the runner at local height 10 so
        // it drops in.
        if (singleUses.resurrect == false && singleUses.endOfResurrection == false)
        {
            transform.position = new Vector3(0, 1.45f, 0.4f);
        }
        else
        {
            transform.localPosition = new Vector3(0, 10, 0.4f);
        }
        
        touchHoldFrames = 0;
        insideBoost = 0;
        insideWheechair = 0;
        gravity = 100;
        boostCounter = 0;
        magnetCounter = 0;
        wheelchairCounter = 0;
        sweeperTime = 90;
        Boost = false;
        jumping = false;
        fallJump = false;
        endOfBoost = false;
        endOfWheelchair = false;
        SthOnLeft = false;
        grounded = false;
        ladyDeath = false;
        ladySweeper = false;
        SthOnRight = false;
        JumpFallBoost = false;
        longFall = false;
        firstMagnet = false;
        layerMask = ~layerMask;
        lastWasUp = false;
        wheelchair = false;
        transform.localScale = normalScale;
        magnet = false;
        // Detaching first takes the particle out of the children that the loop below walks over.
        if(copy_particle != null)
        {
            copy_particle.parent = null;
            Destroy(copy_particle.gameObject);
        }

        touchEnd = false;
        GaravityForce = 30;
        setItsPlace = false;

        goToRightLongFall = true;
        goToLeftLongFall = true;
        reachToCenter = false;
        if (mainSource.isPlaying)
        {
            mainSource.Stop();
        }

        // Destroy is deferred to the end of the frame, so childCount stays fixed while the loop
        // runs and every index remains valid.
        for (int i = 0; i < transform.childCount; i++)
        {
            Destroy(transform.GetChild(i).gameObject);
        }
        
    }
    /// <summary>
    /// Set once a released touch has cut a jump's rise, so the cut happens at most once per jump;
    /// cleared on landing and in Start.
    /// </summary>
    public static bool touchEnd = false;

    /// <summary>
    /// Long-fall recentering state: the runner swings left to -0.5, right to 0.5, then back to 0,
    /// and each flag closes one leg. setItsPlace makes the non-long-fall snap run only once per
    /// Start.
    /// </summary>
    bool goToRightLongFall=true;
    bool goToLeftLongFall=true;
    bool reachToCenter=false;
    bool setItsPlace = false;
    /// <summary>
    /// Waits two seconds, then lets the world turn again and re-enables hazards; started while a
    /// long fall recenters the runner.
    /// </summary>
    IEnumerator setPermision()
    {
        yield return new WaitForSeconds(2);
        rotateWorld.DiresctionUpdatePermision = true;
        Hazard.hazardEnable = true;
    }
    
    /// <summary>
    /// Time.time at magnet start, the origin for the MagnetTime check.
    /// </summary>
    public float _time;
    void Update ()
    {
        // The main source carries only power-up loops, so it is silenced when none is active.
        if (!Boost && !wheelchair && !magnet)
        {
            if (mainSource.isPlaying)
            {
                mainSource.Stop();
            }
        }
        // Any upward speed above 14 is cancelled completely, not clamped to 14.
        if (rigidbody.velocity.y > 14)
        {
            rigidbody.velocity = new Vector3(0, 0, 0);
        }
        // Only on the first frame after Start, this keeps a runner that starts low from sitting
        // below 1.4.
        if (transform.position.y < 1.4f && !AnimateTiledTexture.dead && justStart)
        {
            transform.position = new Vector3(0, 1.4f, 0.4f);
        }
        justStart=false;
        if (!Boost)
        {
            // Outside boost the camera is pinned to the position and size captured in Awake, which
            // undoes any boost camera animation.
            if (myCamera.orthographicSize != camsize || myCamera.transform.position != campos)
            {
                myCamera.transform.position = campos;
                myCamera.orthographicSize = camsize;
            }
            
        }
        // Below y = 1 the runner counts as dead unless the resurrection menu is open.
        if (transform.position.y <= 1 && !resurectionMenu.resurectionActive)
        {
            ladyDeath = true;
            achievmentChecking.deathInAchievment = true;
        }
        if (!rotateWorld.pause_menu)
        {
            if (!AnimateTiledTexture.dead )
            {
                
 	            if(!Boost)
 	            { 
                    // Two rays start from the lower corners (0.2 either side, 0.4 down). The short
                    // pass is skipped in a wheelchair; the full-length pass still sets grounded
                    // there. A floor 0.4 below a corner is missed by the 0.3 pass but caught by
                    // the 0.5 pass. Either way, landing clears longFall.
                    if ((Physics.Raycast(transform.position - new Vector3(0.2f, 0.4f, 0), -transform.up, rayLenght - 0.2f)
                        || Physics.Raycast(transform.position + new Vector3(0.2f, -0.4f, 0), -transform.up, rayLenght - 0.2f))
                        && !Boost && !wheelchair)
                    {
                        grounded = true;
                        longFall = false;
                    }
                    else
                        if (Physics.Raycast(transform.position - new Vector3(0.2f, 0.4f, 0), -transform.up, rayLenght)
                            || Physics.Raycast(transform.position + new Vector3(0.2f, -0.4f, 0), -transform.up, rayLenght))
                        {
                            if (!Boost)
                            {
                                grounded = true;
                                longFall = false;
                            }
                        }
                        else
                        {
                            grounded = false;
                        }

                    // Something overhead within rayLenght pushes the runner back down by
                    // ForceValue, unless a head start is running.
                    if (Physics.Raycast(transform.position, transform.up, rayLenght) && !Boost 
                                                    && !singleUses.headStart)
                    {
                        
                        rigidbody.AddForce(-ForceValue * transform.up);
                    } 
                    // During a long fall the world is turned to face right and direction changes
                    // are held off. Each frame moves x by 0.1: from x = 0 it takes about five
                    // frames to reach -0.5, ten to reach 0.5 and five more back to 0, where x is
                    // snapped and GaravityForce reset to 30.
                    if (longFall)
                    {

                        rotateWorld.isRight = true;
                        rotateWorld.isLeft = false;
                        rotateWorld.DiresctionUpdatePermision = false;

                        StartCoroutine("setPermision");
                        if (transform.position.x > -0.5f && goToRightLongFall == true)
                        {
                            
                            transform.position = transform.position - new Vector3(0.1f, 0, 0);
                            reachToCenter = false;
                        }
                        else if (transform.position.x < 0.5f && goToLeftLongFall == true)
                        {
                         
                            transform.position = transform.position + new Vector3(0.1f, 0, 0);
                            goToRightLongFall = false;
                        }
                        else if (transform.position.x > 0f && reachToCenter == false)
                        {
                           
                            transform.position = transform.position - new Vector3(0.1f, 0, 0);
                            goToLeftLongFall = false;
                        }
                        else
                        {
                            transform.position = new Vector3(0, transform.position.y, transform.position.z);
                            reachToCenter = true;
                            goToLeftLongFall = false;
                            goToRightLongFall = false;
                            GaravityForce = 30;
                        }
                    }
                    else
                    {
                        // Outside a long fall, the first frame after Start centres x and lifts the
                        // runner by 1, once.
                        if (setItsPlace == false)
                        {
                            transform.position = new Vector3(0, transform.position.y+1, transform.position.z);
                            reachToCenter = true;
                            goToLeftLongFall = false;
                            goToRightLongFall = false;
                            setItsPlace = true;
                            GaravityForce = 30;
                        }
                    }
                    
                                      
                    if (Input.touchCount > 0)
                    {
                        if (Input.GetTouch(0).phase == TouchPhase.Stationary)
                        {
                            touchHoldFrames++;
                        }
                    }
                    // A jump starts only when not already jumping, not in boost and with the world
                    // not stopped. Only a grounded runner gets the upward velocity, but jumping is
                    // set and jumpCount rises even in the air.
                    if(Touchmanager.justJump || Input.GetButtonDown("Jump"))
                    {
                        if (!jumping && !rotateWorld.stop && !Boost)
                        {
                            if (grounded && !Boost)
                            {
                                
                                rigidbody.velocity = new Vector3(0, Speed, 0);
                                // Random.Range with ints excludes 30, giving 1..29; modulo 3 maps
                                // this onto clip 0, 1 or 2, so jumpClips needs at least three
                                // entries.
                                int x = Random.Range(1, 30) % 3;
                                source.clip = jumpClips[x];
                                source.Play();
                            }
                            
                            // Side probes start at three heights (-0.3, 0 and 0.3) and skip layer
                            // 8. Here the top probe reaches only a third of rayLenght, so a
                            // head-height edge must be closer to count.
                            if (Physics.Raycast(transform.position + new Vector3(-0.1f, -0.3f, 0), transform.right, rayLenght, layerMask))
                            {
                                
                                SthOnRight = true;
                            }
                            else
                                if (Physics.Raycast(transform.position + new Vector3(-0.1f, 0.0f, 0), transform.right, rayLenght, layerMask))
                                {
                                    
                                    SthOnRight = true;
                                }
                                else
                                    if (Physics.Raycast(transform.position + new Vector3(-0.1f, 0.3f, 0), transform.right, rayLenght / 3, layerMask))
                                    {
                                       
                                        SthOnRight = true;
                                    }
                                    else
                                    {
                                        SthOnRight = false;
                                    }
                            if (Physics.Raycast(transform.position + new Vector3(0.1f, -0.3f, 0), -transform.right, rayLenght, layerMask))
                            {
                                
                                SthOnLeft = true;
                            }
                            else
                                if (Physics.Raycast(transform.position + new Vector3(0.1f, 0.0f, 0), -transform.right, rayLenght, layerMask))
                                {
                                    
                                    SthOnLeft = true;
                                }
                                else
                                    if (Physics.Raycast(transform.position + new Vector3(0.1f, 0.3f, 0), -transform.right, rayLenght / 3, layerMask))
                                    {
                                        
                                        SthOnLeft = true;
                                    }
                                    else
                                    {

                                        SthOnLeft = false;
                                    }
                            jumping = true;

                            jumpCount++;
                        }
                    }
                    if (jumping && !singleUses.headStart)
                    {

                        if (Input.touchCount > 0)
                        {
                            // Releasing the touch while still rising faster than EndTouchSpeed
                            // cuts the rise, so short taps give low jumps.
                            if (Input.GetTouch(0).phase == TouchPhase.Ended)
                            {

                                if (rigidbody.velocity.y > EndTouchSpeed && touchEnd == false)
                                {
                                    rigidbody.velocity = new Vector3(0, EndTouchSpeed, 0);
                                    touchEnd = true;
                                }
                            }

                        }
                        // A jump ends only once it has started falling (fallJump) and then touched
                        // ground, so the takeoff frame, still grounded, cannot end it.
                        if (grounded && (fallJump == true))
                        {
                            Touchmanager.justJump = false;
                            jumping = false;
                            fallJump = false;
                            touchHoldFrames = 0;
                            touchEnd = false;
                            
                        }
                        else
                            if (rigidbody.velocity.y < 0 && !singleUses.headStart)
                            {
                                fallJump = true;
                                rigidbody.AddForce(-fallspeed * transform.up);
                            }
                            else if ((rigidbody.velocity.y < 0 && singleUses.headStart))
                            {

                                fallJump = true;
                            }
                             
                    }
                    // The same side probes run every frame outside boost, with the top probe at
                    // half of rayLenght, so the flags stay current between jumps.
                    if (Physics.Raycast(transform.position + new Vector3(-0.1f, -0.3f, 0), transform.right, rayLenght, layerMask))
                    {
                        
                        SthOnRight = true;
                    }
                    else
                        if (Physics.Raycast(transform.position + new Vector3(-0.1f, 0.0f, 0), transform.right, rayLenght, layerMask))
                        {
                            
                            SthOnRight = true;
                        }
                        else
                            if (Physics.Raycast(transform.position + new Vector3(-0.1f, 0.3f, 0), transform.right,rayLenght/2, layerMask))
                            {
                                
                                SthOnRight = true;
                            }
                            else
                            {
                                
                                SthOnRight = false;
                            }
                    if (Physics.Raycast(transform.position + new Vector3(0.1f, - 0.3f, 0), -transform.right, rayLenght, layerMask))
                    {
                        
                        SthOnLeft = true;
                    }
                    else
                        if (Physics.Raycast(transform.position + new Vector3(0.1f, 0.0f, 0), -transform.right, rayLenght, layerMask))
                        {
                            
                            SthOnLeft = true;
                        }
                        else
                            if (Physics.Raycast(transform.position + new Vector3(0.1f, 0.3f, 0), -transform.right, rayLenght/2, layerMask))
                            {
                                
                                SthOnLeft = true;
                            }
                            else
                            {
                                
                                SthOnLeft = false;
                            }
                            
                    
                    // Per-frame gravity is gravity × mass × deltaTime × GaravityForce. With 100,
                    // 30 and 1/60 s this is 50 × mass; changing GaravityForce scales it linearly.
                    if (!Boost && !singleUses.headStart)
                    {
                        rigidbody.AddForce(new Vector3(0, -gravity * rigidbody.mass, 0) * Time.deltaTime * GaravityForce);
                        
                    }
                }
 	            // Boost runs in three phases: setup on frame 1, flight while boostCounter <
 	            // BoostTime, then a single teardown frame that restores everything.
 	            if (Boost)
                {
                    insideBoost++;
                    if (insideBoost == 1)
                    {
                        // The sweeper variant plays its own camera animation and shows mplan; a
                        // plain boost spawns the particle as a child 0.5 to the right.
                        if (ladySweeper == true)
                        {
                            myCamera.animation.CrossFade("sweeper");
                            myCamera.animation.Play("sweeper");
                            mplan.gameObject.SetActive(true);
                        }
                        else
                        {
                            myCamera.animation.CrossFade("Camera_Boost");
                            myCamera.animation.Play("Camera_Boost");

                            copy_particle = Instantiate(particle, (transform.position + new Vector3(0.5f, 0f, 0)), Quaternion.identity) as Transform;
                            copy_particle.parent = transform;
                        }
                        rotateWorld.DiresctionUpdatePermision = false;
                        rotateWorld.isRight = true;
                        rotateWorld.isLeft = false;
                        // Tilt is read relative to the device's pose at boost start.
                        neutralTiltY = Input.acceleration.y;

                        // Only clips 0 and 1 are picked here; clip 2 is the loop started on frame
                        // 10.
                        int x = Random.Range(0, 2);
                        source.clip = BoostClips[x];
                        source.Play();

                        // Velocity is zeroed before the 3.45 velocity-change impulse, so the rise
                        // is the same however the runner was moving.
                        rigidbody.velocity = new Vector3(0, 0, 0);
                        transform.position = new Vector3(transform.position.x, transform.position.y, -1.2f);
                        SaveSpeed = rotateWorld.world_speed;
                        transform.localScale = normalScale * 1.7f;
                        rigidbody.AddForce(3.45f*(new Vector3(0,1,0)),ForceMode.VelocityChange);

                        Bar.animation.CrossFade("Bar_Come");
                        Bar.animation.Play("Bar_Come");
                        if (ladySweeper == true)
                        {
                            posUpBoost = 10f;
                        }
                        else
                        {
                            posUpBoost = 8.7f;
                        }
                    }
                    else if (boostCounter < BoostTime)
                    {
                        if(insideBoost == 10)
                        {
                            mainSource.clip = BoostClips[2];
                            mainSource.loop = true;
                            mainSource.Play(); 
                        }

                        rotateWorld.world_speed = worldBoostSpead;
                        
                        // The rise stops once above posUpBoost, and JumpFallBoost then switches to
                        // steering.
                        if (rigidbody.velocity.y >= 0)
                        {
 	 		                if(transform.position.y > posUpBoost)
                            {
                                rigidbody.velocity = new Vector3(0, 0, 0);
                    
                                JumpFallBoost = true;
                            }
                        }
                        
                        // Steering (plain boost only) keeps y between 6.45 and 10.615 and moves
                        // 0.075 per frame. Tilt beyond 0.05 from the baseline, or an arrow key,
                        // sets the direction. upDownCount counts each reversal, and without input
                        // the runner keeps moving in the last direction.
                        if (JumpFallBoost && !ladySweeper)
                        {
                            if (transform.position.y >= 10.62f)
                            {
                                transform.position = new Vector3(transform.position.x, 10.615f, transform.position.z);
                            }
                            if (transform.position.y <= 6.4f)
                            {
                                transform.position = new Vector3(transform.position.x, 6.45f, transform.position.z);
                            }

                            if (Input.acceleration.y < neutralTiltY - 0.05f || Input.GetKey(KeyCode.DownArrow))
                            {
                                transform.position = transform.position - transform.up * 0.075f;
                                if(lastWasUp)
                                {
                                    lastWasUp = false;
                                    upDownCount++;
                                }
                            }
                            else
                            if (Input.acceleration.y > neutralTiltY + 0.05 || Input.GetKey(KeyCode.UpArrow))
                            {
                                transform.position = transform.position + transform.up * 0.075f;
                                if (!lastWasUp)
                                {
                                    lastWasUp = true;
                                    upDownCount++;
                                }
                            }
                            else
                                if (lastWasUp)
                                {
                                    transform.position = transform.position + transform.up * 0.075f;
                                }
                                else
                                {
                                    transform.position = transform.position - transform.up * 0.075f;
                                }
                        }
                    }
                    else
                    {
                        // Teardown stops the loop, plays a landing clip, reverses the camera and
                        // bar animations, restores world speed and clears every boost counter and
                        // flag.
                        if (mainSource.isPlaying)
                        {
                            mainSource.loop = false;
                            mainSource.Stop();
                        }
                        
                        // Random.Range(0, 4) gives 0..3, so FallClips needs four entries.
                        source.clip = FallClips[Random.Range(0, 4)];
                        source.Play();

                        if (ladySweeper == true)
                        {
                            myCamera.animation.CrossFade("sweeperback");
                            myCamera.animation.Play("sweeperback");
                            mplan.gameObject.SetActive(false);
                            ladySweeper = false;
                        }
                        else
                        {
                            myCamera.animation.CrossFade("Back_Boost");
                            myCamera.animation.Play("Back_Boost");
                            if (copy_particle != null)
                            {
                                copy_particle.parent = null;
                                Destroy(copy_particle.gameObject);
                            }
                        }
                        endOfBoost = true;

                        rotateWorld.DiresctionUpdatePermision = true;
                        RandomizedLoadSector.MustBeBoost = false;
                    

                        Bar.animation.CrossFade("Bar_Back");
                        Bar.animation.Play("Bar_Back");
 		                rotateWorld.world_speed = SaveSpeed;

                        

                        transform.position = new Vector3(transform.position.x, transform.position.y, 1);
                        insideBoost = 0;
                        boostCounter = 0;
                        JumpFallBoost = false;
                        Boost = false;
                        Grim.holdOff = false;
                        // Back to the normal size, undoing the enlargement at the start of boost.
                        transform.localScale = normalScale;
                        
                    }
                }
                // Boost is forced off each frame, so a wheelchair always takes over a running
                // boost.
                if (wheelchair)
                {
                    Boost = false;
                    insideWheechair++;
                    // Setup frame: faces the world right, holds direction changes and saves world
                    // speed for the end.
                    if (insideWheechair == 1)
                    {
                        rotateWorld.isRight = true;
                        rotateWorld.isLeft = false;
                        rotateWorld.DiresctionUpdatePermision = false;
                       
                    
                        int x = Random.Range(0, 2);
                        source.clip = BoostClips[x];
                        source.Play();

                        rigidbody.velocity = new Vector3(0, 0, 0);
                        transform.position = new Vector3(transform.position.x, transform.position.y, 0.9f);
                        SaveSpeed = rotateWorld.world_speed;
                        // The same size when the wheelchair cuts a boost short, which enlarged it.
                        transform.localScale = normalScale * 1.7f;
                        // A boost cut short never runs its end, so its counts start again here.
                        insideBoost = 0;
                        boostCounter = 0;
                        JumpFallBoost = false;
                        RandomizedLoadSector.MustBeBoost = false;
                    }
                    else if (wheelchairCounter < wheelchairTime)
                    {
                        if (insideWheechair == 10)
                        {
                            mainSource.clip = BoostClips[2];
                            mainSource.loop = true;
                            mainSource.Play();
                        }
                        rotateWorld.world_speed = worldWheelchairSpead;
                    }
                    else
                    {
                        if (mainSource.isPlaying)
                        {
                            mainSource.loop = false;
                            mainSource.Stop();
                        }

                        source.clip = FallClips[Random.Range(0, 4)];
                        source.Play();
                        
                        endOfWheelchair = true;
                        rotateWorld.world_speed = SaveSpeed;
                        rotateWorld.DiresctionUpdatePermision = true;
                       
                        insideWheechair = 0;
                        wheelchairCounter = 0;
                        wheelchair = false;
                        Grim.holdOff = false;
                        transform.localScale = normalScale;
                        
                    }
                }
                // Outside boost, unless a head start runs, the runner is pinned to depth 0.4 every
                // frame, after the boost and wheelchair branches have run.
                if(!Boost && !singleUses.headStart)
                {
                    
                    transform.position = new Vector3(transform.position.x, transform.position.y, 0.4f);
                    
                }
                if (magnet)
                {
                    // First magnet frame: starts the magnet loop only if no boost or wheelchair
                    // loop already holds the main source, and stamps the start time.
                    if (myMagnetCounter == 0)
                    {
                        if (!mainSource.isPlaying)
                        {
                            mainSource.clip = magnetClips[0];
                            mainSource.loop = true;
                            mainSource.Play();
                        }
                        _time = Time.time;
                        firstMagnet = true;
                        
                    }
                    myMagnetCounter++;
                    // Each frame collects every collider within 3.5 units. Matching collectibles
                    // are shrunk, their scripts and collider disabled, a fake copy spawned, and
                    // the collectible itself deactivated. Each match needs both Collectible and
                    // collectibleBackwardAnimation components for the enabled writes to succeed.
                    Collider[] hitColliders = Physics.OverlapSphere(transform.position, 3.5f);
                    foreach (Collider c in hitColliders)
                    {
                        if ((c.gameObject.transform.tag == "normal") || (c.gameObject.transform.tag == "Grimbackward")
                            || (c.gameObject.transform.tag == "normal2"))
                        {
                            // x and y are divided by normalSizeStatic; z is kept.
                            c.transform.localScale = new Vector3(c.transform.localScale.x / RandomizedLoadSector.normalSizeStatic,
                               c.transform.localScale.y / RandomizedLoadSector.normalSizeStatic, c.transform.localScale.z);
                            c.GetComponent<Collectible>().enabled = false;
                            if (c.gameObject.transform.tag == "normal")
                            {
                              GameObject fake = Instantiate(normalFake, c.transform.position, Quaternion.Euler(270, 180, 0)) as GameObject;
                              fake.tag = "normalMagnetFake";
                            }
                            if (c.gameObject.transform.tag == "normal2")
                            {
                                GameObject fake = Instantiate(normalFake, c.transform.position, Quaternion.Euler(270, 180, 0)) as GameObject;
                                fake.tag = "normalMagnetFakeBoost";
                            }
                            // A backward-Grim pickup spawns its fake at the runner, not at the
                            // pickup, and adds to the bar's count directly.
                            if (c.gameObject.transform.tag == "Grimbackward")
                            {
                                GameObject fake = Instantiate(grimBackFake, transform.position, Quaternion.Euler(270, 180, 0)) as GameObject;
                                fake.tag = "grimMagnetFake";
                                global::Bar.Collectiblecount++;
                            }
                            c.GetComponent<collectibleBackwardAnimation>().enabled = false;
                            c.collider.enabled = false;
    								
							c.gameObject.SetActive(false);
							
                        }
                        
                    }
                    // Magnet ends MagnetTime seconds after it started. The main source is stopped
                    // only while it plays the magnet clip, so a boost or wheelchair loop keeps
                    // running.
                    if (Time.time - _time > MagnetTime)
                    {
                        magnet = false;
                        Collectible.magnet = false;
                        if (mainSource.clip == magnetClips[0])
                        {
                            mainSource.loop = false;
                            mainSource.Stop();
                        }
                        magnetCounter = 0;
                        myMagnetCounter = 0;
                    }
                }
            }
        }
     
    }
    /// <summary>
    /// Camera position and size captured in Awake and restored by Update outside boost.
    /// </summary>
    private Vector3 campos;
    private float camsize;
}
