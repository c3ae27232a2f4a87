// Stand-in for the engine's physics, kept plain: box and wheel colliders, ray and line casts against
// world boxes, and a rigid body that drives on the ground plane from its wheels' torque and steering.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		internal override void CopyFrom(Component source, Func<object, object> remap)
		{
			enabled = ((Collider)source).enabled;
			isTrigger = ((Collider)source).isTrigger;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
		public override Bounds bounds
		{
			get
			{
				Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = -min;
				for (int i = 0; i < 8; i++)
				{
					Vector3 corner = center + Vector3.Scale(size / 2, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
					Vector3 p = transform.TransformPoint(corner);
					min = Vector3.Min(min, p);
					max = Vector3.Max(max, p);
				}
				return Bounds.FromMinMax(min, max);
			}
		}
		internal override void CopyFrom(Component source, Func<object, object> remap)
		{
			base.CopyFrom(source, remap);
			center = ((BoxCollider)source).center;
			size = ((BoxCollider)source).size;
		}
	}

	public class WheelCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.3f;
		public float suspensionDistance = 0.1f;
		public float motorTorque;
		public float steerAngle;
		public float rpm { get; internal set; }
		internal override void CopyFrom(Component source, Func<object, object> remap)
		{
			base.CopyFrom(source, remap);
			WheelCollider w = (WheelCollider)source;
			center = w.center;
			radius = w.radius;
			suspensionDistance = w.suspensionDistance;
		}
	}

	public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float drag;
		public float angularDrag = 0.05f;
		public Vector3 centerOfMass;
		public RigidbodyInterpolation interpolation;
		/// <summary>
		/// Unlike Unity, the torque goes straight into angular velocity with no mass, inertia or
		/// force mode; only the fixed time step scales it.
		/// </summary>
		public void AddRelativeTorque(Vector3 torque) { angularVelocity += transform.rotation * torque * Time.fixedDeltaTime; }

		// Torque of the driving wheels pushes along the body's forward, steered wheels turn it about y.
		internal void Step(float dt)
		{
			// Unlike Unity's solver, this stub has no gravity, mass, suspension or contact
			// response: the body moves along its forward at a speed from summed wheel torque and
			// drag.
			WheelCollider[] wheels = gameObject.GetComponentsInChildren<WheelCollider>();
			float torque = 0, steer = 0;
			foreach (WheelCollider w in wheels)
			{
				torque += w.motorTorque;
				if (Math.Abs(w.steerAngle) > Math.Abs(steer)) steer = w.steerAngle;
			}
			Vector3 forward = transform.forward;
			float speed = Vector3.Dot(velocity, forward);
			speed += torque * 0.15f * dt;
			speed -= speed * (1 + drag) * dt;
			angularVelocity = angularVelocity / (1 + angularDrag * dt);
			float yaw = steer * speed * 0.5f * dt + angularVelocity.y * Mathf.Rad2Deg * dt;
			transform.rotation = Quaternion.Euler(0, yaw, 0) * transform.rotation;
			velocity = transform.forward * speed;
			transform.position += velocity * dt;
			foreach (WheelCollider w in wheels) w.rpm = speed / (2 * Mathf.PI * w.radius) * 60;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public static class LayerMask
	{
		/// <summary>
		/// Only these three names are known, at fixed numbers; Unity reads layers from the project
		/// settings, so other names give -1 here even where Unity defines them.
		/// </summary>
		public static int NameToLayer(string name)
		{
			switch (name)
			{
				case "Default": return 0;
				case "Buttons": return 8;
				case "Road": return 9;
				default: return -1;
			}
		}
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~4;
		internal static HashSet<KeyValuePair<Collider, Collider>> contacts = new HashSet<KeyValuePair<Collider, Collider>>();

		static IEnumerable<Collider> Colliders()
		{
			return Host.All<Collider>().Where(c => c.enabled && !(c is WheelCollider));
		}

		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
		{
			hit = new RaycastHit();
			float best = float.MaxValue;
			foreach (Collider c in Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				// Rays are tested against the collider's world-aligned bounds, not its rotated
				// shape as in Unity.
				Bounds b = c.bounds;
				if (b.Contains(ray.origin)) continue;
				float d = b.Cast(ray);
				if (d < 0 || d > maxDistance || d >= best) continue;
				best = d;
				hit = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) };
			}
			return hit.collider != null;
		}
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) { return Raycast(ray, out hit, maxDistance, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			return Raycast(new Ray(origin, direction), out hit, maxDistance, DefaultRaycastLayers);
		}
		public static bool Linecast(Vector3 start, Vector3 end)
		{
			RaycastHit hit;
			return Raycast(new Ray(start, end - start), out hit, Vector3.Distance(start, end), DefaultRaycastLayers);
		}

		// Moves the bodies, then sends trigger and collision messages for the boxes that touch.
		internal static void Step(float dt)
		{
			List<Rigidbody> bodies = Host.All<Rigidbody>().ToList();
			foreach (Rigidbody body in bodies) body.Step(dt);
			List<Collider> all = Colliders().ToList();
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			foreach (Rigidbody body in bodies)
				foreach (Collider own in all.Where(c => c.transform.IsChildOf(body.transform)))
					foreach (Collider other in all)
					{
						if (other.transform.IsChildOf(body.transform) || !own.bounds.Intersects(other.bounds)) continue;
						KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(own, other);
						now.Add(pair);
						bool first = !contacts.Contains(pair);
						if (own.isTrigger || other.isTrigger)
						{
							string message = first ? "OnTriggerEnter" : "OnTriggerStay";
							Host.SendToObject(own.gameObject, message, other);
							Host.SendToObject(other.gameObject, message, own);
						}
						else
						{
							string message = first ? "OnCollisionEnter" : "OnCollisionStay";
							Host.SendToObject(own.gameObject, message, new Collision { collider = other });
							Host.SendToObject(other.gameObject, message, new Collision { collider = own });
						}
					}
			// Only trigger exits are sent here; Unity also sends OnCollisionExit when solid
			// contacts end, which this stub never does.
			foreach (KeyValuePair<Collider, Collider> gone in contacts)
				if (!now.Contains(gone) && gone.Key && gone.Value && gone.Key.gameObject.activeInHierarchy && gone.Value.gameObject.activeInHierarchy
					&& (gone.Key.isTrigger || gone.Value.isTrigger))
				{
					Host.SendToObject(gone.Key.gameObject, "OnTriggerExit", gone.Value);
					Host.SendToObject(gone.Value.gameObject, "OnTriggerExit", gone.Key);
				}
			contacts = now;
		}
	}
}
