// Stand-in for the Google Analytics v4 plug-in: no analytics service here; each screen logged is printed.
using System;

public class GoogleAnalyticsV4 {
	static GoogleAnalyticsV4 instance = new GoogleAnalyticsV4 ();

	public static GoogleAnalyticsV4 getInstance () {
		return instance;
	}

	public void LogScreen (string title) {
		Console.WriteLine ("[analytics] screen: " + title);
	}
}
