/*
 * Runs the main menu. Unless the remove-ads preference is 1, Awake shows a bottom banner and
 * preloads an interstitial, which Escape later shows before opening the exit dialog. Start wires
 * each button's DialogButton touch event to a handler, and the remove-ads and restore handlers
 * hand purchases to the GooglePlugin on this same GameObject. Update hides the remove-ads button
 * once that preference becomes 1.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class MainMenuScript : MonoBehaviour {
	
	public Camera 		HudCamera;
	RaycastHit hit;
	Ray 	   myRay;
	
	public GameObject playButton;
	public GameObject moreappsButton;
	public GameObject feedbackButton;
	public GameObject removeAds;
	public GameObject restore;
	
	public GameObject exitDialog;
	public GameObject exitDialogYesButton;
	public GameObject exitDialogNoButton;

	void OnApplicationQuit()
	{
		Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
	}
	
	void Awake ()
	{
		// Any value other than 1 counts as not purchased here, while the purchase handlers below
		// act only on exactly 0.
		if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1)
		{
			MoPubAds.initBanner( MoPubAds._bannerAdUnitId, MoPubAdPosition.Bottom);
			MoPubAds.showBanner();


			MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
		}
		// Fail_ads is reset to 0 each time the menu scene wakes.
		PlayerPrefs.SetInt("Fail_ads", 0);
		PlayerPrefs.Save();
	}
	
	void Start () {
		
		// Each referenced button needs a DialogButton component, or GetComponent returns null and
		// Start throws.
		playButton.GetComponent<DialogButton>().TouchDown_Click_Event+=PlayButton_OnClickListener;
		moreappsButton.GetComponent<DialogButton>().TouchDown_Click_Event+=MoreButton_OnClickListener;
		exitDialogYesButton.GetComponent<DialogButton>().TouchDown_Click_Event+=Exit_YesButton_OnClickListener;
		exitDialogNoButton.GetComponent<DialogButton>().TouchDown_Click_Event+=Exit_NoButton_OnClickListener;
		removeAds.GetComponent<DialogButton>().TouchDown_Click_Event+=removeAds_OnClickListener;
		restore.GetComponent<DialogButton>().TouchDown_Click_Event+=restore_OnClickListener;

		GoogleAnalyticsV4.getInstance().LogScreen("In MainMenu");

		if (PlayerPrefs.GetInt (GameConstants.remove_Ads_Preference_Tag) == 1) {
			removeAds.SetActive (false);
				}
		
	}
	
	// Update is called once per frame
	void Update () {

		// Polled every frame so the button disappears while the menu is open if the preference
		// changes; the activeSelf test skips redundant SetActive calls.
		if (PlayerPrefs.GetInt (GameConstants.remove_Ads_Preference_Tag) == 1 && removeAds.activeSelf) {
			removeAds.SetActive (false);
		}


		// GetKeyDown is true only in the frame Escape goes down, so holding it shows the ad once.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1)
			{
				MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
			}


			// Pressing Escape again while the dialog is open shows the ad again and leaves the
			// dialog open.
			exitDialog.SetActive(true);
		}
	}
	

	
	public void PlayButton_OnClickListener(GameObject sender)
	{
		Debug.Log("playyyyy");
		Application.LoadLevel("Mode Selection");
	}
	
	public void MoreButton_OnClickListener(GameObject sender)
	{
		AGameUtils.moreAppsLink();
	}
	
	public void FeedbackButton_OnClickListener(GameObject sender)
	{
	}
	
	public void Exit_YesButton_OnClickListener(GameObject sender)
	{
		Application.Quit();
	}
	
	public void Exit_NoButton_OnClickListener(GameObject sender)
	{
		exitDialog.SetActive(false);
	}
	
	public void removeAds_OnClickListener(GameObject sender)
	{
		// GetInt returns 0 for a missing key, so a player with no stored preference can buy or
		// restore.
		if (PlayerPrefs.GetInt (GameConstants.remove_Ads_Preference_Tag) == 0) {
			Debug.Log ("Remove Ads called");
			GetComponent<GooglePlugin> ().BuyProduct (GameConstants.string_Tag_For_InApp_Remove_Ads_Preference);
		}
	}
	
	public void restore_OnClickListener(GameObject sender)
	{
		if (PlayerPrefs.GetInt (GameConstants.remove_Ads_Preference_Tag) == 0) {
			Debug.Log ("restore called");
			GetComponent<GooglePlugin> ().RestorePurchases ();
		}
	}
	
	public void StoreSuccessfullEventListener (string sku_Id)
	{
	}

	public void SendFeedbackMail()
	{

	}

}
