using UnityEngine;

/// <summary>
/// Opens the store pages named in GameConstants.
/// </summary>
public class AGameUtils
{
	public static void moreAppsLink()
	{
		Application.OpenURL (GameConstants.moreAppsLink);
	}

	public static void rateUsLink()
	{
		Application.OpenURL (GameConstants.rateUsLink);
	}
}
