using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Enlarges the shop item that sits near z = 0 and gives it the highlighted material.
/// </summary>
public class just_collide : MonoBehaviour {

	public Material[] UPMateral = new Material[4];
	public Material[] UPMateralMain = new Material[4];
	public Material[] SingleMat = new Material[2];
	public Material[] singleMain = new Material[2];
	public Material[] backMat = new Material[3];
	public Material[] backMain = new Material[3];
	private Vector3 collisionerScale;
	private static int counter;
	private Material thisMat;
	private Vector3 mainScale;
	public static int witchItem;
	private int mynumber;
	private Vector3 storeScale;
	private int strN;
	private static Dictionary<string,int> ca;

	
	// Use this for initialization
	public void Start () {
		strN = -1;
		counter = 0;
		mainScale = shopMain.nowObj.GetChild (1).localScale;
	
	}
	
	// Update is called once per frame
	private void Update () {
		counter = 0;
		// The last child inside the z band from -1.5 to 1.5 wins; witchItem is one-based so that
		// -1 can mean none.
		for (int a = 0 ; a < shopMain.nowObj.childCount ; a++) {
			if(shopMain.nowObj.GetChild (a).position.z >= -1.5f && shopMain.nowObj.GetChild (a).position.z <= 1.5f){
				witchItem = a + 1;
				continue;
			}
			counter++;
		}
		// Every child was outside the band, so nothing is in focus.
		if (counter == shopMain.nowObj.childCount)
			witchItem = -1;

		switch (shopMain.nowObj.name) {
		case "Ups(Clone)":
			makeItemBigger(witchItem , UPMateral , UPMateralMain);
			break;
		case "Store(Clone)":
			storeFunction(witchItem);
			break;
		case "SingleUses(Clone)":
			makeItemBigger(witchItem , SingleMat , singleMain);
			break;
		case "BackGrounds(Clone)":
			makeItemBigger(witchItem , backMat , backMain);
			break;
		}
	}

	private void makeItemBigger(int number , Material[] active , Material[] deactive){
		if (number != -1) {
			number -= 1;
			// Only an item still at its base scale is enlarged, so repeated frames do not keep
			// growing it.
			if(shopMain.nowObj.GetChild (number).localScale == mainScale){
				mynumber = number;
				shopMain.nowObj.GetChild (number).localScale = mainScale * 1.25f;
				shopMain.nowObj.GetChild (number).renderer.material = active[number];
			}
		}
		// After decrementing, a number of -1 can only come from the no-focus case; the last
		// enlarged item is then restored.
		if (number == -1) {
			shopMain.nowObj.GetChild (mynumber).localScale = mainScale;
			shopMain.nowObj.GetChild (mynumber).renderer.material = deactive[mynumber];
		}
	}
	/// <summary>
	/// Store items have their own scales, so the item's original scale is stored and restored
	/// instead of mainScale.
	/// </summary>
	private void storeFunction(int number){
		if (number != -1) {
			number -= 1;
			// Scale only when focus moves to a new item, otherwise the item would grow every
			// frame.
			if(strN != number){
				strN = number;
				storeScale = shopMain.nowObj.GetChild (number).localScale;
				shopMain.nowObj.GetChild (number).localScale = storeScale * 1.2f;
			}
		}
		if(number == -1 && strN != -1){
				shopMain.nowObj.GetChild (strN).localScale = storeScale;
				strN = -1;
		}
	}
}
