using UnityEngine;

/// <summary>
/// Holds a runner reference and nothing else; there is no per-frame behaviour.
/// </summary>
public class coverController : MonoBehaviour {

    public Transform lady;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
