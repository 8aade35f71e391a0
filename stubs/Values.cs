// Stand-in for Unity's engine (UnityEngine): its value types, maths and ray casts.
using System;
using System.Linq;

namespace UnityEngine {
	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}

		/// <summary>
		/// Any index other than 0 or 1 gives z here, where Unity throws IndexOutOfRangeException.
		/// </summary>
		public float this[int index] { get { return index == 0 ? x : index == 1 ? y : z; } }
		public float magnitude { get { return MathF.Sqrt(Dot(this, this)); } }
		/// <summary>
		/// A zero vector gives NaN components here, where Unity returns the zero vector.
		/// </summary>
		public Vector3 normalized { get { return this * (1 / magnitude); } }

		public static float Dot(Vector3 a, Vector3 b){
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b){
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b){
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d){
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public override string ToString(){
			return FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
		}
	}

	public record struct Color(float r, float g, float b, float a) {
		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color green { get { return new Color(0, 1, 0, 1); } }
		public static Color blue { get { return new Color(0, 0, 1, 1); } }

		public override string ToString(){
			return FormattableString.Invariant($"RGBA({r}, {g}, {b}, {a})");
		}
	}

	public record struct Rect(float x, float y, float width, float height);

	public record struct Ray(Vector3 origin, Vector3 direction);

	public struct RaycastHit {
		public Collider collider;
		public float distance;
	}

	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance){
			return Raycast(ray.origin, ray.direction, out hitInfo, distance);
		}

		// The nearest box within the distance; boxes stand axis-aligned around their transforms.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance){
			hitInfo = new RaycastHit { distance = distance };
			direction = direction.normalized;
			foreach (var box in GameObject.all.SelectMany(g => g.components).OfType<BoxCollider>()) {
				float near = 0, far = hitInfo.distance;
				for (int axis = 0; axis < 3; axis++) {
					float from = origin[axis] - box.transform.position[axis], half = box.size[axis] / 2, step = direction[axis];
					if (step == 0) {
						if (Math.Abs(from) > half)
							far = -1;
						continue;
					}
					float enter = (-half - from) / step, exit = (half - from) / step;
					near = Math.Max(near, Math.Min(enter, exit));
					far = Math.Min(far, Math.Max(enter, exit));
				}
				if (near <= far)
					hitInfo = new RaycastHit { collider = box, distance = near };
			}
			return hitInfo.collider != null;
		}
	}

	public static class Mathf {
		public const float Deg2Rad = MathF.PI / 180;

		public static float Floor(float f){
			return MathF.Floor(f);
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static float value { get { return (float)random.NextDouble(); } }
	}
}
