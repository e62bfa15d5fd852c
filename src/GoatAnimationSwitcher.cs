/*
 * When an animation-complete event fires, picks a random clip from RandomAnimationNames and plays
 * it by name on the animation component.
 */
using UnityEngine;

public class GoatAnimationSwitcher: MonoBehaviour
{
		public AnimationClip[] RandomAnimationNames;
		private wolf goatScript;

		// Use this for initialization
		void Start ()
		{
				goatScript = transform.GetComponent<wolf> ();
		}

	public void onAnimationCompleteEvent ()
	{
		// The int overload excludes the maximum, so the index runs from 0 to Length−1.
		int random = Random.Range (0, RandomAnimationNames.Length);
		Debug.Log ("OnAnimationCompleteEvent " + RandomAnimationNames [random].name);
					animation.Play (RandomAnimationNames [random].name);

		}
}
