/*
 * Builds a ring of platform sectors from rows in file.txt and keeps 25 rows of it while the world
 * rotates. Start parses the file into allPlatforms and instantiates rows 0 to 24 ten degrees
 * apart. For every ten degrees turned right, Update adds the row ahead and removes the one 25
 * behind, and it does the reverse when turned left. Each sector is named sector[row](prefab) so it
 * can be found and removed later. deadline rises 0.1 per row turned right and falls 0.1 per row
 * turned left and 1 per idle second; Grim is spawned whenever deadline is below 10.
 */
using System;
using System.IO;
using UnityEngine;

public class loadSectorByDegree : MonoBehaviour {

	public Transform[] sectors;
	public int lines;
	private float rotationAngle;
	private Quaternion lastRotation;
	private static string[][] allPlatforms = null;
	private int counter;
	private Transform sector;
	public GameObject GrimModel;
	private  float secondPass;
	private float lastSecond;
	public static float deadline;
	private bool rebuilt;

	void Start () {
		lastRotation = transform.rotation;
		allPlatforms = new string[lines][];

		using (StreamReader sr = new StreamReader("file.txt"))
		{
			while (sr.Peek() >= 0)
			{
				// Each line reads "index-n,n,...": the index must be below lines, and each n is a
				// 1-based index into sectors.
				string[] lineParts = sr.ReadLine().Split ('-');
				string[] prefabNumbers = lineParts[1].Split (',');

				int lineIndex = Convert.ToInt32 (lineParts[0]);
				allPlatforms[lineIndex] = new string[prefabNumbers.Length];

				for(int a = 0 ; a < prefabNumbers.Length ; a++){
					allPlatforms[lineIndex][a] = prefabNumbers[a];
				}
			}
		}
		counter = 0;
		while(counter < 25){
			//creating sectors when read from file.
			float rowAngle;
			// Rows 0 to 21 take angles 210 down to 0 and rows 22 to 24 take 350, 340 and 330, so
			// the 25 rows sit ten degrees apart.
			if (counter < 22)
				rowAngle = (210 - counter * 10);
			else
				rowAngle = (350 - (counter - 22)*10);
			for(int element = 0 ; element < allPlatforms[counter].Length; element++){
				// A blank entry leaves a gap in that row.
				if(allPlatforms[counter][element] != string.Empty && allPlatforms[counter][element] != " "){
					sector = Instantiate(sectors[Convert.ToInt32(allPlatforms[counter][element])-1], new Vector3(0,0,0) ,Quaternion.Euler(rowAngle,90,90)) as Transform;
					sector.name = "sector[" + counter + "]" + "(" + allPlatforms[counter][element] + ")";
					sector.parent = transform;
				}
			}
			counter ++;
		}
		lastSecond = System.DateTime.Now.Second;
	}

	void Update ()
	{
		if (CameraState.changState [0] && !rebuilt) {
			deadline = 0f;
			Debug.Log("In loadSector");
			// Start is run again to rebuild when the camera state changes, and deadline is reset
			// first; the rows already built make way.
			foreach (Transform old in transform) Destroy(old.gameObject);
			Start();
		}
		// Remembering the last state makes the rebuild run once when changState[0] becomes true,
		// not on every frame while it stays true.
		rebuilt = CameraState.changState [0];
		rotationAngle = Quaternion.Angle(lastRotation , transform.rotation);
		//create new sectors when rotation detected.
		if(rotationAngle > 10.0f){
			if(rotateWorld.isRight){
				float zRotationDiffrence = (transform.rotation.eulerAngles.z) - (lastRotation.eulerAngles.z);
				// Snapping to the next multiple of ten makes the next trigger measure from a row
				// boundary; z 23 gives 30.
				lastRotation.eulerAngles = new Vector3(0,0, (float)(Math.Ceiling(transform.rotation.eulerAngles.z/10.0f)) * 10.0f);
				counter %= lines;
				for(int element = 0 ; element < allPlatforms[counter].Length; element++){
					if(allPlatforms[counter][element] != string.Empty && allPlatforms[counter][element] != " "){
						sector= Instantiate(sectors[Convert.ToInt32(allPlatforms[counter][element]) - 1] , new Vector3(0,0,0) , Quaternion.Euler(320 - zRotationDiffrence,90,90)) as Transform;
						sector.name = "sector[" + counter + "]" + "(" + allPlatforms[counter][element] + ")";
						sector.parent = transform;
					}
				}
				// Keeps 25 rows alive by removing the row that is now 25 behind, round the file's rows.
				if(counter < 25) counter += lines;
				// With 40 lines and counter 0, counter becomes 40 and row 15 is removed, which is
				// 25 back counting round the file.
				if(counter > 24){
					for(int element = 0 ; element < allPlatforms[counter - 25].Length; element++){
						if(transform.Find("sector[" + (counter - 25) + "]" + "(" + allPlatforms[counter - 25][element] + ")") != null){
							DestroyImmediate(transform.Find("sector[" + (counter - 25) + "]" + "(" + allPlatforms[counter - 25][element] + ")").gameObject);
						}
					}
				}
				counter += 1;
				deadline += 0.1f;
				Debug.Log("deadline =" + deadline);
			}
			if(rotateWorld.isLeft){
				// Turning left steps back first, rebuilds the row 25 behind and removes the front
				// row, reversing the right step. Rows are counted round the rows of the file.
				counter -= 1;
				while(counter < 25) counter += lines;
				deadline -= 0.1f;
				Debug.Log("deadline =" + deadline);
				float zRotationDiffrence = (transform.rotation.eulerAngles.z) - (lastRotation.eulerAngles.z);
				// With 40 lines and counter 26, counter becomes 25, row 0 is rebuilt here and row
				// 25 is removed below.
				for(int element = 0 ; element < allPlatforms[counter - 25].Length; element++){
					if(allPlatforms[counter - 25][element] != string.Empty && allPlatforms[counter - 25][element] != " "){
						sector = Instantiate(sectors[Convert.ToInt32(allPlatforms[counter - 25][element]) - 1] , new Vector3(0,0,0) , Quaternion.Euler(220 - zRotationDiffrence,90,90)) as Transform;
						sector.name = "sector[" + (counter-25) + "]" + "(" + allPlatforms[counter - 25][element] + ")";
						sector.parent = transform;
					}
				}
				counter %= lines;
				for(int element = 0 ; element < allPlatforms[counter].Length; element ++){
					if(transform.Find("sector[" + (counter) + "]" + "(" + allPlatforms[counter][element] + ")")!= null){
						DestroyImmediate(transform.Find("sector[" + (counter) + "]" + "(" + allPlatforms[counter][element] + ")").gameObject);
					}
				}
				lastRotation.eulerAngles = new Vector3(0,0, (float)((-1+Math.Ceiling(transform.rotation.eulerAngles.z/10.0f)) * 10.0f));
			}
			lastSecond = System.DateTime.Now.Second;
		}
		//make Grim alive on deadline
		if(System.DateTime.Now.Second >= lastSecond){
			// Whole seconds since lastSecond, wrapping at the minute: lastSecond 58 and now 1
			// gives 3.
			secondPass = System.DateTime.Now.Second - lastSecond;
		}else{
			secondPass = (60 - lastSecond) + System.DateTime.Now.Second;
		}
		// Second is a whole number, so this takes one from deadline after at least one second
		// without turning.
		if(!rotateWorld.isLeft && !rotateWorld.isRight && secondPass > 0.5){
			Debug.Log("dealline " + deadline);
			deadline -= 1.0f;
			lastSecond = System.DateTime.Now.Second;
		}
		if(deadline < 10.0f){
			// The name set below lets this lookup find the spawned model, so it is not spawned
			// again while it exists.
			if(GameObject.Find("Grim") == null){
				GameObject grimAlive = Instantiate(GrimModel , new Vector3(0,0,0) , Quaternion.Euler(0,0,330)) as GameObject;
				grimAlive.name = "Grim";
			}
		}

	}
}
