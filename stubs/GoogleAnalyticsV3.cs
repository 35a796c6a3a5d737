// Stand-in for the Google Analytics SDK: there is no analytics service here, so each screen logged
// is printed.
using System;

public class GoogleAnalyticsV3 : UnityEngine.MonoBehaviour {
	public void LogScreen (string title) => Console.WriteLine ("analytics: screen " + title);
}
