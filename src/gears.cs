using UnityEngine;

/// <summary>
/// Spins about the local Y axis, negated, at speed degrees per second; a negative speed reverses
/// the turn.
/// </summary>
public class gears : MonoBehaviour {
	
	public int speed;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate (-1f*Vector3.up * Time.deltaTime * speed);
	}
}
