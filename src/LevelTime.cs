/*
 * Counts down the level's time limit and shows it on this object's TextMesh; when it runs out it
 * records TimeUp under GameOver and loads the Game Over scene.
 */
using UnityEngine;

public class LevelTime : MonoBehaviour {
	float levelTime;
	float minutes;
	float seconds;
	float hours;
	TextMesh textMesh;
	void Start () {
		textMesh = gameObject.GetComponent<TextMesh> ();
		setLevelTime ();

	}
	
	// Update is called once per frame
	void Update () {
		// A time_chek of 1 freezes both the countdown and the display.
		if (GamePlay.time_chek != 1) {
			levelTime -= Time.deltaTime;

			if (levelTime <= 0) {
				PlayerPrefs.SetString ("GameOver", "TimeUp");
				PlayerPrefs.Save ();
				Application.LoadLevel ("Game Over");
			}

			calculateTimeValeus ();

			string textString = string.Empty;

			// hours and minutes are fractional totals, so these tests mean over 3600 s and over 60
			// s; below 60 s only seconds show.
			if (hours > 1) {
				textString = textString + (int)hours + ":";
			}
			if (minutes > 1) {
				textString = textString + (int)minutes + ":";
			}
			// After the minutes the seconds take two digits, so 125 s reads "2:05".
			textString = textString + ((int)seconds).ToString (minutes > 1 ? "00" : "0");
			textMesh.text = textString;
		}
	}

	void calculateTimeValeus()
	{
		minutes = levelTime / 60;
		hours = minutes / 60;
		seconds = levelTime % 60;
	}

	void setLevelTime()
	{
		// GetInt yields 0 for a missing key, selecting 2000 s; numbers outside 0 to 15 match no
		// case and leave levelTime at 0, ending the level on the first counting frame.
		int levelNumber = PlayerPrefs.GetInt ("Level");

		switch (levelNumber) {
		case 0:
			levelTime = 2000;
			break;
		case 1:
			levelTime = 150f;
			break;
		case 2:
			levelTime = 220f;
			break;
		case 3:
			levelTime = 250f;
			break;
		case 4:
			levelTime = 230f;
			break;
		case 5:
			levelTime = 300f;
			break;
		case 6:
			levelTime = 400f;
			break;
		case 7:
			levelTime = 400f;
			break;
		case 8:
			levelTime = 500f;
			break;
		case 9:
			levelTime = 550f;
			break;
		case 10:
			levelTime = 600f;
			break;
		case 11:
			levelTime = 600f;
			break;
		case 12:
			levelTime = 600f;
			break;
		case 13:
			levelTime=600f;
			break;
		case 14:
			levelTime=600f;
			break;
		case 15:
			levelTime=600f;
			break;
		}

		// Stores the starting limit, truncated to whole seconds, under Time.
		PlayerPrefs.SetInt ("Time", (int)levelTime);


	}


}
