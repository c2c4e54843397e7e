using UnityEngine;

/// <summary>
/// Keeps a static field of its own type; Start and Update do nothing.
/// </summary>
public class Fade : MonoBehaviour {
	static Fade use;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
