// Stand-in for the AdMob plugin's banner: it shows no ad, and prints a line when a banner loads and when it is destroyed.
using System;

namespace GoogleMobileAds.Api {
	public class BannerView {
		AdSize size;
		AdPosition position;

		public BannerView (string adUnitId, AdSize adSize, AdPosition adPosition) {
			size = adSize;
			position = adPosition;
		}

		public void LoadAd (AdRequest request) {
			Console.WriteLine ("Banner (stand-in, no ad shown): " + size.width + "x" + size.height + " at " + position + ", child-directed: " + request.childDirected);
		}

		public void Destroy () {
			Console.WriteLine ("Banner (stand-in) destroyed");
		}
	}
}
