/*
 * Writes the level layout laid out in the scene to a text file when this object is clicked. It
 * walks 36 root objects named 0D to 35D, each with children named 1 to 12, and writes one line per
 * block listing the visible cells grouped by tag.
 */
using System.IO;
using UnityEngine;

public class SaveInLevelGenerate : MonoBehaviour
{
	public int pageNumber;
    public string fileName;
	// Use this for initialization
	void Start ()
    {

    }
    void Update()
    {

    }
	
	/// <summary>
	/// Each line has the form index-plain-hazard-collectible-item, where each field lists, comma
	/// separated, the names of cells with an enabled renderer and that tag, and may be empty. On
	/// page 2, block 0 with plain cells 1 and 3 and a collectible at 7 writes "36-1,3--7-". The
	/// file at fileName is overwritten, and every block and cell must exist for the writes to
	/// succeed.
	/// </summary>
	void OnMouseDown() 
    {
            using (StreamWriter outputFile = new StreamWriter(fileName))
            {
                GameObject[] blocks = new GameObject[36];
                bool isComma = false;

                for (int j = 0; j < 36; j++)
                {
                    // Pages number from 1, offsetting the index by 36 per page; page 0 or below
                    // writes 0..35.
                    if (pageNumber >= 1)
                    {
                        outputFile.Write((pageNumber - 1) * 36 + j + "-");
                    }
                    else
                    {
                        outputFile.Write((j) + "-");
                    }
                    blocks[j] = GameObject.Find("" + j + "D");
                    for (int i = 1; i < 13; i++)
                    {
                        // The leading slash makes Find match from the scene root, so each block
                        // must be a root object.
                        GameObject cell = GameObject.Find("/" + blocks[j].name + "/" + (i));
                        if (cell.renderer.enabled && cell.tag == "Untagged")
                        {
                            if (isComma)
                                outputFile.Write(",");
                            outputFile.Write(cell.name);
                            isComma = true;
                        }
                    }
                    outputFile.Write("-");
                    isComma = false;
                    for (int i = 1; i < 13; i++)
                    {
                        GameObject cell = GameObject.Find("/" + blocks[j].name + "/" + (i));
                        if (cell.renderer.enabled && cell.tag == "hazard")
                        {
                            if (isComma)
                                outputFile.Write(",");
                            outputFile.Write(cell.name);
                            isComma = true;
                        }
                    }

                    outputFile.Write("-");
                    isComma = false;

                    for (int i = 1; i < 13; i++)
                    {
                        GameObject cell = GameObject.Find("/" + blocks[j].name + "/" + (i));
                        if (cell.renderer.enabled && cell.tag == "collectible")
                        {
                            if (isComma)
                                outputFile.Write(",");
                            outputFile.Write(cell.name);
                            isComma = true;
                        }
                    }

                    outputFile.Write("-");
                    isComma = false;

                    for (int i = 1; i < 13; i++)
                    {
                        GameObject cell = GameObject.Find("/" + blocks[j].name + "/" + (i));
                        if (cell.renderer.enabled && cell.tag == "Item")
                        {
                            if (isComma)
                                outputFile.Write(",");
                            outputFile.Write(cell.name);
                            isComma = true;
                        }
                    }
                    isComma = false;
                    // Skipping the last line break leaves exactly 36 lines with no trailing
                    // newline.
                    if (j != 35)
                    {
                        outputFile.WriteLine();
                    }
                }
            }
	}
}
