// Stand-in for the Unity engine (not Unity's code): 2D physics. Nothing is simulated: bodies, joints,
// materials and colliders keep what the code sets, poses, velocities and contacts come from the host,
// and Physics2D.Raycast really casts against polygon colliders' edges.
using System;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public float mass = 1;
		public Vector2 velocity;
		public Vector2 centerOfMass;
		public float angularDrag = 0.05f;
		Vector2 addedForce;
		float addedTorque;

		/// <summary>The force added since the last physics step, for the host to show.</summary>
		public Vector2 force
		{
			get { return addedForce; }
		}

		/// <summary>The torque added since the last physics step, for the host to show.</summary>
		public float torque
		{
			get { return addedTorque; }
		}

		public void AddForce(Vector2 f)
		{
			addedForce += f;
		}

		public void AddTorque(float t)
		{
			addedTorque += t;
		}

		internal void Step()
		{
			addedForce = new Vector2(0, 0);
			addedTorque = 0;
		}
	}

	public class PhysicsMaterial2D : Object
	{
		public float friction = 0.4f;
		public float bounciness;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public PhysicsMaterial2D sharedMaterial;
	}

	public class CircleCollider2D : Collider2D
	{
	}

	public class PolygonCollider2D : Collider2D
	{
		public Vector2[] points = new Vector2[0];
	}

	public class Collision2D
	{
		public Collider2D collider;
	}

	public struct JointSuspension2D
	{
		public float dampingRatio;
		public float frequency;
	}

	public struct JointMotor2D
	{
		public float motorSpeed;
		public float maxMotorTorque;
	}

	public class Joint2D : Behaviour
	{
		public Rigidbody2D connectedBody;
	}

	public class WheelJoint2D : Joint2D
	{
		public JointSuspension2D suspension;
		public JointMotor2D motor;
		public bool useMotor;
	}

	public class DistanceJoint2D : Joint2D
	{
		public Vector2 anchor;
		public Vector2 connectedAnchor;
		public float distance = 1;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point;
		public float distance;
	}

	public static class Physics2D
	{
		/// <summary>The nearest crossing of the ray with a polygon collider's edges, in world space.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			RaycastHit2D hit = new RaycastHit2D();
			Vector2 ray = direction.normalized * distance;
			float best = float.MaxValue;
			foreach (PolygonCollider2D poly in Object.FindObjectsOfType<PolygonCollider2D>())
			{
				if (!poly.enabled || (layerMask & (1 << poly.gameObject.layer)) == 0)
					continue;
				Vector2 at = poly.transform.position;
				Vector2[] p = poly.points;
				for (int i = 0; i < p.Length; i++)
				{
					Vector2 a = at + p[i];
					Vector2 edge = at + p[(i + 1) % p.Length] - a;
					float cross = ray.x * edge.y - ray.y * edge.x;
					if (Math.Abs(cross) < 1e-9f)
						continue;
					Vector2 d = a - origin;
					float t = (d.x * edge.y - d.y * edge.x) / cross;
					float u = (d.x * ray.y - d.y * ray.x) / cross;
					if (t >= 0 && t <= 1 && u >= 0 && u <= 1 && t < best)
					{
						best = t;
						hit.collider = poly;
						hit.point = origin + ray * t;
						hit.distance = distance * t;
					}
				}
			}
			return hit;
		}
	}
}
