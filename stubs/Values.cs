// Stand-in for the Unity engine, part 4: the value types and maths. Rotations hand their maths on to
// System.Numerics; axes as the engine's: y up, z forward.
using System;
using NumericsQuaternion = System.Numerics.Quaternion;
using NumericsVector3 = System.Numerics.Vector3;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0f); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static readonly Vector3 zero = new Vector3 (0f, 0f, 0f);
		public static readonly Vector3 one = new Vector3 (1f, 1f, 1f);
		public static readonly Vector3 up = new Vector3 (0f, 1f, 0f);
		public static readonly Vector3 forward = new Vector3 (0f, 0f, 1f);

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
		/// <summary>
		/// Unity gives zero for any magnitude up to 1e-5, but this stub gives zero only at exactly
		/// zero, so here a tiny vector is scaled up to length 1.
		/// </summary>
		public Vector3 normalized { get { return magnitude == 0f ? zero : this / magnitude; } }

		public static float Distance (Vector3 a, Vector3 b) {
			return (a - b).magnitude;
		}

		public static Vector3 ClampMagnitude (Vector3 vector, float maxLength) {
			return vector.magnitude > maxLength ? vector.normalized * maxLength : vector;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }

		internal NumericsVector3 numerics { get { return new NumericsVector3 (x, y, z); } }

		public override string ToString () {
			return string.Format (System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion {
		NumericsQuaternion q;

		Quaternion (NumericsQuaternion q) {
			this.q = q;
		}

		public static Quaternion identity { get { return new Quaternion (NumericsQuaternion.Identity); } }

		/// <summary>Turns z degrees about z, then x about x, then y about y.</summary>
		public static Quaternion Euler (float x, float y, float z) {
			const float radians = (float)Math.PI / 180f;
			return new Quaternion (NumericsQuaternion.CreateFromYawPitchRoll (y * radians, x * radians, z * radians));
		}

		/// <summary>The rotation that turns forward (z) to the given direction, keeping y up.</summary>
		public static Quaternion LookRotation (Vector3 forward) {
			if (forward.magnitude == 0f) {
				return identity;
			}
			// A forward straight along y makes the cross product zero and the x axis NaN in this
			// stub, whereas Unity still returns a rotation. A zero forward gives identity here as
			// it does in Unity, but without the message Unity logs.
			NumericsVector3 z = NumericsVector3.Normalize (forward.numerics);
			NumericsVector3 x = NumericsVector3.Normalize (NumericsVector3.Cross (NumericsVector3.UnitY, z));
			NumericsVector3 y = NumericsVector3.Cross (z, x);
			return new Quaternion (NumericsQuaternion.CreateFromRotationMatrix (new System.Numerics.Matrix4x4 (x.X, x.Y, x.Z, 0f, y.X, y.Y, y.Z, 0f, z.X, z.Y, z.Z, 0f, 0f, 0f, 0f, 1f)));
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			return new Quaternion (NumericsQuaternion.Slerp (a.q, b.q, Mathf.Clamp01 (t)));
		}

		public static Quaternion Inverse (Quaternion rotation) {
			return new Quaternion (NumericsQuaternion.Inverse (rotation.q));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) { return new Quaternion (a.q * b.q); }

		public static Vector3 operator * (Quaternion rotation, Vector3 point) {
			NumericsVector3 v = NumericsVector3.Transform (point.numerics, rotation.q);
			return new Vector3 (v.X, v.Y, v.Z);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static readonly Color red = new Color (1f, 0f, 0f, 1f);
		public static readonly Color cyan = new Color (0f, 1f, 1f, 1f);
		public static readonly Color white = new Color (1f, 1f, 1f, 1f);
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction.normalized;
		}

		public Vector3 GetPoint (float distance) {
			return origin + direction * distance;
		}
	}

	public struct Plane {
		Vector3 normal;
		float distance;

		public void SetNormalAndPosition (Vector3 inNormal, Vector3 inPoint) {
			normal = inNormal.normalized;
			distance = -Dot (normal, inPoint);
		}

		/// <summary>True where the ray meets the plane ahead of its origin, enter being how far.</summary>
		public bool Raycast (Ray ray, out float enter) {
			float along = Dot (ray.direction, normal);
			enter = along == 0f ? 0f : (-Dot (ray.origin, normal) - distance) / along;
			return enter > 0f;
		}

		static float Dot (Vector3 a, Vector3 b) {
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}
	}

	public static class Mathf {
		public static float Abs (float f) {
			return Math.Abs (f);
		}

		public static float Clamp01 (float value) {
			return Math.Max (0f, Math.Min (1f, value));
		}
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static float Range (float min, float max) {
			// Unity's float Range can return max, but NextDouble stays below 1, so this stub never
			// returns max.
			return min + (float)random.NextDouble () * (max - min);
		}

		/// <summary>From min up to, not including, max.</summary>
		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
	}

	public enum TouchPhase { Began, Moved, Ended, Canceled }

	public enum QueueMode { CompleteOthers, PlayNow }

	public enum KeyCode { Escape = 27, Space = 32 }

	public enum RuntimePlatform { IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
}
