using UnityEngine;

/// <summary>
/// While enabled, steps the pickup's texture through the frames of its sheet by texture offset.
/// </summary>
public class collectibleBackwardAnimation : MonoBehaviour {

	public int columns = 3;
	public int rows = 2;
	public float framesPerSecond = 10;
	private int index;
	private float frameTime;

	void Update () {
		if (Time.time - frameTime < 1.0f / framesPerSecond)
			return;
		frameTime = Time.time;
		index++;
		if (index >= columns * rows)
			index = 0;
		renderer.material.mainTextureScale = new Vector2(1.0f / columns, 1.0f / rows);
		renderer.material.mainTextureOffset = new Vector2((float)(index % columns) / columns, (float)(index / columns) / rows);
	}
}
