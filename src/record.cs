/*
 * Keeps a four-entry high-score table in save.txt. Start reads the file into parallel name and
 * score arrays, sorts them highest first and shows them. It then inserts this run's score and
 * rewrites the file, so the screen shows the table as it stood before the run.
 */
using UnityEngine;
using System;
using System.IO;

public class record : MonoBehaviour
{

	public GUIText[] txtrecords;
	public GUIText urRecord;

	public string[] records;
	private string words;

	public string[] names = new string[4];
	public float[] score = new float[4];

	void Start ()
	{
		urRecord.text = getName.playerName + "  :  " + rotateWorld.record;
		StreamReader read = new StreamReader (File.Open ("save.txt", FileMode.OpenOrCreate));
		using (read) {
				
				// Joins the four lines with ':' and no trailing separator. Each line is already
				// "name : score", so the split gives eight fields. A missing line (no file yet, or a
				// short one) counts as an empty name with 0.
				for (int i = 0; i < 4; i++) {
						
						if (i == 3)
								words += read.ReadLine () ?? " : 0";
						else
								words += (read.ReadLine () ?? " : 0") + ":";
				
				}
				Debug.Log (words);
		}
		records = words.Split (':');
		
		// Even fields are names and odd fields are scores, so field i fills slot i / 2.
		for (int i = 0; i < records.Length; i++) {
			if (i % 2 == 0) {
				names [i / 2] = records [i].Trim();
			} else {
					score [i / 2] = (float)Convert.ToDouble (records [i]);
				}
		}
		
		sort ();
		txtrecords [0].text = names [0] + " : " + score [0];
		txtrecords [1].text = names [1] + " : " + score [1];
		txtrecords [2].text = names [2] + " : " + score [2];
		txtrecords [3].text = names [3] + " : " + score [3];

			
		// File.Create truncates save.txt, so the four lines written below replace the whole table.
		StreamWriter write = new StreamWriter (System.IO.File.Create ("save.txt"));
		using (write) {
				float newScore = rotateWorld.record;
				bool done = false;
				// Because the table is sorted, the first slot the new score strictly beats is its
				// place. With 50, 40, 30, 20 and a new 35, slot 2 takes 35, 30 and 20 shift down,
				// and 20 drops out. A tie keeps the older entry.
				for (int i = 0; i < score.Length && !done; i++) {
						if (newScore > score [i]) {
								done = true;
								float shiftedScore = score [i];
								string shiftedName = names [i];
								names [i] = getName.playerName;
								score [i] = newScore;
								for (int j = i + 1; j < score.Length; j++) {
										float nextScore = score [j];
										string nextName = names [j];
										names [j] = shiftedName;
										score [j] = shiftedScore;
										shiftedScore = nextScore;
										shiftedName = nextName;
								}
						}
				}
				
				write.WriteLine (names [0] + " : " + score [0]);
				write.WriteLine (names [1] + " : " + score [1]);
				write.WriteLine (names [2] + " : " + score [2]);
				write.WriteLine (names [3] + " : " + score [3]);
				write.Flush();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{		
		if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.Escape) || Input.touchCount > 1) {
				Application.LoadLevel (0);
		}
		
	}

	/// <summary>
	/// Sorts scores in descending order and moves each name with its score. Any later, larger score
	/// is swapped into slot i, so 10, 30, 20 becomes 30, 10, 20 and then 30, 20, 10.
	/// </summary>
	void sort ()
	{
		for (int i = 0; i < score.Length; i++) {
				float best = score [i];
				string name = names [i];
				for (int j = i + 1; j < score.Length; j++) {
						if (best < score [j]) {
								score [i] = score [j];
								names [i] = names [j];
								score [j] = best;
								names [j] = name;
								best = score [i];
								name = names [i];					
						}
				}
		}
	}
	

}
