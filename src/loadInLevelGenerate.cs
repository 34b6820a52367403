/*
 * Holds platform rows, a material and a file name; its Start and Update are empty.
 */
using UnityEngine;

public class loadInLevelGenerate : MonoBehaviour
{
	private static string[][] allPlatforms;
	private int counter;
	private Transform sector;
	public Material materi;
	public string fileName;
	
	
	// Use this for initialization
	void Start ()
	{

	}
	
	void Update ()
	{

	}
}
