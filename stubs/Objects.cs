// Stand-in for the Unity engine (UnityEngine), part 1: objects, components and the transform
// hierarchy. Only what the game's scripts, the other stand-ins and the example call; nothing here
// renders. The player loop that calls the scripts is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.SocialPlatforms {
	/// <summary>The social platform; the scripts only name its namespace.</summary>
	public interface ISocialPlatform {}
}

namespace UnityEngine {

	/// <summary>Base of everything the engine holds by name.</summary>
	public class Object {
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>Copies a GameObject with its components and children, placed at position.</summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = Engine.Clone ((GameObject)original, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>Removes the GameObject at the end of the frame, t scaled seconds from now.</summary>
		public static void Destroy (Object obj, float t = 0f) {
			Engine.destroys.Add (new KeyValuePair<GameObject, float> ((GameObject)obj, Time.timeSinceLevelLoad + t));
		}

		internal Object Copy () {
			return (Object)MemberwiseClone ();
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		bool active = true;

		/// <summary>A new object in the loaded scene.</summary>
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }

		/// <summary>Active, and so are all its parents: only such objects update, collide, are found or clicked.</summary>
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) {
			active = value;
		}

		public T GetComponent<T> () where T : Component {
			return (T)GetComponent (typeof (T));
		}

		public Component GetComponent (Type type) {
			return components.Find (c => type.IsInstanceOfType (c));
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof (T));
		}

		/// <summary>Adds the component, after those that its [RequireComponent] asks for; a script added while no scene is being built wakes at once.</summary>
		public Component AddComponent (Type type) {
			foreach (RequireComponent required in type.GetCustomAttributes (typeof (RequireComponent), true)) {
				if (GetComponent (required.type) == null) {
					AddComponent (required.type);
				}
			}
			Engine.constructing = true;
			Component component;
			try {
				component = (Component)Activator.CreateInstance (type);
			} finally {
				Engine.constructing = false;
			}
			component.gameObject = this;
			components.Add (component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null && !Engine.building && activeInHierarchy) {
				behaviour.awoken = true;
				Engine.Send (behaviour, "Awake");
			}
			return component;
		}

		public Animation animation { get { return GetComponent<Animation> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }

		public static GameObject Find (string name) {
			return Engine.objects.Find (o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.objects.FindAll (o => o.tag == tag && o.activeInHierarchy).ToArray ();
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		/// <summary>The first T on this object or on one of its parents.</summary>
		public T GetComponentInParent<T> () where T : Component {
			for (Transform t = transform; t != null; t = t.parent) {
				T found = t.gameObject.GetComponent<T> ();
				if (found != null) {
					return found;
				}
			}
			return null;
		}

		public Animation animation { get { return gameObject.animation; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
	}

	public class Behaviour : Component {
		bool isEnabled = true;

		/// <summary>Only enabled behaviours update; a script that is disabled gets OnDisable.</summary>
		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled && !value && this is MonoBehaviour) {
					Engine.Send ((MonoBehaviour)this, "OnDisable");
				}
				isEnabled = value;
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine) {
			Coroutine coroutine = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add (coroutine);
			Engine.Step (coroutine);
			return coroutine;
		}

		/// <summary>Starts the script's IEnumerator method of that name.</summary>
		public Coroutine StartCoroutine (string methodName) {
			Coroutine coroutine = StartCoroutine ((IEnumerator)GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke (this, null));
			coroutine.methodName = methodName;
			return coroutine;
		}

		/// <summary>Stops every coroutine of this script started by that name.</summary>
		public void StopCoroutine (string methodName) {
			Engine.coroutines.RemoveAll (c => c.owner == this && c.methodName == methodName);
		}
	}

	public sealed class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal float resumeAt;
		internal int frame;
	}

	/// <summary>Yielded from a coroutine: resumes it after seconds of scaled time.</summary>
	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class RequireComponent : Attribute {
		internal Type type;

		public RequireComponent (Type requiredComponent) {
			type = requiredComponent;
		}
	}

	/// <summary>Position and rotation relative to the parent; children move with their parent. Scale is kept but not applied.</summary>
	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		/// <summary>Setting it keeps the world position and rotation.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				if (parentTransform != null) {
					parentTransform.children.Remove (this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add (this);
				}
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformDirection (Vector3 direction) {
			return rotation * direction;
		}

		/// <summary>Turns by the Euler angles about its own axes.</summary>
		public void Rotate (float xAngle, float yAngle, float zAngle) {
			localRotation = localRotation * Quaternion.Euler (xAngle, yAngle, zAngle);
		}

		public void LookAt (Transform target) {
			rotation = Quaternion.LookRotation (target.position - position);
		}
	}
}
