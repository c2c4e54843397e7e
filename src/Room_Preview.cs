using UnityEngine;

public class Room_Preview : MonoBehaviour {

	// Use this for initialization
	private void Start () {
	
	}
	
	// Update is called once per frame
	private void Update () {
		// Scaled by deltaTime, so the model turns 20 degrees per second regardless of frame rate.
		gameObject.transform.Rotate(Vector3.up * Time.deltaTime * 20);
	}
}
