using UnityEngine;

public class SwarmCenter : MonoBehaviour {
	
	public float speed;
	
	// Use this for initialization
	void Start () {
		// Random starting heading so separate swarm centres do not circle in step.
		transform.Rotate(new Vector3(0, Random.Range(0f, 360f), 0));
	}
	
	// Update is called once per frame
	void Update () {
		// speed is degrees per second about the local Y axis.
		transform.Rotate(new Vector3(0, speed * Time.deltaTime, 0));
	}
}
