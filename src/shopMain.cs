using UnityEngine;

/// <summary>
/// The shop's buttons, acting by object name: a tab name opens that tab, next and previous move
/// the tab's items one place along z at moveSpeed, back returns to the start menu. The open tab
/// is a clone of one of the tab prefabs; its items sit in a row at z = 0, itemSpacing,
/// 2 * itemSpacing, ... and the one within z -1.5..1.5 is in focus. With itemSpacing over 3 a
/// move passes a moment with none in focus, when just_collide puts the last one back.
/// </summary>
public class shopMain : MonoBehaviour {

	public static Transform nowObj;
	public Transform Ups;
	public Transform Store;
	public Transform SingleUses;
	public Transform BackGrounds;
	public Transform Sound;
	public float itemSpacing = 4;
	public float moveSpeed = 20;
	float toMove;
	Transform movedTab;

	void Awake () {
		// The first tab is opened here so just_collide.Start finds it.
		if (nowObj == null)
			open(Ups);
	}

	void OnMouseDown () {
		if (transform.name == "Ups")
			open(Ups);
		else if (transform.name == "Store")
			open(Store);
		else if (transform.name == "SingleUses")
			open(SingleUses);
		else if (transform.name == "BackGrounds")
			open(BackGrounds);
		else if (transform.name == "Sound")
			open(Sound);
		else if (transform.name == "next")
			toMove -= itemSpacing;
		else if (transform.name == "previous")
			toMove += itemSpacing;
		else if (transform.name == "back")
			CameraState.appScene = -1;
	}

	void Update () {
		// A move that next or previous left pending is dropped when another tab opens.
		if (movedTab != nowObj) { movedTab = nowObj; toMove = 0; }
		if (toMove == 0)
			return;
		float step = Mathf.Clamp(toMove, -moveSpeed * Time.deltaTime, moveSpeed * Time.deltaTime);
		toMove -= step;
		move(step);
	}

	void open (Transform tab) {
		if (nowObj != null)
			Destroy(nowObj.gameObject);
		nowObj = (Transform)Instantiate(tab);
		nowObj.parent = transform.root;
		// just_collide starts over on the new tab, or it would keep the old tab's store item.
		FindObjectOfType<just_collide>().Start();
	}

	/// <summary>
	/// Moves every item by step; the one falling off one end of the row wraps to the other end.
	/// </summary>
	void move (float step) {
		float length = nowObj.childCount * itemSpacing;
		for (int i = 0; i < nowObj.childCount; i++) {
			Transform item = nowObj.GetChild(i);
			float z = item.localPosition.z + step;
			if (z < -itemSpacing / 2)
				z += length;
			else if (z > length - itemSpacing / 2)
				z -= length;
			item.localPosition = new Vector3(item.localPosition.x, item.localPosition.y, z);
		}
	}
}
