// Stand-in for the iTween tweening library: a tween is a component on its object that moves, scales or
// fades it over "time" seconds with the eased curve, then stops. Only the calls and keys the scripts use.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeOutBack }

	enum Kind { move, scale, fade }

	Kind kind;
	Vector3 from, to;
	float time, elapsed;
	EaseType easeType;

	/// <summary>Keys and values in turn.</summary>
	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			hash [args [i]] = args [i + 1];
		}
		return hash;
	}

	/// <summary>To "position", or to "x" / "y" with the other axes kept.</summary>
	public static void MoveTo (GameObject target, Hashtable args) {
		Vector3 at = target.transform.position;
		Begin (target, Kind.move, at, args.ContainsKey ("position") ? (Vector3)args ["position"] : Axes (at, args), args);
	}

	public static void ScaleTo (GameObject target, Hashtable args) {
		Vector3 scale = target.transform.localScale;
		Begin (target, Kind.scale, scale, Axes (scale, args), args);
	}

	/// <summary>To the renderer's "alpha".</summary>
	public static void FadeTo (GameObject target, Hashtable args) {
		Begin (target, Kind.fade, new Vector3 (target.renderer.color.a, 0f, 0f), new Vector3 (Convert.ToSingle (args ["alpha"]), 0f, 0f), args);
	}

	static Vector3 Axes (Vector3 value, Hashtable args) {
		return new Vector3 (args.ContainsKey ("x") ? Convert.ToSingle (args ["x"]) : value.x, args.ContainsKey ("y") ? Convert.ToSingle (args ["y"]) : value.y, value.z);
	}

	static void Begin (GameObject target, Kind kind, Vector3 from, Vector3 to, Hashtable args) {
		iTween tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.from = from;
		tween.to = to;
		tween.time = args.ContainsKey ("time") ? Convert.ToSingle (args ["time"]) : 1f;
		object ease = args ["easetype"] ?? args ["EaseType"];
		tween.easeType = ease == null ? EaseType.linear : ease is EaseType ? (EaseType)ease : (EaseType)Enum.Parse (typeof (EaseType), (string)ease);
	}

	void Update () {
		elapsed += Time.deltaTime;
		float t = Math.Min (1f, elapsed / time);
		if (easeType == EaseType.easeOutBack) {
			const float s = 1.70158f;
			t -= 1f;
			t = t * t * ((s + 1f) * t + s) + 1f;
		}
		Vector3 value = from + (to - from) * t;
		if (kind == Kind.move) {
			transform.position = value;
		} else if (kind == Kind.scale) {
			transform.localScale = value;
		} else {
			renderer.color.a = value.x;
		}
		if (elapsed >= time) {
			enabled = false;
		}
	}
}
