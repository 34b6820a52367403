using UnityEngine;

/// <summary>
/// Shakes the object a little about its place each frame.
/// </summary>
public class vibratingCollectible : MonoBehaviour {

	public float amount = 0.03f;
	private Vector3 basePosition;

	void Start () {
		basePosition = transform.localPosition;
	}

	void Update () {
		transform.localPosition = basePosition + new Vector3(Random.Range(-amount, amount), Random.Range(-amount, amount), 0);
	}
}
