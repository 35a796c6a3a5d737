// Stand-in for the Chartboost SDK: there is no ad network here, so every interstitial shown fails
// to load at once, as the SDK reports when it has no ad. Each call that would reach the service
// prints one line of what was asked.
using System;

namespace ChartboostSDK {

	public class CBLocation {
		public static readonly CBLocation MainMenu = new CBLocation ("Main Menu"), GameScreen = new CBLocation ("Game Screen"),
			GameOver = new CBLocation ("Game Over"), Quit = new CBLocation ("Quit");
		readonly string name;

		CBLocation (string name) { this.name = name; }

		public override string ToString () => name;
	}

	public enum CBImpressionError { InternetUnavailable }

	public static class Chartboost {
		public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
#pragma warning disable CS0067 // no ad is shown here, so none is closed, clicked or cached
		public static event Action<CBLocation> didCloseInterstitial, didClickInterstitial, didCacheInterstitial;
#pragma warning restore CS0067

		public static void setAutoCacheAds (bool autoCacheAds) { }

		public static void showInterstitial (CBLocation location) {
			Console.WriteLine ("chartboost: show interstitial " + location);
			didFailToLoadInterstitial?.Invoke (location, CBImpressionError.InternetUnavailable);
		}

		public static void cacheInterstitial (CBLocation location) => Console.WriteLine ("chartboost: cache interstitial " + location);
	}
}
