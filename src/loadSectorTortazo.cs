/*
 * Builds a ring of platform, hazard and collectible pieces around this object from the text
 * resource fileHazard, then keeps a window of 36 rows alive as the object turns. Start parses each
 * file line into allPlatforms and spawns rows 0 to 35 at 10-degree steps. Once the rotation has
 * moved more than 10 degrees from lastRotation, Update spawns one row and destroys another, chosen
 * by the static flags rotateWorld.isRight and rotateWorld.isLeft. Every piece is parented to this
 * transform and named sector[row](id), and the removal loops look pieces up by that name with
 * Find, so spawning and removal must build it the same way.
 */
using UnityEngine;
using System;
using System.IO;

public class loadSectorTortazo : MonoBehaviour
{
	/// <summary>
	/// Platform and hazard prefabs, indexed by the 1-based id from the file minus one.
	/// </summary>
	public Transform[] sectors;
	/// <summary>
	/// Collectible prefabs, indexed by the file's 1-based cube id minus one.
	/// </summary>
	public Transform[] collectibleCube;
	public GameObject GrimModel;
	/// <summary>
	/// Length of allPlatforms; a file line whose first field falls outside 0..lines-1 makes the row
	/// assignment throw.
	/// </summary>
	public int lines;
	public GUIText gu;
	/// <summary>
	/// Per-row layout: slot 0 holds the platform count, then the platform ids, then the hazard ids,
	/// and the last slot holds the cube id. Static, so all instances share it and each Start
	/// replaces it.
	/// </summary>
	private static string[][] allPlatforms = null;
	private float rotationAngle;
	/// <summary>
	/// Rotation at which the last row was placed, snapped to a multiple of 10 degrees about z.
	/// </summary>
	private Quaternion lastRotation;
	/// <summary>
	/// Index of the next row to spawn; it is 36 after Start and can exceed lines after a right
	/// step, which is why each step reduces it first.
	/// </summary>
	private int counter;
	private Transform sector;
	/// <summary>
	/// Counts platforms spawned on right turns only; Start and left turns leave it unchanged.
	/// </summary>
	public static int number;
    public Material freezeCollectibleTexture,boostCollectibleTexture,GrimeBackwardCollectibleTexture;

	private void Start ()
	{
		GameObject Grim = Instantiate (GrimModel,new Vector3(0,0,0),Quaternion.Euler(0,0,315)) as GameObject;
		Grim.name = "Grim";
		// Baseline for the 10-degree check in Update.
		lastRotation = transform.rotation;
		allPlatforms = new string[lines][];
		
		TextAsset allFormations = (TextAsset)Resources.Load("fileHazard");
		
		using (StringReader reader = new StringReader(allFormations.text)) {
			while (reader.Peek() >= 0) {
				string line = reader.ReadLine();
				// Line format is row-platforms-hazards-cube, so "3-1,2-4-5" fills row 3 with
				// ["2","1","2","4","5"].
				string[] formation = line.Split('-');
				
				string[] platsPart1 = formation[1].Split(',');
				string[] platsPart2 = formation[2].Split(',');
					
				string cubeNumber = formation[3];
				
				int row = Convert.ToInt32(formation[0]);
				
				allPlatforms[row] = new string[platsPart1.Length+platsPart2.Length+2];
				
				allPlatforms[row][0]=Convert.ToString(platsPart1.Length);
				
				for(int i = 1; i < allPlatforms[row].Length; i++){
					bool done=false;
					
					// The last slot is filled and flagged here so the part2 branch below skips it;
					// part1 cannot reach it because its slots end at index part1.Length.
					if(i == allPlatforms[row].Length-1 ){
						allPlatforms[row][i] = cubeNumber;
						done = true;
					}
					
					if(i < platsPart1.Length+1){
						allPlatforms[row][i]=platsPart1[i-1];
					}
					else if(!done){
						// Offset i-part1.Length-1 maps slot part1.Length+1 to part2[0]; in the
						// example, slot 3 takes "4".
						allPlatforms[row][i]=platsPart2[i-platsPart1.Length-1];
					}	
				}
			}
		}
		counter = 0;
		// Spawns the first 36 rows, so the file must supply rows 0 to 35.
		while (counter<36) {
			float rotationAngle;
			
			// Angles drop 10 per row: rows 0-26 get 260 down to 0 and rows 27-35 get 350 down to
			// 270, covering the circle once.
			if(counter<27)
				rotationAngle = 260 - counter*10;
			else
				rotationAngle = 350 - (counter-27)*10;

			for(int i = 1; i<allPlatforms[counter].Length;i++){
				// Blank or single-space entries are empty slots and spawn nothing.
				if(allPlatforms[counter][i]!=string.Empty && allPlatforms[counter][i] != " "){
					
					if(( i == allPlatforms[counter].Length-1)){
						// The collectible keeps its prefab's own position and rotation, unlike
						// platforms and hazards.
						sector = Instantiate(collectibleCube[(Convert.ToInt32(allPlatforms[counter][i]))-1]) as Transform;
						
						//adding some randomness
						float rand = UnityEngine.Random.Range(0,50);
						
						// Int Random.Range returns 0-49 here, so freeze gets 10 of 50 values,
						// boost (31-49) 19 and Grimbackward (10-30) 21.
						if(rand<10){
							sector.renderer.material = freezeCollectibleTexture;
                            sector.gameObject.AddComponent<vibratingCollectible>();
                            sector.tag = "freeze";
						}
						else if(rand>30){
							sector.renderer.material = boostCollectibleTexture;
                            sector.tag = "boost";
						}
                        else
                        {
                            sector.renderer.material = GrimeBackwardCollectibleTexture;
                            sector.gameObject.AddComponent<collectibleBackwardAnimation>();
                            sector.tag = "Grimbackward";
                        }

                        sector.gameObject.AddComponent<Collectible>();
						sector.collider.isTrigger = true;
						// The Find calls in Update rely on this exact name format.
						sector.name = "sector["+counter+"]("+allPlatforms[counter][i]+")";
						sector.parent=transform;
					}
					else if( i <= Convert.ToInt32(allPlatforms[counter][0])){
						sector = Instantiate(sectors[(Convert.ToInt32(allPlatforms[counter][i]))-1],new Vector3 (0,0,0),Quaternion.Euler(rotationAngle,90,90)) as Transform;
						sector.name = "sector["+counter+"]("+allPlatforms[counter][i]+")";
						sector.parent=transform;
					}
					else{
						sector = Instantiate(sectors[(Convert.ToInt32(allPlatforms[counter][i]))-1],new Vector3 (0,0,0),Quaternion.Euler(rotationAngle,90,90)) as Transform;
						sector.renderer.material.color = Color.red;
						sector.gameObject.AddComponent<Hazard>();
						sector.collider.isTrigger = true;
						sector.tag = "hazard";
						sector.name = "sector["+counter+"]("+allPlatforms[counter][i]+")";
						sector.parent=transform;
					}
				}
			}
			counter++;
		}

	}

    private void Update()
    {
	    // Degrees between the snapped last rotation and now; nothing is spawned until this exceeds
	    // 10.
	    rotationAngle = Quaternion.Angle (lastRotation, transform.rotation);
	    if (rotationAngle > 10) {
		    if (rotateWorld.isRight){
			  // Taken before lastRotation is snapped, so new rows are tilted by how far the world
			  // has turned since the last row was placed.
			  var diff = transform.rotation.eulerAngles.z-lastRotation.eulerAngles.z;
			  
			  // Snaps up to the next multiple of 10; z = 23.5 gives 30.
			  lastRotation.eulerAngles = new Vector3(0,0,(float)(Math.Ceiling(transform.rotation.eulerAngles.z/10)*10));
			  
			  // Turning right spawns row counter ahead of the world; counter is kept within the ring of rows.
			  counter %= lines;
			  for(int i = 1; i < allPlatforms[counter].Length;i++){
				if(allPlatforms[counter][i]!=string.Empty && allPlatforms[counter][i] != " "){
					
					if(( i == allPlatforms[counter].Length-1)){
						sector = Instantiate(collectibleCube[(Convert.ToInt32(allPlatforms[counter][i]))-1]) as Transform;
						
						//adding some randomness
						float rand = UnityEngine.Random.Range(0,40);
						
						// Range(0,40) here gives freeze 10 of 40 values, boost 9 and Grimbackward
						// 21.
						if(rand<10){
							sector.renderer.material = freezeCollectibleTexture;
							sector.gameObject.AddComponent<vibratingCollectible>();
							sector.tag = "freeze";
						}
						else if(rand>30){
							sector.renderer.material = boostCollectibleTexture;
							sector.tag = "boost";
						}
                        else
                        {
                            sector.renderer.material = GrimeBackwardCollectibleTexture;
                            sector.gameObject.AddComponent<collectibleBackwardAnimation>();
                            sector.tag = "Grimbackward";
                        }

                        sector.gameObject.AddComponent<Collectible>();
						sector.collider.isTrigger = true;
						sector.name = "sector["+counter+"]("+allPlatforms[counter][i]+")";
						sector.parent=transform;
					}
					else if(i <= Convert.ToInt32(allPlatforms[counter][0])){
						sector = Instantiate(sectors[(Convert.ToInt32(allPlatforms[counter][i]))-1], new Vector3 (0,0,0),Quaternion.Euler(260-diff,90,90)) as Transform;
						sector.name = "sector["+counter+"]("+allPlatforms[counter][i]+")";
						sector.parent=transform;
						number++;
					}
					else{
						sector = Instantiate(sectors[(Convert.ToInt32(allPlatforms[counter][i]))-1], new Vector3 (0,0,0),Quaternion.Euler(260-diff,90,90)) as Transform;
						sector.renderer.material.color = Color.red;
						sector.gameObject.AddComponent<Hazard>();
						sector.collider.isTrigger = true;
						sector.tag = "hazard";
						sector.name = "sector["+counter+"]("+allPlatforms[counter][i]+")";
						sector.parent=transform;
					}
				}
			}	
			//Removing conflicting hazards			
			if(counter < 36) counter += lines;
			if(counter > 35){
						for(int i=1; i < allPlatforms[counter-36].Length;i++){
							
							if(transform.Find("sector["+(counter-36)+"]("+allPlatforms[counter-36][i]+")") != null){
								DestroyImmediate (transform.Find("sector["+(counter-36)+"]("+allPlatforms[counter-36][i]+")").gameObject);
							}
					}
			}
			// Moves on to the row that the next right step will spawn.
			counter ++;
		}	
		if (rotateWorld.isLeft){


			// Turning left steps back one row, respawns row counter-36 behind, and destroys row
			// counter, both taken within the ring of rows.
			counter --;
			while(counter < 36) counter += lines;
			
			
			// Read before lastRotation is snapped at the end of this block.
			var diff2 = transform.rotation.eulerAngles.z-lastRotation.eulerAngles.z;
			
			// Continuing lines = 40: counter 41 becomes 40, so row 4 is respawned here and row 0
			// is removed below, undoing the last right step.
			for(int i = 1; i < allPlatforms[counter-36].Length;i++){
				if(allPlatforms[counter-36][i]!=string.Empty && allPlatforms[counter-36][i] != " "){
					
					if((i == allPlatforms[counter-36].Length-1)){


						sector = Instantiate(collectibleCube[(Convert.ToInt32(allPlatforms[counter-36][i]))-1]) as Transform;
						
						//adding some randomness
						float rand = UnityEngine.Random.Range(0,40);
						
						if(rand<10){
							sector.renderer.material = freezeCollectibleTexture;
							sector.gameObject.AddComponent<vibratingCollectible>();
							sector.tag = "freeze";
						}
						else if(rand>30){
							sector.renderer.material = boostCollectibleTexture;
							sector.tag = "boost";
						}
                        else
                        {
                            sector.renderer.material = GrimeBackwardCollectibleTexture;
                            sector.gameObject.AddComponent<collectibleBackwardAnimation>();
                            sector.tag = "Grimbackward";
                        }

                        sector.gameObject.AddComponent<Collectible>();
						sector.collider.isTrigger = true;
						sector.name = "sector["+(counter-36)+"]("+allPlatforms[counter-36][i]+")";
						sector.parent=transform;
					}
					else if(i <= Convert.ToInt32(allPlatforms[counter-36][0])){
						sector = Instantiate(sectors[(Convert.ToInt32(allPlatforms[counter-36][i]))-1], new Vector3 (0,0,0),Quaternion.Euler(270-diff2,90,90)) as Transform;
						sector.name = "sector["+(counter-36)+"]("+allPlatforms[counter-36][i]+")";
						sector.parent=transform;
					}
					else{
						sector = Instantiate(sectors[(Convert.ToInt32(allPlatforms[counter-36][i]))-1], new Vector3 (0,0,0),Quaternion.Euler(270-diff2,90,90)) as Transform;
						sector.renderer.material.color = Color.red;
						sector.gameObject.AddComponent<Hazard>();
						sector.collider.isTrigger = true;
						sector.tag = "hazard";
						sector.name = "sector["+(counter-36)+"]("+allPlatforms[counter-36][i]+")";
						sector.parent=transform;
					}
				}	
			}	
			
			counter %= lines;
			for(int i=1; i < allPlatforms[counter].Length;i++){
				
				// Find runs once per slot, so each repeated id in a row removes one matching
				// child; DestroyImmediate lets the next Find see the remaining one.
				if(transform.Find("sector["+counter+"]("+allPlatforms[counter][i]+")") != null){
					DestroyImmediate (transform.Find("sector["+counter+"]("+allPlatforms[counter][i]+")").gameObject);
				}
			}
			
			// One 10-degree step below the ceiling used on right turns; z = 23.5 gives 20.
			lastRotation.eulerAngles = new Vector3(0,0,(float)((-1+Math.Ceiling(transform.rotation.eulerAngles.z/10))*10));
			}
	
		}
    }
}
