/*
 * Tracks a rolling set of three achievements, loaded as achievment assets from the resource path
 * "Achievments/" plus an index, and shows a sliding GUI box whenever one is met. Start zeroes live
 * counters kept on several other classes, then reads the stored progress totals and the current
 * set position from PlayerPrefs. Each frame, Update copies the live counters into a per-run record
 * and compares every unfinished achievement against that record alone or against it plus the
 * stored totals; when not yet met, it records what is left to go. Every completion raises
 * achievmentDoneCount, and at three Update grants a random reward from the third achievement,
 * loads the next three, zeroes the counters their types use and saves the new position. The Fade
 * coroutine animates one box at a time, and OnGUI draws that box while its alpha stays above a
 * small threshold.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;



/// <summary>
/// Unity calls Start, Update and OnGUI on this component, and Start can also be re-run from Update.
/// Progress lives in two achievment records: one holds the totals saved in PlayerPrefs and the
/// other holds the live values of the current run.
/// </summary>
public class achievmentChecking : MonoBehaviour {
	//public variable 
	public int totalNumberOfAchievment;
	/// <summary>
	/// Style of the box shown when an achievement is met. Start sets its text to black and sizes
	/// its font from the screen height.
	/// </summary>
	public GUIStyle achievmentStyle;
	/// <summary>
	/// Style of the box shown when a reward is granted. It is sized the same way as
	/// achievmentStyle.
	/// </summary>
	public GUIStyle rewardStyle;

	//static variable
	public static int numberOfHazard;
	/// <summary>
	/// Number of the three loaded achievements met so far. Start reads it from the
	/// "achievmentDoneCount" key, and Update resets it to 0 and saves it once it reaches 3.
	/// </summary>
	public static int achievmentDoneCount=0; //how many achievment done in one battach
	/// <summary>
	/// Resource index of slot 0. Slots 1 and 2 hold the next two indices. The value moves forward
	/// in steps of 3 and is saved under "currentIndexOfAchievment".
	/// </summary>
	public static int currentIndexOfAchievment=0; //which index in all achievments to load
	/// <summary>
	/// Slot i holds the asset loaded from "Achievments/" plus (currentIndexOfAchievment + i). Its
	/// done flag and howmuchToGo are written during checking.
	/// </summary>
	public static achievment[] currentAchievments = new achievment[3]; //currrent achievment to show in battach
	/// <summary>
	/// Start sets this to false, and Update reads it together with wasnotHereBefore.
	/// </summary>
	public static bool deathInAchievment=false;
	/// <summary>
	/// Live pickup counters for the current run, one per pickup kind. Start zeroes all of them.
	/// updatingAchivmentFeatures copies them into the per-run record, and resetPlayerPrefs zeroes
	/// them for a "pickUp" achievement. They are public static, so any class can write them.
	/// </summary>
	public static int freezeCount;
	public static int bubbleCount;
	public static int grimBackCount;
	public static int magnetCount;
	public static int wheelchairCount;
	public static int megaPointCount;
	public static int sweeperCount;
	public static int kookCount;
	/// <summary>
	/// When set to true, the next Update calls Start again. Start sets the flag back to false, so
	/// each raise causes exactly one re-run.
	/// </summary>
	public static bool startMustCall=false;

	//private variable
	private achievment mainAchievmentFeatures; //features of ahcievment that read from ever where at the time of loading
	/// <summary>
	/// Holds live values for this run only, while mainAchievmentFeatures holds the stored totals
	/// read by fillingUpAchivmentFeatures. Both are created fresh in Start with
	/// ScriptableObject.CreateInstance.
	/// </summary>
	private achievment thisRunAchievmentFeatures; //features of achivment that read for this run time
	/// <summary>
	/// Screen area where OnGUI draws the message box. Fade repositions it on each animation step.
	/// </summary>
	private Rect rect; 
	/// <summary>
	/// Only the alpha is used, as the visibility gate for OnGUI. A new message sets it back to 1,
	/// and each Fade step lowers it by the fade amount.
	/// </summary>
	private Color currentColor;
	private Color startColor;
	/// <summary>
	/// Vertical position of the box. Start puts it at minus one eighth of the screen height, using
	/// integer division, so the box starts exactly one box height above the visible area.
	/// </summary>
	private float topOfRect;
	/// <summary>
	/// False while the box slides down. It becomes true when the box reaches its lowest point,
	/// stays true while the box slides back up, and Fade clears it when the animation ends.
	/// </summary>
	private bool boxReachTotarget =false;
	/// <summary>
	/// Three parts joined by underscores, one per slot. Only a part equal to "True" marks that slot
	/// as done.
	/// </summary>
	private String lastAchievmentDone;
	private bool wasnotHereBefore;
	/// <summary>
	/// Text for the next box. The checking methods and getReward set it before they start a Fade.
	/// </summary>
	private string message;
	/// <summary>
	/// Sum of the seven stored pickup counts: bubble, magnet, mega coin, sweeper, wheelchair,
	/// freeze and kook. Start and fillingUpAchivmentFeatures both compute it.
	/// </summary>
	private int totalCollectCount;
	/// <summary>
	/// True while a Fade loop is animating. Any other Fade started in that time waits and retries
	/// instead of moving the box.
	/// </summary>
	private bool itIsRunning;
	/// <summary>
	/// Text and style actually drawn by OnGUI. Fade copies them in only when its animation starts,
	/// so a Fade that is still waiting does not replace the box on screen.
	/// </summary>
	private string messageInGUI;
	private GUIStyle currentStyle;


	// Use this for initialization
	void Start () 
	{
		//setting up some parameter
		//remove all of the count gathering variable 
		freezeCount = 0;
		// Zeroes every live counter, both here and on the other classes, so the per-run record
		// begins at zero. The stored totals in PlayerPrefs stay untouched, so "total" achievements
		// keep their progress across runs.
		grimBackCount = 0;
		magnetCount = 0;
		megaPointCount = 0;
		sweeperCount = 0;
		wheelchairCount = 0;
		bubbleCount = 0;
		kookCount =0;
		Raycast.jumpCount = 0;
		ScoringSYS.scoreForAchievment = 0;
		rotateWorld.rightLeftCount = 0;
		rotateWorld.rightLeftCountInFreeze = 0;
		rotateWorld.rightLeftCountInMagic = 0;
		Raycast.upDownCount = 0;
		RandomizedLoadSector.goBackSector = 0;
		RandomizedLoadSector.goBackSectorFreezeTime = 0;
		RandomizedLoadSector.goBackSectorMagicTime = 0;
		RandomizedLoadSector.dontStopSector = 0;
		ScoringSYS.scoreMagnet = 0;
		ScoringSYS.scoreBroomstick = 0;
		ScoringSYS.scoreBackwardGrim = 0;
		rotateWorld.recordForAchievment = 0;
		Grim.sendGrimBackCount = 0;
		Grim.magicUse = 0;
		Grim.nearMissCount = 0;
		singleUses.headStartUse = 0;
		resurectionMenu.resurrectionUseForRes = 0;

		//setting up feature of guistyle from here
		achievmentStyle.normal.textColor = Color.black;
		// The font size grows linearly with the screen height and is truncated to an int. For
		// example, at a height of 800: (32 - 0.3512) * 0.9 = 28.48, which gives 28. At 1080 the
		// same formula gives 38.
		achievmentStyle.fontSize = (int)((0.04f*Screen.height-0.3512f)*0.9f);

		rewardStyle.normal.textColor = Color.black;
		rewardStyle.fontSize = (int)((0.04f*Screen.height-0.3512f)*0.9f);

		// Starting with no animation running lets the first Fade animate at once instead of
		// waiting.
		itIsRunning = false;

		// Cleared here so that a re-run of Start requested through startMustCall happens only
		// once.
		startMustCall=false;
		//creating the rect and its features
		topOfRect=-Screen.height/8;
		// initialize at the left of screen 
		rect = new Rect(Screen.width/2-Screen.width/4, topOfRect, Screen.width/4, Screen.height/8);

		//some color setting 
		currentColor = GUI.color;
		// Opaque white. Each new message copies it into currentColor, which puts the alpha back to
		// 1.
		startColor= new Color(1,1,1,1);
		
		// With alpha at 0, OnGUI draws nothing until the first message arrives.
		currentColor.a=0;

		//read how many achievment already done in last batach
		wasnotHereBefore = true;
		deathInAchievment = false;

		//how many achievment already done
		currentIndexOfAchievment=PlayerPrefs.GetInt("currentIndexOfAchievment");
		// GetInt returns 0 for a missing key, so the first launch loads resources 0, 1 and 2 with
		// no achievement counted as done.
		achievmentDoneCount = PlayerPrefs.GetInt("achievmentDoneCount");
		
		// Used when nothing is stored yet. Its lower-case parts never equal "True", so all three
		// slots start as not done.
		lastAchievmentDone = "false_false_false";
		if(PlayerPrefs.GetString("achievmentDone")!=string.Empty)
			lastAchievmentDone = PlayerPrefs.GetString("achievmentDone");
		
		// Fresh records on every Start. fillingUpAchivmentFeatures fills the stored one next, and
		// Update fills the live one each frame.
		mainAchievmentFeatures = ScriptableObject.CreateInstance <achievment>();
		thisRunAchievmentFeatures = ScriptableObject.CreateInstance<achievment>();


		//read player prefs from here and store it in achievment structure
		fillingUpAchivmentFeatures();

		totalCollectCount=mainAchievmentFeatures.bubbleCollectCount+mainAchievmentFeatures.magnetCollectCount+
			mainAchievmentFeatures.megaCoinCollectCount+mainAchievmentFeatures.sweeperCollectCount+
				mainAchievmentFeatures.wheelchairCollectCount+mainAchievmentFeatures.freezeCollectCount+mainAchievmentFeatures.kookCollectCount;


		//load achievments
		for(int i=currentIndexOfAchievment;i<currentIndexOfAchievment+3;i++){
			// Maps resource indices onto slots 0 to 2. For example, with currentIndexOfAchievment
			// 6, the assets "Achievments/6", "7" and "8" fill slots 0, 1 and 2.
			currentAchievments[i-currentIndexOfAchievment]=
				(achievment)Resources.Load("Achievments/"+i);
		}
		
		// Restores each slot's done flag from the stored string, so an achievement met earlier is
		// not counted again. The string must split into at least three parts.
		for(int i=0;i<3;i++){
			
			//first read and if done show them in screen ask are they done or not
			if(lastAchievmentDone.Split ('_')[i]=="True")
				currentAchievments[i].done=true;
			else
				currentAchievments[i].done=false;
		}
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		//update things every frame such as coin spend count
		mainAchievmentFeatures.coinSpendCount = PlayerPrefs.GetInt("spendCoinCount");
		// The stored spend totals are refreshed every frame. The per-run record always holds 0 for
		// these two, so spend progress depends only on these stored values.
		mainAchievmentFeatures.kookSpendCount = PlayerPrefs.GetInt("spendKookCount");

		//take all the feature from runing where it is and put it in runing features
		updatingAchivmentFeatures();

		//check all the result after every update
		checkingAchivmentFeatures();

		//with this will avoid a null pointer exeption
		if(deathInAchievment && wasnotHereBefore) 
			wasnotHereBefore=false;

		//when the three achivment of list done move to the new one
		//first we check that how many achievment done if it was 3 then we load the new 3 achievment
		//from all of the achievments and delete the 3 previuse one 
		if(achievmentDoneCount==3&& currentIndexOfAchievment<totalNumberOfAchievment-4){

			// The reward has to be chosen before the slots are replaced, because getReward reads
			// currentAchievments[2] from the set that was just completed.
			getReward();

			// Example with totalNumberOfAchievment at 12: the index moves 0 to 3, 3 to 6 and 6 to
			// 9, because each of 0, 3 and 6 is below 8. At index 9 the check 9 < 8 fails, so the
			// set at 9, 10 and 11 is never replaced, even when all three are done.
			currentIndexOfAchievment=currentIndexOfAchievment+3;

			//log event in game analytics
			GA.API.Design.NewEvent("achievment" + currentIndexOfAchievment);
		
			//list of a current three achievment is empty again and player prefs deleted 
			achievmentDoneCount=0;
			
			//loading three next achievment from resource
			for(int i=currentIndexOfAchievment;i<currentIndexOfAchievment+3;i++){
				// Loads the next three assets and zeroes the stored and live counters each of them
				// uses, so their progress starts from zero.
				currentAchievments[i-currentIndexOfAchievment]=
					(achievment)Resources.Load("Achievments/"+i);
				// This reset must come before the fillingUpAchivmentFeatures call below, so that
				// the refreshed stored totals read the zeroed keys.
				resetPlayerPrefs(currentAchievments[i-currentIndexOfAchievment]);
			}
			
			// Saves the new set with no slot done, so a later Start restores the new position
			// instead of the old set.
			PlayerPrefs.SetString("achievmentDone","false_false_false");
			PlayerPrefs.SetInt("currentIndexOfAchievment",currentIndexOfAchievment);
			PlayerPrefs.SetInt("achievmentDoneCount",achievmentDoneCount);
			
			//fillig up the achivment structures again
			fillingUpAchivmentFeatures();
		}
		// Runs Start after this frame's checks, which zeroes the live counters and reloads the set
		// and its done flags from PlayerPrefs.
		if(startMustCall){
			Start();
		}
	}

	/// <summary>
	/// Zeroes the stored PlayerPrefs key and, where there is one, the live counter behind a single
	/// achievement type. It is called only for achievements that have just been loaded in Update.
	/// </summary>
	void resetPlayerPrefs(achievment currentAchievment){
		// Matches on the string form of the type. Any type not listed here falls to default and
		// resets nothing.
		switch(currentAchievment.type.ToString()){
		case "jump":
			PlayerPrefs.SetInt("jumpCount",0);
			Raycast.jumpCount = 0;
			break;
		case "record":
			PlayerPrefs.SetInt("recordForAchievment",0);
			rotateWorld.recordForAchievment=0;
			break;
		case "score":
			PlayerPrefs.SetInt("scoreForAchievment",0);
			ScoringSYS.scoreForAchievment = 0;
			break;
		// A pickup achievement can count all kinds or any single kind, so all seven stored keys
		// and all seven live counters are cleared together.
		case "pickUp":
			PlayerPrefs.SetInt("freezeCount",0);
			PlayerPrefs.SetInt("bubbleCount",0);
			PlayerPrefs.SetInt("magnetCount",0);
			PlayerPrefs.SetInt("wheelchairCount",0);		
			PlayerPrefs.SetInt("megaCoinCount",0);
			PlayerPrefs.SetInt("sweeperCount",0);
			PlayerPrefs.SetInt("kookCount",0);
			freezeCount=0;
			bubbleCount=0;
			magnetCount=0;
			wheelchairCount=0;	
			megaPointCount=0;
			sweeperCount=0;
			kookCount=0;
			break;
		case "rightLeft":
			PlayerPrefs.SetInt("rightLeftCount",0);
			rotateWorld.rightLeftCount=0;
			break;
		case "rightLeftFreezeTime":
			PlayerPrefs.SetInt("rightLeftCountInFreeze",0);
			rotateWorld.rightLeftCountInFreeze=0;
			break;
		case "rightLeftMagicTime":
			PlayerPrefs.SetInt("rightLeftCountInMagic",0);
			rotateWorld.rightLeftCountInMagic=0;
			break;
		case "upDown":
			PlayerPrefs.SetInt("upDownCount",0);
			Raycast.upDownCount=0;
			break;
		// All three near-miss types clear the same "nearMissGrimCount" key and the same
		// Grim.nearMissCount counter.
		case "nearMiss":
			PlayerPrefs.SetInt("nearMissGrimCount",0);
			Grim.nearMissCount=0;
			break;
		case "nearMissGrim":
			PlayerPrefs.SetInt("nearMissGrimCount",0);
			Grim.nearMissCount=0;
			break;
		case "nearMissHazzard":
			PlayerPrefs.SetInt("nearMissGrimCount",0);
			Grim.nearMissCount=0;
			break;
		case "GoBack":
			PlayerPrefs.SetInt("goBackSector",0);
			RandomizedLoadSector.goBackSector=0;
			break;
		case "GoBackFreezeTime":
			PlayerPrefs.SetInt("goBackSectorFreezeTime",0);
			RandomizedLoadSector.goBackSectorFreezeTime=0;
			break;
		case "GoBackMagicTime":
			PlayerPrefs.SetInt("goBackSectorMagicTime",0);
			RandomizedLoadSector.goBackSectorMagicTime=0;
			break;
		// The death, coin-spend and kook-spend cases reset only their PlayerPrefs key, because no
		// live counter for them is read in this class.
		case "death":
			PlayerPrefs.SetInt("deathCount",0);
			break;
		case "scoreMagnet":
			PlayerPrefs.SetInt("scoreMagnet",0);
			ScoringSYS.scoreMagnet=0;
			break;
		case "scoreBroomstick":
			PlayerPrefs.SetInt("scoreBroomstick",0);
			ScoringSYS.scoreBroomstick=0;
			break;
		case "scoreBackwardGrim":
			PlayerPrefs.SetInt("scoreBackwardGrim",0);
			ScoringSYS.scoreBackwardGrim=0;
			break;
		case "useHeadStart":
			PlayerPrefs.SetInt("useHeadStartCount",0);
			singleUses.headStartUse=0;
			break;
		case "useMagic":
			PlayerPrefs.SetInt("usemagicCount",0);
			Grim.magicUse=0;
			break;
		case "coinSpend":
			PlayerPrefs.SetInt("spendCoinCount",0);
			break;
		case "kookSpend":
			PlayerPrefs.SetInt("spendKookCount",0);
			break;
		case "kookSpendForRes":
			PlayerPrefs.SetInt("spendkookCountForRes",0);
			resurectionMenu.resurrectionUseForRes=0;
			break;
		case "sendGrimBack":
			PlayerPrefs.SetInt("sendGrimBackCount",0);
			Grim.sendGrimBackCount=0;
			break;
		case "dontStop":
			PlayerPrefs.SetInt("dontstopSector",0);
			RandomizedLoadSector.dontStopSector=0;
			break;
		default:
			break;

		}
	}
	
	// read player prefs from here and store it in achievment structure to then calculate the score and rewards
	void fillingUpAchivmentFeatures(){
		//load the calculation result will mixture it with this run time and get the total number
		currentIndexOfAchievment=PlayerPrefs.GetInt("currentIndexOfAchievment");
		
		
		// Copies each stored total from PlayerPrefs into mainAchievmentFeatures. A missing key
		// reads as 0. The checking methods add these values to the per-run values for achievements
		// that are not limited to one run.
		mainAchievmentFeatures.jumpCount = PlayerPrefs.GetInt("jumpCount");
		
		mainAchievmentFeatures.record = PlayerPrefs.GetInt("recordForAchievment");
		
		mainAchievmentFeatures.score = PlayerPrefs.GetInt("scoreForAchievment");
		
		mainAchievmentFeatures.freezeCollectCount = PlayerPrefs.GetInt("freezeCount");
		
		mainAchievmentFeatures.bubbleCollectCount = PlayerPrefs.GetInt("bubbleCount");
		
		mainAchievmentFeatures.magnetCollectCount = PlayerPrefs.GetInt("magnetCount");
		
		mainAchievmentFeatures.wheelchairCollectCount = PlayerPrefs.GetInt("wheelchairCount");
		
		mainAchievmentFeatures.megaCoinCollectCount = PlayerPrefs.GetInt("megaCoinCount");
		
		mainAchievmentFeatures.sweeperCollectCount = PlayerPrefs.GetInt("sweeperCount");
		
		mainAchievmentFeatures.kookCollectCount = PlayerPrefs.GetInt("kookCount");
		
		mainAchievmentFeatures.rightLeftCount = PlayerPrefs.GetInt("rightLeftCount");
		
		mainAchievmentFeatures.rightLeftCountInFreeze = PlayerPrefs.GetInt("rightLeftCountInFreeze");
		
		mainAchievmentFeatures.rightLeftCountInMagic = PlayerPrefs.GetInt("rightLeftCountInMagic");
		
		mainAchievmentFeatures.upDownCount = PlayerPrefs.GetInt("upDownCount");
		
		mainAchievmentFeatures.goBackSector = PlayerPrefs.GetInt("goBackSector");
		
		mainAchievmentFeatures.goBackSectorFreezeTime = PlayerPrefs.GetInt("goBackSectorFreezeTime");
		
		mainAchievmentFeatures.goBackSectorMagicTime = PlayerPrefs.GetInt("goBackSectorMagicTime");
		
		mainAchievmentFeatures.scoreMagnet = PlayerPrefs.GetInt("scoreMagnet");
		
		mainAchievmentFeatures.scoreBroomstick = PlayerPrefs.GetInt("scoreBroomstick");
		
		mainAchievmentFeatures.scoreBackwardGrim = PlayerPrefs.GetInt("scoreBackwardGrim");
		
		mainAchievmentFeatures.deathCount = PlayerPrefs.GetInt("deathCount");
		
		mainAchievmentFeatures.dontstopSector = PlayerPrefs.GetInt("dontstopSector");
		
		mainAchievmentFeatures.useHeadStartCount = PlayerPrefs.GetInt("useHeadStartCount");
		
		mainAchievmentFeatures.useMagicCount = PlayerPrefs.GetInt("usemagicCount");
		
		mainAchievmentFeatures.coinSpendCount = PlayerPrefs.GetInt("spendCoinCount");
		
		mainAchievmentFeatures.kookSpendCount = PlayerPrefs.GetInt("spendKookCount");
		
		mainAchievmentFeatures.kookSpendForRes = PlayerPrefs.GetInt("spendkookCountForRes");
		
		mainAchievmentFeatures.sendGrimBackCount = PlayerPrefs.GetInt("sendGrimBackCount");
		
		// The three near-miss fields all read the same key, so their stored totals are always
		// equal.
		mainAchievmentFeatures.nearMissGrimCount = PlayerPrefs.GetInt("nearMissGrimCount");
		
		mainAchievmentFeatures.nearMissCount = PlayerPrefs.GetInt("nearMissGrimCount");
		
		mainAchievmentFeatures.nearMissHazzardCount = PlayerPrefs.GetInt("nearMissGrimCount");

		// This sum takes in kook pickups, and it is stored for the cumulative pickup check.
		this.totalCollectCount=mainAchievmentFeatures.bubbleCollectCount+mainAchievmentFeatures.magnetCollectCount+
			mainAchievmentFeatures.megaCoinCollectCount+mainAchievmentFeatures.sweeperCollectCount+
				mainAchievmentFeatures.wheelchairCollectCount+mainAchievmentFeatures.freezeCollectCount+mainAchievmentFeatures.kookCollectCount;
	}

	/// <summary>
	/// Refreshes the per-run record from the live counters. Update calls it just before
	/// checkingAchivmentFeatures, so each check sees this frame's values.
	/// </summary>
	void updatingAchivmentFeatures(){

		// With appScene 0, the live counters are copied in. With -1, every field is set to 0. With
		// any other value, the record keeps whatever it held last.
		if(CameraState.appScene==0){

			//copy all achievment values into current runing achievment calss 
			thisRunAchievmentFeatures.jumpCount = Raycast.jumpCount;
			
			thisRunAchievmentFeatures.record = rotateWorld.recordForAchievment;
			
			thisRunAchievmentFeatures.score = ScoringSYS.scoreForAchievment;
			
			thisRunAchievmentFeatures.freezeCollectCount = freezeCount;
			
			thisRunAchievmentFeatures.bubbleCollectCount = bubbleCount;
			
			thisRunAchievmentFeatures.magnetCollectCount = magnetCount;
			
			thisRunAchievmentFeatures.wheelchairCollectCount = wheelchairCount;
			
			thisRunAchievmentFeatures.megaCoinCollectCount = megaPointCount;
			
			thisRunAchievmentFeatures.sweeperCollectCount = sweeperCount;
			
			thisRunAchievmentFeatures.kookCollectCount = kookCount;
			
			thisRunAchievmentFeatures.rightLeftCount=rotateWorld.rightLeftCount;
			
			thisRunAchievmentFeatures.rightLeftCountInFreeze=rotateWorld.rightLeftCountInFreeze;
			
			thisRunAchievmentFeatures.rightLeftCountInMagic=rotateWorld.rightLeftCountInMagic;
			
			thisRunAchievmentFeatures.upDownCount=Raycast.upDownCount;
			
			thisRunAchievmentFeatures.goBackSector=RandomizedLoadSector.goBackSector;
			
			thisRunAchievmentFeatures.goBackSectorFreezeTime=RandomizedLoadSector.goBackSectorFreezeTime;
			
			thisRunAchievmentFeatures.goBackSectorMagicTime=RandomizedLoadSector.goBackSectorMagicTime;
			
			thisRunAchievmentFeatures.scoreMagnet=ScoringSYS.scoreMagnet;
			
			thisRunAchievmentFeatures.scoreBroomstick=ScoringSYS.scoreBroomstick;
			
			thisRunAchievmentFeatures.scoreBackwardGrim=ScoringSYS.scoreBackwardGrim;
			
			// The death, coin-spend and kook-spend fields are always 0 here, so a one-run check of
			// these types passes only when its threshold is 0 or less.
			thisRunAchievmentFeatures.deathCount=0;
			
			thisRunAchievmentFeatures.dontstopSector=RandomizedLoadSector.dontStopSector;
			
			thisRunAchievmentFeatures.useHeadStartCount=singleUses.headStartUse;
			
			thisRunAchievmentFeatures.useMagicCount=Grim.magicUse;
			
			thisRunAchievmentFeatures.coinSpendCount=0;
			
			thisRunAchievmentFeatures.kookSpendCount=0;
			
			thisRunAchievmentFeatures.kookSpendForRes = resurectionMenu.resurrectionUseForRes;
			
			thisRunAchievmentFeatures.sendGrimBackCount=Grim.sendGrimBackCount;
			
			// One Grim counter feeds all three near-miss fields, so their per-run values are
			// always equal.
			thisRunAchievmentFeatures.nearMissGrimCount=Grim.nearMissCount;
			
			thisRunAchievmentFeatures.nearMissCount=Grim.nearMissCount;
			
			thisRunAchievmentFeatures.nearMissHazzardCount=Grim.nearMissCount;
		
		}else if(CameraState.appScene==-1){
			//copy all achievment values into currnet runing achievment calss 
			thisRunAchievmentFeatures.jumpCount = 0;
			
			thisRunAchievmentFeatures.record = 0;
			
			thisRunAchievmentFeatures.score = 0;
			
			thisRunAchievmentFeatures.freezeCollectCount = 0;
			
			thisRunAchievmentFeatures.bubbleCollectCount = 0;
			
			thisRunAchievmentFeatures.magnetCollectCount = 0;
			
			thisRunAchievmentFeatures.wheelchairCollectCount = 0;
			
			thisRunAchievmentFeatures.megaCoinCollectCount = 0;
			
			thisRunAchievmentFeatures.sweeperCollectCount = 0;
			
			thisRunAchievmentFeatures.kookCollectCount = 0;
			
			thisRunAchievmentFeatures.rightLeftCount=0;
			
			thisRunAchievmentFeatures.rightLeftCountInFreeze=0;
			
			thisRunAchievmentFeatures.rightLeftCountInMagic=0;
			
			thisRunAchievmentFeatures.upDownCount=0;
			
			thisRunAchievmentFeatures.goBackSector=0;
			
			thisRunAchievmentFeatures.goBackSectorFreezeTime=0;
			
			thisRunAchievmentFeatures.goBackSectorMagicTime=0;
			
			thisRunAchievmentFeatures.scoreMagnet=0;
			
			thisRunAchievmentFeatures.scoreBroomstick=0;
			
			thisRunAchievmentFeatures.scoreBackwardGrim=0;
			
			thisRunAchievmentFeatures.deathCount=0;
			
			thisRunAchievmentFeatures.dontstopSector=0;
			
			thisRunAchievmentFeatures.useHeadStartCount=0;
			
			thisRunAchievmentFeatures.useMagicCount=0;
			
			thisRunAchievmentFeatures.coinSpendCount=0;
			
			thisRunAchievmentFeatures.kookSpendCount=0;

			thisRunAchievmentFeatures.kookSpendForRes=0;
			
			thisRunAchievmentFeatures.sendGrimBackCount=0;
			
			thisRunAchievmentFeatures.nearMissGrimCount=0;
			
			thisRunAchievmentFeatures.nearMissCount=0;
			
			thisRunAchievmentFeatures.nearMissHazzardCount=0;
		}
	}

	/// <summary>
	/// Checks only slots that are not yet done. A slot is marked done once and is not checked again
	/// until Start or a set change reloads it.
	/// </summary>
	void checkingAchivmentFeatures(){
		for(int i=0;i<3;i++){
			
			//first read and if done show them in screen ask are they done or not
			if(!currentAchievments[i].done){
				
				//read if checking method is in this run or total number
				bool inOneRun = currentAchievments[i].inOneRun;
				
				//if checking the total number
				if(!inOneRun) {
					// inOneRun picks whether progress is this run alone or this run plus the
					// stored totals. The chosen method's result becomes the slot's done flag.
					currentAchievments[i].done = checkingFeaturesTotally(currentAchievments[i]);
				}
				
				else if(inOneRun) {
					currentAchievments[i].done = checkingFeaturesOneRun(currentAchievments[i]);
				}
			}
		}
	}

	/// <summary>
	/// Compares the achievement's threshold field for its type with this run's value only. When
	/// threshold &lt;= value, it puts a tab before the asset's message, calls achievmentDone and
	/// returns true. Otherwise it stores threshold minus value in howmuchToGo and returns false.
	/// For example, a jump threshold of 30 with 22 jumps this run leaves howmuchToGo at 8. An
	/// unknown type returns false.
	/// </summary>
	bool checkingFeaturesOneRun(achievment currentAchievment){
		switch (currentAchievment.type.ToString ()) {
		case "jump":
			if(currentAchievment.jumpCount<=(thisRunAchievmentFeatures.jumpCount)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.jumpCount-thisRunAchievmentFeatures.jumpCount;
					return false;
				}
			
		case "record":
				if(currentAchievment.record<=(thisRunAchievmentFeatures.record)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.record-thisRunAchievmentFeatures.record;
					return false;
				}
			
		case "score":
				if((currentAchievment.score)<=(thisRunAchievmentFeatures.score)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.score-thisRunAchievmentFeatures.score;
					return false;
				}
			
		case "pickUp":
			// Tests the thresholds in order: the combined count first, then each single kind. The
			// first nonzero threshold that is met wins. The combined sum here covers six kinds and
			// leaves out kook pickups. If every threshold is 0, nothing passes.
			if(currentAchievment.collectCount!=0&&(currentAchievment.collectCount)<=
				(thisRunAchievmentFeatures.bubbleCollectCount+thisRunAchievmentFeatures.magnetCollectCount+
					 thisRunAchievmentFeatures.megaCoinCollectCount+thisRunAchievmentFeatures.freezeCollectCount+
						 thisRunAchievmentFeatures.sweeperCollectCount+thisRunAchievmentFeatures.wheelchairCollectCount)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();
					return true;
				}
				
			else if(currentAchievment.bubbleCollectCount!=0&&currentAchievment.bubbleCollectCount<=thisRunAchievmentFeatures.bubbleCollectCount) {
					message = "\t"+currentAchievment.message;					
					achievmentDone();					
					return true;
				}
				
			else if(currentAchievment.magnetCollectCount!=0&&currentAchievment.magnetCollectCount<=thisRunAchievmentFeatures.magnetCollectCount) {
					message = "\t"+currentAchievment.message;					
					achievmentDone();					
					return true;
				}
				
			else if(currentAchievment.megaCoinCollectCount!=0&&currentAchievment.megaCoinCollectCount<=thisRunAchievmentFeatures.megaCoinCollectCount) {
					message = "\t"+currentAchievment.message;					
					achievmentDone();					
					return true;
				}
				
			else if(currentAchievment.freezeCollectCount!=0&&currentAchievment.freezeCollectCount<=thisRunAchievmentFeatures.freezeCollectCount) {
					message = "\t"+currentAchievment.message;					
					achievmentDone();					
					return true;
				}
				
			else if(currentAchievment.sweeperCollectCount!=0&&currentAchievment.sweeperCollectCount<=thisRunAchievmentFeatures.sweeperCollectCount) {
					message = "\t"+currentAchievment.message;					
					achievmentDone();					
					return true;
				}
				
			else if(currentAchievment.wheelchairCollectCount!=0&&currentAchievment.wheelchairCollectCount<=thisRunAchievmentFeatures.wheelchairCollectCount) {
					message = "\t"+currentAchievment.message;					
					achievmentDone();					
					return true;
				}
				
			else{
				// howmuchToGo follows the first nonzero threshold in the same order as the tests
				// above. When all are 0, it keeps its previous value.
				if(currentAchievment.collectCount!=0){
						currentAchievment.howmuchToGo = currentAchievment.collectCount-(thisRunAchievmentFeatures.bubbleCollectCount+thisRunAchievmentFeatures.magnetCollectCount+
						thisRunAchievmentFeatures.megaCoinCollectCount+thisRunAchievmentFeatures.freezeCollectCount+
						thisRunAchievmentFeatures.sweeperCollectCount+thisRunAchievmentFeatures.wheelchairCollectCount);
					}else if(currentAchievment.bubbleCollectCount!=0){
						currentAchievment.howmuchToGo = currentAchievment.bubbleCollectCount-thisRunAchievmentFeatures.bubbleCollectCount;
					}else if(currentAchievment.magnetCollectCount!=0){
						currentAchievment.howmuchToGo = currentAchievment.magnetCollectCount-thisRunAchievmentFeatures.magnetCollectCount;
					}else if(currentAchievment.megaCoinCollectCount!=0){
						currentAchievment.howmuchToGo = currentAchievment.megaCoinCollectCount-thisRunAchievmentFeatures.megaCoinCollectCount;
					}else if(currentAchievment.freezeCollectCount!=0){
						currentAchievment.howmuchToGo = currentAchievment.freezeCollectCount-thisRunAchievmentFeatures.freezeCollectCount;
					}else if(currentAchievment.sweeperCollectCount!=0){
						currentAchievment.howmuchToGo = currentAchievment.sweeperCollectCount-thisRunAchievmentFeatures.sweeperCollectCount;
					}else if(currentAchievment.wheelchairCollectCount!=0){
						currentAchievment.howmuchToGo = currentAchievment.wheelchairCollectCount-thisRunAchievmentFeatures.wheelchairCollectCount;
					}
					return false;
				}
		case "rightLeft":
				if(currentAchievment.rightLeftCount<=(thisRunAchievmentFeatures.rightLeftCount)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.rightLeftCount-thisRunAchievmentFeatures.rightLeftCount;
					return false;
				}
		case "rightLeftFreezeTime":
				if(currentAchievment.rightLeftCountInFreeze<=(thisRunAchievmentFeatures.rightLeftCountInFreeze)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.rightLeftCountInFreeze-thisRunAchievmentFeatures.rightLeftCountInFreeze;
					return false;
				}
		case "rightLeftMagicTime":
				if(currentAchievment.rightLeftCountInMagic<=(thisRunAchievmentFeatures.rightLeftCountInMagic)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.rightLeftCountInMagic-thisRunAchievmentFeatures.rightLeftCountInMagic;
					return false;
				}
		case "upDown":
				if(currentAchievment.upDownCount<=(thisRunAchievmentFeatures.upDownCount)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.upDownCount-thisRunAchievmentFeatures.upDownCount;
					return false;
				}
		case "nearMiss":
				if(currentAchievment.nearMissCount<=(thisRunAchievmentFeatures.nearMissCount)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.nearMissCount-thisRunAchievmentFeatures.nearMissCount;
					return false;
				}
		case "nearMissGrim":
				if(currentAchievment.nearMissGrimCount<=(thisRunAchievmentFeatures.nearMissGrimCount)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.nearMissGrimCount-thisRunAchievmentFeatures.nearMissGrimCount;
					return false;
				}
		case "nearMissHazzard":
				if(currentAchievment.nearMissHazzardCount<=(thisRunAchievmentFeatures.nearMissHazzardCount)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.nearMissHazzardCount-thisRunAchievmentFeatures.nearMissHazzardCount;
					return false;
				}
		case "GoBack":
				if(currentAchievment.goBackSector<=(thisRunAchievmentFeatures.goBackSector)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.goBackSector-thisRunAchievmentFeatures.goBackSector;
					return false;
				}
		case "GoBackFreezeTime":
				if(currentAchievment.goBackSectorFreezeTime<=(thisRunAchievmentFeatures.goBackSectorFreezeTime)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.goBackSectorFreezeTime-thisRunAchievmentFeatures.goBackSectorFreezeTime;
					return false;
				}
		case "GoBackMagicTime":
				if(currentAchievment.goBackSectorMagicTime<=(thisRunAchievmentFeatures.goBackSectorMagicTime)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.goBackSectorMagicTime-thisRunAchievmentFeatures.goBackSectorMagicTime;
					return false;
				}
		case "death":
				if(currentAchievment.deathCount<=(thisRunAchievmentFeatures.deathCount)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.deathCount-thisRunAchievmentFeatures.deathCount;
					return false;
				}
		case "scoreMagnet":
				if(currentAchievment.scoreMagnet<=(thisRunAchievmentFeatures.scoreMagnet)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.scoreMagnet-thisRunAchievmentFeatures.scoreMagnet;
					return false;
				}
		case "scoreBroomstick":
				if(currentAchievment.scoreBroomstick<=(thisRunAchievmentFeatures.scoreBroomstick)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.scoreBroomstick-thisRunAchievmentFeatures.scoreBroomstick;
					return false;
				}
		case "scoreBackwardGrim":
				if(currentAchievment.scoreBackwardGrim<=(thisRunAchievmentFeatures.scoreBackwardGrim)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.scoreBackwardGrim-thisRunAchievmentFeatures.scoreBackwardGrim;
					return false;
				}

		case "useHeadStart":
				if(currentAchievment.useHeadStartCount<=(thisRunAchievmentFeatures.useHeadStartCount)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.useHeadStartCount-thisRunAchievmentFeatures.useHeadStartCount;
					return false;
				}
		case "useMagic":
				if(currentAchievment.useMagicCount<=(thisRunAchievmentFeatures.useMagicCount)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.useMagicCount-thisRunAchievmentFeatures.useMagicCount;
					return false;
				}
		case "coinSpend":
				if(currentAchievment.coinSpendCount<=(thisRunAchievmentFeatures.coinSpendCount)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.coinSpendCount-thisRunAchievmentFeatures.coinSpendCount;
					return false;
				}
		case "kookSpend":
				if(currentAchievment.kookSpendCount<=(thisRunAchievmentFeatures.kookSpendCount)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.kookSpendCount-thisRunAchievmentFeatures.kookSpendCount;
					return false;
				}
		case "kookSpendForRes":
				if(currentAchievment.kookSpendForRes<=(thisRunAchievmentFeatures.kookSpendForRes)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.kookSpendForRes-thisRunAchievmentFeatures.kookSpendForRes;
					return false;
				}
		case "sendGrimBack":
				if(currentAchievment.sendGrimBackCount<=(thisRunAchievmentFeatures.sendGrimBackCount)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.sendGrimBackCount-thisRunAchievmentFeatures.sendGrimBackCount;
					return false;
				}
		case "dontStop":
				if(currentAchievment.dontstopSector<=(thisRunAchievmentFeatures.dontstopSector)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.dontstopSector-thisRunAchievmentFeatures.dontstopSector;
					return false;
				}
		default:
			return false;
		}
	}
	
	/// <summary>
	/// Works like checkingFeaturesOneRun, but progress is the stored total plus this run's value.
	/// For example, a jump threshold of 50 with 30 stored and 15 this run fails, because 50 &gt;
	/// 45, and leaves howmuchToGo at 50 - 15 - 30 = 5. The stored totals change only when
	/// fillingUpAchivmentFeatures runs, apart from the spend totals, which Update refreshes every
	/// frame.
	/// </summary>
	bool checkingFeaturesTotally(achievment currentAchievment){
		switch (currentAchievment.type.ToString ()) {
		case "jump":
				if(currentAchievment.jumpCount<=(thisRunAchievmentFeatures.jumpCount+mainAchievmentFeatures.jumpCount)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.jumpCount-thisRunAchievmentFeatures.jumpCount-mainAchievmentFeatures.jumpCount;
					return false;
				}
			
		case "record":
				if(currentAchievment.record<=(thisRunAchievmentFeatures.record+mainAchievmentFeatures.record)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.record-thisRunAchievmentFeatures.record-mainAchievmentFeatures.record;
					return false;
				}
			
		case "score":
				if((currentAchievment.score)<=(thisRunAchievmentFeatures.score+mainAchievmentFeatures.score)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.score-thisRunAchievmentFeatures.score-mainAchievmentFeatures.score;
					return false;
				}
			
		// The stored part of the sum uses totalCollectCount, which is computed once at load from
		// the six stored pickup kinds plus kook pickups. The run part adds the same live counts.
		case "pickUp":
			// For example, with totalCollectCount 40 and 7 pickups of any kind this run, a
			// collectCount of 45 passes, because 45 <= 47.
			if(currentAchievment.collectCount!=0&&(currentAchievment.collectCount)<=
				(totalCollectCount+thisRunAchievmentFeatures.bubbleCollectCount+thisRunAchievmentFeatures.magnetCollectCount+
					 thisRunAchievmentFeatures.megaCoinCollectCount+thisRunAchievmentFeatures.freezeCollectCount+
						 thisRunAchievmentFeatures.sweeperCollectCount+thisRunAchievmentFeatures.wheelchairCollectCount+
							 thisRunAchievmentFeatures.kookCollectCount)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();
					return true;
				}
				
			else if(currentAchievment.bubbleCollectCount!=0&&currentAchievment.bubbleCollectCount<=thisRunAchievmentFeatures.bubbleCollectCount+mainAchievmentFeatures.bubbleCollectCount) {
					message = "\t"+currentAchievment.message;					
					achievmentDone();					
					return true;
				}
				
			else if(currentAchievment.magnetCollectCount!=0&&currentAchievment.magnetCollectCount<=thisRunAchievmentFeatures.magnetCollectCount+mainAchievmentFeatures.magnetCollectCount) {
					message = "\t"+currentAchievment.message;					
					achievmentDone();					
					return true;
				}
				
			else if(currentAchievment.megaCoinCollectCount!=0&&currentAchievment.megaCoinCollectCount<=thisRunAchievmentFeatures.megaCoinCollectCount+mainAchievmentFeatures.megaCoinCollectCount) {
					message = "\t"+currentAchievment.message;					
					achievmentDone();					
					return true;
				}
				
			else if(currentAchievment.freezeCollectCount!=0&&currentAchievment.freezeCollectCount<=thisRunAchievmentFeatures.freezeCollectCount+mainAchievmentFeatures.freezeCollectCount) {
					message = "\t"+currentAchievment.message;					
					achievmentDone();					
					return true;
				}
				
			else if(currentAchievment.sweeperCollectCount!=0&&currentAchievment.sweeperCollectCount<=thisRunAchievmentFeatures.sweeperCollectCount+mainAchievmentFeatures.sweeperCollectCount) {
					message = "\t"+currentAchievment.message;					
					achievmentDone();					
					return true;
				}
				
			else if(currentAchievment.wheelchairCollectCount!=0&&currentAchievment.wheelchairCollectCount<=thisRunAchievmentFeatures.wheelchairCollectCount+mainAchievmentFeatures.wheelchairCollectCount) {
					message = "\t"+currentAchievment.message;					
					achievmentDone();					
					return true;
				}
				
			else{
				// The remaining amount for the combined count uses the same seven-kind sum as the
				// test above, so it reaches 0 exactly when that test would pass.
				if(currentAchievment.collectCount!=0){
						currentAchievment.howmuchToGo = currentAchievment.collectCount-(totalCollectCount+thisRunAchievmentFeatures.bubbleCollectCount+thisRunAchievmentFeatures.magnetCollectCount+
						thisRunAchievmentFeatures.megaCoinCollectCount+thisRunAchievmentFeatures.freezeCollectCount+
						thisRunAchievmentFeatures.sweeperCollectCount+thisRunAchievmentFeatures.wheelchairCollectCount+thisRunAchievmentFeatures.kookCollectCount);
					}else if(currentAchievment.bubbleCollectCount!=0){
						currentAchievment.howmuchToGo = currentAchievment.bubbleCollectCount-thisRunAchievmentFeatures.bubbleCollectCount-mainAchievmentFeatures.bubbleCollectCount;
					}else if(currentAchievment.magnetCollectCount!=0){
						currentAchievment.howmuchToGo = currentAchievment.magnetCollectCount-thisRunAchievmentFeatures.magnetCollectCount-mainAchievmentFeatures.magnetCollectCount;
					}else if(currentAchievment.megaCoinCollectCount!=0){
						currentAchievment.howmuchToGo = currentAchievment.megaCoinCollectCount-thisRunAchievmentFeatures.megaCoinCollectCount-mainAchievmentFeatures.megaCoinCollectCount;
					}else if(currentAchievment.freezeCollectCount!=0){
						currentAchievment.howmuchToGo = currentAchievment.freezeCollectCount-thisRunAchievmentFeatures.freezeCollectCount-mainAchievmentFeatures.freezeCollectCount;
					}else if(currentAchievment.sweeperCollectCount!=0){
						currentAchievment.howmuchToGo = currentAchievment.sweeperCollectCount-thisRunAchievmentFeatures.sweeperCollectCount-mainAchievmentFeatures.sweeperCollectCount;
					}else if(currentAchievment.wheelchairCollectCount!=0){
						currentAchievment.howmuchToGo = currentAchievment.wheelchairCollectCount-thisRunAchievmentFeatures.wheelchairCollectCount-mainAchievmentFeatures.wheelchairCollectCount;
					}
					return false;
				}
		case "rightLeft":
				if(currentAchievment.rightLeftCount<=(thisRunAchievmentFeatures.rightLeftCount+mainAchievmentFeatures.rightLeftCount)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.rightLeftCount-thisRunAchievmentFeatures.rightLeftCount-mainAchievmentFeatures.rightLeftCount;
					return false;
				}
		case "rightLeftFreezeTime":
				if(currentAchievment.rightLeftCountInFreeze<=(thisRunAchievmentFeatures.rightLeftCountInFreeze+mainAchievmentFeatures.rightLeftCountInFreeze)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.rightLeftCountInFreeze-thisRunAchievmentFeatures.rightLeftCountInFreeze-mainAchievmentFeatures.rightLeftCountInFreeze;
					return false;
				}
		case "rightLeftMagicTime":
				if(currentAchievment.rightLeftCountInMagic<=(thisRunAchievmentFeatures.rightLeftCountInMagic+mainAchievmentFeatures.rightLeftCountInMagic)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.rightLeftCountInMagic-thisRunAchievmentFeatures.rightLeftCountInMagic-mainAchievmentFeatures.rightLeftCountInMagic;
					return false;
				}
		case "upDown":
				if(currentAchievment.upDownCount<=(thisRunAchievmentFeatures.upDownCount+mainAchievmentFeatures.upDownCount)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.upDownCount-thisRunAchievmentFeatures.upDownCount-mainAchievmentFeatures.upDownCount;
					return false;
				}
		case "nearMiss":
				// The three near-miss cases compare against equal stored and live values, so the
				// same progress moves all of them together.
				if(currentAchievment.nearMissCount<=(thisRunAchievmentFeatures.nearMissCount)+mainAchievmentFeatures.nearMissCount){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.nearMissCount-thisRunAchievmentFeatures.nearMissCount-mainAchievmentFeatures.nearMissCount;
					return false;
				}
		case "nearMissGrim":
				if(currentAchievment.nearMissGrimCount<=(thisRunAchievmentFeatures.nearMissGrimCount+mainAchievmentFeatures.nearMissGrimCount)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.nearMissGrimCount-thisRunAchievmentFeatures.nearMissGrimCount-mainAchievmentFeatures.nearMissGrimCount;
					return false;
				}
		case "nearMissHazzard":
				if(currentAchievment.nearMissHazzardCount<=(thisRunAchievmentFeatures.nearMissHazzardCount+mainAchievmentFeatures.nearMissHazzardCount)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.nearMissHazzardCount-thisRunAchievmentFeatures.nearMissHazzardCount-mainAchievmentFeatures.nearMissHazzardCount;
					return false;
				}
		case "GoBack":
				if(currentAchievment.goBackSector<=(thisRunAchievmentFeatures.goBackSector+mainAchievmentFeatures.goBackSector)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.goBackSector-thisRunAchievmentFeatures.goBackSector-mainAchievmentFeatures.goBackSector;
					return false;
				}
		case "GoBackFreezeTime":
				if(currentAchievment.goBackSectorFreezeTime<=(thisRunAchievmentFeatures.goBackSectorFreezeTime+mainAchievmentFeatures.goBackSectorFreezeTime)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.goBackSectorFreezeTime-thisRunAchievmentFeatures.goBackSectorFreezeTime-mainAchievmentFeatures.goBackSectorFreezeTime;
					return false;
				}
		case "GoBackMagicTime":
				if(currentAchievment.goBackSectorMagicTime<=(thisRunAchievmentFeatures.goBackSectorMagicTime+mainAchievmentFeatures.goBackSectorMagicTime)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.goBackSectorMagicTime-thisRunAchievmentFeatures.goBackSectorMagicTime-mainAchievmentFeatures.goBackSectorMagicTime;
					return false;
				}
		case "death":
				if(currentAchievment.deathCount<=(thisRunAchievmentFeatures.deathCount+mainAchievmentFeatures.deathCount)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.deathCount-thisRunAchievmentFeatures.deathCount-mainAchievmentFeatures.deathCount;
					return false;
				}
		case "scoreMagnet":
				if(currentAchievment.scoreMagnet<=(thisRunAchievmentFeatures.scoreMagnet+mainAchievmentFeatures.scoreMagnet)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.scoreMagnet-thisRunAchievmentFeatures.scoreMagnet-mainAchievmentFeatures.scoreMagnet;
					return false;
				}
		case "scoreBroomstick":
				if(currentAchievment.scoreBroomstick<=(thisRunAchievmentFeatures.scoreBroomstick+mainAchievmentFeatures.scoreBroomstick)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.scoreBroomstick-thisRunAchievmentFeatures.scoreBroomstick-mainAchievmentFeatures.scoreBroomstick;
					return false;
				}
		case "scoreBackwardGrim":
				if(currentAchievment.scoreBackwardGrim<=(thisRunAchievmentFeatures.scoreBackwardGrim+mainAchievmentFeatures.scoreBackwardGrim)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.scoreBackwardGrim-thisRunAchievmentFeatures.scoreBackwardGrim-mainAchievmentFeatures.scoreBackwardGrim;
					return false;
				}
			
		case "useHeadStart":
				if(currentAchievment.useHeadStartCount<=(thisRunAchievmentFeatures.useHeadStartCount+mainAchievmentFeatures.useHeadStartCount)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.useHeadStartCount-thisRunAchievmentFeatures.useHeadStartCount-mainAchievmentFeatures.useHeadStartCount;
					return false;
				}
		case "useMagic":
				if(currentAchievment.useMagicCount<=(thisRunAchievmentFeatures.useMagicCount+mainAchievmentFeatures.useMagicCount)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.useMagicCount-thisRunAchievmentFeatures.useMagicCount-mainAchievmentFeatures.useMagicCount;
					return false;
				}
		case "coinSpend":
				// The per-run coin-spend value is always 0, so progress here is the stored spend
				// count that Update reads every frame.
				if(currentAchievment.coinSpendCount<=(thisRunAchievmentFeatures.coinSpendCount+mainAchievmentFeatures.coinSpendCount)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.coinSpendCount-thisRunAchievmentFeatures.coinSpendCount-mainAchievmentFeatures.coinSpendCount;
					return false;
				}
		case "kookSpend":
				if(currentAchievment.kookSpendCount<=(thisRunAchievmentFeatures.kookSpendCount+mainAchievmentFeatures.kookSpendCount)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.kookSpendCount-thisRunAchievmentFeatures.kookSpendCount-mainAchievmentFeatures.kookSpendCount;
					return false;
				}
		case "kookSpendForRes":
				if(currentAchievment.kookSpendForRes<=(thisRunAchievmentFeatures.kookSpendForRes+mainAchievmentFeatures.kookSpendForRes)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.kookSpendForRes-thisRunAchievmentFeatures.kookSpendForRes-mainAchievmentFeatures.kookSpendForRes;
					return false;
				}
		case "sendGrimBack":
				if(currentAchievment.sendGrimBackCount<=(thisRunAchievmentFeatures.sendGrimBackCount+mainAchievmentFeatures.sendGrimBackCount)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.sendGrimBackCount-thisRunAchievmentFeatures.sendGrimBackCount-mainAchievmentFeatures.sendGrimBackCount;
					return false;
				}
		case "dontStop":
				if(currentAchievment.dontstopSector<=(thisRunAchievmentFeatures.dontstopSector+mainAchievmentFeatures.dontstopSector)){
					message = "\t"+currentAchievment.message;					
					achievmentDone();	
					return true;
				}else{
					currentAchievment.howmuchToGo = currentAchievment.dontstopSector-thisRunAchievmentFeatures.dontstopSector-mainAchievmentFeatures.dontstopSector;
					return false;
				}
		default:
			return false;
		}
	}

	
	/// <summary>
	/// Shows one message box. It slides down from above the screen, holds for three seconds, and
	/// slides back up. While another Fade is animating, it waits one second and starts a new copy
	/// of itself with the same arguments, repeating until it gets its turn.
	/// </summary>
	IEnumerator Fade(float fadeAmount, string messageInFade , GUIStyle styleInfade) {	
		if(!itIsRunning){
			//style that given
			messageInGUI=messageInFade;
			currentStyle=styleInfade;

			// Each pass lowers the alpha, moves the box 5 pixels, sets the rect, and waits for the
			// end of the frame. At a height of 800, the top goes from -100 up to 5, back to 0 with
			// a three-second hold, then down to -105, after which the loop stops.
			while(true){
				currentColor .a -= fadeAmount;
				// Moves the box down. Setting itIsRunning on the first pass, before any yield,
				// makes a Fade started later in the same frame wait.
				if(topOfRect<=0 && !boxReachTotarget){
					topOfRect+=5;
					itIsRunning=true;
				}	
				else if(topOfRect>=-Screen.height/8&& !boxReachTotarget){
					itIsRunning=true;
					boxReachTotarget = true;
					topOfRect-=5;
					yield return new WaitForSeconds(3);
				}
				else if(topOfRect>=-Screen.height/8&& boxReachTotarget){
					itIsRunning=true;
					boxReachTotarget = true;
					topOfRect-=5;
				}else{
					itIsRunning=false;
					boxReachTotarget=false;
					yield break;
				}
				//create a rect that in the center of screen at top 
				rect.Set( Screen.width/2-Screen.width/6, topOfRect, Screen.width/3, Screen.height/8);
				yield return new WaitForEndOfFrame ();
			}
		}
		// Reached only by a Fade that found another animation running. It retries every second
		// until itIsRunning is false.
		yield return new WaitForSeconds(1);
		StartCoroutine(Fade(0.001f,messageInFade , styleInfade));
		
	}
	/// <summary>
	/// Draws the current box only while its alpha is above 0.001. Each Fade step lowers the alpha
	/// by only 0.001, so in practice the box stays drawn after the animation, but off screen.
	/// </summary>
	void OnGUI() {
		if(currentColor .a>0.001f){
			// Puts the current style on the skin's box as well as passing it to GUI.Box directly.
			GUI.skin.box=currentStyle;
			GUI.Box(rect,new GUIContent(messageInGUI),currentStyle);
		}
	}

	/// <summary>
	/// Counts a completed achievement and shows its message in achievmentStyle. boxReachTotarget is
	/// cleared only when no animation is running, so a box already moving is not disturbed.
	/// </summary>
	void achievmentDone(){
		achievmentDoneCount++;
		currentColor =startColor;
		if(!itIsRunning) boxReachTotarget=false;
		StartCoroutine(Fade(0.001f,message,achievmentStyle));
	}

	/// <summary>
	/// Shows the reward message in rewardStyle, using the same animation as achievmentDone but
	/// without counting an achievement.
	/// </summary>
	void getingRewardDone(){
		currentColor =startColor;
		if(!itIsRunning) boxReachTotarget=false;
		StartCoroutine(Fade(0.001f,message,rewardStyle));
	}


	/// <summary>
	/// Picks one enabled reward type of the third achievement at random and grants it. The result
	/// goes either into the current run's score or into the stored PlayerPrefs counts, and the
	/// reward message is then shown.
	/// </summary>
	void getReward(){
		//first check up the random reward and there message for each one and show it to player 
		//with the getReward method

		string[] rewardType = new string[currentAchievments[2].rewardTypeNumber];
		int underlyingIndex=0;//moving underlying index
		
		if(currentAchievments[2].coinReward1){
			rewardType[underlyingIndex]="coin1";
			underlyingIndex++;
		}
		if(currentAchievments[2].coinReward2){
			rewardType[underlyingIndex]="coin2";
			underlyingIndex++;
		}
		if(currentAchievments[2].coinReward3){
			rewardType[underlyingIndex]="coin3";
			underlyingIndex++;
		}
		if(currentAchievments[2].kookReward){
			rewardType[underlyingIndex]="kook";
			underlyingIndex++;
		}
		if(currentAchievments[2].freezeReward){
			rewardType[underlyingIndex]="freeze";
			underlyingIndex++;
		}
		if(currentAchievments[2].headStartReward){
			rewardType[underlyingIndex]="headStart";
			underlyingIndex++;
		}
		if(currentAchievments[2].deletGrimReward){
			rewardType[underlyingIndex]="deletGrim";
			underlyingIndex++;
		}
		if(currentAchievments[2].doubleScoreReward){
			rewardType[underlyingIndex]="doubleScore";
			underlyingIndex++;
		}
		if(currentAchievments[2].doubleCoinReward){
			rewardType[underlyingIndex]="doubleCoin";
			underlyingIndex++;
		}
		if(currentAchievments[2].resurrectImmediatelyReward){
			rewardType[underlyingIndex]="resurrectImmediately";
			underlyingIndex++;
		}
		
		//get a random reward type
		string whichReward=rewardType[UnityEngine.Random.Range(0,currentAchievments[2].rewardTypeNumber)];
		
		switch (whichReward) {
		case "coin1":
			// With appScene 0, the coins are added to the live score of the run in progress. In
			// any other scene, they are added to the stored "NumberOfNormals" count.
			if(CameraState.appScene==0){
				ScoringSYS.score +=currentAchievments[2].coinRewardNumber1;
			}else{
				PlayerPrefs.SetInt("NumberOfNormals",(PlayerPrefs.GetInt("NumberOfNormals")+currentAchievments[2].coinRewardNumber1));
			}
			message=currentAchievments[2].coinRewardMessage1;
			getingRewardDone();
			
			break;
		case "coin2":
				
			if(CameraState.appScene==0){
				ScoringSYS.score +=currentAchievments[2].coinRewardNumber2;
			}else{
				PlayerPrefs.SetInt("NumberOfNormals",(PlayerPrefs.GetInt("NumberOfNormals")+currentAchievments[2].coinRewardNumber2));
			}
			message=currentAchievments[2].coinRewardMessage2;				
			getingRewardDone();
			
			break;
		case "coin3":
				
			if(CameraState.appScene==0){
				ScoringSYS.score +=currentAchievments[2].coinRewardNumber3;
			}else{
				PlayerPrefs.SetInt("NumberOfNormals",(PlayerPrefs.GetInt("NumberOfNormals")+currentAchievments[2].coinRewardNumber3));
			}
			message=currentAchievments[2].coinRewardMessage3;			
			
			getingRewardDone();
			
			break;
		case "kook":
				
			// Kook, freeze and head-start rewards always add to their stored PlayerPrefs totals,
			// whatever the scene.
			PlayerPrefs.SetInt("totalNumberOfKook",(PlayerPrefs.GetInt("totalNumberOfKook")+currentAchievments[2].kookRewardNumber));
			
			message=currentAchievments[2].kookRewardMessage;
			
			getingRewardDone();
			
			break;
		case "freeze":
				
			PlayerPrefs.SetInt("NumberOfFreeze",(PlayerPrefs.GetInt("NumberOfFreeze")+currentAchievments[2].freezeRewardNumber));
			
			message=currentAchievments[2].freezeRewardMessage;
			
			getingRewardDone();
			
			break;
		case "headStart":
				
			PlayerPrefs.SetInt("totalNumberOfheadStart",PlayerPrefs.GetInt("totalNumberOfheadStart")+currentAchievments[2].headStartRewardNumber);
			
			message=currentAchievments[2].headStartRewardMessage;
			
			getingRewardDone();
			
			break;
		case "deletGrim":
				
			break;
		case "doubleScore":
				
			break;
		case "doubleCoin":
				
			break;
		case "resurrectImmediately":
				
			break;
		default:
			break;
		}
	}
}
