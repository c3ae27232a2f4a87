/*
 * Serializable per-wheel data: collider, graphics transform, traction and fixed flags, rotation.
 */
using UnityEngine;

[System.Serializable]
public class Wheel {
	public WheelCollider collider;
	public Transform graphics;
	public bool hasTraction;
	public bool isFixed;
	
	internal float rotation;
}
