/*
 * Animates a sprite sheet on this object's material by moving its texture offset. It switches
 * between a walking loop, a backward loop, an idle frame and a frozen frame according to flags on
 * Grim. Update does anything only while the pause menu is closed and appScene is 0. Each frame it
 * sets the grid size, material, position and scale for the current mode, and it starts
 * updateTiling, which may advance one cell. Start must run first so the base material, scale and
 * position exist to restore.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine; 

public class grim_animation : MonoBehaviour {

	public int columns;   
	public int rows;
	public float framesPerSecond = 3;
	public Transform PlaneTouch;
	private int counter;
	private int index;                  
	/// <summary>
	/// Cells of a 3-column, 4-row sheet in playing order, numbered along rows with row 0 at offset
	/// y 0; cells 9 to 11 form the top row.
	/// </summary>
	private int[] walkingFrames = new[]{9,10,11,6,7,8,3,4,5};
	private int[] backwardFrames = new[]{3,4,5,0,1,2};
	public Material backwardAnimation;
	public Material main;
	public Material Magic_Grim;
	private Material baseMater;
	private Vector3 baseScale;
	private Vector3 basePosition;

	public void Start()
	{
		index = 0;
		counter = 0;
		var size = new Vector2 (1.0f/columns, 1.0f/rows);          
		renderer.sharedMaterial.SetTextureScale ("_MainTex", size);
		renderer.sharedMaterial.SetTextureOffset ("_MainTex", new Vector2(0f,0.75f));
		baseMater = renderer.material;
		baseScale = transform.localScale;
		basePosition = transform.localPosition;
	}

	private IEnumerator updateTiling() {
		
		if (Grim.backward) {
			Vector2 offset = new Vector2();
			// counter and index are shared by both loops, and index advances only on every sixth
			// call, so each cell is held for six calls.
			if (counter < 5)
				counter += 1;
			else {
				counter = 0;
				index += 1;
			}
			// This range check also pulls back an index left over from the longer walking loop
			// when the mode switches to backward.
			if (index >= 6)
				index = 0;
		
			// x is the fractional part of cell/columns and y is the cell's row over rows plus
			// 0.001; cell 4 with 3 columns and 2 rows gives x = 1.333 - 1 = 0.333 and y = 0.501.
			offset = new Vector2 ((float)backwardFrames [index] / (float)columns - (backwardFrames [index] / columns), (float) (backwardFrames [index] / columns) / (float)rows + 0.001f);
			renderer.sharedMaterial.SetTextureOffset ("_MainTex", offset);
			// The scale is set again because Update changes rows between 4 and 2 when the mode
			// changes.
			var size = new Vector2 (1.0f / columns, 1.0f / rows);
			renderer.sharedMaterial.SetTextureScale ("_MainTex", size); 
			yield return new WaitForSeconds(1.0f / framesPerSecond);
		} else {
			Vector2 offset = new Vector2();           
			if (counter < 5)
				counter += 1;
			else {
				counter = 0;
				index += 1;
			}
			if (index > 8)
				index = 0;
			
			offset = new Vector2 ((float)walkingFrames [index] / (float)columns - (walkingFrames [index] / columns), (float) (walkingFrames [index] / columns) / (float)rows +0.001f);
			renderer.sharedMaterial.SetTextureOffset ("_MainTex", offset);
			var size = new Vector2 (1.0f / columns, 1.0f / rows);
			renderer.sharedMaterial.SetTextureScale ("_MainTex", size); 
			yield return new WaitForSeconds(1.0f / framesPerSecond);
		}
	}

	private void Update()
	{
		if (!rotateWorld.pause_menu && CameraState.appScene == 0) {
			if (Grim.magic) {
				StopCoroutine ("updateTiling");
				// Clearing magic makes this branch run once for each time the flag is set.
				Grim.magic = false;
				PlaneTouch.renderer.enabled = false; 
			} else if (!Grim.Freeze && !Grim.backward) {
				columns = 3;   
				rows = 4;
				PlaneTouch.renderer.enabled = true;
				renderer.material = baseMater;
				transform.localPosition = basePosition;
				transform.localScale = baseScale;
				if (Grim.animStart) {
					StartCoroutine ("updateTiling");
				} else {
					// The idle still frame is cell 9's offset, the same y the walking loop gives
					// the top row.
					renderer.sharedMaterial.SetTextureOffset ("_MainTex", new Vector2 (0f, 0.751f));
				}
			}
			if (Grim.Freeze) {
				renderer.material = baseMater;
				transform.localPosition = basePosition;
				transform.localScale = baseScale;
				PlaneTouch.renderer.enabled = false;
				Vector2 offset = new Vector2 (0f, 0f);
				renderer.sharedMaterial.SetTextureOffset ("_MainTex", offset);
			} else if (Grim.backward) {
				columns = 3;   
				rows = 2;
				renderer.material = backwardAnimation;
				StartCoroutine ("updateTiling");
				transform.localScale = new Vector3 (3.6624f, 1.35f, 1f);
				transform.localPosition = new Vector3 (3.5f, transform.localPosition.y, transform.localPosition.z);
			}
		}
	}
}
