using UnityEngine;

/// <summary>
/// The level's objective: hit every animal. GoatCollisionScript untags each "Enemy" it hits, so
/// the level is complete once none tagged "Enemy" is left; the round's score is its earning.
/// </summary>
public class Objectives : MonoBehaviour {

	/// <summary>
	/// 1 while the objective is open; GamePlay lets the player pause only then.
	/// </summary>
	public static int objective_chek;

	void Start () {
		objective_chek = 1;
		PlayerPrefs.SetInt ("Earning", 0);
	}

	void Update () {
		if (objective_chek == 1 && GameObject.FindGameObjectsWithTag ("Enemy").Length == 0) {
			objective_chek = 0;
			PlayerPrefs.SetString ("GameOver", "LevelComplete");
			PlayerPrefs.SetInt ("Earning", PlayerPrefs.GetInt ("scoreValue"));
			PlayerPrefs.Save ();
			Application.LoadLevel ("Game Over");
		}
	}
}
