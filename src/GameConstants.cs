/// <summary>
/// Preference keys, product ids and store links shared by the menus.
/// </summary>
public class GameConstants
{
	/// <summary>
	/// PlayerPrefs key of the remove-ads flag: 1 once ads are removed.
	/// </summary>
	public const string remove_Ads_Preference_Tag = "RemoveAds";
	/// <summary>
	/// Store product id of the remove-ads purchase.
	/// </summary>
	public const string string_Tag_For_InApp_Remove_Ads_Preference = "remove_ads";
	public static int gamePlayCount;

	/// <summary>
	/// Store pages opened by AGameUtils. The ids are placeholders, to be set before release.
	/// </summary>
	public static string moreAppsLink = "market://search?q=pub:PUBLISHER_ID";
	public static string rateUsLink = "market://details?id=APPLICATION_ID";
}
