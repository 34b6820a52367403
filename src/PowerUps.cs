/*
 * Runs a shop panel. Each frame it reads which tab is open (the name of shopMain.nowObj) and which
 * item is highlighted (just_collide.witchItem). It then fills three GUIText labels with a title,
 * description and price, and sets the texture, scale and visibility of the price-shape cube. A tap
 * on this object goes through the same tab and item dispatch to make a purchase. Upgrade levels,
 * single-use counts and theme unlocks are paid from coin or key balances kept in PlayerPrefs,
 * while Store items go to Soomla's StoreInventory.BuyItem. Start must have run first, because it
 * loads the levels and pushes the derived durations into Raycast and Collectible statics; a failed
 * purchase raises a flag that OnGUI shows as a warning box.
 */
using UnityEngine;
using System.Collections;
using System;

public class PowerUps : MonoBehaviour {

	/// <summary>
	/// Each cost array is indexed by the current level of that upgrade, so the price shown and
	/// charged is the one for the next level; only indexes 0 to 5 are read, because every use is
	/// guarded by level &lt; 6.
	/// </summary>
	public int[] wheelchairCost= new int[7];
	public int[] BoostCosts= new int[7];
	public int[] MagCost= new int[7];
	public int[] megaPointCost= new int[7];
	/// <summary>
	/// OnEnable points these statics at the inspector arrays below; arrays are reference types, so
	/// both names share one array. moneyStore holds the shown price and storeGears the amount
	/// granted; indexes 0-3 are the clock packs and 4-6 the key packs.
	/// </summary>
	public static int[] moneyStore= new int[7];
	public int[] monyStoreP= new int[7];
	public static int[] storeGears= new int[7];
	public int[] storeGearsP= new int[7];
	/// <summary>
	/// shapes[0] is used for coin-priced items, shapes[1] for the key-priced mega coin and
	/// shapes[2] for Store items.
	/// </summary>
	public Texture[] shapes= new Texture[3];
	public GUIText coins;
	public GUIText costTxt;
	public GUIText ShopTxt;
	public GUIText buyTxt;
	/// <summary>
	/// Selected theme, 1 to 3, persisted under "Selected"; it is 0 if the key was never written.
	/// </summary>
	public static int backSelected;
	public AudioClip clip;
	public int freezeCost;
	public int headStartCost;
	public GUIStyle notEnoughStyle;
	public Transform shopNAme;
	public Transform shopTxt;
	public Transform  buyPlace;
	public Transform CubeForCostShape;
	/// <summary>
	/// Levels cached from PlayerPrefs in Start and raised in OnMouseDown; they index the cost
	/// arrays above.
	/// </summary>
	int freezeLvl;
	int sweeperLvl;
	int whellchairLvl;
	int boostLvl;
	int MagnetLvl;
	int megaLvl;
	int ClkLvl;
	
	
	/// <summary>
	/// Only indexes 1 and 2 are read, the prices of the two paid themes.
	/// </summary>
	public int[] BackCost = new int[3];
	
	/// <summary>
	/// Owned counts of consumables; freeze and headStart are written back to PlayerPrefs on each
	/// purchase.
	/// </summary>
	int headStart;
	int freeze;
	int kook;
	public static bool freezeActive= false;
	public static bool sweeperActive= false;
	public static bool wheelchairActive= false;
	public static bool boostActive= false;
	/// <summary>
	/// Ownership per theme: [0] is set true in Start, and [1] and [2] mirror back1Activate and
	/// back2Activate.
	/// </summary>
	public static bool[] activationMode = new bool[3];
	
	/// <summary>
	/// When true, OnGUI draws the "not enough" box, naming the currency held in kookOrGears.
	/// </summary>
	bool message= false;
	string kookOrGears;
	public static int currentBalance;
	
	/// <summary>
	/// These are set just before each Soomla purchase call and are not read anywhere in this class.
	/// </summary>
	public static int currentAmountBought;
	public static bool isGear;
	/// <summary>
	/// Captured in OnEnable so TapKeys can always return to the original scale.
	/// </summary>
	public static Vector3 baseScale;
	AudioSource source;
	public void OnEnable(){
		moneyStore= monyStoreP;
		storeGears= storeGearsP;
		
		baseScale= transform.localScale;
		// GetInt returns 0 for a missing key, so backSelected is 0 until a theme is chosen.
		backSelected= PlayerPrefs.GetInt("Selected");
		
	}
	// Use this for initialization
	public void  Start (){
		message= false;
		kookOrGears= "Coins";
		CubeForCostShape.renderer.enabled= true;
		CubeForCostShape.renderer.sharedMaterial.mainTexture= shapes[0];
		CubeForCostShape.localScale= new Vector3(0.83f,0.83f,0.83f);
		
		source= transform.parent.GetComponent<AudioSource>();
		
		boostLvl= PlayerPrefs.GetInt("BoostLevel");
		// For example, boostLvl 0 gives 18 and boostLvl 3 gives 36*3+18 = 126; OnMouseDown
		// recomputes the same formula after each upgrade.
		Raycast.BoostTime= 36*boostLvl +18;
		if(boostLvl !=0){
			boostActive= true;
		}
		else {
			boostActive= false;
		}
		MagnetLvl= PlayerPrefs.GetInt("MagnetLevel");
		// For example, MagnetLvl 0 gives 6*2 = 12 and level 6 gives 48.
		Raycast.MagnetTime= 6*(MagnetLvl+2);
		megaLvl= PlayerPrefs.GetInt("MegaLevel");
		// For example, megaLvl 0 gives 10 and megaLvl 6 gives 10+120 = 130.
		Collectible.megaCoinValu= 10 + megaLvl*20;

		if(!PlayerPrefs.HasKey("totalNumberOfheadStart")){
			
			headStart= 0 ;
			PlayerPrefs.GetInt("totalNumberOfheadStart", headStart);
		}
		else headStart= PlayerPrefs.GetInt("totalNumberOfheadStart");

		// On first run the player gets 5 keys, and the value is written back so later GetInt reads
		// of this key return 5.
		if(!PlayerPrefs.HasKey("totalNumberOfKook")){
			kook= 5;
			PlayerPrefs.SetInt("totalNumberOfKook",5);
		}
		else kook= PlayerPrefs.GetInt("totalNumberOfKook");
		
		// Freeze likewise starts at 5 on first run and is stored under NumberOfFreeze.
		if(!PlayerPrefs.HasKey("NumberOfFreeze")){
			freeze= 5;
			PlayerPrefs.SetInt("NumberOfFreeze", 5);
		}
		else{
			
			freeze= PlayerPrefs.GetInt("NumberOfFreeze");
		}
		whellchairLvl= PlayerPrefs.GetInt("wheelchairLevel");
		// For example, level 0 gives 8 and level 1 gives 44; wheelchairActive follows whether any
		// level is owned.
		Raycast.wheelchairTime= 36*whellchairLvl + 8;
		if(whellchairLvl !=0){
			wheelchairActive= true;
		}
		else wheelchairActive= false;
		
		activationMode[0]= true;       //for making sure to make a BGvariable to "default background"
		
		
		
		// These keys are only set to 1 when a theme is bought in OnMouseDown, so a missing key
		// reads 0 and the theme counts as not owned.
		if(PlayerPrefs.GetInt("back1Activate")==1){
			activationMode[1]= true;
		}else activationMode[1]= false;
		
		if(PlayerPrefs.GetInt("back2Activate")==1){
			activationMode[2]= true;
		}else activationMode[2]= false;
		
		
	}
	
	// Update is called once per frame
	void Update () {
		GUIPOsitioning();
		// Keeps the stored coin balance from staying negative; every price check below compares
		// against this value.
		if(PlayerPrefs.GetInt("NumberOfNormals")<=0){
	
				PlayerPrefs.SetInt("NumberOfNormals",0);
		}
		// Tabs are told apart by the instance names of the spawned panels, so these strings must
		// match the clone names exactly.
		if(shopMain .nowObj.transform.name== "Ups(Clone)")
		{
			// A theme may have hidden the price; every other priced tab shows it again.
			buyTxt.enabled= true;
			// In this tab items 1-4 are the upgrades, and -1 (nothing highlighted) only clears the
			// description, leaving the title and price from the last item.
			switch(just_collide.witchItem){
				
				
				
			case 1:
				ShopTxt.text="Power Up\nBroomstick";
				costTxt.text="Fly over everything!\nFirst Level Unlock this feature.";
				// Level 6 is the cap: the object turns black and the price is hidden, so
				// BoostCosts[6] is never shown.
				if(boostLvl<6)
				{
					buyTxt.text= BoostCosts[boostLvl].ToString();
					renderer.material.color= Color.white;
					
					CubeForCostShape.renderer.enabled= true;
					CubeForCostShape.renderer.sharedMaterial.mainTexture= shapes[0];
					CubeForCostShape.localScale= new Vector3(0.83f,0.83f,0.83f);
				}
				else{
					renderer.material.color= Color.black;
					CubeForCostShape.renderer.enabled= false;
					buyTxt.text= string.Empty;
				}
				break;
				
				
				
				
			case 2:
				
				ShopTxt.text="Power Up\nMagnet";
				costTxt.text="Attract Coins to you.\n Each level increases the duration.\n";
				if(MagnetLvl<6)
				{
					buyTxt.text= MagCost[MagnetLvl].ToString();
					renderer.material.color= Color.white;
					CubeForCostShape.renderer.enabled= true;
					CubeForCostShape.renderer.sharedMaterial.mainTexture= shapes[0];
					CubeForCostShape.localScale= new Vector3(0.83f,0.83f,0.83f);
				}
				else{
					renderer.material.color= Color.black;
					CubeForCostShape.renderer.enabled= false;
					buyTxt.text= string.Empty;
				}
				break;
				
				
				
				
			case 3:
				ShopTxt.text="Power Up\nMega Coin";
				costTxt.text="Preciouse thing!\n Each level it get worthier\n";
				if(megaLvl<6)
				{
					// The mega coin is paid in keys (totalNumberOfKook in OnMouseDown), so it
					// shows shapes[1] instead of the coin shape.
					buyTxt.text= megaPointCost[megaLvl].ToString();
					renderer.material.color= Color.white;
					CubeForCostShape.renderer.enabled= true;
					CubeForCostShape.renderer.sharedMaterial.mainTexture= shapes[1];
					CubeForCostShape.localScale= new Vector3(0.83f,0.83f,0.83f);
				}
				else{
					renderer.material.color= Color.black;
					CubeForCostShape.renderer.enabled= false;
					buyTxt.text= string.Empty;
				}
				break;
				
				
				
				
			case 4:
				
				ShopTxt.text="Power Up\nWheelchair";
				costTxt.text="Hell on wheels!\nFirst Level Unlock this feature.";
				if(whellchairLvl<6)
				{
					buyTxt.text= wheelchairCost[whellchairLvl].ToString();
					renderer.material.color= Color.white;
					CubeForCostShape.renderer.enabled= true;
					CubeForCostShape.renderer.sharedMaterial.mainTexture= shapes[0];
					CubeForCostShape.localScale= new Vector3(0.83f,0.83f,0.83f);
				}
				else{
					renderer.material.color= Color.black;
					CubeForCostShape.renderer.enabled= false;
					buyTxt.text= string.Empty;
				}
				break;
				
				
			case -1:
				
				costTxt.text= string.Empty;
				break;
				
				
			}
			
		}
		
		else if(shopMain .nowObj.transform.name== "Store(Clone)"){
			// The Store price cube is stretched to 2 along z and uses shapes[2]; these settings
			// are applied once for every item in this tab.
			CubeForCostShape.renderer.enabled= true;
			buyTxt.enabled= true;
			renderer.material.color= Color.white;
			CubeForCostShape.renderer.sharedMaterial.mainTexture= shapes[2];
			CubeForCostShape.localScale= new Vector3(0.83f,0.83f,2);
			switch(just_collide.witchItem){
				
			// Item numbers map onto array indexes: cases 4-7 are clocks at indexes 0-3, and cases
			// 1-3 below are key packs at indexes 4-6.
			case 4:
				
				ShopTxt.text="Store\nWrist clock";
				costTxt.text= "it Gives you  " + storeGears[0].ToString() + " Coins.";
				buyTxt.text= moneyStore[0].ToString();
				
				
				
				break;
				
			case 5:
				
				ShopTxt.text="Store\nCuckoo clock";
				costTxt.text= "it Gives you  " + storeGears[1].ToString() + " Coins.";
				buyTxt.text= moneyStore[1].ToString();
				
				
				
				break;
				
			case 6:
				
				ShopTxt.text="Store\nGrandpa clock";
				costTxt.text= "it Gives you  " + storeGears[2].ToString() + " Coins.";
				buyTxt.text= moneyStore[2].ToString();
				
				
				
				break;
				
				
			case 7:
				
				ShopTxt.text="Store\nStreet clock";
				costTxt.text= "it Gives you  " + storeGears[3].ToString() + " Coins.";
				buyTxt.text= moneyStore[3].ToString();
				
				
				
				break;
				
				
				
				
			case 1:
				ShopTxt.text="Store\nClock Keys";
				costTxt.text= "small key pack : " + storeGears[4].ToString() + " keys.";
				buyTxt.text= moneyStore[4].ToString();
				break;
			case 2:
				ShopTxt.text="Store\nClock Keys";
				costTxt.text= "large key pack : "  + storeGears[5].ToString() + " keys.";
				buyTxt.text= moneyStore[5].ToString();
				break;
			case 3:
				ShopTxt.text="Store\nClock Keys";
				costTxt.text= "mega key pack : " + storeGears[6].ToString() + " keys.";
				buyTxt.text= moneyStore[6].ToString();
				break;
			case -1:
				
				costTxt.text= string.Empty;
				break;
				
				
			}
		}
		
		else if(shopMain.nowObj.transform.name== "SingleUses(Clone)")
		{
			// Single-use items have flat prices and no level cap, so their price is always shown.
			CubeForCostShape.renderer.enabled= true;
			buyTxt.enabled= true;
			renderer.material.color= Color.white;
			switch(just_collide.witchItem)
			{
				
			case 1:
				ShopTxt.text="Single Use\nFreeze";
				costTxt.text="freeze Grim and send Grim back,\nactive by tapping on Grim\n";
				buyTxt.text= freezeCost.ToString();
				CubeForCostShape.renderer.sharedMaterial.mainTexture= shapes[0];
				CubeForCostShape.localScale= new Vector3(0.83f,0.83f,0.83f);
				break;
				
				
				
				
			case 2:
				ShopTxt.text="Single Use\nHeadStart";
				costTxt.text="skip ahead 570 in a run\n";
				buyTxt.text= headStartCost.ToString();
				CubeForCostShape.renderer.sharedMaterial.mainTexture= shapes[0];
				CubeForCostShape.localScale= new Vector3(0.83f,0.83f,0.83f);
				break;
				
				
				
				
			case -1:
				costTxt.text= string.Empty;
				break;
				
				
			}
			
		}
		
		else if(shopMain.nowObj.transform.name== "Sound(Clone)")
		{
			// This tab has no items; the price, cube and labels are blanked and the object is
			// darkened.
			CubeForCostShape.renderer.enabled= false;
			ShopTxt.text="Coming Soon";
			costTxt.text= string.Empty;
			buyTxt.text= string.Empty;
			renderer.material.color= Color.black;
			CubeForCostShape.renderer.sharedMaterial.mainTexture= shapes[0];
			CubeForCostShape.localScale= new Vector3(0.83f,0.83f,0.83f);
		}
		
		
		else if(shopMain.nowObj.transform.name== "BackGrounds(Clone)")
		{
			// Item 1 is the default theme and is never priced; items 2 and 3 show a price only
			// while activationMode says they are not owned.
			renderer.material.color= Color.white;
			switch(just_collide.witchItem){
				
			case 1:
				ShopTxt.text="Theme\nPlanet pack";
				costTxt.text= string.Empty;
				buyTxt.enabled= false;
				CubeForCostShape.renderer.enabled= false;
				break;
				
				
				
				
			case 2:
				ShopTxt.text="Theme\nAmoo pack";
				costTxt.text= string.Empty;
				if(!activationMode[1]){
					buyTxt.enabled= true;
					buyTxt.text= BackCost[1].ToString();
					CubeForCostShape.renderer.enabled= true;
					CubeForCostShape.renderer.sharedMaterial.mainTexture= shapes[0];
					CubeForCostShape.localScale= new Vector3(0.83f,0.83f,0.83f);
				}
				else {
					buyTxt.enabled= false;
					CubeForCostShape.renderer.enabled= false;
				}
				break;
				
				
				
				
			case 3:
				ShopTxt.text="Theme\nAnimal pack";
				costTxt.text= string.Empty;                       //if user hasn't buyed it then turn on it's buyCost
				if(!activationMode[2]){
					buyTxt.enabled= true;
					buyTxt.text= BackCost[2].ToString();
					CubeForCostShape.renderer.enabled= true;
					CubeForCostShape.renderer.sharedMaterial.mainTexture= shapes[0];
					CubeForCostShape.localScale= new Vector3(0.83f,0.83f,0.83f);
				}
				else {
					buyTxt.enabled= false;							// else this item has been purchased so just turn them off
					CubeForCostShape.renderer.enabled= false;
				}
				break;
				
				
				
				
				
			case -1:
				costTxt.text= string.Empty;
				break;
				
				
			}
		}}

	void OnMouseDown(){
		// The press pulse and clip assignment happen on every tap, but the clip only plays when a
		// purchase or selection goes through.
		StartCoroutine("TapKeys");
		source.clip= clip;
		
		if(shopMain .nowObj.transform.name== "Ups(Clone)")
		{
			switch(just_collide.witchItem){
				
				
				
			case 1:
				// Buying the first level has its own branch because it also sets the "Boost" key
				// and boostActive. Both branches charge the price for the level held before the
				// increment, for example boostLvl 2 pays BoostCosts[2].
				if(boostLvl==0&&BoostCosts[0]<=PlayerPrefs.GetInt("NumberOfNormals"))
				{
					message= false;
					source.Play();
					boostLvl++;
					GA.API.Design.NewEvent( "boostLevel"+boostLvl);
					PlayerPrefs.SetInt("BoostLevel",boostLvl);
					PlayerPrefs.SetInt("Boost",1);
					boostActive= true;
					Raycast.BoostTime= 36*boostLvl +18;
					// The balance is read, reduced and written back, and the same amount is added
					// to the running total in spendCoinCount.
					PlayerPrefs.SetInt("NumberOfNormals", PlayerPrefs.GetInt("NumberOfNormals")-BoostCosts[0]);
					PlayerPrefs.SetInt("spendCoinCount", BoostCosts[0] + PlayerPrefs.GetInt("spendCoinCount"));
					
				}
				
				else if(boostLvl<6&&BoostCosts[boostLvl]<=PlayerPrefs.GetInt("NumberOfNormals"))
				{
					message= false;
					
					boostLvl++;
					source.Play();
					GA.API.Design.NewEvent( "boostLevel"+boostLvl);
					PlayerPrefs.SetInt("BoostLevel",boostLvl);
					Raycast.BoostTime= 36*boostLvl +18;
					// boostLvl has already been incremented, so boostLvl-1 is the level that was
					// just bought, the same index whose price was checked.
					PlayerPrefs.SetInt("NumberOfNormals", PlayerPrefs.GetInt("NumberOfNormals")-BoostCosts[boostLvl-1]);
					PlayerPrefs.SetInt("spendCoinCount", BoostCosts[boostLvl-1] + PlayerPrefs.GetInt("spendCoinCount"));
					
					
				}
				else{
					
					kookOrGears= "Coins";                                        
					message= true;
					
				}
				break;
				
				
				
				
			case 2:
				
				// Magnet has no first-level special case; any level below 6 that can be afforded
				// is bought the same way.
				if(MagnetLvl<6&&MagCost[MagnetLvl]<=PlayerPrefs.GetInt("NumberOfNormals"))
				{
					message= false;
					
					MagnetLvl++;
					source.Play();
					GA.API.Design.NewEvent( "MagnetLevel"+MagnetLvl);
					PlayerPrefs.SetInt("MagnetLevel",MagnetLvl);
					Raycast.MagnetTime= 6*(MagnetLvl+2);
					PlayerPrefs.SetInt("NumberOfNormals", PlayerPrefs.GetInt("NumberOfNormals")-MagCost[MagnetLvl-1]);
					PlayerPrefs.SetInt("spendCoinCount", MagCost[MagnetLvl-1] + PlayerPrefs.GetInt("spendCoinCount"));
					
				}
				else{
					kookOrGears= "Coins";
					message= true;
					
				}
				break;
				
				
				
				
			case 3:
				// Paid from the key balance rather than coins, so a failed attempt sets the
				// message currency to "Keys" and the spend is added to spendKookCount.
				if(megaLvl<6&&megaPointCost[megaLvl]<=PlayerPrefs.GetInt("totalNumberOfKook")){
					message= false;
					megaLvl++;
					source.Play();
					GA.API.Design.NewEvent( "MegaLevel"+megaLvl);
					PlayerPrefs.SetInt("MegaLevel",megaLvl);
					Collectible.megaCoinValu=10+ megaLvl*20;
					PlayerPrefs.SetInt("totalNumberOfKook", PlayerPrefs.GetInt("totalNumberOfKook")-megaPointCost[megaLvl-1]);
					PlayerPrefs.SetInt("spendKookCount", megaPointCost[megaLvl-1] + PlayerPrefs.GetInt("spendKookCount"));
				}
				else{
					kookOrGears= "Keys";
					message= true;
					
					
				}
				break;
				
				
				
				
			case 4:
				
				// Same two-branch pattern as the broomstick: the first level also sets the
				// "wheelchair" key and wheelchairActive.
				if(whellchairLvl==0&&wheelchairCost[0]<=PlayerPrefs.GetInt("NumberOfNormals"))
				{
					whellchairLvl++;
					source.Play();
					GA.API.Design.NewEvent( "wheelchairLevel"+whellchairLvl);
					PlayerPrefs.SetInt("wheelchairLevel",whellchairLvl);
					PlayerPrefs.SetInt("wheelchair",1);
					wheelchairActive= true;
					Raycast.wheelchairTime= 36*whellchairLvl + 8;
					PlayerPrefs.SetInt("NumberOfNormals", PlayerPrefs.GetInt("NumberOfNormals")-wheelchairCost[0]);
					PlayerPrefs.SetInt("spendCoinCount", wheelchairCost[0] + PlayerPrefs.GetInt("spendCoinCount"));
					message= false;
				}
				else if(whellchairLvl<6&&wheelchairCost[whellchairLvl]<=PlayerPrefs.GetInt("NumberOfNormals"))
				{
					whellchairLvl++;
					source.Play();
					GA.API.Design.NewEvent( "wheelchairLevel"+whellchairLvl);
					
					PlayerPrefs.SetInt("wheelchairLevel",whellchairLvl);
					Raycast.wheelchairTime= 36*whellchairLvl + 8;
					
					
					PlayerPrefs.SetInt("NumberOfNormals", PlayerPrefs.GetInt("NumberOfNormals")-wheelchairCost[whellchairLvl-1]);
					PlayerPrefs.SetInt("spendCoinCount", wheelchairCost[whellchairLvl-1] + PlayerPrefs.GetInt("spendCoinCount"));
					message= false;
				}
				else{
					kookOrGears= "Coins";                                        
					message= true;
					
				}
				break;
				
				
			}
			
		}






		// The analytics event fires on every Store tap, including when no item is highlighted
		// (-1).
		if(shopMain .nowObj.transform.name== "Store(Clone)")
		{
			GA.API.Design.NewEvent( "Store");
			switch(just_collide.witchItem){
				
			case 4:
				
				source.Play();
				currentBalance= moneyStore[0];
				currentAmountBought= storeGears[0];
				isGear= true;
				// The sound and the static fields are set before the call, so they stay set even
				// if BuyItem throws; any exception is logged and not rethrown.
				try{
					Soomla.Store.StoreInventory.BuyItem ("Gears_2000"); 
					
					
				}
				catch(Exception e) {
					Debug.Log("SOOMLA/UNITY " + e.Message); 
					
				}  
				
				
				break;
				
				
				
			case 5:
				source.Play();
				currentBalance= moneyStore[1];
				currentAmountBought= storeGears[1];
				isGear= true;
				try{
					Soomla.Store.StoreInventory.BuyItem ("Gears_10000"); 
					
				}
				catch(Exception e) {
					Debug.Log("SOOMLA/UNITY " + e.Message); 
				} 
				break;
				
				
				
				
			case 6:
				source.Play();
				currentBalance= moneyStore[2];
				currentAmountBought= storeGears[2];
				isGear= true;
				try{
					Soomla.Store.StoreInventory.BuyItem ("Gears_30000"); 
				}
				catch(Exception e) {
					Debug.Log("SOOMLA/UNITY " + e.Message); 
				} 
				
				break;
				
			case 7:
				source.Play();
				currentBalance= moneyStore[3];
				currentAmountBought= storeGears[3];
				isGear= true;
				try{
					Soomla.Store.StoreInventory.BuyItem ("Gears_100000"); 
				}
				catch(Exception e) {
					Debug.Log("SOOMLA/UNITY " + e.Message); 
				} 
				break;	
				
			case 1:
				source.Play();
				currentBalance= moneyStore[4];
				currentAmountBought= storeGears[4];
				isGear= false;
				try{
					Soomla.Store.StoreInventory.BuyItem ("Kooks_20"); 
				}
				catch(Exception e) {
					Debug.Log("SOOMLA/UNITY " + e.Message); 
				} 
				break;
				
			case 2:
				source.Play();
				currentBalance= moneyStore[5];
				currentAmountBought= storeGears[5];
				isGear= false;
				try{
					Soomla.Store.StoreInventory.BuyItem ("Kooks_50"); 
				}
				catch(Exception e) {
					Debug.Log("SOOMLA/UNITY " + e.Message); 
				} 
				break;
				
			case 3:
				source.Play();
				currentBalance= moneyStore[6];
				currentAmountBought= storeGears[6];
				isGear= false;
				try{
					Soomla.Store.StoreInventory.BuyItem ("Kooks_100"); 
				}
				catch(Exception e) {
					Debug.Log("SOOMLA/UNITY " + e.Message); 
				}  
				break;
				case -1:
				
				break;
				
			}
			
		}



	// Counts increase from the cached fields set in Start and are written back whole, not added to
	// the stored value.
	if(shopMain .nowObj.transform.name== "SingleUses(Clone)") 
	{
			
			switch(just_collide.witchItem){
				
				
			case 1:
				if(freezeCost<=PlayerPrefs.GetInt("NumberOfNormals")){
					
					freeze++;
					source.Play();
					message= false;
					PlayerPrefs.SetInt("NumberOfFreeze", freeze);
					PlayerPrefs.SetInt("NumberOfNormals", PlayerPrefs.GetInt("NumberOfNormals")-freezeCost);
					PlayerPrefs.SetInt("spendCoinCount", freezeCost + PlayerPrefs.GetInt("spendCoinCount"));
					
				}
				else{
					
					kookOrGears= "Coins";                                        
					message= true;
					
				}
				
				break;
				
				
				
				
			case 2:
				if(headStartCost<=PlayerPrefs.GetInt("NumberOfNormals")){
					
					headStart++;
					source.Play();
					message= false;
					
					PlayerPrefs.SetInt("totalNumberOfheadStart", headStart);
					PlayerPrefs.SetInt("NumberOfNormals", PlayerPrefs.GetInt("NumberOfNormals")-headStartCost);
					PlayerPrefs.SetInt("spendCoinCount", headStartCost + PlayerPrefs.GetInt("spendCoinCount"));
					
				}
				else{
					
					kookOrGears= "Coins";                                        
					message= true;
					
				}
				break;
				
				
				
				
				
			case -1:
				
				break;
				
				
			}
			
		}







		// For each theme: if it is owned, tapping selects it; if not owned and affordable, it is
		// bought, marked owned and selected in one tap; otherwise the warning is shown.
		if(shopMain .nowObj.transform.name== "BackGrounds(Clone)")
		{
			
			switch(just_collide.witchItem){
				
			case 1:
				// Start sets activationMode[0] to true, so the normal path selects the default
				// theme; the else branch only marks it owned without selecting it.
				if(activationMode[0])
				{
					backSelected=1;
					PlayerPrefs.SetInt("Selected",backSelected);
					
					
				}
				else {
					activationMode[0]= true;
					
				}
				break;
				
				
				
				
			case 2:
				if(activationMode[1])
				{
					backSelected=2;
					message= false;
					PlayerPrefs.SetInt("Selected",backSelected);
					
					
				}
				else if(BackCost[1]<=PlayerPrefs.GetInt("NumberOfNormals")){
					
					backSelected= 2;
					source.Play();
					message= false;
					PlayerPrefs.SetInt("Selected", backSelected);
					activationMode[1]= true;
					PlayerPrefs.SetInt("back1Activate",1);
					PlayerPrefs.SetInt("NumberOfNormals", PlayerPrefs.GetInt("NumberOfNormals")-BackCost[1]);
					PlayerPrefs.SetInt("spendCoinCount", BackCost[1] + PlayerPrefs.GetInt("spendCoinCount"));
				}
				else{
					
					kookOrGears= "Coins";                                        
					message= true;
				}
				break;
				
				
				
				
			case 3:
				if(activationMode[2])
				{
					backSelected=3;
					message= false;
					PlayerPrefs.SetInt("Selected",backSelected);
					
					
				}
				else if(BackCost[2]<=PlayerPrefs.GetInt("NumberOfNormals")){
					
					backSelected= 3;
					source.Play();
					message= false;
					PlayerPrefs.SetInt("Selected", backSelected);
					activationMode[2]= true;
					PlayerPrefs.SetInt("back2Activate",1);
					PlayerPrefs.SetInt("NumberOfNormals", PlayerPrefs.GetInt("NumberOfNormals")-BackCost[2]);
					PlayerPrefs.SetInt("spendCoinCount", BackCost[2] + PlayerPrefs.GetInt("spendCoinCount"));
				}
				else{
					
					kookOrGears= "Coins";                                        
					message= true;
					
				}
				break;
				
				
				
				
			}
		}
		
	}





	
	void GUIPOsitioning(){
		// GUIText is positioned in viewport coordinates, so each label follows a world-space
		// anchor converted through the main camera every frame.
		costTxt.transform.position= Camera.main.WorldToViewportPoint(shopTxt.position);
		ShopTxt.transform.position= Camera.main.WorldToViewportPoint(shopNAme.position);
		buyTxt.transform.position= Camera.main.WorldToViewportPoint(buyPlace.position);
		
		
		// Font size grows linearly with screen height and the cast truncates. For example, at 1080
		// px the base is 0.0527*1080-0.3512 ≈ 56.56, giving 39, 62 and 67 for the three labels.
		costTxt.fontSize= (int)((0.0527f*Screen.height -0.3512f)*0.7f);
		ShopTxt.fontSize= (int)((0.0527f*Screen.height -0.3512f)*1.1f);
		buyTxt.fontSize= (int)((0.0527f*Screen.height -0.3512f)*1.2f);
	}

	/// <summary>
	/// Enlarges the button by 10% for 0.2 seconds; it scales from baseScale, so quick repeated taps
	/// do not compound the growth.
	/// </summary>
	IEnumerator TapKeys()
	{
		transform.localScale= baseScale* 1.1f;
		yield return new WaitForSeconds(0.2f);
		transform.localScale= baseScale;
	}


	void OnGUI()
	{
		
		
		if(message){
			// For example, at height 1080 this gives (43.2-0.3512)*0.9 ≈ 38.56, truncated to 38.
			notEnoughStyle.fontSize= (int)((0.04f * Screen.height - 0.3512f)*0.9f);
			
			GUI.skin.font.material.color= Color.black;
			// The box is half the screen wide, horizontally centred, starts at mid-height and is a
			// seventh of the height tall; for 1920x1080 that is x 480, y 540, width 960, height
			// 154.
			GUI.Box(new Rect(Screen.width/2- Screen.width/4,Screen.height/2,Screen.width/2,Screen.height/7),"You don't have enough " + kookOrGears,notEnoughStyle);
			// OnGUI can run several times per frame, so each pass while message is set starts
			// another messageWait; the box disappears one second after the first of them.
			StartCoroutine("messageWait");  
		}
		
	}





	/// <summary>
	/// Clears the warning flag after one second of scaled time.
	/// </summary>
	IEnumerator messageWait()
	{
		
		yield return new WaitForSeconds(1);
		message=false;
		
	}
}
