/*
 * Highlights the shop item that is in front of the viewer. Each frame, Update finds the child of
 * shopMain.nowObj whose z is between -1.5 and 1.5. It passes that child's 1-based number, or -1
 * when none is there, to a handler chosen by the panel's name. makeItemBigger scales the item by
 * 1.25 and swaps in its highlighted material, and it restores both on -1. storeFunction scales by
 * 1.2 and later restores the scale it saved. The material arrays are indexed by child position, so
 * each array needs an entry for every child of its panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class just_collide : MonoBehaviour {

	public Material[] UPMateral = new Material[4];
	public Material[] UPMateralMain = new Material[4];
	public Material[] SingleMat = new Material[2];
	public Material[] singleMain = new Material[2];
	public Material[] backMat = new Material[3];
	public Material[] backMain = new Material[3];
	private Vector3 collisionerScale;
	private static int outsideCount;
	private Material thisMat;
	private Vector3 mainScale;
	public static int witchItem;
	private int enlargedIndex;
	private Vector3 storeScale;
	private int enlargedStoreIndex;
	private static Dictionary<string,int> ca;

	
	// Use this for initialization
	public void Start () {
		enlargedStoreIndex = -1;
		outsideCount = 0;
		mainScale = shopMain.nowObj.GetChild (1).localScale;
	
	}
	
	// Update is called once per frame
	private void Update () {
		outsideCount = 0;
		for (int a = 0 ; a < shopMain.nowObj.childCount ; a++) {
			if(shopMain.nowObj.GetChild (a).position.z >= -1.5f && shopMain.nowObj.GetChild (a).position.z <= 1.5f){
				// When several children are in the window, the last one wins.
				witchItem = a + 1;
				continue;
			}
			outsideCount++;
		}
		// This also holds for a panel with no children, which then yields -1.
		if (outsideCount == shopMain.nowObj.childCount)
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
			// The scale test keeps an item that is already enlarged from growing again every
			// frame.
			if(shopMain.nowObj.GetChild (number).localScale == mainScale){
				enlargedIndex = number;
				shopMain.nowObj.GetChild (number).localScale = mainScale * 1.25f;
				shopMain.nowObj.GetChild (number).renderer.material = active[number];
			}
		}
		if (number == -1) {
			shopMain.nowObj.GetChild (enlargedIndex).localScale = mainScale;
			shopMain.nowObj.GetChild (enlargedIndex).renderer.material = deactive[enlargedIndex];
		}
	}
	private void storeFunction(int number){
		if (number != -1) {
			number -= 1;
			// The -1 sentinel in enlargedStoreIndex marks that nothing is enlarged, so the restore
			// below runs only once.
			if(enlargedStoreIndex != number){
				enlargedStoreIndex = number;
				storeScale = shopMain.nowObj.GetChild (number).localScale;
				shopMain.nowObj.GetChild (number).localScale = storeScale * 1.2f;
			}
		}
		if(number == -1 && enlargedStoreIndex != -1){
				shopMain.nowObj.GetChild (enlargedStoreIndex).localScale = storeScale;
				enlargedStoreIndex = -1;
		}
	}
}
