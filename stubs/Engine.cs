// Stand-in for the Unity engine, part 2: the player loop. Scenes are built in code by builders
// registered under their names (the example registers them); each frame it sends the engine's
// messages to the scripts and runs coroutines, delayed destroys, contacts and animations.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		/// <summary>Seconds of one frame before timeScale.</summary>
		public const float frameTime = 1f / 30f;
		public static List<GameObject> objects = new List<GameObject> ();
		public static string scene;
		public static bool quit;
		public static int frame;
		internal static List<Coroutine> coroutines = new List<Coroutine> ();
		internal static List<KeyValuePair<GameObject, float>> destroys = new List<KeyValuePair<GameObject, float>> ();
		internal static string pendingLevel;
		/// <summary>True while a scene's builder runs, and while a component's constructor runs.</summary>
		internal static bool building, constructing;
		static Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		static HashSet<Tuple<Collider, Collider>> contacts = new HashSet<Tuple<Collider, Collider>> ();

		public static void AddScene (string name, Action build) {
			builders [name] = build;
		}

		/// <summary>Unloads the scene, builds the named one, plays the clips set on its Animations and wakes its scripts.</summary>
		public static void Load (string name) {
			if (!builders.ContainsKey (name)) {
				Console.WriteLine ("Level '" + name + "' couldn't be loaded");
				return;
			}
			// Unloading sends only OnDisable here; Unity also sends OnDestroy to the scripts of
			// the scene it unloads.
			foreach (MonoBehaviour behaviour in All<MonoBehaviour> ()) {
				if (behaviour.enabled) {
					Send (behaviour, "OnDisable");
				}
			}
			objects.Clear ();
			coroutines.Clear ();
			destroys.Clear ();
			contacts.Clear ();
			scene = name;
			Time.timeSinceLevelLoad = 0f;
			building = true;
			builders [name] ();
			building = false;
			foreach (Animation animation in All<Animation> ()) {
				if (animation.clip != null) {
					animation.Play ();
				}
			}
			Wake ();
			Console.WriteLine ("Loaded scene \"" + name + "\"");
		}

		/// <summary>One frame of frameTime seconds.</summary>
		public static void Frame () {
			frame++;
			Input.NextFrame ();
			// Every frame lasts frameTime scaled by timeScale here, unlike Unity, where deltaTime
			// follows the real time the frame took.
			Time.deltaTime = frameTime * Time.timeScale;
			Time.timeSinceLevelLoad += Time.deltaTime;
			// Scripts added or cloned during a frame get Awake only here, at the start of the next
			// frame, while Unity calls Awake at once in AddComponent or Instantiate.
			Wake ();
			foreach (MonoBehaviour behaviour in All<MonoBehaviour> ()) {
				if (behaviour.enabled && !behaviour.started) {
					behaviour.started = true;
					Send (behaviour, "Start");
				}
			}
			if (Input.GetMouseButtonDown (0)) {
				RaycastHit hit = Pick (Input.mousePosition);
				if (hit.collider != null) {
					SendAll (hit.collider.gameObject, "OnMouseDown");
				}
			}
			foreach (MonoBehaviour behaviour in All<MonoBehaviour> ()) {
				if (behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy) {
					Send (behaviour, "Update");
				}
			}
			foreach (Coroutine coroutine in coroutines.ToArray ()) {
				if (!coroutine.owner.gameObject.activeInHierarchy || !objects.Contains (coroutine.owner.gameObject)) {
					coroutines.Remove (coroutine);
				} else if (coroutines.Contains (coroutine) && coroutine.frame < frame && Time.timeSinceLevelLoad >= coroutine.resumeAt) {
					Step (coroutine);
				}
			}
			foreach (KeyValuePair<GameObject, float> destroy in destroys.ToArray ()) {
				if (destroy.Value <= Time.timeSinceLevelLoad) {
					destroys.Remove (destroy);
					Remove (destroy.Key);
				}
			}
			foreach (Rigidbody body in All<Rigidbody> ()) {
				body.Fall ();
			}
			Contacts ();
			foreach (Animation animation in All<Animation> ()) {
				animation.Advance (Time.deltaTime);
			}
			GUI.drawn.Clear ();
			foreach (MonoBehaviour behaviour in All<MonoBehaviour> ()) {
				if (behaviour.enabled) {
					Send (behaviour, "OnGUI");
				}
			}
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				Load (level);
			}
		}

		/// <summary>Ends the run: every script gets OnApplicationQuit.</summary>
		public static void Quit () {
			if (quit) {
				return;
			}
			quit = true;
			foreach (MonoBehaviour behaviour in All<MonoBehaviour> ()) {
				Send (behaviour, "OnApplicationQuit");
			}
			Console.WriteLine ("Application quit");
		}

		/// <summary>The components of type T on active objects.</summary>
		internal static List<T> All<T> () where T : Component {
			List<T> found = new List<T> ();
			foreach (GameObject o in objects) {
				if (o.activeInHierarchy) {
					foreach (Component component in o.components) {
						if (component is T) {
							found.Add ((T)component);
						}
					}
				}
			}
			return found;
		}

		/// <summary>The nearest collider under a screen point, through every enabled camera.</summary>
		internal static RaycastHit Pick (Vector3 screenPoint) {
			RaycastHit best = new RaycastHit ();
			foreach (Camera camera in All<Camera> ()) {
				RaycastHit hit;
				if (camera.enabled && Physics.Raycast (camera.ScreenPointToRay (screenPoint), out hit) && (best.collider == null || hit.distance < best.distance)) {
					best = hit;
				}
			}
			return best;
		}

		/// <summary>Calls the named message on one script, if it has it; what the script throws is printed and the loop goes on.</summary>
		internal static void Send (MonoBehaviour behaviour, string message, params object[] args) {
			MethodInfo method = behaviour.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) {
				return;
			}
			try {
				method.Invoke (behaviour, method.GetParameters ().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException.GetType ().Name + ": " + e.InnerException.Message + " in " + behaviour.GetType ().Name + "." + message);
			}
		}

		internal static void SendAll (GameObject target, string message, params object[] args) {
			foreach (Component component in target.components.ToArray ()) {
				if (component is MonoBehaviour) {
					Send ((MonoBehaviour)component, message, args);
				}
			}
		}

		/// <summary>Runs a coroutine to its next yield.</summary>
		internal static void Step (Coroutine coroutine) {
			coroutine.frame = frame;
			bool more = false;
			try {
				more = coroutine.routine.MoveNext ();
			} catch (Exception e) {
				Debug.Log (e.GetType ().Name + ": " + e.Message + " in a coroutine of " + coroutine.owner.GetType ().Name);
			}
			if (!more) {
				coroutines.Remove (coroutine);
				return;
			}
			// Only WaitForSeconds delays a coroutine here. Any other yielded value resumes it the
			// next frame, including a nested coroutine, which Unity would wait on until it
			// finishes.
			WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
			coroutine.resumeAt = Time.timeSinceLevelLoad + (wait == null ? 0f : wait.seconds);
		}

		internal static GameObject Clone (GameObject original, Transform parent) {
			GameObject copy = new GameObject (parent == null ? original.name + "(Clone)" : original.name);
			copy.tag = original.tag;
			copy.layer = original.layer;
			copy.SetActive (original.activeSelf);
			foreach (Component component in original.components) {
				if (!(component is Transform)) {
					Component clone = (Component)component.Copy ();
					clone.gameObject = copy;
					if (clone is MonoBehaviour) {
						((MonoBehaviour)clone).awoken = ((MonoBehaviour)clone).started = false;
					}
					copy.components.Add (clone);
				}
			}
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Transform child in original.transform.children.ToArray ()) {
				Clone (child.gameObject, copy.transform);
			}
			return copy;
		}

		static void Wake () {
			foreach (MonoBehaviour behaviour in All<MonoBehaviour> ()) {
				if (!behaviour.awoken) {
					behaviour.awoken = true;
					Send (behaviour, "Awake");
				}
			}
		}

		static void Remove (GameObject o) {
			if (!objects.Contains (o)) {
				return;
			}
			foreach (Component component in o.components) {
				if (component is MonoBehaviour && ((MonoBehaviour)component).enabled && o.activeInHierarchy) {
					Send ((MonoBehaviour)component, "OnDisable");
				}
			}
			foreach (Transform child in o.transform.children.ToArray ()) {
				Remove (child.gameObject);
			}
			o.transform.parent = null;
			objects.Remove (o);
		}

		/// <summary>Colliders that come to overlap, one of them with a Rigidbody, get OnCollisionEnter on both sides.</summary>
		static void Contacts () {
			List<Collider> colliders = All<Collider> ();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>> ();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders [i], b = colliders [j];
					if ((a.rigidbody != null || b.rigidbody != null) && Vector3.Distance (a.transform.position, b.transform.position) < a.radius + b.radius) {
						Tuple<Collider, Collider> pair = Tuple.Create (a, b);
						now.Add (pair);
						if (!contacts.Contains (pair)) {
							// Only OnCollisionEnter is sent, and a pair enters again only after it
							// has parted. Unity also sends OnCollisionStay and OnCollisionExit.
							SendAll (a.gameObject, "OnCollisionEnter", new Collision { collider = b });
							SendAll (b.gameObject, "OnCollisionEnter", new Collision { collider = a });
						}
					}
				}
			}
			contacts = now;
		}
	}
}
