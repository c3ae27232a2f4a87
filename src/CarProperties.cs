/*
 * Plain data component holding a target, watch point, distance, height and damping.
 */
using UnityEngine;

public class CarProperties : MonoBehaviour {
	public Transform target;
	public Transform watchPoint;
	public float distance;
	public float height;
	public float damping;
}
