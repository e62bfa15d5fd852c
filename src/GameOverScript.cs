/*
 * Runs the game-over scene from the result that gameplay left in PlayerPrefs under "GameOver"
 * ("TimeUp", "Crash", "over" or "LevelComplete"). Start bumps a stored play counter, decides
 * whether to show the rate-us dialog or the Main Menu, Restart and Next buttons, plays the
 * matching sound and banner, adds this run's earning to the stored total and fills the text
 * meshes. Update raycasts from the main camera each frame and hands a hit on mouse release to
 * buttonFunctions, which loads a scene or closes the dialog. Keys such as "Level", "Earning",
 * "Time" and "scoreValue" are only read here, and unset keys read as 0 or an empty string.
 */
using UnityEngine;

public class GameOverScript : MonoBehaviour
{
		public GameObject crash;
		public GameObject timeUp;
		public GameObject levelComplete;
		public GameObject buttons;
		public GameObject restartButton;
		public GameObject mainMenuButton;
		public GameObject nextButton;
		public GameObject loading;
		public GameObject earningTxt;
		public GameObject totalEarningTxt;
		public GameObject timeTxt;
		public GameObject levelTxt;
		public GameObject dialog;
		public GameObject dialogYesButton;
		public GameObject dialogNoButton;
		public GameObject camera;
		public AudioClip levelCompleteClip;
		public AudioClip gameOverClip;
		private AudioSource mAudioSource1;
		private AudioSource mAudioSource2;
		public int totalEarning;
		private RaycastHit hit;
		private Ray myRay;
		public GameObject LevelCompleteObject;
	
	public TextMesh scoreFinal;
	public TextMesh scoreFinal_total;
		// Use this for initialization
		void Start ()
		{
				GoogleAnalyticsV4.getInstance ().LogScreen ("In GameOver");
				// The stored count wins when present and the static value is only the fallback; it
				// is incremented and saved at once, so the count carries over between sessions.
				GameConstants.gamePlayCount = PlayerPrefs.GetInt ("gameCount", GameConstants.gamePlayCount);
				GameConstants.gamePlayCount ++;
				Debug.Log ("GamePlayCOunt: " + GameConstants.gamePlayCount);
				PlayerPrefs.SetInt ("gameCount", GameConstants.gamePlayCount);
				PlayerPrefs.Save ();
				// Once RateUs is 1, the dialog is never opened from Start again and all three
				// buttons are enabled, though the result checks below may still hide Next.
				if (PlayerPrefs.GetInt ("RateUs") == 1) {
						dialog.SetActive (false);
						mainMenuButton.SetActive (true);
						restartButton.SetActive (true);
						nextButton.SetActive (true);
				} else {
						if (GameConstants.gamePlayCount == 3) {
								if (PlayerPrefs.GetString ("GameOver") != "TimeUp" || PlayerPrefs.GetString ("GameOver") != "over") {
										dialog.SetActive (true);
										// After the dialog opens on the third counted play, the
										// count drops by two and is saved, so it climbs back to 3
										// two plays later (3 → 1, then 2, then 3). The buttons
										// stay as they were until the player answers the dialog.
										GameConstants.gamePlayCount -= 2;
										PlayerPrefs.SetInt ("gameCount", GameConstants.gamePlayCount);
										PlayerPrefs.Save ();
								} else {
										mainMenuButton.SetActive (true);
										restartButton.SetActive (true);
										nextButton.SetActive (true);
										dialog.SetActive (false);
								}
						} else if (GameConstants.gamePlayCount == 3) {
								if (PlayerPrefs.GetString ("GameOver") == "TimeUp" || PlayerPrefs.GetString ("GameOver") == "over") {
										GameConstants.gamePlayCount -= 2;
										PlayerPrefs.SetInt ("gameCount", GameConstants.gamePlayCount);
										PlayerPrefs.Save ();
										mainMenuButton.SetActive (true);
										restartButton.SetActive (true);
										nextButton.SetActive (true);
								} else {
										mainMenuButton.SetActive (true);
										restartButton.SetActive (true);
										nextButton.SetActive (true);
										dialog.SetActive (false);
								}
						} else {
								mainMenuButton.SetActive (true);
								restartButton.SetActive (true);
								nextButton.SetActive (true);
								dialog.SetActive (false);
						}
				}
				Debug.Log ("player" + PlayerPrefs.GetInt ("RateUs"));
				// Ads run only while the remove-ads preference is not 1.
				if (PlayerPrefs.GetInt (GameConstants.remove_Ads_Preference_Tag) != 1) {
						MoPubAds.loadAd (MoPubAds._interstitialOnGpEndId);
						MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
						MoPubAds.showBanner ();
				}
				
				// GameObject.Find only returns active objects, so the "LevelComplete" object has
				// to be active in the scene when Start runs for the SetActive calls below to reach
				// it.
				LevelCompleteObject = GameObject.Find("LevelComplete");
				
				if (PlayerPrefs.GetString ("GameOver") == "TimeUp") {
						mAudioSource1 = gameObject.AddComponent<AudioSource> ();
						mAudioSource1.clip = gameOverClip;
						mAudioSource1.Play ();
						timeUp.SetActive (true);
						nextButton.SetActive (false);
						// Restart takes the hidden Next button's position, so a failed run shows
						// two buttons with no gap.
						restartButton.transform.position = nextButton.transform.position;
				LevelCompleteObject.SetActive (false);
				} 
				
				// "Crash" and "over" share the crash banner, and the time-up banner is forced off
				// for both.
				if (PlayerPrefs.GetString ("GameOver") == "Crash" || PlayerPrefs.GetString ("GameOver") == "over" ) {
						mAudioSource1 = gameObject.AddComponent<AudioSource> ();
						mAudioSource1.clip = gameOverClip;
						mAudioSource1.Play ();
						nextButton.SetActive (false);
						restartButton.transform.position = nextButton.transform.position;
				LevelCompleteObject.SetActive (false);
				crash.SetActive (true);
						timeUp.SetActive (false);
				}
				
				if (PlayerPrefs.GetString ("GameOver") == "LevelComplete") {
						// The unlock advances only when the finished level is the highest unlocked
						// one: UnlockedLevel 4 with Level 4 becomes 5, while replaying Level 2
						// leaves it at 4.
						if (PlayerPrefs.GetInt ("UnlockedLevel") == PlayerPrefs.GetInt ("Level")) {
								PlayerPrefs.SetInt ("UnlockedLevel", PlayerPrefs.GetInt ("UnlockedLevel") + 1);
						}
						mAudioSource2 = gameObject.AddComponent<AudioSource> ();
						mAudioSource2.clip = levelCompleteClip;
						mAudioSource2.Play ();
						if (PlayerPrefs.GetInt ("Level") < 15) {
								levelComplete.SetActive (true);
						}
						// Level 15 is the last level, so Next is hidden and Restart moves into its
						// place, matching the check in buttonFunctions.
						if (PlayerPrefs.GetInt ("Level") == 15) {
								levelComplete.SetActive (true);
								nextButton.SetActive (false);
								restartButton.transform.position = nextButton.transform.position;
						}
						LevelCompleteObject.SetActive (true);

				}
				
				// This runs on every entry to the scene, failed runs included: a stored total of
				// 200 plus an Earning of 50 gives 250, which is written back and saved at the end
				// of Start.
				totalEarning = PlayerPrefs.GetInt ("TotalEarning") + PlayerPrefs.GetInt ("Earning");
				PlayerPrefs.SetInt ("TotalEarning", totalEarning);
				levelTxt.transform.GetComponent<TextMesh> ().text = string.Empty + PlayerPrefs.GetInt ("Level");
				timeTxt.transform.GetComponent<TextMesh> ().text = " " + PlayerPrefs.GetInt ("Time") + " Sec";
				earningTxt.transform.GetComponent<TextMesh> ().text = " " + PlayerPrefs.GetInt ("Earning");
				totalEarningTxt.transform.GetComponent<TextMesh> ().text = " " + PlayerPrefs.GetInt ("TotalEarning");
				
				
	// Both score texts show the same stored "scoreValue".
	scoreFinal.text = PlayerPrefs.GetInt("scoreValue").ToString();
	scoreFinal_total.text = PlayerPrefs.GetInt("scoreValue").ToString();
				PlayerPrefs.Save ();
		}

		// Update is called once per frame
		void Update ()
		{
	
	Debug.Log("scoresssss" + PlayerPrefs.GetInt("scoreValue"));
	
				// A button counts only when the ray hits a collider on the frame the left mouse
				// button is released, and it uses Camera.main rather than the camera field.
				myRay = Camera.main.ScreenPointToRay (Input.mousePosition);
				if (Physics.Raycast(myRay,out hit) && Input.GetMouseButtonUp(0))
				{
						buttonFunctions(hit);
				}
	
		}

		/// <summary>
		/// Matches the hit collider's object against each button in turn and acts on whichever one
		/// it is.
		/// </summary>
		void buttonFunctions (RaycastHit mhit)
		{
				// Restart button
				if (mhit.collider.gameObject == restartButton.gameObject) {
						crash.SetActive (false);
						loading.SetActive (true);
						Application.LoadLevel ("GamePlay");
				}

				// Main Menu Button
				if (mhit.collider.gameObject == mainMenuButton.gameObject) {
						Application.LoadLevel ("Level Selection");
				}

				// Next Button
				if (mhit.collider.gameObject == nextButton.gameObject && PlayerPrefs.GetInt ("Level") < 15) {
						crash.SetActive (false);
						loading.SetActive (true);
						PlayerPrefs.SetInt ("Level", PlayerPrefs.GetInt ("Level") + 1);
						Application.LoadLevel ("GamePlay");
				}

				if (mhit.collider.gameObject == dialogYesButton.gameObject) {
						mainMenuButton.SetActive (true);
						restartButton.SetActive (true);
						// A failed run keeps Next hidden.
						nextButton.SetActive (PlayerPrefs.GetString ("GameOver") == "LevelComplete");
						AGameUtils.rateUsLink ();
						// Storing RateUs as 1 and saving it makes Start skip the dialog from now
						// on.
						PlayerPrefs.SetInt ("RateUs", 1);
						PlayerPrefs.Save ();
						dialog.SetActive (false);
				}
				
				if (mhit.collider.gameObject == dialogNoButton.gameObject) {
						// Answering No closes the dialog; Next comes back only when the result was
						// not a failure.
						if (PlayerPrefs.GetString ("GameOver") == "Crash" || PlayerPrefs.GetString ("GameOver") == "over" || PlayerPrefs.GetString ("GameOver") == "TimeUp") {
								mainMenuButton.SetActive (true);
								restartButton.SetActive (true);
								dialog.SetActive (false);
						} else {
								mainMenuButton.SetActive (true);
								restartButton.SetActive (true);
								nextButton.SetActive (true);
								dialog.SetActive (false);
						}
			
				}

		}


}
