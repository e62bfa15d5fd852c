// Stand-in for the Unity engine, part 3: cameras, plain sphere physics, animation, sound and text.
// Sound and drawing print or record what they would do.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>An orthographic camera looking along its forward.</summary>
	public class Camera : Behaviour {
		public float orthographicSize = 5f;

		/// <summary>The enabled camera tagged MainCamera.</summary>
		public static Camera main { get { return Engine.All<Camera> ().Find (c => c.enabled && c.tag == "MainCamera"); } }

		float unitsPerPixel { get { return 2f * orthographicSize / Screen.height; } }

		public Ray ScreenPointToRay (Vector3 position) {
			Vector3 offset = new Vector3 ((position.x - Screen.width / 2f) * unitsPerPixel, (position.y - Screen.height / 2f) * unitsPerPixel, 0f);
			return new Ray (transform.position + transform.rotation * offset, transform.forward);
		}

		public Vector3 WorldToScreenPoint (Vector3 position) {
			Vector3 local = Quaternion.Inverse (transform.rotation) * (position - transform.position);
			return new Vector3 (local.x / unitsPerPixel + Screen.width / 2f, local.y / unitsPerPixel + Screen.height / 2f, local.z);
		}
	}

	/// <summary>Every collider here is a sphere around its object's position.</summary>
	public class Collider : Component {
		public float radius = 0.5f;
	}

	public class SphereCollider : Collider {}

	/// <summary>Moves its object over flat ground at height 0.</summary>
	public class CharacterController : Collider {
		public void Move (Vector3 motion) {
			Vector3 moved = transform.position + motion;
			moved.y = Math.Max (moved.y, 0f);
			transform.position = moved;
		}

		/// <summary>Moves at speed units a second along the ground.</summary>
		public void SimpleMove (Vector3 speed) {
			Move (new Vector3 (speed.x, 0f, speed.z) * Time.deltaTime);
		}
	}

	public class Rigidbody : Component {
		internal Vector3 velocity;

		/// <summary>A push for one physics step of 0.02 s on a mass of 1.</summary>
		public void AddForce (Vector3 force) {
			velocity = velocity + force * 0.02f;
		}

		/// <summary>A pushed body flies under gravity until it is back on the ground.</summary>
		internal void Fall () {
			if (velocity.magnitude == 0f) {
				return;
			}
			transform.position = transform.position + velocity * Time.deltaTime;
			velocity.y -= 9.81f * Time.deltaTime;
			if (transform.position.y <= 0f) {
				transform.position = new Vector3 (transform.position.x, 0f, transform.position.z);
				velocity = Vector3.zero;
			}
		}
	}

	/// <summary>What the other side of a contact was.</summary>
	public class Collision {
		public Collider collider;

		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public struct RaycastHit {
		public Collider collider;
		public float distance;

		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics {
		public static bool Raycast (Ray ray, out RaycastHit hitInfo) {
			return Raycast (ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
		}

		/// <summary>The nearest collider the ray enters within maxDistance; one that holds the origin is passed over.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit ();
			Vector3 d = direction.normalized;
			foreach (Collider collider in Engine.All<Collider> ()) {
				Vector3 m = origin - collider.transform.position;
				float b = m.x * d.x + m.y * d.y + m.z * d.z;
				float c = m.magnitude * m.magnitude - collider.radius * collider.radius;
				if (c <= 0f || b > 0f || b * b < c) {
					continue;
				}
				float distance = -b - (float)Math.Sqrt (b * b - c);
				if (distance <= maxDistance && (hitInfo.collider == null || distance < hitInfo.distance)) {
					hitInfo.collider = collider;
					hitInfo.distance = distance;
				}
			}
			return hitInfo.collider != null;
		}

		public static Collider[] OverlapSphere (Vector3 position, float radius, int layerMask) {
			return Engine.All<Collider> ().FindAll (c => (layerMask & (1 << c.gameObject.layer)) != 0 && Vector3.Distance (position, c.transform.position) < radius + c.radius).ToArray ();
		}
	}

	public struct LayerMask {
		static Dictionary<string, int> layers = new Dictionary<string, int> { { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 } };

		/// <summary>Names a user layer, as the project's layer settings do.</summary>
		public static void Define (string layerName, int layer) {
			layers [layerName] = layer;
		}

		public static int NameToLayer (string layerName) {
			int layer;
			return layers.TryGetValue (layerName, out layer) ? layer : -1;
		}
	}

	public enum WrapMode { Once = 1, Loop = 2 }

	public class AnimationClip : Object {
		public float length;
		public WrapMode wrapMode = WrapMode.Once;
		internal List<AnimationEvent> events = new List<AnimationEvent> ();

		public void AddEvent (AnimationEvent evt) {
			events.Add (evt);
		}
	}

	/// <summary>Calls functionName on the scripts of the playing object when the clip reaches time.</summary>
	public class AnimationEvent {
		public string functionName;
		public float time;
	}

	public class AnimationState {
		public string name;
		public AnimationClip clip;
		public float speed = 1f;
		internal float time;
	}

	/// <summary>
	/// Plays one clip at a time; a finished clip starts over if it loops, else hands on to the queued
	/// ones. Prints the clip that plays when it is not the one that played the frame before.
	/// </summary>
	public class Animation : Behaviour {
		public AnimationClip clip;
		internal AnimationState current;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		List<AnimationState> queued = new List<AnimationState> ();
		string reported;

		public void AddClip (AnimationClip clip, string newName) {
			states [newName] = new AnimationState { name = newName, clip = clip };
		}

		public AnimationState this [string name] { get { AnimationState state; states.TryGetValue (name, out state); return state; } }

		public bool isPlaying { get { return current != null; } }

		public bool IsPlaying (string name) {
			return current != null && current.name == name;
		}

		public bool Play () {
			return Play (clip.name);
		}

		/// <summary>Stops the others; a clip already playing goes on where it is.</summary>
		public bool Play (string animation) {
			queued.Clear ();
			if (IsPlaying (animation) && current.time < current.clip.length) {
				return true;
			}
			return Begin (animation);
		}

		public void CrossFade (string animation) {
			Play (animation);
		}

		/// <summary>PlayNow starts it at once; CompleteOthers waits for what plays and is queued.</summary>
		public void PlayQueued (string animation, QueueMode queue) {
			if (queue == QueueMode.PlayNow || current == null) {
				Begin (animation);
			} else if (this [animation] != null) {
				queued.Add (this [animation]);
			}
		}

		public void Stop () {
			current = null;
			queued.Clear ();
		}

		bool Begin (string animation) {
			AnimationState state = this [animation];
			if (state == null) {
				Debug.Log ("The animation state " + animation + " could not be played because it couldn't be found on " + name);
				return false;
			}
			state.time = 0f;
			current = state;
			return true;
		}

		internal void Advance (float deltaTime) {
			if (current == null) {
				return;
			}
			AnimationState playing = current;
			if (playing.name != reported) {
				Console.WriteLine ("[animation] " + name + " plays " + playing.name);
			}
			reported = playing.name;
			float before = playing.time;
			playing.time += deltaTime * playing.speed;
			foreach (AnimationEvent evt in playing.clip.events.ToArray ()) {
				if (evt.time > before && evt.time <= playing.time) {
					Engine.SendAll (gameObject, evt.functionName);
				}
			}
			if (current == playing && playing.time >= playing.clip.length && playing.clip.wrapMode == WrapMode.Loop) {
				playing.time -= playing.clip.length;
			} else if (current == playing && playing.time >= playing.clip.length) {
				current = null;
				if (queued.Count > 0) {
					AnimationState next = queued [0];
					queued.RemoveAt (0);
					Begin (next.name);
				}
			}
		}
	}

	public class AudioClip : Object {}

	/// <summary>Prints the clips it would play.</summary>
	public class AudioSource : Behaviour {
		public AudioClip clip;

		public void Play () {
			PlayOneShot (clip);
		}

		public void PlayOneShot (AudioClip clip, float volumeScale = 1f) {
			Console.WriteLine ("[sound] " + (clip == null ? "nothing" : clip.name) + " on " + name);
		}
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class Renderer : Component {
		public bool enabled = true;
		/// <summary>The material's colour; its alpha is what a fade changes.</summary>
		public Color color = Color.white;
	}

	public class MeshRenderer : Renderer {
		public int sortingOrder;
	}

	public class Texture2D : Object {
		public int width;
		public int height;
	}
}
