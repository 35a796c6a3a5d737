// Stand-in for the Google Mobile Ads SDK: there is no ad network here, so nothing loads, and each
// call that would reach the service prints one line of what was asked.
using System;

namespace GoogleMobileAds.Api {

	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public enum AdPosition { Bottom }

	public class AdRequest {
		public class Builder {
			public AdRequest Build () => new AdRequest ();
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs {
		public string Message;
	}

	public class BannerView {
		readonly string unitId;

		public BannerView (string adUnitId, AdSize size, AdPosition position) { unitId = adUnitId; }

		public void LoadAd (AdRequest request) => Console.WriteLine ("admob: load banner " + unitId);
	}

	public class InterstitialAd {
		readonly string unitId;
#pragma warning disable CS0067 // nothing loads here, so no event is raised
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
#pragma warning restore CS0067

		public InterstitialAd (string adUnitId) { unitId = adUnitId; }

		public void LoadAd (AdRequest request) => Console.WriteLine ("admob: load interstitial " + unitId);

		public bool IsLoaded () => false;

		public void Show () => Console.WriteLine ("admob: show interstitial " + unitId);
	}
}
