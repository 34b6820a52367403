/*
 * Streams a ring of 36 ten-degree columns, each with 20 platform slots and 20 collectible slots,
 * from a 144-row buffer that holds four 36-row pages of chunk data. Start fills all four pages and
 * builds page 0. Each frame, Update turns this transform's z angle into a column number. For every
 * column crossed, it rebuilds that column from the row one revolution ahead (rightward) or behind
 * (leftward), and at a page boundary it loads a new chunk into the next page. SetDifficulty picks
 * a chunk category from the page count, loadChunkFromResources draws a chunk whose start height
 * follows the previous chunk's end height, and setScriptableObject copies that chunk into the
 * buffer. Flags from rotateWorld, Raycast, Grim and singleUses are read here, and shared static
 * counters are written.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RandomizedLoadSector : MonoBehaviour {

public GameObject GrimModel;
/// <summary>
/// Added to the static deadline for every row crossed rightward; DeadlineMinus is taken off for
/// every row crossed leftward.
/// </summary>
public float DeadlinePluse;
public float DeadlineMinus;

public GUIText gu;
/// <summary>
/// Update indexes two clips here: breathing[0] or breathing[1] starts on a back page, and both stop
/// after 30 rows.
/// </summary>
public AudioSource[] breathing;

/// <summary>
/// Materials put onto the pooled quads by the builders; a cleared cell goes back to
/// defaultCollectibleMat or defaultPlatformMat.
/// </summary>
public Material boostCollectibleTexture;
public Material GrimeBackwardCollectibleTexture;
public Material normalCollectibleTexture;
public Material boostCoinTexture;
public Material magnet;
public Material MegaPoint;
public Material wheelchairTexture;
public Material resurrectionTexture;
public Material arrowTexture;

/// <summary>
/// Row buffer of 144 rows (lines): page k holds rows 36k..36k+35, and row r is shown in column
/// r%36. A row reads [N, N platform slots, hazards, Grim-backward slot, pickup slot, K coin slots,
/// K]. Slot values are 1-based into the 20 objects of a column, and a pickup value of 100 or more
/// stores a kind already rolled.
/// </summary>
private static string[][] allPlatforms;
/// <summary>
/// Arrow rows use the same indexing: element 0 is the count R of right arrows, elements 1..R are
/// right-arrow slots and the rest are left-arrow slots.
/// </summary>
private static string[][] arrows;
/// <summary>
/// Debug label whose text always begins with the current page name; Update tests that prefix for
/// boost and back pages.
/// </summary>
public GUIText platfromName;
public Material defoultMat;

/// <summary>
/// Each generatRatioN is a threshold out of 10 for case N of a band: a roll of
/// makeRandomNumber(0,10) below it keeps the lower of the two difficulties, so 7 picks the lower
/// one 70% of the time.
/// </summary>
public int generatRatio1;
public int generatRatio2;
public int generatRatio3;
public int generatRatio4;
public int generatRatio5;
public int generatRatio6;
public int generatRatio7;
public int generatRatio8;
public int generatRatio9;
public int generatRatio10;
public int generatRatio11;

/// <summary>
/// Chunk chosen most recently; Start, Update's branches and loadChunkFromResources set it, and
/// setScriptableObject then copies it into a page.
/// </summary>
private chunkdata txt;
/// <summary>
/// Pool array the chunk is drawn from, indexed with makeRandomNumber(0, txts.Length).
/// </summary>
private object[] txts;
/// <summary>
/// SetDifficulty copies chunkSpeed_n[i] into rotateWorld.world_speed and grimSpeed_n[i] into
/// Grim.forward_Speed for band n, case i; lengths 12, 11, 10, 9 and 8 match the cases each band can
/// reach.
/// </summary>
public int[] chunkSpeed_1=new int[12];
public int[] chunkSpeed_2=new int[11];
public int[] chunkSpeed_3=new int[10];
public int[] chunkSpeed_4=new int[9];
public int[] chunkSpeed_5=new int[8];
public int[] grimSpeed_1=new int[12];
public int[] grimSpeed_2=new int[11];
public int[] grimSpeed_3=new int[10];
public int[] grimSpeed_4=new int[9];
public int[] grimSpeed_5=new int[8];
/// <summary>
/// Name of the chunk in each of the four pages; the part before the first underscore decides coin
/// style and the analytics category.
/// </summary>
public static string[] platformsName;
/// <summary>
/// Per page, true once a chunk has been loaded for its coming visit; the page-start step loads the
/// next page only while its flag is false (or a wheelchair is active) and clears the flag of the
/// page being entered.
/// </summary>
public static bool[] isValid;

/// <summary>
/// Scale of coin quads; Start also copies it into normalSizeStatic.
/// </summary>
public float normalSize;

/// <summary>
/// Start-chunk pool and a bag of its unused indices: difficulty 15 draws from the bag without
/// repeats, then refills it once it is empty.
/// </summary>
private object[] startObjects;
private List<int> startNumbers=new List<int>();

/// <summary>
/// Object the builders are configuring; particleSector is the particle child created last, which
/// the wheelchair path tags again later.
/// </summary>
private Transform sector;
private Transform particleSector;
/// <summary>
/// secondPass holds the whole seconds since lastSecond, both taken from DateTime.Now.Second.
/// </summary>
private float secondPass;
private float lastSecond;
/// <summary>
/// Rows advanced in total, lowered by 36 for each page that must not count; globalCounter/36 is the
/// page number SetDifficulty scales from.
/// </summary>
private int globalCounter;
/// <summary>
/// Slot number where the current chunk ends (the last platform of its row 35); the next chunk's
/// start height is drawn around it.
/// </summary>
private int maxHight=4;
/// <summary>
/// Category code read by loadChunkFromResources: 0-12 graded tables, 13 boost, 14 backtrack, 15
/// start pool, 16 wheelchair, 17 safe, 18 downward backtrack.
/// </summary>
private int difficulty=1;
public GameObject[] HazardsObj;
/// <summary>
/// Set once a boost page is current and cleared only by Start; boost rows add to
/// Raycast.boostCounter only while it is true.
/// </summary>
public static bool MustBeBoost=false;

public GUIText roundCounter;
public Texture2D[] backGroundsTexture;
public Transform mainBack;
/// <summary>
/// Counts every row entry the builders visit.
/// </summary>
public static int number=0;
/// <summary>
/// Current buffer row, 0..143: the next row a rightward step builds; its page is counter/36.
/// </summary>
public static int counter=0;
public static float normalSizeStatic;
/// <summary>
/// Rows crossed leftward, in total and while Grim.Freeze or Grim.magic is on; this class only adds
/// to them.
/// </summary>
public static int goBackSector=0;
public static int goBackSectorFreezeTime=0;
public static int goBackSectorMagicTime=0;
/// <summary>
/// Rows crossed while exactly one direction flag is set, reset to 0 otherwise.
/// </summary>
public static int dontStopSector=0;
/// <summary>
/// Rows crossed rightward since the breathing clips last stopped.
/// </summary>
private int mcounter;
private int lines=144;
/// <summary>
/// Start height of the chunk being drawn, a 1-based index into the per-height chunk tables.
/// </summary>
private int chunkNumber;
/// <summary>
/// Column most recently rebuilt, which the builders set; each frame it is compared with the column
/// of the current angle.
/// </summary>
private int lastUpdatedDegree=0;
/// <summary>
/// Column 0..35 worked out from the current z angle.
/// </summary>
private int theLastMustUpdate=0;
/// <summary>
/// Set by SetDifficulty when it picks a safe chunk during head start; only then do rows add to
/// singleUses.headStartCounter.
/// </summary>
public static bool startCountingForHeadStart=false;
/// <summary>
/// Rows crossed in the latest column change; the counters in Update add this value.
/// </summary>
public static int numberOfDegreeMustUpdate=0;
/// <summary>
/// Set after a start or resurrection chunk; while either is true, SetDifficulty uses its regular
/// branch even when the current chunk ends at height 1.
/// </summary>
private bool lastIsStart1=true;
private bool lastIsStart2=true;
/// <summary>
/// Latches for boost, wheelchair and head-start signals, set in Update and used by a later
/// rightward row step to load the special chunk or the chunk that follows it.
/// </summary>
private bool lastIsBoost=false;
private bool boostEnd=false;
private bool lastIsWheelchair=false;
private bool wheelchairEnd=false;
private bool headStartEnd=false;

/// <summary>
/// Pooled quads found in Awake, indexed [column, slot-1]; the builders reuse them by switching
/// activation, tag, material and children.
/// </summary>
private Transform[,] platformObjects=new Transform[36,20];
private Transform[,] collectibleObjects=new Transform[36,20];
/// <summary>
/// Length of the row being built; the pickup, Grim-backward and coin index tests use it, so it must
/// hold that row's length before a builder runs.
/// </summary>
private int size;
public Transform collectibleParticles;
/// <summary>
/// Material of collectible [0,0] as found in Awake, restored on every cleared collectible.
/// </summary>
public static Material defaultCollectibleMat;
private Material defaultPlatformMat;
/// <summary>
/// Worth of the most recent coin placed: 1, or 2 on a boost page.
/// </summary>
public static int coinValue=0;
/// <summary>
/// When true, the next start-height draw uses a minimum of 2, and then the flag clears.
/// </summary>
private bool nextMustNotStartWithOne=false;
/// <summary>
/// Rotation at Start, restored by the resurrection reset.
/// </summary>
private Quaternion startRotation;
/// <summary>
/// Kind given to the previous pickup slot; the next roll leaves that kind out. lastWasNull starts
/// true.
/// </summary>
private bool lastWasMegapoint=false;
private bool lastWasMagnet=false;
private bool lastWasNull=true;
private bool lastWasBoost=false;
/// <summary>
/// Static; starts at 10, rises by DeadlinePluse per rightward row, falls by DeadlineMinus per
/// leftward row and by 1 per idle second.
/// </summary>
public static float deadline=10.0f;

/// <summary>
/// Gate for the day banner: cleared when a banner shows and set again by the next case, so each
/// banner shows once.
/// </summary>
private bool messageDayValid=true;

/// <summary>
/// For each column I (0..35) and slot J (1..20), finds allSectors/ID/J and allCollectibles/IC/J and
/// deactivates them. Objects [0,0] must exist, because the default materials are read from them,
/// and every slot a chunk can name needs an object.
/// </summary>
void Awake(){

	platformObjects = new Transform[36,20];
	collectibleObjects = new Transform[36,20];

for(int I=0;I<36;I++)
{
	for(int J=1;J<=20;J++)
	{
		// Child names count slots from 1, while the arrays count from 0.
		platformObjects [I,J-1]=transform.Find("allSectors/"+I+"D/"+J);
		collectibleObjects [I,J-1]=transform.Find("allCollectibles/"+I+"C/"+J);
		if(platformObjects[I,J-1]!=null){
			platformObjects[I,J-1]. gameObject. SetActive (false);
		}
		if(collectibleObjects[I,J-1]!=null){
			collectibleObjects[I,J-1]. gameObject. SetActive (false);
		}


	}
}
// renderer.material returns this renderer's own material instance; cleared cells get it back.
defaultPlatformMat=platformObjects[0,0].renderer.material;
defaultCollectibleMat=collectibleObjects[0,0].renderer.material;
	
}

	/// <summary>
	/// Resets the run: static counters and flags, the start-chunk bag and the pooled objects. It
	/// then fills pages 0..3 of a new buffer and builds page 0 into columns 0..35 with its own
	/// builder, leaving counter and globalCounter at 36.
	/// </summary>
	public void Start () 
	{
		
		messageDayValid=true;
		roundCounter.text=String.Empty;
		mainBack.renderer.material.mainTexture=backGroundsTexture[0];
		// World speed stays 70 until SetDifficulty first sets a band speed.
		rotateWorld.world_speed=70;
		globalCounter=0;
		counter=0;
		// The bag holds one index per start chunk; difficulty 15 removes from it.
		startObjects=CameraState.start_chunks;
		for(int I=0;I<startObjects.Length;I++)
			startNumbers.Add(I);
		lines=144;
		mcounter=0;
		difficulty=1;
		maxHight=4;
		theLastMustUpdate=0;
		lastUpdatedDegree=0;
		MustBeBoost=false;
		normalSizeStatic=normalSize;
		nextMustNotStartWithOne=false;
		// Saved so the resurrection reset can put the world back to this rotation.
		startRotation=transform.rotation;
		// Clears the pooled objects only; the buffer is allocated afresh on the next lines.
		setAllToStart();

		allPlatforms = new string[lines][];
		arrows=new string[lines][];
		platformsName=new string[4];
		isValid=new bool[4];
		lastWasBoost=false;
		lastWasMagnet=false;
		lastWasMegapoint=false;
		lastWasNull=true;
		
// Page 0 is the fixed start chunk and page 1 a random start_a chunk marked loaded. Pages 2 and 3
// come from the easiest table, with a start height drawn near the previous page's end.
for(int i=0;i<4;i++)
{
	if(i==0){
	 	txt=(chunkdata)CameraState.start_chunk;
	 	platformsName[i]="start_1";
	 	isValid[i]=false;
	 	}
	 else if(i==1)
	 {
	 	txts=CameraState.start_a_chunks;
	 	txt=(chunkdata)txts[makeRandomNumber(0,txts.Length)];
	 	platformsName[i]="start_2";
	 	isValid[i]=true;
	 	}
	 else{
		 chunkNumber=makeRandomNumberChunk(1,maxHight);
		 txts = CameraState.one_difficulty [chunkNumber-1];
		 txt=(chunkdata)txts[makeRandomNumber(0,txts.Length)];
		 platformsName[i]=txt.name;
		 isValid[i]=false;
		}

	
	for(int j=0;j<36;j++){
			// Rows are emptied first; setScriptableObject then fills all 36 rows of the page.
			allPlatforms[j+i*36] = new string[0];
			arrows[j+i*36]=new string[0];
			 }
			 
	setScriptableObject(i*36,txt);
	// End height of this page: row 35's element 0 gives N, and element N is its last platform, so
	// a row starting "2","4","7" gives maxHight 7.
	maxHight=Convert.ToInt32(allPlatforms[35+i*36][Convert.ToInt32(allPlatforms[35+i*36][0])]);

}

	// counter serves as both buffer row and column while page 0 is built.
	counter=0;
while(counter<36) {

size = allPlatforms[counter].Length;
float pickupRoll;
// Elements 0 and Length-1 are counts, so only 1..Length-2 are entries; "" and " " mark empty
// entries.
for(int p=1;p<allPlatforms[counter].Length-1;p++){
if(allPlatforms[counter][p]!=String.Empty && allPlatforms[counter][p]!=" ") 
 {

	// Pickup slot at index size-K-2, with K the last element: a row of size 10 and K 3 has the
	// Grim-backward slot at 4, the pickup at 5 and coins at 6..8.
	if(p==size - Convert.ToInt32(allPlatforms[counter][size-1])-2)
	{
		// Integer roll 0..9: below 8 a pickup appears, and rolls 8 and 9 leave the slot empty.
		pickupRoll=makeRandomNumber(0,10);
		if(pickupRoll<8){
		sector=collectibleObjects[counter,Convert.ToInt32(allPlatforms[counter][p]) -1];
		sector.gameObject .SetActive (true);
		sector.collider.enabled=true;
		// Particle child placed 1.5 units along local -z and turned 270 degrees about x.
		particleSector=Instantiate (collectibleParticles) as Transform;
		particleSector.parent = sector;
		particleSector.localPosition=new Vector3(0.0f,0.0f,-1.5f);
		particleSector.localRotation = Quaternion.Euler(270, 0, 0);
		// Rolls 0-3 make a freeze pickup that keeps the default material; rolls 4-7 make a boost
		// pickup. Both halve the x and y scale.
		if(pickupRoll<4){
				sector.tag="freeze";
				// particleSector is made just above for this pickup, so the tag goes on its own
				// particle child.
				particleSector.tag="freeze";
				sector.localScale=new Vector3(sector.localScale.x/2,sector.localScale.y/2,sector.localScale.z);
			}
		else{
				sector.renderer.material=boostCollectibleTexture;
				sector.tag="boost";
				particleSector.tag="boost";
				sector.localScale=new Vector3(sector.localScale.x/2,sector.localScale.y/2,sector.localScale.z);

			}
		sector.gameObject.GetComponent<Collectible>().enabled=true;
		sector.collider.isTrigger=true;
		sector.name="sector["+counter+"]"+"("+allPlatforms[counter][p]+")";}
	}
	else if(p==size - Convert.ToInt32(allPlatforms[counter][size-1])-3)
	{
		// Grim-backward slot at index size-K-3, scaled down by 1.25 from its current scale.
		sector=collectibleObjects[counter,Convert.ToInt32(allPlatforms[counter][p]) -1];
		
		sector.gameObject .SetActive (true);
		sector.collider.enabled=true;
		sector.renderer.material=GrimeBackwardCollectibleTexture;
		sector.gameObject.GetComponent<collectibleBackwardAnimation>().enabled=true;
		sector.tag="Grimbackward";
		sector.localScale=new Vector3(sector.localScale.x/1.25f,sector.localScale.y/1.25f,sector.localScale.z);
		sector.gameObject.GetComponent<Collectible>().enabled=true;
		sector.collider.isTrigger=true;
		sector.name="sector["+counter+"]"+"("+allPlatforms[counter][p]+")";

	}
	else if(p<=Convert.ToInt32(allPlatforms[counter][0]))
	{
		// Entries 1..N are plain platforms; the pickup and Grim-backward tests come first and win
		// if the indices overlap.
		sector=platformObjects[counter,Convert.ToInt32(allPlatforms[counter][p]) -1];
		sector.gameObject .SetActive (true);
		sector.collider.enabled=true;
		sector.name="sector["+counter+"]"+"("+allPlatforms[counter][p]+")";
	}
	
	 	
	else if(p<size - Convert.ToInt32(allPlatforms[counter][size-1])-3)
	{
		// Hazard entries reuse the platform object of that slot with its renderer hidden, and the
		// same value selects the prefab HazardsObj[value-1]. The child is named hazard so clearing
		// code can find it.
		sector=platformObjects[counter,Convert.ToInt32(allPlatforms[counter][p]) -1];
		sector.gameObject .SetActive (true);
		sector.renderer.enabled=false;
		sector.tag="hazard";
		GameObject obj=(GameObject)Instantiate (HazardsObj[Convert.ToInt32(allPlatforms[counter][p])-1]);
		sector.name="sector["+counter+"]"+"("+allPlatforms[counter][p]+")";
		obj.name="hazard";
		obj.transform.parent = sector;
		// Coarse z offset bands: values 1-5 get 0.05, 6-8 get 0.1, 9-12 get 0.15 and larger values
		// 0.2.
		if(Convert.ToInt32(allPlatforms[counter][p])<6)
			obj.transform.localPosition=new Vector3(0.0f,0.0f,0.05f);
		else if(Convert.ToInt32(allPlatforms[counter][p])<9)
			obj.transform.localPosition=new Vector3(0.0f,0.0f,0.1f);
		else if(Convert.ToInt32(allPlatforms[counter][p])<13)
			obj.transform.localPosition=new Vector3(0.0f,0.0f,0.15f);
		else
			obj.transform.localPosition=new Vector3(0.0f,0.0f,0.2f);
		
		obj.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
	}
	else {
		// Coin entries are the K entries after the pickup slot.
		sector=collectibleObjects[counter,Convert.ToInt32(allPlatforms[counter][p]) -1];
		sector.gameObject .SetActive (true);
		sector.collider.enabled=true;
		// On a page whose name starts with boost, coins use the boost look and are worth 2.
		if(platformsName[counter/36].Split('_')[0]!="boost"){
			sector.renderer.material=normalCollectibleTexture;
			coinValue=1;
			sector.tag="normal";}
		else{
			sector.renderer.material=boostCoinTexture;
			coinValue=2;
			sector.tag="normal2";
		}
		sector.gameObject.GetComponent<Collectible>().enabled=true;
		sector.collider.isTrigger=true;
		sector.name="sector["+counter+"]"+"("+allPlatforms[counter][p]+")";
	}

}
}
// Element 0 is the number R of right arrows; elements 1..R are right arrows with a mirrored
// texture, and the rest are left arrows.
if(arrows[counter]!=null)
	{
	for(int m = 1;m<arrows[counter].Length;m++)
	{
   
      if(m<=Convert.ToInt32(arrows[counter][0]))
		{
		sector=collectibleObjects[counter,Convert.ToInt32(arrows[counter][m])-1];
		sector.gameObject.SetActive(true);
		sector.tag="rightArrow";
		sector.renderer.material=arrowTexture;
		sector.localScale=new Vector3(1,1,1);
		sector.renderer.material.mainTextureOffset=new Vector2(0,0);
		sector.renderer.material.mainTextureScale=-Vector2.one;}
      else{
         sector=collectibleObjects[counter,Convert.ToInt32(arrows[counter][m])-1];
         sector.gameObject.SetActive(true);
         sector.tag="leftArrow";
         sector.renderer.material=arrowTexture;
		sector.localScale=new Vector3(1,1,1);
		sector.renderer.material.mainTextureOffset=new Vector2(0,0);
		sector.renderer.material.mainTextureScale=Vector2.one;
         }
	}
}

// After the loop, counter and globalCounter are both 36.
counter++;

globalCounter++;}

// At this point the label holds only the first page name; Update later rewrites it with all four
// pages.
platfromName.text=platformsName[0];


// Starts the idle clock used by the deadline code in Update.
lastSecond=System.DateTime.Now.Second;

// Start flags set, so the first SetDifficulty calls take the regular branch.
lastIsStart1=true;
lastIsStart2=true;
lastIsBoost=false;
boostEnd=false;
lastIsWheelchair=false;
wheelchairEnd=false;

	}
	
/// <summary>
/// Runs each frame in three parts: a one-time rebuild after resurrection, column stepping that
/// follows the z angle, and the idle clock that lowers deadline while the world does not turn.
/// </summary>
void Update () {

// Resurrection: the rotation returns to its start, the current page is replaced by a resurrection
// chunk and rebuilt into all 36 columns, and the next page gets a start_c chunk.
if(singleUses.resurrect){
	transform.rotation=startRotation;
	// globalCounter goes back to the first row of this page: counter 50 is row 14 of page 1, so 14
	// is taken off.
	int nextCounter=counter/36;
	globalCounter-=counter-nextCounter*36;
	// Start height of the current page is element N of its row 0 (the last platform); it picks
	// resurrection_chunks[rightUp-1].
	int rightUp=Convert.ToInt32(allPlatforms[nextCounter*36][Convert.ToInt32(allPlatforms[nextCounter*36][0])]);
	
	txts=CameraState.resurrection_chunks[rightUp-1];
	txt=(chunkdata)txts[makeRandomNumber(0,txts.Length)];
	platformsName[nextCounter]=txt.name;
	nextCounter*=36;
	for(int I=0;I<36;I++)
	{
	allPlatforms[I+nextCounter] = new string[0];
	arrows[I+nextCounter]=new string[0];
	}
	setScriptableObject(nextCounter,txt);
	// Every column is cleared before the page is rebuilt.
	setAllToStart();
	counter=nextCounter;
	// counter walks the page's rows because the builder takes its column, size and erase row from
	// counter.
	while(counter<nextCounter+36){

		pageInstantiationInRightRotation(counter);

	counter++;

	globalCounter++;}

// Leaves counter on the page's last row, page*36+35.
counter--;
// The world is back at row 0: the rows between would count as turned, adding to the distance.
lastUpdatedDegree=0;

	
	// Cleared so the reset runs once; endOfResurrection is raised for other code to read.
	singleUses.resurrect=false;
	singleUses.endOfResurrection=true;
	

	txts=CameraState.start_c_chunks;
	txt=(chunkdata)txts[makeRandomNumber(0,txts.Length)];
	// counter is page*36+35 here, so below 108 means pages 0-2; page 3 wraps to page 0.
	if(counter<108){
		platformsName[counter/36+1]=txt.name;
		setScriptableObject(counter+1,txt);
	}
	else
	{
		platformsName[0]=txt.name;
		setScriptableObject(0,txt);
	}
	// Start flags set, so SetDifficulty treats the coming pages as pages after a start.
	lastIsStart1=true;
	lastIsStart2=true;
	}

// Latches Raycast and singleUses signals; a later rightward row step consumes each latch.
if(Raycast.insideBoost==1){
	lastIsBoost=true;
	}
if(Raycast.endOfBoost){
	boostEnd=true;
	}
	
	if(Raycast.insideWheechair==1){
	lastIsWheelchair=true;
	}
if(Raycast.endOfWheelchair){
	wheelchairEnd=true;
	}
if(singleUses.endOfHeadStart){
	headStartEnd=true;
	}
	
// Maps the z angle to a degree row (0..35) in 10-degree steps, with 270 as row 0. For example,
// z=260 gives 1 and z=300 gives 6+27=33. Convert.ToInt32 rounds half to even; z just above 270
// gives 9+27=36, which is row 0.
if(transform.rotation.eulerAngles.z<=270 )
	theLastMustUpdate=Convert.ToInt32(270-transform.rotation.eulerAngles.z)/10;
else
	theLastMustUpdate=(Convert.ToInt32(360-transform.rotation.eulerAngles.z)/10+27)%36;
// The column changed, so the code works out how many rows were crossed this frame and in which
// direction.
if(theLastMustUpdate!=lastUpdatedDegree){
	if(rotateWorld.isRight && theLastMustUpdate<lastUpdatedDegree){
		// Rightward wrap past column 35: last 33 and now 2 give 35-33+2+1 = 5 rows (34, 35, 0, 1,
		// 2).
		numberOfDegreeMustUpdate=(36-1)-lastUpdatedDegree+theLastMustUpdate+1;
		// A jump of more than 20 rows in one frame counts as no step.
		if(numberOfDegreeMustUpdate>20){numberOfDegreeMustUpdate=0;}
		}
		else if(rotateWorld.isLeft && theLastMustUpdate>lastUpdatedDegree){
		// Leftward wrap past column 0: last 2 and now 33 give 2+35-33+1 = 5 rows.
		numberOfDegreeMustUpdate=lastUpdatedDegree+(36-1)-theLastMustUpdate+1;
		if(numberOfDegreeMustUpdate>20){numberOfDegreeMustUpdate=0;}
		// Leftward rows also add to goBackSector, and to the freeze and magic tallies while those
		// Grim states are on.
		goBackSector+=numberOfDegreeMustUpdate;
		if(Grim.Freeze){
				goBackSectorFreezeTime+=numberOfDegreeMustUpdate;	
			}
			if(Grim.magic){
				goBackSectorMagicTime+=numberOfDegreeMustUpdate;	
			}
		}
		else{
		// Without a wrap this is the plain difference, so 7 to 9 is 2 rows; it counts as leftward
		// only when rotateWorld.isLeft is set.
		numberOfDegreeMustUpdate=Math.Abs(theLastMustUpdate-lastUpdatedDegree);
		if(rotateWorld.isLeft){
			goBackSector+=numberOfDegreeMustUpdate;
			if(Grim.Freeze){
				goBackSectorFreezeTime+=numberOfDegreeMustUpdate;	
			}
			if(Grim.magic){
				goBackSectorMagicTime+=numberOfDegreeMustUpdate;	
			}}
		}

		// Rows count toward dontStopSector only while exactly one of isLeft and isRight is set;
		// any other state resets it.
		if((!rotateWorld.isLeft && rotateWorld.isRight)||(rotateWorld.isLeft && !rotateWorld.isRight)){
			dontStopSector+=numberOfDegreeMustUpdate;}
			else{dontStopSector=0;}

		// After a boost page has been current, MustBeBoost stays true, so boost rows keep counting
		// while Raycast.Boost is set.
		if(platformsName[counter/36].Split('_')[0]=="boost") MustBeBoost=true;
		// Each active power-up's counter grows by the rows crossed.
		if(Raycast.Boost&& MustBeBoost) Raycast.boostCounter+=numberOfDegreeMustUpdate;
		if(Raycast.magnet) Raycast.magnetCounter+=numberOfDegreeMustUpdate;
		if(Raycast.wheelchair) Raycast.wheelchairCounter+=numberOfDegreeMustUpdate;
		// Head-start rows count only after SetDifficulty has chosen a safe chunk during head
		// start.
		if(singleUses.headStart && startCountingForHeadStart) singleUses.headStartCounter+=numberOfDegreeMustUpdate;

		// Each crossed row is handled on its own. A rightward row may load the next page, then
		// builds row counter into its column and advances counter. A leftward row steps counter
		// back and rebuilds the column from one revolution earlier.
		for(int degreeStep=0;degreeStep<numberOfDegreeMustUpdate;degreeStep++){
			if(rotateWorld.isRight){
			// Boost started: the next page is replaced at once by a boost chunk with a start
			// height drawn around maxHight. Boost end only clears the flags, and the following
			// chunk comes from the page-start step.
			if(lastIsBoost){
			chunkNumber=makeRandomNumberChunk(1,maxHight);
		 	txts = CameraState.boost_chunks [chunkNumber-1];
		 	txt=(chunkdata)txts[makeRandomNumber(0,txts.Length)];
		 	int nextCounter2;
		 	// The next page is counter/36+1, or page 0 from the last page (counter 108 or more).
		 	if(counter<108){
				platformsName[counter/36+1]=txt.name;
				nextCounter2=(counter/36+1)*36;
				}
			else
				{
				nextCounter2=0;
				platformsName[nextCounter2]=txt.name;
				}
			for(int I=0;I<36;I++)
				 {
			 	 allPlatforms[I+nextCounter2]=new string[0];
			 	 arrows[I+nextCounter2]=new string[0];
			 	 }
			 setScriptableObject(nextCounter2,txt);
			 lastIsBoost=false;
				}
		else if(boostEnd)
				{
				boostEnd=false;
				Raycast.endOfBoost=false;}
		// Wheelchair started; this is checked apart from the boost branch. The next page becomes a
		// wheelchair chunk one height below where the current page ends, at least 1. That end is
		// row counter/36*36+35, for example row 71 when counter is 50.
		if(lastIsWheelchair){
				
		maxHight=Convert.ToInt32(allPlatforms[counter/36*36+35][Convert.ToInt32(allPlatforms[counter/36*36+35][0])]);

		 if(maxHight>1) chunkNumber=maxHight-1; else chunkNumber=1;
		 	txts = CameraState.wheelchair_chunks [chunkNumber-1];
		 	txt=(chunkdata)txts[makeRandomNumber(0,txts.Length)];
		 	int lastnextC;
		 	if(counter<108){
				platformsName[counter/36+1]=txt.name;
				lastnextC=(counter/36+1)*36;
				}
			else
				{
				lastnextC=0;
				platformsName[lastnextC]=txt.name;
				}
			for(int J=0;J<36;J++)
				 {
			 	 allPlatforms[J+lastnextC]=new string[0];
			 	 arrows[J+lastnextC]=new string[0];
			 	 }
			 setScriptableObject(lastnextC,txt);
			 lastIsWheelchair=false;
					
				}
		else if(wheelchairEnd)
		{
		// Wheelchair over: the next page gets a regular choice from SetDifficulty and
		// loadChunkFromResources, which fill txt before the rows are cleared and copied.
		int nextC;
		if(counter<108){
				nextC=counter/36+1;
				}
			else
				{
				nextC=0;
				}
		maxHight=Convert.ToInt32(allPlatforms[counter/36*36+35][Convert.ToInt32(allPlatforms[counter/36*36+35][0])]);
		
		SetDifficulty(globalCounter/36);
		nextC*=36;
		loadChunkFromResources(nextC);
		for(int I1=0;I1<36;I1++)
		{
		allPlatforms[I1+nextC] = new string[0];
		arrows[I1+nextC]=new string[0];
		}
		setScriptableObject(nextC,txt);
		wheelchairEnd=false;
		Raycast.endOfWheelchair=false;
		}
		else if(headStartEnd)
		{
		// Head start over: the next page gets the fixed start chunk.
		int nextNum;
		if(counter<108){
				nextNum=counter/36+1;
				}
			else
				{
				nextNum=0;
				}
		// Reads the end height from the current page's last row, the page base plus 35.
		maxHight=Convert.ToInt32(allPlatforms[counter/36*36+35][Convert.ToInt32(allPlatforms[counter/36*36+35][0])]);
		nextNum*=36;
		txt=(chunkdata)CameraState.start_chunk;
		platformsName[nextNum/36]=txt.name;
		for(int I2=0;I2<36;I2++)
		{
		allPlatforms[I2+nextNum] = new string[0];
		arrows[I2+nextNum]=new string[0];
		}
		setScriptableObject(nextNum,txt);
		headStartEnd=false;
		singleUses.endOfHeadStart=false;
		}
		else if(counter%36 ==0){
				// Page start (counter%36 == 0), reached only when no wheelchair or head-start
				// branch ran this step. The label still begins with the current page name; after a
				// boost page the end height drops by 2, or from 2 to 1, so 5 becomes 3.
				if(!platfromName.text.StartsWith("boost")){
					maxHight=Convert.ToInt32(allPlatforms[counter+35][Convert.ToInt32(allPlatforms[counter+35][0])]);
					}
				else{
					maxHight=Convert.ToInt32(allPlatforms[counter+35][Convert.ToInt32(allPlatforms[counter+35][0])]);
					if(maxHight>=3) maxHight-=2; else if(maxHight==2) maxHight=1;
					}
					
				
		 		// Pages 0-2 load the page after them; page 3 loads page 0 in the branch below.
		 		if(counter<36*2+36)
		 		{
		 		// Loads only if the next page has no fresh chunk yet, or every time while a
		 		// wheelchair is active.
		 		if(!isValid[counter/36+1] || Raycast.wheelchair)
		 		{
				// After start_2 comes a start_b chunk named start_3, and globalCounter drops by 36
				// so that chunk is not counted as a page.
				if(platformsName[counter/36]=="start_2"){
		 				txts = CameraState.start_b_chunks;
		 				txt=(chunkdata)txts[makeRandomNumber(0,txts.Length)];
		 				platformsName[counter/36+1]="start_3";
		 				isValid[counter/36+1]=true;
		 				globalCounter-=36;
		 				}
		 				else{
		 		 SetDifficulty(globalCounter/36);
		 		 loadChunkFromResources(counter+36);}

				for(int I3=0;I3<36;I3++)
				 {
			 	 allPlatforms[I3+counter+36] = new string[0];
			 	 arrows[I3+counter+36]=new string[0];
			 	 }
			 		
			 	// The chunk goes into the next page, which is marked loaded while the page being
			 	// entered is marked used, so crossing this boundary again does not reload it.
			 	setScriptableObject(counter+36,txt);
			 	isValid[counter/36+1]=true;
			 	isValid[counter/36]=false;
			 	// Chunk names are parsed as prefix_chunkDifficulty_..._chunkHeight; both numbers must be integers,
			 	// or Convert throws. The event value is (chunkDifficulty-1)*10+chunkHeight, so "e_2_5" gives 15. The
			 	// last argument is the category code 1..10.
			 	string[] nameParts=platformsName[counter/36+1].Split('_');
			 	
			  int chunkDifficulty=Convert.ToInt32(nameParts[1]);
			 	int chunkHeight=Convert.ToInt32(nameParts[nameParts.Length-1]);
			 	
			 	
			 	switch(nameParts[0]){
    		case "ve":
			 	GA.API.Design.NewEvent("platform2D", 1,(chunkDifficulty-1)*10 + chunkHeight,0,1);
        		break;
        	case "e":
			 	GA.API.Design.NewEvent("platform2D", 1,(chunkDifficulty-1)*10 + chunkHeight,0,2 );
        		break;    
        	case "n":
			 	GA.API.Design.NewEvent("platform2D", 1,(chunkDifficulty-1)*10 + chunkHeight,0,3 );
        		break;
        	case "n2":
			 	GA.API.Design.NewEvent("platform2D", 1,(chunkDifficulty-1)*10 + chunkHeight,0,4 );
        		break;    
        	case "h":
			 	GA.API.Design.NewEvent("platform2D", 1,(chunkDifficulty-1)*10 + chunkHeight,0,5 );
        		break;
        	case "vh":
			 	GA.API.Design.NewEvent("platform2D", 1,(chunkDifficulty-1)*10 + chunkHeight,0,6 );
        		break;    
        	case "back":
			 	GA.API.Design.NewEvent("platform2D", 1,(chunkDifficulty-1)*10 + chunkHeight,0,7 );
        		break;
        	case "boost":
			 	GA.API.Design.NewEvent("platform2D", 1,(chunkDifficulty-1)*10 + chunkHeight,0,8 );
        		break;
        	case "start":
			 	// Start chunks report only their height.
			 	GA.API.Design.NewEvent("platform2D", 1,chunkHeight,0,9 );
        		break;
        	case "wheelchair":
			 	GA.API.Design.NewEvent("platform2D", 1,(chunkDifficulty-1)*10 + chunkHeight,0,10 );
        		break;
        	default: 
			break;
    		}
			 
				 }
		 		}
		 		else if (!isValid[0] || Raycast.wheelchair)
		 		 {
		 		 
		 		 // Last page: page 0 is loaded the same way, without the start_2 case.
		 		 SetDifficulty(globalCounter/36);
		 		 loadChunkFromResources(0);
		 		 setScriptableObject(0,txt);
			 	isValid[0]=true;
			 	isValid[counter/36]=false;
			 	string[] nameParts=platformsName[0].Split('_');
			 	
			  int chunkDifficulty=Convert.ToInt32(nameParts[1]);
			 	int chunkHeight=Convert.ToInt32(nameParts[nameParts.Length-1]);
			 	
			 	
			 	switch(nameParts[0]){
    		case "ve":
			 	GA.API.Design.NewEvent("platform2D", 1,(chunkDifficulty-1)*10 + chunkHeight,0,1);
        		break;
        	case "e":
			 	GA.API.Design.NewEvent("platform2D", 1,(chunkDifficulty-1)*10 + chunkHeight,0,2 );
        		break;    
        	case "n":
			 	GA.API.Design.NewEvent("platform2D", 1,(chunkDifficulty-1)*10 + chunkHeight,0,3 );
        		break;
        	case "n2":
			 	GA.API.Design.NewEvent("platform2D", 1,(chunkDifficulty-1)*10 + chunkHeight,0,4 );
        		break;    
        	case "h":
			 	GA.API.Design.NewEvent("platform2D", 1,(chunkDifficulty-1)*10 + chunkHeight,0,5 );
        		break;
        	case "vh":
			 	GA.API.Design.NewEvent("platform2D", 1,(chunkDifficulty-1)*10 + chunkHeight,0,6 );
        		break;    
        	case "back":
			 	GA.API.Design.NewEvent("platform2D", 1,(chunkDifficulty-1)*10 + chunkHeight,0,7 );
        		break;
        	case "boost":
			 	GA.API.Design.NewEvent("platform2D", 1,(chunkDifficulty-1)*10 + chunkHeight,0,8 );
        		break;
        	case "start":
			 	GA.API.Design.NewEvent("platform2D", 1,chunkHeight,0,9 );
        		break;
        	case "wheelchair":
			 	GA.API.Design.NewEvent("platform2D", 1,(chunkDifficulty-1)*10 + chunkHeight,0,10 );
        		break;
        	default: 
			break;
    			}
			}
		 		}
		 		
	 // Label text: the current page name first, then each page's name and isValid flag.
	 platfromName.text=platformsName[counter/36]+" \n\n "+platformsName[0]+"  "+isValid[0]+"\n "+platformsName[1]+"  "+isValid[1]+" \n"+platformsName[2]+"  "+isValid[2]+" \n "+platformsName[3]+"  "+isValid[3];
	 mcounter++;
			 
	// On the first row after mcounter resets, a back page plays one clip: Random.Range(1,20) gives
	// 1..19, and %2 picks breathing[0] or breathing[1].
	if(platfromName.text.StartsWith("back") && mcounter==1){
		int breathingClip=UnityEngine.Random.Range(1,20)%2;
				breathing[breathingClip].Play();
			
			}
			else if(mcounter>30)
			{breathing[0].Stop();
			 breathing[1].Stop();
			 mcounter=0;
			}
	size = allPlatforms[counter].Length;
	// Builds row counter into column counter%36, replacing the row one revolution behind.
	pageInstantiationInRightRotation(counter);
	
	
      
	// counter wraps from 143 to 0.
	if(counter<lines-1){
    counter++;
        }
   	else
      {
          counter=0;
          }
          
	globalCounter++;
	// Each rightward row raises the deadline.
	deadline+=DeadlinePluse;
	}
		// Leftward step: counter goes back one row (0 wraps to 143), and globalCounter and
		// deadline go down.
		if(rotateWorld.isLeft)
		{
   		if(counter>0){
		    counter--;
		    }
    	else{
        	counter=lines-1;
        	}
		globalCounter--;
		deadline-=DeadlineMinus;
		platfromName.text=platformsName[counter/36]+" \n\n "+platformsName[0]+"  "+isValid[0]+"\n "+platformsName[1]+"  "+isValid[1]+" \n"+platformsName[2]+"  "+isValid[2]+" \n "+platformsName[3]+"  "+isValid[3];
	// Column counter%36 now gets the row one revolution behind: counter-36, or counter+108 when
	// counter is below 36 (counter 5 gives row 113). size is set first because the left builder
	// reads it.
	if(counter>36-1)
	     {
	     size = allPlatforms[counter-36].Length;
		pageInstantiationInLeftRotation(counter-36);
	    }
    else{
            size = allPlatforms[counter+lines-36].Length;
            pageInstantiationInLeftRotation(counter+lines-36);
}
		}
		
// Each row step restarts the idle clock.
lastSecond=System.DateTime.Now.Second;
}
if(!Raycast.ladyDeath){
TimeManager.myTime+=numberOfDegreeMustUpdate;
rotateWorld.recordForAchievment+=numberOfDegreeMustUpdate;
}
}
////////////////////////////////////////////////deadLine
// A pause holds the idle clock as it holds the world.
if(rotateWorld.pause_menu) lastSecond=System.DateTime.Now.Second;
// Whole-second difference that wraps the minute: lastSecond 58 and now 2 give (60-58)+2 = 4.
if(System.DateTime.Now.Second >= lastSecond){
	secondPass=(System.DateTime.Now.Second) - lastSecond;
	}
else{
	secondPass=(60 - lastSecond)+(System.DateTime.Now.Second);
	}
// Only while neither direction flag is set: whole seconds make secondPass > 0.5 mean at least one
// second, and each such second takes 1 from deadline and restarts the count.
if(!rotateWorld.isLeft && !rotateWorld.isRight && secondPass>0.5){
	
	deadline--;
	lastSecond=System.DateTime.Now.Second;
	}
////////////////////////////////////////////////deadLine
}

	/// <summary>
	/// Sets the category code in difficulty for page CurrentPage, and for regular pages also the
	/// world and Grim speeds; callers pass globalCounter/36 and then call loadChunkFromResources.
	/// Bands run 48, 44, 40 and 36 pages, then a 32-page cycle. Within a band, four pages share one
	/// case, and the fourth (CurrentPage%4==3) gets a backtrack, downward or safe chunk. Boost or
	/// wheelchair time left can override the result.
	/// </summary>
	void SetDifficulty(int CurrentPage) {
	
// Regular page: a start flag is set or the current chunk does not end at height 1, and this is not
// the fourth page of a group.
if((lastIsStart1 || lastIsStart2 || maxHight!=1) && CurrentPage%4!=3)
{
     int random;
		// First band, pages 0..47: cases 0..11 with chunkSpeed_1, and banners for days 1-5 on even
		// cases from 2.
		if(CurrentPage<48){
		// Example: CurrentPage 10 gives case 2, which shows day 1, sets chunkSpeed_1[2] and
		// grimSpeed_1[2], and picks difficulty 3 when the roll is below generatRatio3, otherwise
		// 4.
		switch (CurrentPage/4)
			{
		case 0:
			rotateWorld.world_speed=chunkSpeed_1[0];
			Grim.forward_Speed= grimSpeed_1[0];
			
			// Roll 0..9 against generatRatio1: a ratio of 6 gives difficulty 1 for rolls 0-5 and 2
			// for rolls 6-9.
			random=makeRandomNumber(0,10);
			if(random<generatRatio1)
			difficulty = 1;
			else
			difficulty = 2;
			
			break;

		case 1:
			rotateWorld.world_speed=chunkSpeed_1[1];
			Grim.forward_Speed= grimSpeed_1[1];
			random=makeRandomNumber(0,10);
			if(random<generatRatio2)
			difficulty = 2;
			else
			difficulty = 3;
			break;

		case 2:
		// The banner for day n and backGroundsTexture[n] show on the first call in this case; the
		// next case sets messageDayValid back to true.
		if(messageDayValid){
			roundCounter.gameObject.SetActive(true);
			roundCounter.text="day 1";
			mainBack.renderer.material.mainTexture=backGroundsTexture[1];
			messageDayValid=false;
		}
			rotateWorld.world_speed=chunkSpeed_1[2];
			Grim.forward_Speed= grimSpeed_1[2];

			
			random=makeRandomNumber(0,10);
			if(random<generatRatio3)
			difficulty = 3;
			else
			difficulty = 4;
			break;

		case 3:
		// Re-arms the banner for the next even case.
		messageDayValid=true;
			rotateWorld.world_speed=chunkSpeed_1[3];
			Grim.forward_Speed= grimSpeed_1[3];
			random=makeRandomNumber(0,10);
			if(random<generatRatio4)
			difficulty = 4;
			else
			difficulty = 5;
			break;

		case 4:
			if(messageDayValid){
			messageDayValid=false;
			roundCounter.gameObject.SetActive(true);
			roundCounter.text="day 2";
			mainBack.renderer.material.mainTexture=backGroundsTexture[2];
			}
			rotateWorld.world_speed=chunkSpeed_1[4];
			Grim.forward_Speed= grimSpeed_1[4];
			random=makeRandomNumber(0,10);
			
			if(random<generatRatio5)
			difficulty = 5;
			else
			difficulty = 6;
			break;

		case 5:
			messageDayValid=true;
			rotateWorld.world_speed=chunkSpeed_1[5];
			Grim.forward_Speed= grimSpeed_1[5];
			random=makeRandomNumber(0,10);
			
			if(random<generatRatio6)
			difficulty = 6;
			else
			difficulty = 7;
			break;

		case 6:
		if(messageDayValid){
			
			messageDayValid=false;
			roundCounter.gameObject.SetActive(true);
			roundCounter.text="day 3";
			mainBack.renderer.material.mainTexture=backGroundsTexture[3];
			}
			rotateWorld.world_speed=chunkSpeed_1[6];
			Grim.forward_Speed= grimSpeed_1[6];

			random=makeRandomNumber(0,10);
			
			if(random<generatRatio7)
			difficulty = 7;
			else
			difficulty = 8;
			break;

		case 7:
		messageDayValid=true;
			rotateWorld.world_speed=chunkSpeed_1[7];
			Grim.forward_Speed= grimSpeed_1[7];

			random=makeRandomNumber(0,10);
			
			if(random<generatRatio8)
			difficulty = 8;
			else
			difficulty = 9;
			break;

		case 8:
		if(messageDayValid){
			
			messageDayValid=false;
			roundCounter.gameObject.SetActive(true);
			roundCounter.text="day 4";
			mainBack.renderer.material.mainTexture=backGroundsTexture[4];
			}
			rotateWorld.world_speed=chunkSpeed_1[8];
			Grim.forward_Speed= grimSpeed_1[8];

			random=makeRandomNumber(0,10);
			
			if(random<generatRatio9)
			difficulty = 9;
			else
			difficulty = 10;
			break;

		case 9:
		messageDayValid=true;
			rotateWorld.world_speed=chunkSpeed_1[9];
			Grim.forward_Speed= grimSpeed_1[9];

			random=makeRandomNumber(0,10);
			
			if(random<generatRatio10)
			difficulty = 10;
			else
			difficulty = 11;
			break;

		case 10:
		if(messageDayValid){
			
			messageDayValid=false;
			roundCounter.gameObject.SetActive(true);
			roundCounter.text="day 5";
			mainBack.renderer.material.mainTexture=backGroundsTexture[5];
			}
			rotateWorld.world_speed=chunkSpeed_1[10];
			Grim.forward_Speed= grimSpeed_1[10];
			random=makeRandomNumber(0,10);
			
			if(random<generatRatio11)
			difficulty = 11;
			else
			difficulty = 12;
			break;

		case 11:
			messageDayValid=true;
			rotateWorld.world_speed=chunkSpeed_1[11];
			Grim.forward_Speed= grimSpeed_1[11];

			// Last case of the band: backtrack code 14 with no roll, and the start flags are not
			// cleared for 14.
			difficulty = 14;
			break;

		default:
			Console.WriteLine("Invalid Number random .");
			break;
			}
			}
			else if(CurrentPage<92){
     
		// Second band, pages 48..91: cases 0..10 with chunkSpeed_2, and banners for days 6-10 on
		// odd cases.
		switch ((CurrentPage-48)/4)
			{
		
			case 0:
			rotateWorld.world_speed=chunkSpeed_2[0];
			Grim.forward_Speed= grimSpeed_2[0];

			random=makeRandomNumber(0,10);
			if(random<generatRatio1)
			difficulty = 1;
			else
			difficulty = 2;
			
			break;

		case 1:
		if(messageDayValid){
			
			messageDayValid=false;
			roundCounter.gameObject.SetActive(true);
			roundCounter.text="day 6";
			mainBack.renderer.material.mainTexture=backGroundsTexture[6];
			}
			rotateWorld.world_speed=chunkSpeed_2[1];
			Grim.forward_Speed= grimSpeed_2[1];

			random=makeRandomNumber(0,10);
			if(random<generatRatio2)
			difficulty = 2;
			else
			difficulty = 3;
			
			break;

		case 2:
		messageDayValid=true;
			rotateWorld.world_speed=chunkSpeed_2[2];
			Grim.forward_Speed= grimSpeed_2[2];

			
			random=makeRandomNumber(0,10);
			if(random<generatRatio3)
			difficulty = 3;
			else
			difficulty = 4;
			break;

		case 3:
		if(messageDayValid){
			
			messageDayValid=false;
			roundCounter.gameObject.SetActive(true);
			roundCounter.text="day 7";
			mainBack.renderer.material.mainTexture=backGroundsTexture[7];
			}
			rotateWorld.world_speed=chunkSpeed_2[3];
			Grim.forward_Speed= grimSpeed_2[3];

			random=makeRandomNumber(0,10);
			if(random<generatRatio4)
			difficulty = 4;
			else
			difficulty = 5;
			break;

		case 4:
		messageDayValid=true;
			rotateWorld.world_speed=chunkSpeed_2[4];
			Grim.forward_Speed= grimSpeed_2[4];

			random=makeRandomNumber(0,10);
			if(random<generatRatio5)
			difficulty = 5;
			else
			difficulty = 6;
			break;

		case 5:
			if(messageDayValid){
			
			messageDayValid=false;
			roundCounter.gameObject.SetActive(true);
			roundCounter.text="day 8";
			mainBack.renderer.material.mainTexture=backGroundsTexture[8];
			}
			rotateWorld.world_speed=chunkSpeed_2[5];
			Grim.forward_Speed= grimSpeed_2[5];

			random=makeRandomNumber(0,10);
			
			if(random<generatRatio6)
			difficulty = 6;
			else
			difficulty = 7;
			break;

		case 6:
		messageDayValid=true;
			rotateWorld.world_speed=chunkSpeed_2[6];
			Grim.forward_Speed= grimSpeed_2[6];

			random=makeRandomNumber(0,10);
			
			if(random<generatRatio7)
			difficulty = 7;
			else
			difficulty = 8;
			break;

		case 7:
		if(messageDayValid){
			
			messageDayValid=false;
			roundCounter.gameObject.SetActive(true);
			roundCounter.text="day 9";
			mainBack.renderer.material.mainTexture=backGroundsTexture[9];
			}
			rotateWorld.world_speed=chunkSpeed_2[7];
			Grim.forward_Speed= grimSpeed_2[7];

			random=makeRandomNumber(0,10);
			
			if(random<generatRatio8)
			difficulty = 8;
			else
			difficulty = 9;
			break;

			case 8:
			messageDayValid=true;
			rotateWorld.world_speed=chunkSpeed_2[8];
			Grim.forward_Speed= grimSpeed_2[8];

			random=makeRandomNumber(0,10);
			
			if(random<generatRatio9)
			difficulty = 9;
			else
			difficulty = 10;
			break;
			
			case 9:
			if(messageDayValid){
			
			messageDayValid=false;
			roundCounter.gameObject.SetActive(true);
			roundCounter.text="day 10";
			mainBack.renderer.material.mainTexture=backGroundsTexture[10];
			}
			rotateWorld.world_speed=chunkSpeed_2[9];
			Grim.forward_Speed= grimSpeed_2[9];

			random=makeRandomNumber(0,10);
			
			if(random<generatRatio10)
			difficulty = 10;
			else
			difficulty = 11;
			break;

		case 10:
		messageDayValid=true;
			rotateWorld.world_speed=chunkSpeed_2[10];
			Grim.forward_Speed= grimSpeed_2[10];

			difficulty = 14;
			break;

		default:
			Console.WriteLine("Invalid Number random .");
			break;
			}
			}
			else if(CurrentPage<132){
     
		// Third band, pages 92..131: cases 0..9 with chunkSpeed_3, and banners for days 11-14 on
		// odd cases.
		switch ((CurrentPage-92)/4)
			{
		case 0:
			rotateWorld.world_speed=chunkSpeed_3[0];
			Grim.forward_Speed= grimSpeed_3[0];

			random=makeRandomNumber(0,10);
			if(random<generatRatio1)
			difficulty = 1;
			else
			difficulty = 2;
			break;

		case 1:
		if(messageDayValid){
			
			messageDayValid=false;
			roundCounter.gameObject.SetActive(true);
			roundCounter.text="day 11";
			mainBack.renderer.material.mainTexture=backGroundsTexture[11];
			}
			rotateWorld.world_speed=chunkSpeed_3[1];
			Grim.forward_Speed= grimSpeed_3[1];

			random=makeRandomNumber(0,10);
			if(random<generatRatio2)
			difficulty = 2;
			else
			difficulty = 3;
			break;

		case 2:
		messageDayValid=true;
			rotateWorld.world_speed=chunkSpeed_3[2];
			Grim.forward_Speed= grimSpeed_3[2];

			random=makeRandomNumber(0,10);
			if(random<generatRatio3)
			difficulty = 3;
			else
			difficulty = 4;
			break;

		case 3:
		if(messageDayValid){
			
			messageDayValid=false;
			roundCounter.gameObject.SetActive(true);
			roundCounter.text="day 12";
			mainBack.renderer.material.mainTexture=backGroundsTexture[12];
			}
			rotateWorld.world_speed=chunkSpeed_3[3];
			Grim.forward_Speed= grimSpeed_3[3];

			random=makeRandomNumber(0,10);
			if(random<generatRatio4)
			difficulty = 4;
			else
			difficulty = 5;
			break;

		case 4:
		messageDayValid=true;
			rotateWorld.world_speed=chunkSpeed_3[4];
			Grim.forward_Speed= grimSpeed_3[4];

			random=makeRandomNumber(0,10);
			if(random<generatRatio5)
			difficulty = 5;
			else
			difficulty = 6;
			break;

		case 5:
		if(messageDayValid){
			
			messageDayValid=false;
			roundCounter.gameObject.SetActive(true);
			roundCounter.text="day 13";
			mainBack.renderer.material.mainTexture=backGroundsTexture[13];
			}
			rotateWorld.world_speed=chunkSpeed_3[5];
			Grim.forward_Speed= grimSpeed_3[5];

			random=makeRandomNumber(0,10);
			
			if(random<generatRatio6)
			difficulty = 6;
			else
			difficulty = 7;
			break;

		case 6:
		messageDayValid=true;
			rotateWorld.world_speed=chunkSpeed_3[6];
			Grim.forward_Speed= grimSpeed_3[6];

			random=makeRandomNumber(0,10);
			
			if(random<generatRatio7)
			difficulty = 7;
			else
			difficulty = 8;
			break;

		case 7:
		if(messageDayValid){
			
			messageDayValid=false;
			roundCounter.gameObject.SetActive(true);
			roundCounter.text="day 14";
			mainBack.renderer.material.mainTexture=backGroundsTexture[14];
			}
			rotateWorld.world_speed=chunkSpeed_3[7];
			Grim.forward_Speed= grimSpeed_3[7];

			random=makeRandomNumber(0,10);
			
			if(random<generatRatio8)
			difficulty = 8;
			else
			difficulty = 9;
			break;

			case 8:
			messageDayValid=true;
			rotateWorld.world_speed=chunkSpeed_3[8];
			Grim.forward_Speed= grimSpeed_3[8];

			random=makeRandomNumber(0,10);
			
			if(random<generatRatio9)
			difficulty = 9;
			else
			difficulty = 10;
			break;
			
			case 9:
			rotateWorld.world_speed=chunkSpeed_3[9];
			Grim.forward_Speed= grimSpeed_3[9];

			difficulty = 14;
			break;

		default:
			Console.WriteLine("Invalid Number random .");
			break;
			}
			}
			else if(CurrentPage<168){
     
		// Fourth band, pages 132..167: cases 0..8 with chunkSpeed_4, and banners for days 15-18 on
		// even cases 0..6.
		switch ((CurrentPage-132)/4)
			{
		case 0:
		if(messageDayValid){
			
			messageDayValid=false;
			roundCounter.gameObject.SetActive(true);
			roundCounter.text="day 15";
			mainBack.renderer.material.mainTexture=backGroundsTexture[15];
			}
			rotateWorld.world_speed=chunkSpeed_4[0];
			Grim.forward_Speed= grimSpeed_4[0];

			random=makeRandomNumber(0,10);
			if(random<generatRatio1)
			difficulty = 1;
			else
			difficulty = 2;
			break;

		case 1:
		messageDayValid=true;
			rotateWorld.world_speed=chunkSpeed_4[1];
			Grim.forward_Speed= grimSpeed_4[1];
			
			random=makeRandomNumber(0,10);
			if(random<generatRatio2)
			difficulty = 2;
			else
			difficulty = 3;
			break;

		case 2:
		if(messageDayValid){
			
			messageDayValid=false;
			roundCounter.gameObject.SetActive(true);
			roundCounter.text="day 16";
			mainBack.renderer.material.mainTexture=backGroundsTexture[16];
			}
			rotateWorld.world_speed=chunkSpeed_4[2];
			Grim.forward_Speed= grimSpeed_4[2];

			random=makeRandomNumber(0,10);
			if(random<generatRatio3)
			difficulty = 3;
			else
			difficulty = 4;
			break;

		case 3:
		messageDayValid=true;
			rotateWorld.world_speed=chunkSpeed_4[3];
			Grim.forward_Speed= grimSpeed_4[3];

			random=makeRandomNumber(0,10);
			if(random<generatRatio4)
			difficulty = 4;
			else
			difficulty = 5;
			break;

		case 4:
		if(messageDayValid){
			
			messageDayValid=false;
			roundCounter.gameObject.SetActive(true);
			roundCounter.text="day 17";
			mainBack.renderer.material.mainTexture=backGroundsTexture[17];
			}
			rotateWorld.world_speed=chunkSpeed_4[4];
			Grim.forward_Speed= grimSpeed_4[4];

			random=makeRandomNumber(0,10);
			
			if(random<generatRatio5)
			difficulty = 5;
			else
			difficulty = 6;
			break;

		case 5:
		messageDayValid=true;
			rotateWorld.world_speed=chunkSpeed_4[5];
			Grim.forward_Speed= grimSpeed_4[5];
			random=makeRandomNumber(0,10);
			
			if(random<generatRatio6)
			difficulty = 6;
			else
			difficulty = 7;
			break;

		case 6:
		if(messageDayValid){
			
			messageDayValid=false;
			roundCounter.gameObject.SetActive(true);
			roundCounter.text="day 18";
			mainBack.renderer.material.mainTexture=backGroundsTexture[18];
			}
			rotateWorld.world_speed=chunkSpeed_4[6];
			Grim.forward_Speed= grimSpeed_4[6];

			random=makeRandomNumber(0,10);
			
			if(random<generatRatio7)
			difficulty = 7;
			else
			difficulty = 8;
			break;

		case 7:
		messageDayValid=true;
			rotateWorld.world_speed=chunkSpeed_4[7];
			Grim.forward_Speed= grimSpeed_4[7];

			random=makeRandomNumber(0,10);
			
			if(random<generatRatio8)
			difficulty = 8;
			else
			difficulty = 9;
			break;
		
		case 8:
			rotateWorld.world_speed=chunkSpeed_4[8];
			Grim.forward_Speed= grimSpeed_4[8];

			difficulty = 14;
			break;

		default:
			Console.WriteLine("Invalid Number random .");
			break;
			}
			}
			else {
			// From page 168 on, the index cycles every 32 pages, so CurrentPage%32/4 is 0..7 and
			// case 8 is never reached. Case 7 gives difficulty 8 or 9.
			switch (CurrentPage%32/4)
			{
		case 0:
			rotateWorld.world_speed=chunkSpeed_5[0];
			Grim.forward_Speed= grimSpeed_5[0];

			random=makeRandomNumber(0,10);
			if(random<generatRatio1)
			difficulty = 1;
			else
			difficulty = 2;
			break;

		case 1:
			rotateWorld.world_speed=chunkSpeed_5[1];
			Grim.forward_Speed= grimSpeed_5[1];

			random=makeRandomNumber(0,10);
			if(random<generatRatio2)
			difficulty = 2;
			else
			difficulty = 3;
			break;

		case 2:
			rotateWorld.world_speed=chunkSpeed_5[2];
			Grim.forward_Speed= grimSpeed_5[2];

			random=makeRandomNumber(0,10);
			if(random<generatRatio3)
			difficulty = 3;
			else
			difficulty = 4;
			break;

		case 3:
			rotateWorld.world_speed=chunkSpeed_5[3];
			Grim.forward_Speed= grimSpeed_5[3];

			random=makeRandomNumber(0,10);
			if(random<generatRatio4)
			difficulty = 4;
			else
			difficulty = 5;
			break;

		case 4:
			rotateWorld.world_speed=chunkSpeed_5[4];
			Grim.forward_Speed= grimSpeed_5[4];

			random=makeRandomNumber(0,10);
			if(random<generatRatio5)
			difficulty = 5;
			else
			difficulty = 6;
			break;

		case 5:
			rotateWorld.world_speed=chunkSpeed_5[5];
			Grim.forward_Speed= grimSpeed_5[5];

			random=makeRandomNumber(0,10);
			
			if(random<generatRatio6)
			difficulty = 6;
			else
			difficulty = 7;
			break;

		case 6:
			rotateWorld.world_speed=chunkSpeed_5[6];
			Grim.forward_Speed= grimSpeed_5[6];

			random=makeRandomNumber(0,10);
			
			if(random<generatRatio7)
			difficulty = 7;
			else
			difficulty = 8;
			break;

		case 7:
			rotateWorld.world_speed=chunkSpeed_5[7];
			Grim.forward_Speed= grimSpeed_5[7];

			random=makeRandomNumber(0,10);
			
			if(random<generatRatio8)
			difficulty = 8;
			else
			difficulty = 9;
			break;
		
		case 8:
			rotateWorld.world_speed=chunkSpeed_5[8];
			Grim.forward_Speed= grimSpeed_5[8];

			difficulty = 14;
			break;

		default:
			Console.WriteLine("Invalid Number random .");
			break;
			}
			}

	// A start chunk that ends at height 1 makes the next draw use a minimum start height of 2.
	if(maxHight==1 && (lastIsStart1 || lastIsStart2)){
   	nextMustNotStartWithOne=true;
   	}
			// Start flags are cleared unless a backtrack chunk was chosen.
			if(difficulty!=14)
			{
			lastIsStart1=false;
			lastIsStart2=false;
			}
	}

else if ( maxHight == 1 && !lastIsStart1 && !lastIsStart2 &&!Raycast.Boost){
	// Reached when the current chunk ends at height 1, no start flag is set and boost is off; it
	// comes before the fourth-page test, so it also wins on a fourth page. Code 15 draws from the
	// start pool, the page is left uncounted, and lastIsStart1 is set so the next call takes the
	// regular branch unless that page is a fourth page.
	globalCounter-=36;
	difficulty = 15;
	lastIsStart1=true;
	}
else if(CurrentPage%4==3){
	// Fourth page of a group: without head start, pages below 17 get downward backtrack (18) and
	// later pages plain backtrack (14). During head start a safe chunk (17) is used and head-start
	// rows begin counting.
	if(!singleUses.headStart){
	if(CurrentPage<17){
	difficulty = 18;
	}else difficulty = 14;
	}else{difficulty = 17;startCountingForHeadStart=true;}
	lastIsStart1=false;
	lastIsStart2=false;
	}

	// Boost time left (BoostTime minus boostCounter) above 53 forces a boost chunk, and the page
	// is not counted.
	if(Raycast.Boost&&Raycast.BoostTime-Raycast.boostCounter>53 )
	{
	difficulty = 13;
	globalCounter-=36;
	lastIsStart1=false;
	lastIsStart2=false;
	}
	
	// Checked last, so when both boost and wheelchair have time left the wheelchair chunk (16)
	// wins; it needs more than 43 left.
	if(Raycast.wheelchair&&Raycast.wheelchairTime-Raycast.wheelchairCounter>43 )
	{
	difficulty = 16;
	globalCounter-=36;
	lastIsStart1=false;
	lastIsStart2=false;
	}
}

    /// <summary>
    /// Draws the chunk for the page starting at row startOfnextChunk from the table that difficulty
    /// and start height chunkNumber select, and leaves the chunk in txt and its name in
    /// platformsName. SetDifficulty must run first; afterwards the caller clears the page rows and
    /// calls setScriptableObject.
    /// </summary>
    void  loadChunkFromResources(int startOfnextChunk)
	{
		
      // Start height is drawn around maxHight; after a height-1 start chunk the minimum is 2 for
      // this one draw.
      if(!nextMustNotStartWithOne)
		{
      chunkNumber=makeRandomNumberChunk(1,maxHight);
		}
		else
		{
		chunkNumber=makeRandomNumberChunk(2,maxHight);
		nextMustNotStartWithOne=false;
		}
		switch (difficulty) {
		// Codes 0 and 1 share the easiest table. Every table is indexed by chunkNumber-1, so
		// chunkNumber must lie between 1 and the table's height count.
		case 0 :
			txts = CameraState.one_difficulty [chunkNumber-1];
			txt=(chunkdata)txts[makeRandomNumber(0,txts.Length)];
			platformsName[startOfnextChunk/36]=txt.name;
			break;
		case 1 :
			txts = CameraState.one_difficulty [chunkNumber-1];
			txt=(chunkdata)txts[makeRandomNumber(0,txts.Length)];
			platformsName[startOfnextChunk/36]=txt.name;
			break;
		case 2 :
			txts = CameraState.two_difficulty [chunkNumber-1];
			txt=(chunkdata)txts[makeRandomNumber(0,txts.Length)];
			platformsName[startOfnextChunk/36]=txt.name;
			break;
		case 3 :
			txts = CameraState.three_difficulty [chunkNumber-1];
			txt=(chunkdata)txts[makeRandomNumber(0,txts.Length)];
			platformsName[startOfnextChunk/36]=txt.name;
			break;
		case 4 :
			txts = CameraState.four_difficulty [chunkNumber-1];
			txt=(chunkdata)txts[makeRandomNumber(0,txts.Length)];
			platformsName[startOfnextChunk/36]=txt.name;
			break;
		case 5 :
			txts = CameraState.five_difficulty [chunkNumber-1];
			txt=(chunkdata)txts[makeRandomNumber(0,txts.Length)];
			platformsName[startOfnextChunk/36]=txt.name;
			break;
		case 6 :
			txts = CameraState.six_difficulty [chunkNumber-1];
			txt=(chunkdata)txts[makeRandomNumber(0,txts.Length)];
			platformsName[startOfnextChunk/36]=txt.name;
			break;
		case 7 :
			txts = CameraState.seven_difficulty [chunkNumber-1];
			txt=(chunkdata)txts[makeRandomNumber(0,txts.Length)];
			platformsName[startOfnextChunk/36]=txt.name;	
			break;
		case 8 :
			txts = CameraState.eight_difficulty [chunkNumber-1];
			txt=(chunkdata)txts[makeRandomNumber(0,txts.Length)];
			platformsName[startOfnextChunk/36]=txt.name;
			break;
		case 9 :
			txts = CameraState.nine_difficulty [chunkNumber-1];
			txt=(chunkdata)txts[makeRandomNumber(0,txts.Length)];
			platformsName[startOfnextChunk/36]=txt.name;
			break;
		case 10 :
			txts = CameraState.ten_difficulty [chunkNumber-1];
			txt=(chunkdata)txts[makeRandomNumber(0,txts.Length)];
			platformsName[startOfnextChunk/36]=txt.name;
			break;
		case 11 :
			txts = CameraState.eleven_difficulty [chunkNumber-1];
			txt=(chunkdata)txts[makeRandomNumber(0,txts.Length)];
			platformsName[startOfnextChunk/36]=txt.name;
			break;
		case 12 :
			txts = CameraState.twelve_difficulty [chunkNumber-1];	
			txt=(chunkdata)txts[makeRandomNumber(0,txts.Length)];
			platformsName[startOfnextChunk/36]=txt.name;
			break;
		// Code 13 uses the boost tables, with the same start-height draw as regular chunks.
		case 13 :
			txts = CameraState.boost_chunks [chunkNumber-1];
			txt=(chunkdata)txts[makeRandomNumber(0,txts.Length)];
			platformsName[startOfnextChunk/36]=txt.name;
			break;
		case 14 :
			txts=CameraState.backtrack_chunks[chunkNumber-1];
			txt=(chunkdata)txts[makeRandomNumber(0,txts.Length)];
			platformsName[startOfnextChunk/36]=txt.name;
			break;
		case 15 :
			// Bag draw: a remaining index is picked and removed, and once the bag is empty every
			// index is added back, so each start chunk is used once per round.
			int num=makeRandomNumber(0,startNumbers.Count);
			txt=(chunkdata)startObjects[startNumbers[num]];
			startNumbers.RemoveAt(num);
			if(startNumbers.Count==0){
			for(int ha=0;ha<startObjects.Length;ha++)
				startNumbers.Add(ha);
				}
			platformsName[startOfnextChunk/36]=txt.name;
			break;
		case 16:

		// Start height is one below the end of row counter+35, which is the current page's last
		// row when counter sits at a page start, with a minimum of 1. This replaces the drawn
		// chunkNumber and also updates maxHight.
		maxHight=Convert.ToInt32(allPlatforms[counter+35][Convert.ToInt32(allPlatforms[counter+35][0])]);

		 if(maxHight>1) chunkNumber=maxHight-1; else chunkNumber=1;
		 	txts = CameraState.wheelchair_chunks [chunkNumber-1];
		 	txt=(chunkdata)txts[makeRandomNumber(0,txts.Length)];
		platformsName[startOfnextChunk/36]=txt.name;
			break;
		
		case 17:
			// Safe chunks are chosen during head start, indexed by the drawn start height.
			txts = CameraState.safe_chunks [chunkNumber-1];
			txt=(chunkdata)txts[makeRandomNumber(0,txts.Length)];
			platformsName[startOfnextChunk/36]=txt.name;
			break;
		case 18 :
			txts = CameraState.backtrackDownWard_chunks [chunkNumber-1];
			txt=(chunkdata)txts[makeRandomNumber(0,txts.Length)];
			platformsName[startOfnextChunk/36]=txt.name;
			break;
		default : 
			Console.WriteLine("Invalid Number random .");
			break;
		}

	}
	
	/// <summary>
	/// Rebuilds column counter%36 from buffer row instantiatingPage; callers pass counter. It first
	/// blanks collected items in the row the column shows now, one revolution behind, then clears
	/// the column and places platforms, hazards, pickups, coins and arrows. Rolled pickups are
	/// written back into the buffer, so a revisit shows the same kind.
	/// </summary>
	void  pageInstantiationInRightRotation(int instantiatingPage)
	{
     // The row length is always taken from counter, which equals instantiatingPage for every
     // caller.
     size = allPlatforms[counter].Length;
    //disActivation     
		lastUpdatedDegree=counter%36;
		
    	// Row the column shows before this rebuild.
    	int nextPageForEraining;
    // Row one revolution behind, with wrap: counter 10 gives 10+144-36 = 118.
    if(counter>=36) nextPageForEraining=counter-36; else nextPageForEraining=counter+(lines-36);   
      int EraseSizeP=allPlatforms[nextPageForEraining].Length;
   // Covers the Grim-backward slot, the pickup slot and every coin slot (size-K-3 through size-2).
   for(int y=EraseSizeP-Convert.ToInt32(allPlatforms[nextPageForEraining][EraseSizeP-1])-3;y<=EraseSizeP-2;y++)
    {
    // An entry whose object is inactive before the column is cleared (collected, or never shown)
    // becomes empty and is skipped when the row is built again; %100 strips a pickup's kind code
    // to get its slot.
    if(allPlatforms[nextPageForEraining][y]!=String.Empty && allPlatforms[nextPageForEraining][y]!=" "&& 
      !collectibleObjects[nextPageForEraining%36,Convert.ToInt32(allPlatforms[nextPageForEraining][y])%100 -1].gameObject.activeSelf) 
      {
      allPlatforms[nextPageForEraining][y]=String.Empty;
      }
    }
	// Returns each of the column's 20 collectible and platform objects to the pooled state:
	// default material and scale, components and trigger off, tag Untagged, inactive.
	for(int t=0;t<20;t++){
		if(collectibleObjects[counter%36,t]. gameObject.activeSelf){
			Transform temp=collectibleObjects[counter%36,t];
			// Removes one particle child with this name if there is one; DestroyImmediate removes
			// it at once instead of at the end of the frame.
			if (temp.FindChild("CFXM2_ShinyItem(Clone)")!=null)
			{
			DestroyImmediate ((temp.FindChild("CFXM2_ShinyItem(Clone)")).gameObject);}

			temp.renderer.material.mainTextureOffset=new Vector2(0,0);
			temp.gameObject.GetComponent<Collectible>().enabled=false;
			temp.gameObject.GetComponent<collectibleBackwardAnimation>().enabled=false;
			temp.localScale=new Vector3(1,1,1);
			temp.tag = "Untagged";
			temp.collider.isTrigger = false;
			temp.renderer.material=defaultCollectibleMat;
			temp. collider.enabled = false ;
			temp. gameObject. SetActive (false);
				}
		if(platformObjects[counter%36,t].gameObject.activeSelf)
		{
		GameObject platformSector1=platformObjects[counter%36,t].gameObject;
		// A hazard cell had its renderer hidden and a child named hazard; both are undone before
		// the cell goes back to the pool.
		if(platformSector1.tag=="hazard"){
			platformSector1.tag="Untagged";
			platformSector1.renderer.enabled=true;

			DestroyImmediate((platformSector1.transform.FindChild("hazard")).gameObject);
			}
			// Platforms get their default material back before deactivation.
			platformSector1.renderer.material=defaultPlatformMat;
			platformSector1. collider.enabled = false ;
			platformSector1. gameObject. SetActive (false);

		}
		
		}	
	// Entries 1..Length-2 are visited; number counts every visit, empty entries included.
	for(int p=1;p<allPlatforms[instantiatingPage].Length-1;p++){number++;
		if(allPlatforms[instantiatingPage][p]!=String.Empty && allPlatforms[instantiatingPage][p]!=" " )
 		{

			// Pickup slot at index size-K-2. A value below 100 has not been rolled yet; a value of
			// 100 or more holds kind*100+slot from an earlier visit.
			if(p==size - Convert.ToInt32(allPlatforms[instantiatingPage][size-1])-2)
			{
			if(Convert.ToInt32(allPlatforms[instantiatingPage][p])<100){
			int pickupKinds = 0;
			// pickupKinds is 3, or 4 while boost is active. In case 4, boost joins the possible
			// pickups.
			if(PowerUps.boostActive)pickupKinds +=1;
      pickupKinds +=3;
			// One roll, idx, decides the kind through the thresholds below, in 49ths.
			float idx = UnityEngine.Random.Range(0.0f,1.0f);
			// idx is at most 1, so this branch runs for every fresh pickup.
			if(idx<0.25f*8){
			
			sector=collectibleObjects[counter%36,Convert.ToInt32(allPlatforms[instantiatingPage][p]) -1];
			// While the wheelchair power-up is active, fresh pickups in slots above 10 become
			// wheelchairs and are stored as 300+slot, so slot 14 becomes 314.
			if(Convert.ToInt32(allPlatforms[instantiatingPage][p])>10 && PowerUps.wheelchairActive)
			 {
			 	sector.renderer.material=wheelchairTexture;
			 	sector.localScale=new Vector3(2,2,1);
			 	sector.renderer.material.mainTextureOffset=new Vector2(0,0);
		     	sector.renderer.material.mainTextureScale=-Vector2.one;
			 	sector.tag="wheelchair";
			 	sector.gameObject.SetActive(true);
			 	sector.collider.enabled=true;
			 	sector.gameObject.GetComponent<Collectible>().enabled=true;
				sector.collider.isTrigger = true;
			 	sector.name="sector["+instantiatingPage+"]"+"("+allPlatforms[instantiatingPage][p]+")";
			 	allPlatforms[instantiatingPage][p]=Convert.ToString(300 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			 	particleSector=Instantiate (collectibleParticles) as Transform;
            		particleSector.parent = sector;
            		particleSector.localPosition=new Vector3(0.0f,0.0f,-1.5f);
            		particleSector.localRotation = Quaternion.Euler(270, 0, 0);
            		particleSector.tag="wheelchair";
			 }

              else {
              
			// Stored kind codes: 400 boost, 500 magnet, 600 megaPoint, 700 nothing, 800
			// resurrection. A resurrection leaves the lastWas flags as they were.
			switch(pickupKinds){
			case 3:
				
			// After an empty slot: resurrection 1/49, magnet 23/49, megaPoint 25/49, so this slot
			// is never left empty.
			if(lastWasNull)
			{
			if(idx<1f/49)
			{
			sector.renderer.material=resurrectionTexture;
			sector.tag="resurrection";
			sector.gameObject.GetComponent<collectibleBackwardAnimation>().enabled=true;
			allPlatforms[instantiatingPage][p]=Convert.ToString(800 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			else if(idx < 24f/49){
			sector.renderer.material=magnet;
			sector.tag="magnet";
			lastWasMagnet=true;
			lastWasNull=false;
			allPlatforms[instantiatingPage][p]=Convert.ToString(500 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			else
			{sector.renderer.material=MegaPoint;
			sector.tag="megaPoint";
			lastWasMegapoint=true;
			lastWasNull=false;
			allPlatforms[instantiatingPage][p]=Convert.ToString(600 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			}
			else if(lastWasMegapoint)
			{
			// After a megaPoint: resurrection 1/49, magnet 23/49, empty 25/49; for example idx 0.6
			// stores 700+slot and sets lastWasNull.
			if(idx<1f/49)
				{
				sector.renderer.material=resurrectionTexture;
				sector.tag="resurrection";
				sector.gameObject.GetComponent<collectibleBackwardAnimation>().enabled=true;
				allPlatforms[instantiatingPage][p]=Convert.ToString(800 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
				}
			else if(idx < 24f/49) {sector.renderer.material=magnet;
			sector.tag="magnet";
			lastWasMagnet=true;
			lastWasMegapoint=false;
			allPlatforms[instantiatingPage][p]=Convert.ToString(500 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			 else{lastWasNull=true;
			lastWasMegapoint=false;
			allPlatforms[instantiatingPage][p]=Convert.ToString(700 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			}
			else if(lastWasMagnet)
			{
			// After a magnet: resurrection 1/49, megaPoint 23/49, empty 25/49.
			if(idx<1f/49)
			{
			sector.renderer.material=resurrectionTexture;
			sector.tag="resurrection";
			sector.gameObject.GetComponent<collectibleBackwardAnimation>().enabled=true;
			allPlatforms[instantiatingPage][p]=Convert.ToString(800 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			else if(idx < 24f/49)
			{
			sector.renderer.material=MegaPoint;
			sector.tag="megaPoint";
			lastWasMegapoint=true;
			lastWasMagnet=false;
			allPlatforms[instantiatingPage][p]=Convert.ToString(600 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			else
			{
			lastWasNull=true;
			lastWasMagnet=false;
			allPlatforms[instantiatingPage][p]=Convert.ToString(700 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			}
			break;
			// While boost is active, the boost pickup joins the roll.
			case 4:
			// After an empty slot: resurrection 1/49, magnet 8/49, megaPoint 16/49, boost 24/49.
			if(lastWasNull)
			{
			if(idx<1f/49)
			{
			sector.renderer.material=resurrectionTexture;
			sector.tag="resurrection";
			sector.gameObject.GetComponent<collectibleBackwardAnimation>().enabled=true;
			allPlatforms[instantiatingPage][p]=Convert.ToString(800 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			else if(idx < 9f/49){
			sector.renderer.material=magnet;
			sector.tag="magnet";
			lastWasMagnet=true;
			lastWasNull=false;
			allPlatforms[instantiatingPage][p]=Convert.ToString(500 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			else if(idx < 25f/49)
			{
			sector.renderer.material=MegaPoint;
			sector.tag="megaPoint";
			lastWasMegapoint=true;
			lastWasNull=false;
			allPlatforms[instantiatingPage][p]=Convert.ToString(600 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			else
			{
			sector.renderer.material=boostCollectibleTexture;
			sector.tag="boost";
			lastWasBoost=true;
			lastWasNull=false;
			allPlatforms[instantiatingPage][p]=Convert.ToString(400 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			}
			else if(lastWasMegapoint)
			{
			// After a megaPoint: resurrection 1/49, magnet 8/49, boost 24/49, empty 16/49.
			if(idx<1f/49)
				{
				sector.renderer.material=resurrectionTexture;
				sector.tag="resurrection";
				sector.gameObject.GetComponent<collectibleBackwardAnimation>().enabled=true;
				allPlatforms[instantiatingPage][p]=Convert.ToString(800 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
				}
			else if(idx < 9f/49) {sector.renderer.material=magnet;
			sector.tag="magnet";
			lastWasMagnet=true;
			lastWasMegapoint=false;
			allPlatforms[instantiatingPage][p]=Convert.ToString(500 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			else if (idx < 33f/49){
			sector.renderer.material=boostCollectibleTexture;
			sector.tag="boost";
			lastWasBoost=true;
			lastWasMegapoint=false;
			allPlatforms[instantiatingPage][p]=Convert.ToString(400 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			else
			{lastWasNull=true;
			lastWasMegapoint=false;
			allPlatforms[instantiatingPage][p]=Convert.ToString(700 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			}
			else if(lastWasMagnet)
			{
			// After a magnet: resurrection 2/49, megaPoint 13/49, boost 21/49, empty 13/49.
			if(idx<2f/49)
			{
			sector.renderer.material=resurrectionTexture;
			sector.tag="resurrection";
			sector.gameObject.GetComponent<collectibleBackwardAnimation>().enabled=true;
			allPlatforms[instantiatingPage][p]=Convert.ToString(800 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			else if(idx < 15f/49)
			{
			sector.renderer.material=MegaPoint;
			sector.tag="megaPoint";
			lastWasMegapoint=true;
			lastWasMagnet=false;
			allPlatforms[instantiatingPage][p]=Convert.ToString(600 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			else if(idx < 36f/49)
			{
			sector.renderer.material=boostCollectibleTexture;
			sector.tag="boost";
			lastWasBoost=true;
			lastWasMagnet=false;
			allPlatforms[instantiatingPage][p]=Convert.ToString(400 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			else
			{
			lastWasNull=true;
			lastWasMagnet=false;
			allPlatforms[instantiatingPage][p]=Convert.ToString(700 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			}
			else if(lastWasBoost)
			{
			// After a boost: resurrection 1/49, megaPoint 21/49, magnet 18/49, empty 9/49.
			if(idx<1f/49)
			{
			sector.renderer.material=resurrectionTexture;
			sector.tag="resurrection";
			sector.gameObject.GetComponent<collectibleBackwardAnimation>().enabled=true;
			allPlatforms[instantiatingPage][p]=Convert.ToString(800 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			else if(idx < 22f/49)
			{
			sector.renderer.material=MegaPoint;
			sector.tag="megaPoint";
			lastWasMegapoint=true;
			lastWasBoost=false;
			allPlatforms[instantiatingPage][p]=Convert.ToString(600 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			else if(idx < 40f/49)
			{
			sector.renderer.material=magnet;
			sector.tag="magnet";
			lastWasMagnet=true;
			lastWasBoost=false;
			allPlatforms[instantiatingPage][p]=Convert.ToString(500 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			else
			{
			lastWasNull=true;
			lastWasBoost=false;
			allPlatforms[instantiatingPage][p]=Convert.ToString(700 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			}
			break;
			}
			}
                                                                                                                       
					
				   // Kind 7 (nothing) leaves the slot inactive. Every other kind is activated at
				   // scale 2 with a mirrored texture as a trigger, and gets a particle child
				   // tagged with its kind.
				   if(Convert.ToInt32(allPlatforms[instantiatingPage][p])/100!=7){
				sector.localScale=new Vector3(2,2,1);
				sector.renderer.material.mainTextureScale=-Vector2.one;	
				sector.renderer.material.mainTextureOffset=new Vector2(0,0);	
				sector.gameObject .SetActive (true);
				sector. collider.enabled=true;
				sector.gameObject.GetComponent<Collectible>().enabled=true;
				sector.collider.isTrigger = true;
				sector.name="sector["+instantiatingPage+"]"+"("+allPlatforms[instantiatingPage][p]+")";
				// The wheelchair particle was already created in the wheelchair branch above, so
				// only its tag is set here.
				if(sector.tag=="wheelchair")
			 	{
	                              	particleSector.tag="wheelchair";
			 	}
				else if(sector.tag=="boost"){
						particleSector=Instantiate (collectibleParticles) as Transform;
						 particleSector.parent = sector;
            		particleSector.localPosition=new Vector3(0.0f,0.0f,-1.5f);
            		particleSector.localRotation = Quaternion.Euler(270, 0, 0);
            		particleSector.tag="boost";
						}
				else if(sector.tag=="magnet"){
						particleSector=Instantiate (collectibleParticles) as Transform;
						 particleSector.parent = sector;
            		particleSector.localPosition=new Vector3(0.0f,0.0f,-1.5f);
            		particleSector.localRotation = Quaternion.Euler(270, 0, 0);
            		particleSector.tag="magnet";
						}
				else if(sector.tag=="megaPoint"){
						particleSector=Instantiate (collectibleParticles) as Transform;
						 particleSector.parent = sector;
            		particleSector.localPosition=new Vector3(0.0f,0.0f,-1.5f);
            		particleSector.localRotation = Quaternion.Euler(270, 0, 0);
            		particleSector.tag="megaPoint";
						}
				else if(sector.tag=="resurrection"){
						particleSector=Instantiate (collectibleParticles) as Transform;
						 particleSector.parent = sector;
            		particleSector.localPosition=new Vector3(0.0f,0.0f,-1.5f);
            		particleSector.localRotation = Quaternion.Euler(270, 0, 0);
            		particleSector.tag="resurrection";
						}
				
				}
						}
			
			 }
				 else{
					// Revisit: the stored kind is shown again without a new roll; value%100 is the
					// slot and value/100 the kind, so 507 is a magnet in slot 7.
					sector=collectibleObjects[counter%36,Convert.ToInt32( allPlatforms[instantiatingPage][p])%100-1];
				
				// Kind 7 and unknown codes leave material and tag untouched; the test below keeps
				// kind 7 hidden.
				switch(Convert.ToInt32(allPlatforms[instantiatingPage][p])/100)
				{
				case 3:
						sector.renderer.material=wheelchairTexture;
					      sector.tag="wheelchair";
					      break;
				case 4:
						sector.renderer.material=boostCollectibleTexture;
						sector.tag="boost";
						break;
				case 5:
						sector.renderer.material=magnet;
						sector.tag="magnet";
						break;
				case 6:
						sector.renderer.material=MegaPoint;
						sector.tag="megaPoint";
						break;
				case 7:
						break;
				case 8:
						sector.renderer.material=resurrectionTexture;
						sector.tag="resurrection";
						sector.gameObject.GetComponent<collectibleBackwardAnimation>().enabled=true;
						break;
				default :
						break;
				}
						
				// Same placement as for a fresh pickup, with a particle child for each visible
				// kind.
				if(Convert.ToInt32(allPlatforms[instantiatingPage][p])/100!=7)
				{
					sector.localScale=new Vector3(2,2,1);
				sector.renderer.material.mainTextureScale=-Vector2.one;	
				sector.renderer.material.mainTextureOffset=new Vector2(0,0);	
				sector.gameObject .SetActive (true);
				sector. collider.enabled=true;
				sector.gameObject.GetComponent<Collectible>().enabled=true;
				sector.collider.isTrigger = true;
				// The name shows the plain slot number, without the kind code.
				sector.name="sector["+instantiatingPage+"]"+"("+Convert.ToInt32(allPlatforms[instantiatingPage][p])%100+")";
				if(sector.tag=="wheelchair")
			 			{
			 				particleSector=Instantiate (collectibleParticles) as Transform;
						 	particleSector.parent = sector;
            				particleSector.localPosition=new Vector3(0.0f,0.0f,-1.5f);
            				particleSector.localRotation = Quaternion.Euler(270, 0, 0);
            				particleSector.tag="wheelchair";
			 		}
					else if(sector.tag=="boost"){
						particleSector=Instantiate (collectibleParticles) as Transform;
						 particleSector.parent = sector;
            		particleSector.localPosition=new Vector3(0.0f,0.0f,-1.5f);
            		particleSector.localRotation = Quaternion.Euler(270, 0, 0);
            		particleSector.tag="boost";
						}
					else if(sector.tag=="magnet"){
						particleSector=Instantiate (collectibleParticles) as Transform;
						 particleSector.parent = sector;
            		particleSector.localPosition=new Vector3(0.0f,0.0f,-1.5f);
            		particleSector.localRotation = Quaternion.Euler(270, 0, 0);
            		particleSector.tag="magnet";
						}
					else if(sector.tag=="megaPoint"){
						particleSector=Instantiate (collectibleParticles) as Transform;
						 particleSector.parent = sector;
            		particleSector.localPosition=new Vector3(0.0f,0.0f,-1.5f);
            		particleSector.localRotation = Quaternion.Euler(270, 0, 0);
            		particleSector.tag="megaPoint";
						}
					else if(sector.tag=="resurrection"){
						particleSector=Instantiate (collectibleParticles) as Transform;
						 particleSector.parent = sector;
            		particleSector.localPosition=new Vector3(0.0f,0.0f,-1.5f);
            		particleSector.localRotation = Quaternion.Euler(270, 0, 0);
            		particleSector.tag="resurrection";
						}
					
						}
			 }
			 

			}
		   else if(p==size - Convert.ToInt32(allPlatforms[instantiatingPage][size-1])-3)
			{
			// Grim-backward slot at index size-K-3, set up as an animated trigger.
			sector=collectibleObjects[counter%36,Convert.ToInt32(allPlatforms[instantiatingPage][p]) -1];
			sector .gameObject.SetActive (true);
			sector. collider.enabled=true;
			sector.renderer.material=GrimeBackwardCollectibleTexture;
			sector.gameObject.GetComponent<collectibleBackwardAnimation>().enabled=true;
			sector.tag="Grimbackward";
			// The scale here is set outright, since a cleared object is reset to scale 1.
			sector. localScale=new Vector3(1.25f,1.25f,1);
			sector.renderer.material.mainTextureScale=-Vector2.one;	
			sector.renderer.material.mainTextureOffset=new Vector2(0,0);	
			sector.gameObject.GetComponent<Collectible>().enabled=true;
			sector.collider.isTrigger = true;
			sector.name="sector["+instantiatingPage+"]"+"("+allPlatforms[instantiatingPage][p]+")";

			}
		   else if(p<=Convert.ToInt32(allPlatforms[instantiatingPage][0])) 
			{
			// Entries 1..N are plain platforms, placed after the pickup and Grim-backward tests.
			sector=platformObjects[counter%36,Convert.ToInt32(allPlatforms[instantiatingPage][p]) -1];			
			sector . gameObject. SetActive (true);
			sector .collider.enabled=true;
			sector.name="sector["+instantiatingPage+"]"+"("+allPlatforms[instantiatingPage][p]+")";
			}
				
		   else if(p<size - Convert.ToInt32(allPlatforms[instantiatingPage][size-1])-3)
			{
			// Hazard cell: the platform object of that slot with its renderer hidden, and a prefab
			// chosen by the same value, HazardsObj[value-1].
			sector=platformObjects[counter%36,Convert.ToInt32(allPlatforms[instantiatingPage][p]) -1];
			sector.gameObject.SetActive(true);
			sector.renderer.enabled=false;
			
			sector.tag="hazard";
			// The child is named hazard so the column clear can find and destroy it.
			GameObject obj=(GameObject)Instantiate (HazardsObj[Convert.ToInt32(allPlatforms[instantiatingPage][p])-1]);
			sector.name="sector["+instantiatingPage+"]"+"("+allPlatforms[instantiatingPage][p]+")";
			obj.name="hazard";
			obj.transform.parent = sector;
			
			// Z offset per hazard value, from 0.04 for values 1-2 up to 0.2 for 13; other values
			// keep the local position they got when parented.
			switch(Convert.ToInt32(allPlatforms[instantiatingPage][p])){
			      case 1 :obj.transform.localPosition=new Vector3(0.0f,0.0f,0.040f);
			                  break;
			      case 2 :obj.transform.localPosition=new Vector3(0.0f,0.0f,0.040f);
			      			break;
			      case 3 :obj.transform.localPosition=new Vector3(0.0f,0.0f,0.046f);
			     			 break;
			      case 4 :obj.transform.localPosition=new Vector3(0.0f,0.0f,0.060f);
			        		break;
			      case 5 :obj.transform.localPosition=new Vector3(0.0f,0.0f,0.080f);
			                  break;
			      case 6 :obj.transform.localPosition=new Vector3(0.0f,0.0f,0.090f);
			      			break;
			      case 7 :obj.transform.localPosition=new Vector3(0.0f,0.0f,0.110f);
			     			 break;
			      case 8 :obj.transform.localPosition=new Vector3(0.0f,0.0f,0.120f);
			        		break;
			      case 9 :obj.transform.localPosition=new Vector3(0.0f,0.0f,0.140f);
			                  break;
			      case 10 :obj.transform.localPosition=new Vector3(0.0f,0.0f,0.15f);
			      			break;
			      case 11 :obj.transform.localPosition=new Vector3(0.0f,0.0f,0.170f);
			     			 break;
			      case 12 :obj.transform.localPosition=new Vector3(0.0f,0.0f,0.180f);
			        		break; 
			     case 13 :obj.transform.localPosition=new Vector3(0.0f,0.0f,0.200f);
			     			 break;
			      default :break;
			      }
			      
			obj.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
			 
			}
					
			 else 
			{
			// Coin entries after the pickup slot, scaled to normalSize.
			sector=collectibleObjects[counter%36,Convert.ToInt32(allPlatforms[instantiatingPage][p]) -1];
			sector.gameObject .SetActive (true);
			sector. collider.enabled=true;
			// Coins on a page whose name starts with boost use the boost look and are worth 2;
			// coinValue keeps the last value set.
			if(platformsName[counter/36].Split('_')[0]!="boost"){
			sector.renderer.material=normalCollectibleTexture;
			coinValue=1;
			sector.tag="normal";
			}
			else{
			sector.renderer.material=boostCoinTexture;
			coinValue=2;
			sector.tag="normal2";}
			sector.localScale=new Vector3(normalSize,normalSize,1);
			sector.renderer.material.mainTextureScale=-Vector2.one;	
			sector.renderer.material.mainTextureOffset=new Vector2(0,0);
			sector.gameObject.GetComponent<Collectible>().enabled=true;
			sector.collider.isTrigger = true;
			sector.name="sector["+instantiatingPage+"]"+"("+allPlatforms[instantiatingPage][p]+")";
			}
		}
		}
		// Element 0 is the count R; elements 1..R become right arrows with a mirrored texture, the
		// rest left arrows, all with Collectible enabled.
		if(arrows[instantiatingPage]!=null)
	{
	for(int m = 1;m<arrows[instantiatingPage].Length;m++)
	{
   
      if(m<=Convert.ToInt32(arrows[instantiatingPage][0]))
		{
		sector=collectibleObjects[counter%36,Convert.ToInt32(arrows[instantiatingPage][m])-1];
		sector.gameObject.SetActive(true);
		sector.tag="rightArrow";
		sector.renderer.material=arrowTexture;
		sector.localScale=new Vector3(1,1,1);
		sector.renderer.material.mainTextureOffset=new Vector2(0,0);
		sector.renderer.material.mainTextureScale=-Vector2.one;
		sector.gameObject.GetComponent<Collectible>().enabled=true;}
      else{
         sector=collectibleObjects[counter%36,Convert.ToInt32(arrows[instantiatingPage][m])-1];
         sector.gameObject.SetActive(true);
         sector.tag="leftArrow";
         sector.renderer.material=arrowTexture;
		sector.localScale=new Vector3(1,1,1);
		sector.renderer.material.mainTextureOffset=new Vector2(0,0);
		sector.renderer.material.mainTextureScale=Vector2.one;
		sector.gameObject.GetComponent<Collectible>().enabled=true;}
         		

		
	}
	}
   	}
   
	/// <summary>
	/// Leftward counterpart of the right-hand builder, called after counter has been decremented.
	/// It blanks collected items in row counter, which column counter%36 shows now, then rebuilds
	/// that column from instantiatingPage, the row one revolution behind. It does not set size, so
	/// the caller must set size to the length of instantiatingPage first.
	/// </summary>
	void  pageInstantiationInLeftRotation(int instantiatingPage)
	{
			lastUpdatedDegree=counter%36;
			// Here the row being replaced is counter itself, since counter has already stepped
			// back onto the shown row.
			int nextPageForEraining=counter;
     		int EraseSizeP=allPlatforms[nextPageForEraining].Length;
   			// Same range and rule as the right-hand builder: Grim-backward, pickup and coin
   			// entries whose objects are inactive become empty.
   			for(int y=EraseSizeP-Convert.ToInt32(allPlatforms[nextPageForEraining][EraseSizeP-1])-3;y<=EraseSizeP-2;y++)
    {
    if(allPlatforms[nextPageForEraining][y]!=String.Empty && allPlatforms[nextPageForEraining][y]!=" "&& 
      !collectibleObjects[nextPageForEraining%36,Convert.ToInt32(allPlatforms[nextPageForEraining][y])%100 -1].gameObject.activeSelf) 
      {
      allPlatforms[nextPageForEraining][y]=String.Empty;
      }
    }
	for(int t=0;t<20;t++){
		if(collectibleObjects[counter%36,t]. gameObject.activeSelf){
			Transform temp=collectibleObjects[counter%36,t];
			if (temp.FindChild("CFXM2_ShinyItem(Clone)")!=null)
			{
			DestroyImmediate ((temp.FindChild("CFXM2_ShinyItem(Clone)")).gameObject);}
			temp.renderer.material.mainTextureOffset=new Vector2(0,0);
			temp.gameObject.GetComponent<Collectible>().enabled=false;
			temp.gameObject.GetComponent<collectibleBackwardAnimation>().enabled=false;
			temp.localScale=new Vector3(1,1,1);
			temp.tag = "Untagged";
			temp.collider.isTrigger = false;
			temp.renderer.material=defaultCollectibleMat;
			temp. collider.enabled = false ;
			temp. gameObject. SetActive (false);
			}
		if(platformObjects[counter%36,t].gameObject.activeSelf)
		{
		GameObject platformSector1=platformObjects[counter%36,t].gameObject;
		if(platformSector1.tag=="hazard"){
			platformSector1.tag="Untagged";
			platformSector1.renderer.enabled=true;
			DestroyImmediate((platformSector1.transform.FindChild("hazard")).gameObject);
			}
		platformSector1.renderer.material=defaultPlatformMat;
		platformSector1.collider.enabled = false ;
		platformSector1.gameObject.SetActive (false);

		}
		
		}	
	// Same entry loop as the right-hand builder; pickups rolled here are also stored back into the
	// buffer.
	for(int p=1;p<allPlatforms[instantiatingPage].Length-1;p++) {number++;
		if(allPlatforms[instantiatingPage][p]!=String.Empty && allPlatforms[instantiatingPage][p]!=" " )
 {

			// Fresh pickups are rolled with the same thresholds as in the right-hand builder;
			// stored ones are shown again.
			if(p==size - Convert.ToInt32(allPlatforms[instantiatingPage][size-1])-2)
			{if(Convert.ToInt32(allPlatforms[instantiatingPage][p])<100){
			int pickupKinds = 0;
			if(PowerUps.boostActive)pickupKinds +=1;
      pickupKinds +=3;
			float idx = UnityEngine.Random.Range(0.0f,1.0f);
			if(idx<0.25f*8){
			
			sector=collectibleObjects[counter%36,Convert.ToInt32(allPlatforms[instantiatingPage][p]) -1];
			if(Convert.ToInt32(allPlatforms[instantiatingPage][p])>10 && PowerUps.wheelchairActive)
			 {
			 	sector.renderer.material=wheelchairTexture;
			 	sector.localScale=new Vector3(2,2,1);
			 	sector.renderer.material.mainTextureOffset=new Vector2(0,0);
		     	sector.renderer.material.mainTextureScale=-Vector2.one;
			 	sector.tag="wheelchair";
			 	sector.gameObject.SetActive(true);
			 	sector.collider.enabled=true;
			 	sector.gameObject.GetComponent<Collectible>().enabled=true;
				sector.collider.isTrigger = true;
			 	sector.name="sector["+instantiatingPage+"]"+"("+allPlatforms[instantiatingPage][p]+")";
			 	allPlatforms[instantiatingPage][p]=Convert.ToString(300 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			 	particleSector=Instantiate (collectibleParticles) as Transform;
            	particleSector.parent = sector;
            	particleSector.localPosition=new Vector3(0.0f,0.0f,-1.5f);
            	particleSector.localRotation = Quaternion.Euler(270, 0, 0);
            	particleSector.tag="wheelchair";
			 }

              else {

			switch(pickupKinds){
				
			case 3:
			if(lastWasNull)
			{
			if(idx<1f/49)
			{
			sector.renderer.material=resurrectionTexture;
			sector.tag="resurrection";
			sector.gameObject.GetComponent<collectibleBackwardAnimation>().enabled=true;
			allPlatforms[instantiatingPage][p]=Convert.ToString(800 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			else if(idx < 24f/49){
			sector.renderer.material=magnet;
			sector.tag="magnet";
			lastWasMagnet=true;
			lastWasNull=false;
			allPlatforms[instantiatingPage][p]=Convert.ToString(500 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			else
			{sector.renderer.material=MegaPoint;
			sector.tag="megaPoint";
			lastWasMegapoint=true;
			lastWasNull=false;
			allPlatforms[instantiatingPage][p]=Convert.ToString(600 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			}
			else if(lastWasMegapoint)
			{
			if(idx<1f/49)
				{
				sector.renderer.material=resurrectionTexture;
				sector.tag="resurrection";
				sector.gameObject.GetComponent<collectibleBackwardAnimation>().enabled=true;
				allPlatforms[instantiatingPage][p]=Convert.ToString(800 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
				}
			else if(idx < 24f/49) {sector.renderer.material=magnet;
			sector.tag="magnet";
			lastWasMagnet=true;
			lastWasMegapoint=false;
			allPlatforms[instantiatingPage][p]=Convert.ToString(500 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			 else{lastWasNull=true;
			lastWasMegapoint=false;
			allPlatforms[instantiatingPage][p]=Convert.ToString(700 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			}
			else if(lastWasMagnet)
			{
			if(idx<1f/49)
			{
			sector.renderer.material=resurrectionTexture;
			sector.tag="resurrection";
			sector.gameObject.GetComponent<collectibleBackwardAnimation>().enabled=true;
			allPlatforms[instantiatingPage][p]=Convert.ToString(800 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			else if(idx < 24f/49)
			{
			sector.renderer.material=MegaPoint;
			sector.tag="megaPoint";
			lastWasMegapoint=true;
			lastWasMagnet=false;
			allPlatforms[instantiatingPage][p]=Convert.ToString(600 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			else
			{
			lastWasNull=true;
			lastWasMagnet=false;
			allPlatforms[instantiatingPage][p]=Convert.ToString(700 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			}
			break;
			case 4:
			if(lastWasNull)
			{
			if(idx<1f/49)
			{
			sector.renderer.material=resurrectionTexture;
			sector.tag="resurrection";
			sector.gameObject.GetComponent<collectibleBackwardAnimation>().enabled=true;
			allPlatforms[instantiatingPage][p]=Convert.ToString(800 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			else if(idx < 9f/49){
			sector.renderer.material=magnet;
			sector.tag="magnet";
			lastWasMagnet=true;
			lastWasNull=false;
			allPlatforms[instantiatingPage][p]=Convert.ToString(500 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			else if(idx < 25f/49)
			{
			sector.renderer.material=MegaPoint;
			sector.tag="megaPoint";
			lastWasMegapoint=true;
			lastWasNull=false;
			allPlatforms[instantiatingPage][p]=Convert.ToString(600 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			else
			{
			sector.renderer.material=boostCollectibleTexture;
			sector.tag="boost";
			lastWasBoost=true;
			lastWasNull=false;
			allPlatforms[instantiatingPage][p]=Convert.ToString(400 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			}
			else if(lastWasMegapoint)
			{
			if(idx<1f/49)
				{
				sector.renderer.material=resurrectionTexture;
				sector.tag="resurrection";
				sector.gameObject.GetComponent<collectibleBackwardAnimation>().enabled=true;
				allPlatforms[instantiatingPage][p]=Convert.ToString(800 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
				}
			else if(idx < 9f/49) {sector.renderer.material=magnet;
			sector.tag="magnet";
			lastWasMagnet=true;
			lastWasMegapoint=false;
			allPlatforms[instantiatingPage][p]=Convert.ToString(500 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			else if (idx < 33f/49){
			sector.renderer.material=boostCollectibleTexture;
			sector.tag="boost";
			lastWasBoost=true;
			lastWasMegapoint=false;
			allPlatforms[instantiatingPage][p]=Convert.ToString(400 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			else
			{lastWasNull=true;
			lastWasMegapoint=false;
			allPlatforms[instantiatingPage][p]=Convert.ToString(700 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			}
			else if(lastWasMagnet)
			{
			if(idx<2f/49)
			{
			sector.renderer.material=resurrectionTexture;
			sector.tag="resurrection";
			sector.gameObject.GetComponent<collectibleBackwardAnimation>().enabled=true;
			allPlatforms[instantiatingPage][p]=Convert.ToString(800 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			else if(idx < 15f/49)
			{
			sector.renderer.material=MegaPoint;
			sector.tag="megaPoint";
			lastWasMegapoint=true;
			lastWasMagnet=false;
			allPlatforms[instantiatingPage][p]=Convert.ToString(600 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			else if(idx < 36f/49)
			{
			sector.renderer.material=boostCollectibleTexture;
			sector.tag="boost";
			lastWasBoost=true;
			lastWasMagnet=false;
			allPlatforms[instantiatingPage][p]=Convert.ToString(400 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			else
			{
			lastWasNull=true;
			lastWasMagnet=false;
			allPlatforms[instantiatingPage][p]=Convert.ToString(700 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			}
			else if(lastWasBoost)
			{
			if(idx<1f/49)
			{
			sector.renderer.material=resurrectionTexture;
			sector.tag="resurrection";
			sector.gameObject.GetComponent<collectibleBackwardAnimation>().enabled=true;
			allPlatforms[instantiatingPage][p]=Convert.ToString(800 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			else if(idx < 22f/49)
			{
			sector.renderer.material=MegaPoint;
			sector.tag="megaPoint";
			lastWasMegapoint=true;
			lastWasBoost=false;
			allPlatforms[instantiatingPage][p]=Convert.ToString(600 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			else if(idx < 40f/49)
			{
			sector.renderer.material=magnet;
			sector.tag="magnet";
			lastWasMagnet=true;
			lastWasBoost=false;
			allPlatforms[instantiatingPage][p]=Convert.ToString(500 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			else
			{
			lastWasNull=true;
			lastWasBoost=false;
			allPlatforms[instantiatingPage][p]=Convert.ToString(700 + Convert.ToInt32( allPlatforms[instantiatingPage][p]  ));
			}
			}
			break;
			}
			}
                                                                                                                       
					
				   if(Convert.ToInt32(allPlatforms[instantiatingPage][p])/100!=7){
				sector.localScale=new Vector3(2,2,1);
				sector.renderer.material.mainTextureScale=-Vector2.one;	
				sector.renderer.material.mainTextureOffset=new Vector2(0,0);	
				sector.gameObject .SetActive (true);
				sector. collider.enabled=true;
				sector.gameObject.GetComponent<Collectible>().enabled=true;
				sector.collider.isTrigger = true;
				sector.name="sector["+instantiatingPage+"]"+"("+allPlatforms[instantiatingPage][p]+")";
				if(sector.tag=="wheelchair")
			 	{
	                              	particleSector.tag="wheelchair";
			 	}
				else if(sector.tag=="boost"){
						particleSector=Instantiate (collectibleParticles) as Transform;
						 particleSector.parent = sector;
            		particleSector.localPosition=new Vector3(0.0f,0.0f,-1.5f);
            		particleSector.localRotation = Quaternion.Euler(270, 0, 0);
            		particleSector.tag="boost";
						}
				else if(sector.tag=="magnet"){
						particleSector=Instantiate (collectibleParticles) as Transform;
						 particleSector.parent = sector;
            		particleSector.localPosition=new Vector3(0.0f,0.0f,-1.5f);
            		particleSector.localRotation = Quaternion.Euler(270, 0, 0);
            		particleSector.tag="magnet";
						}
				else if(sector.tag=="megaPoint"){
						particleSector=Instantiate (collectibleParticles) as Transform;
						 particleSector.parent = sector;
            		particleSector.localPosition=new Vector3(0.0f,0.0f,-1.5f);
            		particleSector.localRotation = Quaternion.Euler(270, 0, 0);
            		particleSector.tag="megaPoint";
						}
				else if(sector.tag=="resurrection"){
						particleSector=Instantiate (collectibleParticles) as Transform;
						 particleSector.parent = sector;
            		particleSector.localPosition=new Vector3(0.0f,0.0f,-1.5f);
            		particleSector.localRotation = Quaternion.Euler(270, 0, 0);
            		particleSector.tag="resurrection";
						}
				
				}
						}	
			 }
				 else{
					// Stored pickup: value%100 is the slot and value/100 the kind.
					sector=collectibleObjects[counter%36,Convert.ToInt32( allPlatforms[instantiatingPage][p])%100-1];
				switch(Convert.ToInt32(allPlatforms[instantiatingPage][p])/100)
				{
				case 3:
						sector.renderer.material=wheelchairTexture;
					      sector.tag="wheelchair";
					      break;
				case 4:
						sector.renderer.material=boostCollectibleTexture;
						sector.tag="boost";
						break;
				case 5:
						sector.renderer.material=magnet;
						sector.tag="magnet";
						break;
				case 6:
						sector.renderer.material=MegaPoint;
						sector.tag="megaPoint";
						break;
				case 7:
						break;
				case 8:
						sector.renderer.material=resurrectionTexture;
						sector.tag="resurrection";
						sector.gameObject.GetComponent<collectibleBackwardAnimation>().enabled=true;
						break;
				default :
						break;
				}
				
				
				
				// Here the particle is attached before the slot is activated; the result matches
				// the right-hand builder.
				if(Convert.ToInt32(allPlatforms[instantiatingPage][p])/100!=7)
				{
				if(sector.tag=="wheelchair")
			 			{
			 				particleSector=Instantiate (collectibleParticles) as Transform;
						 	particleSector.parent = sector;
            				particleSector.localPosition=new Vector3(0.0f,0.0f,-1.5f);
            				particleSector.localRotation = Quaternion.Euler(270, 0, 0);
            				particleSector.tag="wheelchair";
			 		}
					else if(sector.tag=="boost"){
						particleSector=Instantiate (collectibleParticles) as Transform;
						 particleSector.parent = sector;
            		particleSector.localPosition=new Vector3(0.0f,0.0f,-1.5f);
            		particleSector.localRotation = Quaternion.Euler(270, 0, 0);
            		particleSector.tag="boost";
						}
					else if(sector.tag=="magnet"){
						particleSector=Instantiate (collectibleParticles) as Transform;
						 particleSector.parent = sector;
            		particleSector.localPosition=new Vector3(0.0f,0.0f,-1.5f);
            		particleSector.localRotation = Quaternion.Euler(270, 0, 0);
            		particleSector.tag="magnet";
						}
					else if(sector.tag=="megaPoint"){
						particleSector=Instantiate (collectibleParticles) as Transform;
						 particleSector.parent = sector;
            		particleSector.localPosition=new Vector3(0.0f,0.0f,-1.5f);
            		particleSector.localRotation = Quaternion.Euler(270, 0, 0);
            		particleSector.tag="megaPoint";
						}
					else if(sector.tag=="resurrection"){
						particleSector=Instantiate (collectibleParticles) as Transform;
						 particleSector.parent = sector;
            		particleSector.localPosition=new Vector3(0.0f,0.0f,-1.5f);
            		particleSector.localRotation = Quaternion.Euler(270, 0, 0);
            		particleSector.tag="resurrection";
						}
					sector.localScale=new Vector3(2,2,1);
				sector.renderer.material.mainTextureScale=-Vector2.one;	
				sector.renderer.material.mainTextureOffset=new Vector2(0,0);	
				sector.gameObject .SetActive (true);
				sector. collider.enabled=true;
				sector.gameObject.GetComponent<Collectible>().enabled=true;
				sector.collider.isTrigger = true;
				// The name shows the plain slot number.
				sector.name="sector["+instantiatingPage+"]"+"("+Convert.ToInt32(allPlatforms[instantiatingPage][p])%100+")";
					
						}
			 }
			 
			 
			}
		   else if(p==size - Convert.ToInt32(allPlatforms[instantiatingPage][size-1])-3)
			{
			sector=collectibleObjects[counter%36,Convert.ToInt32(allPlatforms[instantiatingPage][p]) -1];
			sector .gameObject.SetActive (true);
			sector. collider.enabled=true;
			sector.renderer.material=GrimeBackwardCollectibleTexture;
			sector.gameObject.GetComponent<collectibleBackwardAnimation>().enabled=true;
			sector.tag="Grimbackward";
			// Absolute scale of 1.25, since cleared objects are back at scale 1.
			sector.localScale=new Vector3(1.25f,1.25f,1);
			sector.renderer.material.mainTextureScale=-Vector2.one;	
			sector.renderer.material.mainTextureOffset=new Vector2(0,0);	
			sector.gameObject.GetComponent<Collectible>().enabled=true;
			sector.collider.isTrigger = true;
			sector.name="sector["+instantiatingPage+"]"+"("+allPlatforms[instantiatingPage][p]+")";

			}
		   else if(p<=Convert.ToInt32(allPlatforms[instantiatingPage][0])) 
			{
			sector=platformObjects[counter%36,Convert.ToInt32(allPlatforms[instantiatingPage][p]) -1];			
			sector . gameObject. SetActive (true);
			sector .collider.enabled=true;
			sector.name="sector["+instantiatingPage+"]"+"("+allPlatforms[instantiatingPage][p]+")";
			}
				
		   else if(p<size - Convert.ToInt32(allPlatforms[instantiatingPage][size-1])-3)
			{
			sector=platformObjects[counter%36,Convert.ToInt32(allPlatforms[instantiatingPage][p]) -1];
			sector.gameObject.SetActive(true);
			sector.renderer.enabled=false;
			
			sector.tag="hazard";
			GameObject obj=(GameObject)Instantiate (HazardsObj[Convert.ToInt32(allPlatforms[instantiatingPage][p])-1]);
			sector.name="sector["+instantiatingPage+"]"+"("+allPlatforms[instantiatingPage][p]+")";
			obj.name="hazard";
			obj.transform.parent = sector;
			
			switch(Convert.ToInt32(allPlatforms[instantiatingPage][p])){
			      case 1 :obj.transform.localPosition=new Vector3(0.0f,0.0f,0.040f);
			                  break;
			      case 2 :obj.transform.localPosition=new Vector3(0.0f,0.0f,0.040f);
			      			break;
			      case 3 :obj.transform.localPosition=new Vector3(0.0f,0.0f,0.046f);
			     			 break;
			      case 4 :obj.transform.localPosition=new Vector3(0.0f,0.0f,0.060f);
			        		break;
			      case 5 :obj.transform.localPosition=new Vector3(0.0f,0.0f,0.080f);
			                  break;
			      case 6 :obj.transform.localPosition=new Vector3(0.0f,0.0f,0.090f);
			      			break;
			      case 7 :obj.transform.localPosition=new Vector3(0.0f,0.0f,0.110f);
			     			 break;
			      case 8 :obj.transform.localPosition=new Vector3(0.0f,0.0f,0.120f);
			        		break;
			      case 9 :obj.transform.localPosition=new Vector3(0.0f,0.0f,0.140f);
			                  break;
			      case 10 :obj.transform.localPosition=new Vector3(0.0f,0.0f,0.15f);
			      			break;
			      case 11 :obj.transform.localPosition=new Vector3(0.0f,0.0f,0.170f);
			     			 break;
			      case 12 :obj.transform.localPosition=new Vector3(0.0f,0.0f,0.180f);
			        		break;  
			     case 13 :obj.transform.localPosition=new Vector3(0.0f,0.0f,0.200f);
			     			 break;
			      default :break;
			      }
			      
			      
			obj.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
			
			 
			}
					
			 else 
			{
			sector=collectibleObjects[counter%36,Convert.ToInt32(allPlatforms[instantiatingPage][p]) -1];
			sector.gameObject .SetActive (true);
			sector. collider.enabled=true;
			// The page is taken from instantiatingPage here, where the right-hand builder uses
			// counter.
			if(platformsName[instantiatingPage/36].Split('_')[0]!="boost"){
			sector.renderer.material=normalCollectibleTexture;
			coinValue=1;
			sector.tag="normal";}
			else{
			sector.renderer.material=boostCoinTexture;
			coinValue=2;
			sector.tag="normal2";}
			sector.localScale=new Vector3(normalSize,normalSize,1);
			sector.renderer.material.mainTextureScale=-Vector2.one;	
			sector.renderer.material.mainTextureOffset=new Vector2(0,0);	
			sector.gameObject.GetComponent<Collectible>().enabled=true;
			sector.collider.isTrigger = true;
			sector.name="sector["+instantiatingPage+"]"+"("+allPlatforms[instantiatingPage][p]+")";
			}
		}
		
		}
		
		// Arrow placement as on the right, without enabling Collectible.
		if(arrows[instantiatingPage]!=null)
	{
	for(int m = 1;m<arrows[instantiatingPage].Length;m++)
	{
   
      if(m<=Convert.ToInt32(arrows[instantiatingPage][0]))
		{
		sector=collectibleObjects[counter%36,Convert.ToInt32(arrows[instantiatingPage][m])-1];
		sector.gameObject.SetActive(true);
		sector.tag="rightArrow";
		sector.renderer.material=arrowTexture;
		sector.localScale=new Vector3(1,1,1);
		sector.renderer.material.mainTextureOffset=new Vector2(0,0);
		sector.renderer.material.mainTextureScale=-Vector2.one;}
      else{
         sector=collectibleObjects[counter%36,Convert.ToInt32(arrows[instantiatingPage][m])-1];
         sector.gameObject.SetActive(true);
         sector.tag="leftArrow";
         sector.renderer.material=arrowTexture;
		sector.localScale=new Vector3(1,1,1);
		sector.renderer.material.mainTextureOffset=new Vector2(0,0);
		sector.renderer.material.mainTextureScale=Vector2.one;}
         		

		
	}
	}
   	}
	
	
	/// <summary>
	/// Copies a chunk's 36 degree rows into buffer rows page..page+35; page must be a multiple of
	/// 36 for chunk row k to land in column k. The txt parameter shadows the field of the same
	/// name.
	/// </summary>
	void setScriptableObject(int page,chunkdata txt)
	{
	// Rows are cloned because the builders write into them, blanking collected items and storing
	// pickup kinds; without the clone those writes would change the chunk's own arrays.
	allPlatforms[0 + page]=(string[])txt.degree0.Clone ();
	allPlatforms[1 + page]=(string[])txt.degree1.Clone ();
	allPlatforms[2 + page]=(string[])txt.degree2.Clone ();
	allPlatforms[3 + page]=(string[])txt.degree3.Clone ();
	allPlatforms[4 + page]=(string[])txt.degree4.Clone ();
	allPlatforms[5 + page]=(string[])txt.degree5.Clone ();
	allPlatforms[6 + page]=(string[])txt.degree6.Clone ();
	allPlatforms[7 + page]=(string[])txt.degree7.Clone ();
	allPlatforms[8 + page]=(string[])txt.degree8.Clone ();
	allPlatforms[9 + page]=(string[])txt.degree9.Clone ();
	allPlatforms[10 + page]=(string[])txt.degree10.Clone ();
	allPlatforms[11 + page]=(string[])txt.degree11.Clone ();
	allPlatforms[12 + page]=(string[])txt.degree12.Clone ();
	allPlatforms[13 + page]=(string[])txt.degree13.Clone ();
	allPlatforms[14 + page]=(string[])txt.degree14.Clone ();
	allPlatforms[15 + page]=(string[])txt.degree15.Clone ();
	allPlatforms[16 + page]=(string[])txt.degree16.Clone ();
	allPlatforms[17 + page]=(string[])txt.degree17.Clone ();
	allPlatforms[18 + page]=(string[])txt.degree18.Clone ();
	
	allPlatforms[19 + page]=(string[])txt.degree19.Clone ();
	allPlatforms[20 + page]=(string[])txt.degree20.Clone ();
				
	allPlatforms[21 + page]=(string[])txt.degree21.Clone ();
	allPlatforms[22 + page]=(string[])txt.degree22.Clone ();
	allPlatforms[23 + page]=(string[])txt.degree23.Clone ();
	allPlatforms[24 + page]=(string[])txt.degree24.Clone ();
	allPlatforms[25 + page]=(string[])txt.degree25.Clone ();
	allPlatforms[26 + page]=(string[])txt.degree26.Clone ();
	allPlatforms[27 + page]=(string[])txt.degree27.Clone ();
	allPlatforms[28 + page]=(string[])txt.degree28.Clone ();
	allPlatforms[29 + page]=(string[])txt.degree29.Clone ();
	allPlatforms[30 + page]=(string[])txt.degree30.Clone ();
	allPlatforms[31 + page]=(string[])txt.degree31.Clone ();
	allPlatforms[32 + page]=(string[])txt.degree32.Clone ();
	allPlatforms[33 + page]=(string[])txt.degree33.Clone ();
	allPlatforms[34 + page]=(string[])txt.degree34.Clone ();
	allPlatforms[35 + page]=(string[])txt.degree35.Clone ();
				
	// Arrow rows are shared with the chunk rather than copied; this class only reads their
	// elements.
	arrows[0  + page]=txt.arrow0;
	arrows[1  + page]=txt.arrow1  ;
	arrows[2  + page]=txt.arrow2  ;
	arrows[3  + page]=txt.arrow3  ;
	arrows[4  + page]=txt.arrow4  ;
	arrows[5  + page]=txt.arrow5  ;
	arrows[6  + page]=txt.arrow6  ;
	arrows[7  + page]=txt.arrow7  ;
	arrows[8  + page]=txt.arrow8  ;
	arrows[9  + page]=txt.arrow9  ;
                                      
	arrows[10 + page]=txt.arrow10 ;
	arrows[11 + page]=txt.arrow11 ;
	arrows[12 + page]=txt.arrow12 ;
	arrows[13 + page]=txt.arrow13 ;
	arrows[14 + page]=txt.arrow14 ;
	arrows[15 + page]=txt.arrow15 ;
	arrows[16 + page]=txt.arrow16 ;
	arrows[17 + page]=txt.arrow17 ;
	arrows[18 + page]=txt.arrow18 ;
	arrows[19 + page]=txt.arrow19 ;
                                      
	arrows[20 + page]=txt.arrow20 ;           
	arrows[21 + page]=txt.arrow21 ;
	arrows[22 + page]=txt.arrow22 ;
	arrows[23 + page]=txt.arrow23 ;
	arrows[24 + page]=txt.arrow24 ;
	arrows[25 + page]=txt.arrow25 ;
	arrows[26 + page]=txt.arrow26 ;
	arrows[27 + page]=txt.arrow27 ;
	arrows[28 + page]=txt.arrow28 ;
	arrows[29 + page]=txt.arrow29 ;
                                      
	arrows[30 + page]=txt.arrow30 ;
	arrows[31 + page]=txt.arrow31 ;
	arrows[32 + page]=txt.arrow32 ;
	arrows[33 + page]=txt.arrow33 ;
	arrows[34 + page]=txt.arrow34 ;
	arrows[35 + page]=txt.arrow35 ;
	        
          
	}


	/// <summary>
	/// Returns an integer from min to max-1, as Random.Range(min,max) would: a tick-based offset is
	/// added to both bounds and taken off the draw. makeRandomNumber(0,10) gives 0..9, and (0,n)
	/// indexes an array of n items.
	/// </summary>
	int makeRandomNumber(int min,int max) {
		int seed=(int)(DateTime.Now.Ticks);
		int random=UnityEngine.Random.Range(min+seed,max+seed)-seed;
		return random;
		}

		/// <summary>
		/// Draws a start height for the next chunk from max, the end height of the current one,
		/// weighted toward nearby heights. The caller uses the result minus 1 as a table index, and
		/// every case replaces the first draw.
		/// </summary>
		int makeRandomNumberChunk(int min,int max) {
		int seed=(int)(DateTime.Now.Ticks);
		int random=UnityEngine.Random.Range(min+seed,max+seed)-seed;
			switch(max){
				// max 1: draw min..4; with min 1, a draw of 1 gives 1, 2-3 give 2 and 4 gives 3.
				case 1:
				random=UnityEngine.Random.Range(min+seed,4+max+seed)-seed;
				if(random==max)
                        return max;
                     else if(random<max+3)
                        return max+1;
                     else
                        return max+2;
				// max 2: draw min..6; with min 1, draws 1-2 give 1, 3 gives 2, 4-5 give 3 and 6
				// gives 4.
				case 2:
				random=UnityEngine.Random.Range(min+seed,5+max+seed)-seed;
				
                     if(random<max+1)
                        return max-1;
                     else if (random==max+1)
                        return max;
                     else if(random<max+4)
                        return max+1;
                     else
                        return max+2;
                // max 11: draw min..14; a draw below 9 is returned as is, 9-10 give 9, 11-12 give
                // 10, 13 gives 11 and 14 gives 12.
                case 11:
				random=UnityEngine.Random.Range(min+seed,4+max+seed)-seed;
                     if(random<max-2)
                        return random;
                     else if(random<max)
                        return max-2;
                     else if(random<max+2)
                        return max-1;
                     else if (random==max+2)
                        return max;
                     else
                        return max+1;    
                // max 12: draw min..14; a draw below 10 is returned as is, 10-11 give 10, 12-13
                // give 11 and 14 gives 12.
                case 12:
                random=UnityEngine.Random.Range(min+seed,3+max+seed)-seed;
                     if(random<max-2)
                        return random;
                     else if(random<max)
                        return max-2;
                     else if(random<max+2) 
                        return max-1;
                     else
                        return max;   
				// Other max: draw min..max+5. A draw below max-2 is returned as is; max-2 and
				// max-1 give max-2, max and max+1 give max-1, max+2 gives max, max+3 and max+4
				// give max+1, and max+5 gives max+2. With max 5 and min 1, draws 1-2 stay, 3-4
				// give 3, 5-6 give 4, 7 gives 5, 8-9 give 6 and 10 gives 7.
				default:
				random=UnityEngine.Random.Range(min+seed,6+max+seed)-seed;
                     if(random<max-2)
                        return random;
                     else if(random<max)
                        return max-2;
                     else if(random<max+2) 
                        return max-1;
                     else if (random==max+2)
                        return max;
                     else if(random<max+5)
                        return max+1;
                     else
                        return max+2;
				}
		}
		
		/// <summary>
		/// Returns all 36×20 collectible and platform objects to the pooled state, as the builders'
		/// column clear does, and also resets texture scale to one. Start and the resurrection
		/// reset call it before rebuilding; the row buffer is left as it is.
		/// </summary>
		void setAllToStart()
		{
		for(int I=0;I<36;I++)
{
	for(int J=0;J<20;J++)
	{
	
		if(collectibleObjects[I,J]. gameObject.activeSelf){
			Transform temp=collectibleObjects[I,J];
			// The named particle child is destroyed at once if present.
			if ((temp.FindChild("CFXM2_ShinyItem(Clone)"))!=null)
			{
			DestroyImmediate ((temp.FindChild("CFXM2_ShinyItem(Clone)")).gameObject);}
			temp.renderer.material.mainTextureOffset=new Vector2(0,0);
			temp.renderer.material.mainTextureScale=Vector2.one;
			temp.gameObject.GetComponent<Collectible>().enabled=false;
			temp.gameObject.GetComponent<collectibleBackwardAnimation>().enabled=false;
			temp.localScale=new Vector3(1,1,1);
			temp.tag = "Untagged";
			temp.collider.isTrigger = false;
			temp.renderer.material=defaultCollectibleMat;
			temp. collider.enabled = false ;
			temp. gameObject. SetActive (false);
			}
		if(platformObjects[I,J].gameObject.activeSelf)
		{
		GameObject platformSector=platformObjects[I,J].gameObject;
		// A hazard cell gets its renderer back and loses its hazard child.
		if(platformSector.tag=="hazard"){
			platformSector.tag="Untagged";
			platformSector.renderer.enabled=true;
			DestroyImmediate((platformSector.transform.FindChild("hazard")).gameObject);

		}
		// Default platform material restored, then collider off and the object deactivated.
		platformSector.renderer.material=defaultPlatformMat;
		platformSector.collider.enabled = false ;
		platformSector.gameObject.SetActive (false);

		}
		
		}	
}
		}

	}
