/*
 * Handles a pickup when the object named "Lady Runner" enters this trigger: the branch for this
 * object's tag updates shared static state in ScoringSYS, Grim, Raycast, particleManager,
 * achievmentChecking and Bar. After the branch, a common tail untags and deactivates the
 * collectible and updates the green and blue streak counts. Static fields are shared by all
 * collectibles, so any instance's Start resets them for every instance. Update only animates the
 * alpha of arrow hints.
 */
using UnityEngine;

public class Collectible: MonoBehaviour
{
    /// <summary>
    /// Counts every pickup of any tag, including untagged ones; Start resets it to 0.
    /// </summary>
    public static int points;
    public static int catch_collectible = 0;

    //increased speed 1: one of the elements of the green pool idetifier    
    public static int green = 0;

    //increased speed 2: one of the elements of the blue pool idetifier    
    public static int blue = 0;
    /// <summary>
    /// Set by normal and normal2 pickups while no magnet is active, and by megaPoint pickups under
    /// a narrower rule; only Start clears it.
    /// </summary>
    public static bool isnormal;
    public static bool isGrimBackward;
    public GameObject grimBackFake;
    public GameObject normalFake;
    public GameObject megaPointFake;
    /// <summary>
    /// Per-instance flags chosen by the tag branch and read after it: freeze sets green,
    /// Grimbackward sets blue, boost clears both, and other tags leave them unchanged.
    /// </summary>
    bool greenOneShot;
    bool blueOneShot;
    bool normal;
    bool wheelchair;
    public static bool magnet;
    int counter;
    /// <summary>
    /// Added to every score total for each megaPoint pickup; Start does not reset it.
    /// </summary>
    public static int megaCoinValu;
    /// <summary>
    /// Per-instance count of times this collectible has set isnormal; megaPoint sets isnormal only
    /// while it is 0.
    /// </summary>
    int count;
    /// <summary>
    /// Position of the last freeze pickup.
    /// </summary>
    public static Vector3 FreezePos;

    /// <summary>
    /// Resets the shared statics, except megaCoinValu and FreezePos, and this instance's counters.
    /// </summary>
    public void Start()
    {
        points = 0;
        catch_collectible = 0;
        green = 0;
        blue = 0;
        counter = 0;
        count = 0;
        magnet = false;
        isnormal = false;
        isGrimBackward = false;
        increasingAlpha = false;

  }
    void Update()
    {
        // Arrow hints fade alpha in by .1 per frame up to 1, then out to 0, and repeat. The switch
        // at the top comes at 1 or just past it, as the .1 steps add up.
        if (tag == "leftArrow" || tag == "rightArrow")
        {
            // Reading renderer.material gives this renderer its own material copy, so each arrow
            // fades on its own.
            if (renderer.material.color.a < 1 && increasingAlpha == true)
            {
                renderer.material.color += new Color(0, 0, 0, .1f);
                
            }
            else if(renderer.material.color.a >=1)
            {
                // The step down happens on the same frame as the switch, so alpha goes from about
                // 1 to about 0.9 at once.
                increasingAlpha = false;
                renderer.material.color -= new Color(0, 0, 0, .1f);
            	
            }
            else if(renderer.material.color.a > 0)
            {
            	
                renderer.material.color -= new Color(0, 0, 0, .1f);
                
            }
            else
            {
                // When alpha reaches 0, this frame only flips the direction; the next ten frames
                // add 0.1 each, back to about 1.
                increasingAlpha = true;
           }
        }
    }
    /// <summary>
    /// Start sets this false, so an arrow fades down first, from whatever alpha it starts at.
    /// </summary>
    public bool increasingAlpha = false;
    void OnTriggerEnter(Collider other)
    {
        // Only a collider on an object named exactly "Lady Runner" counts; all other colliders are
        // ignored.
        if (other.name == "Lady Runner")
        {


            //this section adds to the speed 1 and 2 controllers
            catch_collectible++;





            // freezing coli section
            if (this.transform.tag == "freeze")
            {
                FreezePos = transform.position;
			    achievmentChecking.freezeCount++;
                Grim.sendGrimBackCount++;
                // In each of these branches, a pickup while Grim is near adds a near miss and
                // turns on its GUI display.
                if (Grim.grimIsNear)
                {
                    Grim.nearMissCount++;
                    Grim.showNearMissOnGui = true;

                }

                greenOneShot = true;
                blueOneShot = false;
                Grim.Freeze = true;
                // Halves x and y but keeps z; this branch also deactivates the object itself,
                // before the common tail repeats it.
                transform.localScale = new Vector3(transform.localScale.x / 2f, transform.localScale.y / 2f, transform.localScale.z);
                enabled = false;
                this.gameObject.collider.enabled = false;
                this.gameObject.SetActive(false);

            }



            // booster coli section
            else if (this.transform.tag == "boost")
            {
				 particleManager.BroomStrickParticleCheck = true;

				  achievmentChecking.bubbleCount++;
                  Grim.sendGrimBackCount++;
                  if (Grim.grimIsNear)
                  {
                      Grim.nearMissCount++;
                      Grim.showNearMissOnGui = true;

                  }
                greenOneShot = false;
                blueOneShot = false;

                // Turns on the boost and sets Grim.holdOff; the sweeper branch does the same and
                // also sets ladySweeper.
                Raycast.Boost = true;
                transform.localScale = new Vector3(transform.localScale.x / 2f, transform.localScale.y / 2f, transform.localScale.z);
                Grim.holdOff = true;
                enabled = false;
                this.gameObject.collider.enabled = false;
                this.gameObject.SetActive(false);
            }



                // backward collision with grim 
            else if (this.transform.tag == "Grimbackward")
            {

				achievmentChecking.grimBackCount++;

				particleManager.ClockParticleCheck = true;

				// Shrinks by 1.25, e.g. a scale of 1 becomes 0.8.
				transform.localScale = new Vector3(transform.localScale.x / 1.25f,
                                        transform.localScale.y / 1.25f,
                                        transform.localScale.z);
                counter++;
                isGrimBackward = true;

                // Caps the Bar count at 3, the count at which Bar draws its full width and then
                // drains.
                if( Bar.Collectiblecount < 3)
                {
                 Bar.Collectiblecount++;
                }
          

                greenOneShot = false;
                blueOneShot = true;

                

			var grimClone = Instantiate(grimBackFake, transform.position, Quaternion.Euler(270, 180, 0))as GameObject;
			grimClone.tag = "grimColFake";
			isGrimBackward = true;               
                this.gameObject.GetComponent<collectibleBackwardAnimation>().enabled = false;
            }



            else if (this.transform.tag == "normal")
            {

                // Only pickups made without an active magnet set isnormal and count.
                if(!magnet)
                {
                    isnormal = true;
                    count++;
                }
             
                // Divides x and y by the shared normal size from RandomizedLoadSector.
                transform.localScale = new Vector3(transform.localScale.x / RandomizedLoadSector.normalSizeStatic,
                                       transform.localScale.y / RandomizedLoadSector.normalSizeStatic,
                                       transform.localScale.z);

                var normalClone = Instantiate(normalFake, transform.position, Quaternion.Euler(270, 180, 0)) as GameObject;
                normalClone.tag = "normalFake";
				particleManager.CoinParticleCheck = true;
                // A normal adds 1 to score and to the achievement score, and also to the
                // backward-Grim or broomstick totals while those modes are on; normal2 adds 2 to
                // each and tags its copy normalFakeBoost.
                ScoringSYS.score++;
                ScoringSYS.scoreForAchievment++;
                if (Grim.backward)
                {
                    ScoringSYS.scoreBackwardGrim++;
                }
                if(Raycast.Boost)
                {
                    ScoringSYS.scoreBroomstick++;
                }
            }

            else if (this.transform.tag == "normal2")
            {

                if(!magnet)
                {
                    isnormal = true;
                    count++;
                }
                 
                transform.localScale = new Vector3(transform.localScale.x / RandomizedLoadSector.normalSizeStatic,
                                       transform.localScale.y / RandomizedLoadSector.normalSizeStatic,
                                       transform.localScale.z);

                var normalClone = Instantiate(normalFake, transform.position, Quaternion.Euler(270, 180, 0)) as GameObject;
                normalClone.tag = "normalFakeBoost";
				particleManager.CoinParticleCheck = true;
                ScoringSYS.score +=  2 ;
                ScoringSYS.scoreForAchievment += 2;
                if (Grim.backward)
                {
                    ScoringSYS.scoreBackwardGrim += 2;
                }
                if(Raycast.Boost)
                {
                    ScoringSYS.scoreBroomstick += 2;
                }

            }

            else if (this.transform.tag == "magnet")
            {
                if(Raycast.magnet)
                {
                    // If a magnet is already active, sets the first Raycast's _time to now.
                    FindObjectOfType<Raycast>()._time = Time.time;
                }
			    
                 achievmentChecking.magnetCount++;
				particleManager.MagnetParticleCheck = true;
                magnet = true;
                transform.localScale = new Vector3(transform.localScale.x / 2f, transform.localScale.y / 2f, transform.localScale.z);
                Raycast.magnet = true;
                
                
            }

            else if (this.transform.tag == "sweeper")
            {
			    achievmentChecking.sweeperCount++;
                Grim.sendGrimBackCount++;
                if (Grim.grimIsNear)
                {
                    Grim.nearMissCount++;
                    Grim.showNearMissOnGui = true;

                }


                Raycast.Boost = true;
                transform.localScale = new Vector3(transform.localScale.x / 2f, transform.localScale.y / 2f, transform.localScale.z);
                Grim.holdOff = true;

                Raycast.ladySweeper = true;

            }

            else if(this.transform.tag == "wheelchair")
            {
                
				 particleManager.WheelchairParticleCheck = true;

                 achievmentChecking.wheelchairCount++;
                  Grim.sendGrimBackCount++;
                  if (Grim.grimIsNear)
                  {
                      Grim.nearMissCount++;
                      Grim.showNearMissOnGui = true;

                  }
                Raycast.wheelchair = true;

                Grim.holdOff = true;
                // The wheelchair shrinks to a quarter in x and y.
                transform.localScale = new Vector3(transform.localScale.x / 4f, transform.localScale.y / 4f, transform.localScale.z);
            }

            else if (this.transform.tag == "megaPoint")
            {
	   			achievmentChecking.megaPointCount++;
				 particleManager.MegaParticleCheck = true;

                transform.localScale = new Vector3(transform.localScale.x / 2f, transform.localScale.y / 2f, transform.localScale.z);

                if(count == 0 && !magnet) 
                {
                    isnormal = true;
                    count++;
                }


                var normalClone = Instantiate(megaPointFake, transform.position, Quaternion.Euler(270, 180, 0)) as GameObject;
                normalClone.tag = "normalFake";

                // For example, with megaCoinValu 5 while both magnet and boost are on, score,
                // scoreForAchievment, scoreMagnet and scoreBroomstick each rise by 5.
                ScoringSYS.score += megaCoinValu;
                ScoringSYS.scoreForAchievment += megaCoinValu;

                if (Raycast.magnet)
                {
                    ScoringSYS.scoreMagnet += megaCoinValu;
                }

                if (Raycast.Boost)
                {
                    ScoringSYS.scoreBroomstick += megaCoinValu;
                }

                if (Grim.backward)
                {
                    ScoringSYS.scoreBackwardGrim += megaCoinValu;
                }
                this.gameObject.GetComponent<collectibleBackwardAnimation>().enabled = false;

            }
            else if (this.transform.tag == "resurrection")
            {
			    // Persists one more unit in PlayerPrefs; GetInt returns 0 for a key not yet saved,
			    // so the first pickup stores 1.
			    PlayerPrefs.SetInt("totalNumberOfKook",PlayerPrefs.GetInt("totalNumberOfKook")+1);
                transform.localScale = new Vector3(transform.localScale.x / 2f, transform.localScale.y / 2f, transform.localScale.z);
                this.gameObject.GetComponent<collectibleBackwardAnimation>().enabled = false;
				
				 achievmentChecking.kookCount ++;

            }

            // Removes the shine effect child if one is attached.
            if (transform.FindChild("CFXM2_ShinyItem(Clone)") != null)
            {
              
                Destroy(transform.FindChild("CFXM2_ShinyItem(Clone)").gameObject);
            }
            // Every pickup ends here: the tag is cleared so no tag branch matches again, and the
            // object stops acting as a trigger, gets the default material back, and is disabled
            // and deactivated.
            tag = "Untagged";
            transform.collider.isTrigger = false;
            transform.renderer.material = RandomizedLoadSector.defaultCollectibleMat;
            transform.collider.enabled = false;

            this.gameObject.SetActive(false);
            enabled = false;

            // Freeze pickups build a green streak and Grimbackward pickups a blue one, each
            // resetting the other. For example, freeze, freeze, Grimbackward gives green 1, then
            // 2, then blue 1 with green 0.
            if (greenOneShot == true)
            {
                
                green++;
                blue = 0;
            }

            if (blueOneShot == true)
            {
                blue++;
                green = 0;
            }

            points++;
        }
        
	
    }
}
