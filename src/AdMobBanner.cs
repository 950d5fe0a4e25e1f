using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class AdMobBanner : MonoBehaviour
{
		private const string ADMOB_UNIT_ID = "ca-app-pub-0000000000000000/0000000000";

		private BannerView bannerView;

		/// <summary>
		/// Start runs once per component, so the null check keeps a second banner from being
		/// created if Start is called again.
		/// </summary>
		void Start ()
		{
				if (bannerView == null) {
						// Create a 320x50 banner at the top of the screen.
						bannerView = new BannerView (ADMOB_UNIT_ID, AdSize.Banner, AdPosition.Top);
						// Create an ad request for child-directed treatment.
						AdRequest request = new AdRequest.Builder ()
					.TagForChildDirectedTreatment (true)
					.Build ();
						// Load the banner with the request.
						bannerView.LoadAd (request);
				}
		}

		/// <summary>
		/// Reached by name through SendMessage before quitting; it assumes Start has already
		/// created the banner.
		/// </summary>
		public void DestroyBanner ()
		{
				bannerView.Destroy ();
		}
}
