/*
 * Sets up the gameplay scene: Start hooks the static goat-collision event and the DialogButton
 * touch events for pause, restart, resume and main menu, then shows a one-time tutorial. Each
 * collision plays a hit sound on the camera's AudioSource and, for some named objects, a second
 * clip on the goat's AudioSource. The static time_chek holds the pause state shared with other
 * scripts: 1 while paused, and 0 on resume, restart and return to the menu. Pausing only takes
 * effect while Objectives.objective_chek is 1.
 */
using UnityEngine;

public class GamePlay : MonoBehaviour
{
	public GameObject goat;
	public GameObject scoreObject;
	public GameObject timeObject;
	public GameObject joyStick;
	public GameObject pauseButton;
	public GameObject pauseDialouge;
	public GameObject tutorialDialouge;
	public GameObject camera;
	public GameObject restartButton;
	public GameObject resumeButton;
	public GameObject mainMenuButton;
	
	public AudioClip wolfHitSound;
	public AudioClip hipoSound;
	public AudioClip beerSound;
	public AudioClip deerSound;
	public AudioClip woodHit;
	public AudioClip lionSound;
	public AudioClip zebraSound;
	public AudioClip pantherSound;
	AudioSource mainAudioSource;
	AudioSource secondaryAudioSource;
	bool gamePaused;
	/// <summary>
	/// Being static, it keeps its value across scene loads, which is why restart and main menu
	/// clear it before loading a scene.
	/// </summary>
	public static int time_chek;
	
	enum CollisionObjectType
	{
		livingObjects,poles,fences,vehicals,animals
	}
	
	void Start()
	{
		GoogleAnalyticsV4.getInstance().LogScreen("In GamePlay");
		if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1)
		{
			MoPubAds.hideBanner();
			MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
		}
		// The subscription is to a static event, so it is paired with the removal in OnDisable to
		// keep a reloaded scene from calling into a destroyed instance.
		GoatCollisionScript.GoatCollisionWithObjectType_ += goatCollidedWithObjectType;
		pauseButton.GetComponent<DialogButton>().TouchDown_Click_Event+= pauseButtonAction;
		mainAudioSource = camera.GetComponent<AudioSource>();
		secondaryAudioSource = goat.GetComponent<AudioSource>();
		restartButton.GetComponent<DialogButton>().TouchDown_Click_Event += restartButtonAction;
		resumeButton.GetComponent<DialogButton>().TouchDown_Click_Event += resumeButtonAction;
		mainMenuButton.GetComponent<DialogButton>().TouchDown_Click_Event += mainMenuButtonAction;
		
		checkTutorialOnGamePlayStart();
	}
	
	void Update()
	{

	}
	
	public void goatCollidedWithObjectType(GameObject collisionObject)
	{
		// The collided object needs a parent, because its tag is read here.
		Debug.Log("Game Play Goat Collision with object :"+collisionObject.transform.parent.tag);
				// The wolf hit sound plays for every collision, and the object-specific clip plays
				// on top of it.
				mainAudioSource.clip = wolfHitSound;
				mainAudioSource.PlayOneShot(wolfHitSound);
				AudioClip clip = returnClipForCollisionObject(collisionObject);
				if(clip != null)
				{
						secondaryAudioSource.PlayOneShot(clip,1);
				}
	
	}
	
	
	void checkTutorialOnGamePlayStart()
	{
		if(PlayerPrefs.GetInt("tutorial") != 1)
		{
			tutorialDialouge.SetActive(true);
			// The dialog is destroyed after 5 seconds, and the flag is saved right away, so the
			// tutorial appears only on the first play.
			Destroy(tutorialDialouge,5.0f);
			PlayerPrefs.SetInt("tutorial",1);
			PlayerPrefs.Save(); 
		}
	}
	
	void pauseButtonAction(GameObject obj)
	{
		if(gamePaused)
		{
			resumeGame();
		}
		else
		{
			pauseGame();
		}
	}
	
	void pauseGame() {
		// When objective_chek is not 1 the press is ignored and gamePaused stays false.
		if (Objectives.objective_chek == 1) {

			GamePlay.time_chek=1;
			JoyStick js = joyStick.GetComponent<JoyStick> ();
			js.joystickEnabled = false;
			pauseDialouge.SetActive (true);
			gamePaused = true;
			pauseButton.SetActive(false);
		}
 	}
	void resumeGame() {
		GamePlay.time_chek = 0;
		JoyStick js = joyStick.GetComponent<JoyStick>();
		js.joystickEnabled = true;
		pauseDialouge.SetActive(false);
		gamePaused = false;
		pauseButton.SetActive(true);
	}
	
	/// <summary>
	/// Maps the parent's tag to a category, and any tag not listed falls back to poles.
	/// </summary>
	CollisionObjectType getObjectType(GameObject checkObject)
	{
		CollisionObjectType objectType = CollisionObjectType.poles;
		switch(checkObject.transform.parent.tag)
		{
					case "Poles":objectType = CollisionObjectType.poles;break;
					case "Fence":objectType = CollisionObjectType.fences;break;
					case "Living":objectType = CollisionObjectType.livingObjects;break;
					case "Vehicals":objectType = CollisionObjectType.vehicals;break;
			case "animal" : objectType = CollisionObjectType.animals;break;
			case "horse" : objectType = CollisionObjectType.animals;break;
			case "hunter" : objectType = CollisionObjectType.animals;break;
			case "elephant" : objectType = CollisionObjectType.animals;break;
			case "lion" : objectType = CollisionObjectType.animals;break;
			case "goat" : objectType = CollisionObjectType.animals;break;
			case "container" : objectType = CollisionObjectType.animals;break;
			case "deer" : objectType = CollisionObjectType.animals;break;
			case "beer" : objectType = CollisionObjectType.animals;break;
			case "hipo" : objectType = CollisionObjectType.animals;break;
			case "wolf" : objectType = CollisionObjectType.animals;break;

		}
		return objectType;
	}
	
	int getScore()
	{
		return scoreObject.GetComponent<ScoreScript>().score;
	}
	
	
	AudioClip returnClipForCollisionObject(GameObject obj)
	{
		
		// Matching goes by exact object name rather than tag, so "BEAR" gives beerSound, and any
		// other name returns null, which means no second clip plays.
		string objectName = obj.transform.name;
		AudioClip clip = null;
		switch (objectName) {
		
		case "Deer new2":
			clip = deerSound;
			break;
		case "Wolf":
				clip = wolfHitSound;
				break;
		case "HIPPOPOTAMUS":
			clip = hipoSound;
			break;
		case "Coffin_Box":
			clip = woodHit;
			break;
		case "BEAR":
			clip = beerSound;
			break;
		case "ZEBRA":
			clip = zebraSound;
			break;
		case "GOAT":
			clip = wolfHitSound;
			break;		
		}
		
		return clip;
		
	}
	
	void restartButtonAction(GameObject obj)
	{
		if (PlayerPrefs.GetInt (GameConstants.remove_Ads_Preference_Tag) != 1) {
			MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
		}
		time_chek = 0;
		Application.LoadLevel("GamePlay");
	}
	
	void resumeButtonAction(GameObject obj)
	{
		// The resume button goes through the toggle, and because gamePaused is true while the
		// pause dialog is open, the toggle resumes the game.
		pauseButtonAction(null);
	}
	
	void mainMenuButtonAction(GameObject obj)
	{
		if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1)
		{
			MoPubAds.showBanner();
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		}
		time_chek = 0;
		Application.LoadLevel("Mainmenu2");
	}
	
	void OnDisable()
	{
		GoatCollisionScript.GoatCollisionWithObjectType_ -= goatCollidedWithObjectType;
	}
}
