/*
 * Runs the death screen. Start shows the run's score, the stored best and the number collected,
 * plays a random death track, and adds this run's counters to running totals kept in PlayerPrefs.
 * When the run beats HighScore, Start also raises it, submits it to the leaderboard if the player
 * is logged in, and shows the high-score panel. Update stops the music when appScene is 0, -1 or 2
 * and handles touches on the exit, restart and shop objects and the escape key. Exit and escape
 * clear the shared static run state and return to scene 0.
 */
using UnityEngine;
using System.Collections;

public class death_touch : MonoBehaviour {
	public Transform key;
	public GUIText time;
	public GUIText gu;
	public GUIText final;
	/// <summary>
	/// Copy of rotateWorld.record taken in Start; it is compared with HighScore and submitted.
	/// </summary>
	private int runRecord;
	
	public Transform grim;
	public Transform highScorePlan;
	public Camera mainCamera_m;
	public Transform Gear;
	public Transform clock;

	public Transform placeForBest;
	private Vector3 pos ;



/// <summary>
/// Start picks an index from 0 to 4, so at least five clips must be assigned.
/// </summary>
public AudioClip[] deathMusic;
public AudioSource music;
	private int storedNormals;

    /// <summary>
    /// Identifier passed with the score submission.
    /// </summary>
    private int leaderboardId = 16926;

	void Awake(){


	}
	public void Start () {

		resurectionMenu.resurectionNeed=1;
		highScorePlan.gameObject.SetActive(false);
		highScorePlan.position = new Vector3 (4.4f, 12.4f, 5.5f);
		
		time.color = Color.black;
		gu.color = Color.black;
		final.color = Color.black; 
		
		// Font size scales with screen height: a 1080-pixel screen gives 0.0527 * 1080 - 0.3512 ≈
		// 56.56, truncated to 56.
		time.fontSize = ((int)(.0527f *Screen.height-.3512f));
		gu.fontSize = ((int)(.0527f *Screen.height-.3512f));
		final.fontSize = ((int)(.0527f *Screen.height-.3512f));
		// The stored total must be read before the SetInt below overwrites it, since storedNormals keeps the
		// value from before this run.
		storedNormals = PlayerPrefs.GetInt ("NumberOfNormals");

		Camera.main.GetComponent<AudioListener> ().enabled = true;
		// The Score line shows rotateWorld.record, while the final label shows ScoringSYS.score;
		// these are separate counters.
		time.text="Score :  "+rotateWorld.record;
		runRecord=rotateWorld.record;
		// Set here and again at the end of Start, so the shown best reflects any new record
		// written in between.
		gu.text="Best  :   "+PlayerPrefs.GetInt("HighScore").ToString();
		final.text =  ScoringSYS.score.ToString();
        //*** random death music
		var rand = Random.Range(0, 5);
		// Random.Range with int arguments excludes the upper bound, so rand is 0 to 4.
		music.clip=deathMusic[rand];
		music.Play();
		// For example, 40 stored and a score of 7 saves 47.
		PlayerPrefs.SetInt ("NumberOfNormals", ScoringSYS.score+storedNormals);
		// Adds this run's counts to the stored totals.
		updatePlayerPrefs ();
		// WorldToViewportPoint returns 0..1 coordinates, the space GUIText positions use, so each
		// label sits over its scene object.
		final.transform.position=Camera.main.WorldToViewportPoint (Gear.position + new Vector3 (0, 0, -3.6f));
		time.transform.position=Camera.main.WorldToViewportPoint (clock.position);
		gu.transform.position=Camera.main.WorldToViewportPoint (placeForBest.position);

		// Only a strictly greater run wins; a tie keeps the stored value and hides the panel.
		if (PlayerPrefs.GetInt("HighScore") < runRecord) {
						PlayerPrefs.SetInt ("HighScore", runRecord);

                        // The new best is saved locally either way; it is submitted only while the
                        // player is logged in.
                        if (Swarm.isLoggedIn())
                        {
                            SwarmLeaderboard.submitScore(leaderboardId, runRecord);
                        }
						highScorePlan.gameObject.SetActive (true);
						highScorePlan.animation.Play ();
				} else {
						highScorePlan.gameObject.SetActive (false);
						highScorePlan.animation.Stop ();
				}

				gu.text="Best  :   "+PlayerPrefs.GetInt("HighScore").ToString();
	}
    //if we want to count the added normals one by one
	public void Stop(){
		music.Stop ();
	}
	/// <summary>
	/// Counts the final label up from 1 to the score over about one second, waiting 1.0001/score
	/// seconds per step, so a score of 4 waits about 0.25 s each. With a score of 0 the loop body
	/// never runs, so the division is never reached. Afterward it compares HighScore with the
	/// stored total plus this run.
	/// </summary>
	IEnumerator countNormals(){
		yield return new WaitForSeconds(.5f);
		for (int i=0; i<ScoringSYS.score ; i++) {
				
			final.text  = (i+1).ToString();
			gu.text="total Score :  \n                   "+ (storedNormals+i+1).ToString();
			yield return new WaitForSeconds(1.0001f/ScoringSYS.score);
		}

		if (PlayerPrefs.GetInt("HighScore") < ScoringSYS.score+storedNormals) {
			PlayerPrefs.SetInt ("HighScore",ScoringSYS.score+storedNormals);
			highScorePlan.gameObject.SetActive(true);
			highScorePlan.animation.Play();
		}
	}
	// Update is called once per frame
	void Update () {
		
		// Stops the music whenever the app is in another scene; it is only needed while appScene
		// is 1.
		if (CameraState.appScene == 0 || CameraState.appScene == -1 || CameraState.appScene == 2) {

						music.Stop ();
				}

		// The o key opens the shop only while appScene is 1.
		if (Input.GetKeyDown ("o") && CameraState.appScene == 1) {


			CameraState.appScene=2;

            GA.API.Design.NewEvent("shopFromDeath");
		}

		// Only the first touch is read, and it is read on every frame it is held, not only when it
		// begins.
		if(Input.touchCount>0){
			Ray ray =Camera.main.ScreenPointToRay(Input.touches[0].position);
			RaycastHit hit;
			
			
			
			if (Physics.Raycast(ray,out hit)){

				// Exit clears the shared static run state, sets appScene 0 and disables the
				// AudioListener that Start enabled.
				if(hit.collider.transform.name == "exit"){
                    rotateWorld.isRight = true;
                    rotateWorld.isLeft = false;
					music.Stop ();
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
					Collectible.magnet = false;
					Raycast.jumping = false;
					rotateWorld.isLeft = false;
					rotateWorld.isRight = true;
					rotateWorld.stop = false;
					RandomizedLoadSector.number = 0;

					Grim.animStart = false;
					Grim.backBar = false;
					Grim.backward = false;
					Grim.Freeze = false;
					Grim.holdOff = false;

					Collectible.isnormal=false;

					RandomizedLoadSector.counter=0;

					runRecord=0;
					Raycast.endOfBoost=false;
					Raycast.insideBoost=0;
					Bar.Collectiblecount=0;
				
					CameraState.appScene=0;
                    
					
				    Camera.main.GetComponent<AudioListener> ().enabled = false;
                   
					
				}

				else if(hit.collider.transform.name == "restart"){

					// Restart changes only the scene and leaves the static run state as it is.
					CameraState.appScene=-1;
				}
				else if(hit.collider.transform.name == "shop"){

                    GA.API.Design.NewEvent("shopFromDeath");
					CameraState.appScene=2;
				}
			}
		}

		// Escape performs the same reset as the exit button but leaves the AudioListener enabled.
		if (Input.GetKeyDown ("escape") && CameraState.appScene == 1) {
			rotateWorld.isRight = true;
			rotateWorld.isLeft = false;
			music.Stop ();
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
			Collectible.magnet = false;
			Raycast.jumping = false;
			rotateWorld.isLeft = false;
			rotateWorld.isRight = true;
			rotateWorld.stop = false;
			RandomizedLoadSector.number = 0;
			
			Grim.animStart = false;
			Grim.backBar = false;
			Grim.backward = false;
			Grim.Freeze = false;
			Grim.holdOff = false;
			
			Collectible.isnormal=false;
			
			RandomizedLoadSector.counter=0;
			
			runRecord=0;
			Raycast.endOfBoost=false;
			Raycast.insideBoost=0;
			Bar.Collectiblecount=0;
			
			CameraState.appScene=0;
		}
	
	}

    /// <summary>
    /// Each stored counter is read, this run's value added and the sum written back, so every call
    /// adds the run again; Start calls it once. A death is counted, and achievement progress saved,
    /// only while appScene is 1. The done flags are joined with underscores, for example
    /// True_False_False, which needs currentAchievments to hold at least three entries.
    /// </summary>
    private void updatePlayerPrefs()
    {

        GA.API.Design.NewEvent("lifeTime", rotateWorld.record);
        GA.API.Design.NewEvent("numberOfNormals", ScoringSYS.score);

        PlayerPrefs.SetInt("jumpCount", Raycast.jumpCount + PlayerPrefs.GetInt("jumpCount"));
        // The record total is stored as a float, unlike the other counters.
        PlayerPrefs.SetFloat("record", rotateWorld.record + PlayerPrefs.GetFloat("record"));
        PlayerPrefs.SetInt("recordForAchievment", (rotateWorld.recordForAchievment) + PlayerPrefs.GetInt("recordForAchievment"));
        // Adds to the stored achievement value, not to storedNormals, the coins held before this run.
        PlayerPrefs.SetInt("scoreForAchievment", ScoringSYS.scoreForAchievment + PlayerPrefs.GetInt("scoreForAchievment"));


        PlayerPrefs.SetInt("freezeCount", achievmentChecking.freezeCount + PlayerPrefs.GetInt("freezeCount"));
        PlayerPrefs.SetInt("bubbleCount", achievmentChecking.bubbleCount + PlayerPrefs.GetInt("bubbleCount"));
        PlayerPrefs.SetInt("magnetCount", achievmentChecking.magnetCount + PlayerPrefs.GetInt("magnetCount"));
        PlayerPrefs.SetInt("wheelchairCount", achievmentChecking.wheelchairCount + PlayerPrefs.GetInt("wheelchairCount"));
        PlayerPrefs.SetInt("megaCoinCount", achievmentChecking.megaPointCount + PlayerPrefs.GetInt("megaCoinCount"));
        PlayerPrefs.SetInt("sweeperCount", achievmentChecking.sweeperCount + PlayerPrefs.GetInt("sweeperCount"));
        PlayerPrefs.SetInt("kookCount", achievmentChecking.kookCount + PlayerPrefs.GetInt("kookCount"));
        PlayerPrefs.SetInt("rightLeftCount", rotateWorld.rightLeftCount + PlayerPrefs.GetInt("rightLeftCount"));
        PlayerPrefs.SetInt("rightLeftCountInMagic", rotateWorld.rightLeftCountInMagic + PlayerPrefs.GetInt("rightLeftCountInMagic"));
        PlayerPrefs.SetInt("rightLeftCountInFreeze", rotateWorld.rightLeftCountInFreeze + PlayerPrefs.GetInt("rightLeftCountInFreeze"));
        PlayerPrefs.SetInt("upDownCount", Raycast.upDownCount + PlayerPrefs.GetInt("upDownCount"));
        PlayerPrefs.SetInt("goBackSector", RandomizedLoadSector.goBackSector + PlayerPrefs.GetInt("goBackSector"));
        PlayerPrefs.SetInt("goBackSectorFreezeTime", RandomizedLoadSector.goBackSectorFreezeTime + PlayerPrefs.GetInt("goBackSectorFreezeTime"));
        PlayerPrefs.SetInt("goBackSectorMagicTime", RandomizedLoadSector.goBackSectorMagicTime + PlayerPrefs.GetInt("goBackSectorMagicTime"));


        PlayerPrefs.SetInt("scoreMagnet", ScoringSYS.scoreMagnet + PlayerPrefs.GetInt("scoreMagnet"));
        PlayerPrefs.SetInt("scoreBroomstick", ScoringSYS.scoreBroomstick + PlayerPrefs.GetInt("scoreBroomstick"));
        PlayerPrefs.SetInt("scoreBackwardGrim", ScoringSYS.scoreBackwardGrim + PlayerPrefs.GetInt("scoreBackwardGrim"));
        PlayerPrefs.SetInt("dontstopSector", RandomizedLoadSector.dontStopSector + PlayerPrefs.GetInt("dontstopSector"));



        PlayerPrefs.SetInt("useHeadStartCount", singleUses.headStartUse + PlayerPrefs.GetInt("useHeadStartCount"));
        PlayerPrefs.SetInt("usemagicCount", Grim.magicUse + PlayerPrefs.GetInt("usemagicCount"));
        PlayerPrefs.SetInt("sendGrimBackCount", Grim.sendGrimBackCount + PlayerPrefs.GetInt("sendGrimBackCount"));
        PlayerPrefs.SetInt("nearMissGrimCount", Grim.nearMissCount + PlayerPrefs.GetInt("nearMissGrimCount"));

        PlayerPrefs.SetInt("spendkookCountForRes", resurectionMenu.resurrectionUseForRes + PlayerPrefs.GetInt("spendkookCountForRes"));


        if (CameraState.appScene == 1)
        {
            PlayerPrefs.SetInt("deathCount", PlayerPrefs.GetInt("deathCount") + 1);
            PlayerPrefs.SetInt("currentIndexOfAchievment", achievmentChecking.currentIndexOfAchievment);
            PlayerPrefs.SetInt("achievmentDoneCount", achievmentChecking.achievmentDoneCount);
            PlayerPrefs.SetString("achievmentDone", achievmentChecking.currentAchievments[0].done + "_" + achievmentChecking.currentAchievments[1].done + "_" + achievmentChecking.currentAchievments[2].done);
        }

        // Set on every call, whatever the scene.
        achievmentChecking.startMustCall = true;
    }
    /// <summary>
    /// Writes starting values for the saved keys: counters and levels to 0, Selected to 1, and
    /// achievmentDone to three false flags in the same underscore-joined form that
    /// updatePlayerPrefs writes.
    /// </summary>
    void resetPlayerPrefs()
    {

        PlayerPrefs.SetInt("Selected", 1);
        PlayerPrefs.SetInt("BoostLevel", 0);
        PlayerPrefs.SetInt("MagnetLevel", 0);
        PlayerPrefs.SetInt("wheelchairLevel", 0);


        PlayerPrefs.SetInt("jumpCount", 0);
        PlayerPrefs.SetFloat("record", 0);
        PlayerPrefs.SetInt("recordForAchievment", 0);
        PlayerPrefs.SetInt("NumberOfNormals", 0);
        PlayerPrefs.SetInt("scoreForAchievment", 0);
        PlayerPrefs.SetInt("freezeCount", 0);
        PlayerPrefs.SetInt("bubbleCount", 0);
        PlayerPrefs.SetInt("magnetCount", 0);
        PlayerPrefs.SetInt("wheelchairCount", 0);
        PlayerPrefs.SetInt("megaCoinCount", 0);
        PlayerPrefs.SetInt("sweeperCount", 0);
        PlayerPrefs.SetInt("kookCount", 0);
        PlayerPrefs.SetInt("rightLeftCount", 0);
        PlayerPrefs.SetInt("rightLeftCountInMagic", 0);
        PlayerPrefs.SetInt("rightLeftCountInFreeze", 0);
        PlayerPrefs.SetInt("upDownCount", 0);
        PlayerPrefs.SetInt("goBackSector", 0);
        PlayerPrefs.SetInt("goBackSectorFreezeTime", 0);
        PlayerPrefs.SetInt("goBackSectorMagicTime", 0);

        PlayerPrefs.SetInt("scoreMagnet", 0);
        PlayerPrefs.SetInt("scoreBroomstick", 0);
        PlayerPrefs.SetInt("scoreBackwardGrim", 0);
        PlayerPrefs.SetInt("deathCount", 0);
        PlayerPrefs.SetInt("dontstopSector", 0);
        PlayerPrefs.SetInt("useHeadStartCount", 0);
        PlayerPrefs.SetInt("usemagicCount", 0);
        PlayerPrefs.SetInt("sendGrimBackCount", 0);
        PlayerPrefs.SetInt("nearMissGrimCount", 0);
        PlayerPrefs.SetInt("totalNumberOfKook", 0);
        PlayerPrefs.SetInt("totalNumberOfheadStart", 0);
        PlayerPrefs.SetInt("totalNumberOfmagic", 0);
        PlayerPrefs.SetInt("currentIndexOfAchievment", 0);
        PlayerPrefs.SetInt("achievmentDoneCount", 0);
        PlayerPrefs.SetString("achievmentDone", "false_false_false");
        PlayerPrefs.SetInt("coinSpend", 0);
        PlayerPrefs.SetInt("kookSpend", 0);

        PlayerPrefs.SetInt("spendkookCountForRes", 0);
    }

    void ResetAll()
    {

        // Removes every key instead of writing values; GetInt on a removed key then returns 0.
        PlayerPrefs.DeleteAll();
    }
}
