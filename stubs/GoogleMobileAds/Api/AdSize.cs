// Stand-in for the AdMob plugin's ad size.
namespace GoogleMobileAds.Api {
	public class AdSize {
		public static readonly AdSize Banner = new AdSize (320, 50);

		internal int width;
		internal int height;

		public AdSize (int width, int height) {
			this.width = width;
			this.height = height;
		}
	}
}
