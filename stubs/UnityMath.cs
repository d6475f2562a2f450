// Stand-in for the Unity engine's math and physics (Vector2, Vector3, Quaternion, Color, Rect,
// Rigidbody, colliders, Physics.Raycast): boxes without rotation, bodies that fall and drive on
// their wheels. No real physics engine.
using System;
using System.Linq;
using Num = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public override string ToString() => $"({x:0.##}, {y:0.##})";
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 right => new Vector3(1, 0, 0);
		public float this[int i] => i == 0 ? x : i == 1 ? y : z;
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			var d = target - current;
			return d.magnitude <= maxDistanceDelta ? target : current + d.normalized * maxDistanceDelta;
		}
		internal Num.Vector3 N => new Num.Vector3(x, y, z);
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		const float Deg = MathF.PI / 180;
		Quaternion(Num.Quaternion q) { x = q.X; y = q.Y; z = q.Z; w = q.W; }
		Num.Quaternion N => new Num.Quaternion(x, y, z, w);
		public static Quaternion identity => new Quaternion(Num.Quaternion.Identity);
		public static Quaternion Euler(float x, float y, float z) => new Quaternion(Num.Quaternion.CreateFromYawPitchRoll(y * Deg, x * Deg, z * Deg));
		public static Quaternion AngleAxis(float angle, Vector3 axis) => new Quaternion(Num.Quaternion.CreateFromAxisAngle(Num.Vector3.Normalize(axis.N), angle * Deg));
		public static Quaternion Inverse(Quaternion q) => new Quaternion(Num.Quaternion.Inverse(q.N));
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion(Num.Quaternion.Slerp(a.N, b.N, Math.Clamp(t, 0, 1)));
		public static Quaternion LookRotation(Vector3 forward)
		{
			var f = forward.normalized;
			var r = Vector3.Cross(Vector3.up, f).normalized;
			if (r.magnitude == 0) r = Vector3.right;
			var u = Vector3.Cross(f, r);
			return new Quaternion(Num.Quaternion.CreateFromRotationMatrix(new Num.Matrix4x4(r.x, r.y, r.z, 0, u.x, u.y, u.z, 0, f.x, f.y, f.z, 0, 0, 0, 0, 1)));
		}
		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.N * b.N);
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var p = Num.Vector3.Transform(v.N, q.N);
			return new Vector3(p.X, p.Y, p.Z);
		}
		/// <summary>
		/// Unity gives each angle in 0 to 360; this stub can give negative angles, because it comes
		/// from Asin and Atan2.
		/// </summary>
		public Vector3 eulerAngles
		{
			get
			{
				Vector3 f = this * Vector3.forward, r = this * Vector3.right, u = this * Vector3.up;
				return new Vector3(-MathF.Asin(Math.Clamp(f.y, -1, 1)) / Deg, MathF.Atan2(f.x, f.z) / Deg, MathF.Atan2(r.y, u.y) / Deg);
			}
		}
		public override string ToString() => eulerAngles.ToString();
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red => new Color(1, 0, 0);
		public static Color yellow => new Color(1, 0.92f, 0.016f);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Ray { public Vector3 origin, direction; }
	public struct RaycastHit { public Collider collider; public Vector3 point; public float distance; }

	public class Rigidbody : Component
	{
		/// <summary>
		/// drag starts at 0.2 here, while Unity's Rigidbody drag defaults to 0.
		/// </summary>
		public float mass = 1, drag = 0.2f;
		public Vector3 centerOfMass, velocity;
		public bool isKinematic;
	}

	public class Collider : Component { public bool enabled = true; }
	public class BoxCollider : Collider { public Vector3 center, size = Vector3.one; }
	public class CapsuleCollider : Collider { }
	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, radius = 0.5f;
		public float rpm { get; internal set; }
	}

	public static class Physics
	{
		/// <summary>Meets enabled BoxColliders of active objects, nearest first; a box that holds the origin is passed over.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			var d = direction.normalized;
			foreach (var box in Engine.Live<BoxCollider>().Where(b => b.enabled))
			{
				// Unity tests every collider type with the object's rotation and scale. This stub
				// tests only BoxColliders, as boxes aligned to the axes at position plus center,
				// with rotation and scale ignored.
				var c = box.transform.position + box.center;
				float near = 0, far = maxDistance;
				bool inside = true;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					float lo = c[i] - box.size[i] / 2, hi = c[i] + box.size[i] / 2;
					inside &= origin[i] >= lo && origin[i] <= hi;
					if (MathF.Abs(d[i]) < 1e-6f)
					{
						if (origin[i] < lo || origin[i] > hi) far = -1;
						continue;
					}
					float a = (lo - origin[i]) / d[i], b = (hi - origin[i]) / d[i];
					near = MathF.Max(near, MathF.Min(a, b));
					far = MathF.Min(far, MathF.Max(a, b));
				}
				if (!inside && near <= far && (hitInfo.collider == null || near < hitInfo.distance))
					hitInfo = new RaycastHit { collider = box, point = origin + d * near, distance = near };
			}
			return hitInfo.collider != null;
		}

		/// <summary>Moves each body that is not kinematic by its velocity: wheels drive it along its
		/// heading, and it falls while no collider lies below it.</summary>
		internal static void Step()
		{
			float dt = Time.deltaTime;
			foreach (var body in Engine.Live<Rigidbody>())
			{
				var t = body.transform;
				if (body.isKinematic)
				{
					body.velocity = Vector3.zero;
					continue;
				}
				var wheels = body.GetComponentsInChildren<WheelCollider>();
				if (wheels.Length > 0)
				{
					var heading = new Vector3(t.forward.x, 0, t.forward.z).normalized;
					float v = Vector3.Dot(body.velocity, heading) + wheels.Sum(w => w.motorTorque) / body.mass * dt;
					float loss = (wheels.Sum(w => w.brakeTorque) / body.mass + body.drag * MathF.Abs(v)) * dt;
					v = MathF.Abs(v) <= loss ? 0 : v - MathF.Sign(v) * loss;
					foreach (var w in wheels)
						w.rpm = v / (2 * MathF.PI * w.radius) * 60;
					body.velocity = heading * v + Vector3.up * body.velocity.y;
				}
				var box = body.GetComponent<BoxCollider>();
				float bottom = box == null ? 0 : box.size.y / 2 - box.center.y;
				if (body.velocity.y <= 0 && Raycast(t.position, -Vector3.up, out _, bottom + 0.05f))
					body.velocity.y = 0;
				else
					body.velocity.y -= 9.81f * dt;
				t.position += body.velocity * dt;
			}
		}
	}
}
