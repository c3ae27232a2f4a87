using UnityEngine;

public class MC_AutoRotate : MonoBehaviour {
	
	public Vector3 rotation;
	
	// Update is called once per frame
	void Update () {
		// Each component is degrees per second; (0, 90, 0) gives a quarter turn every second.
		transform.Rotate(rotation * Time.deltaTime);
	}
}
