// Stand-in for the AdMob plugin's ad request and its builder.
namespace GoogleMobileAds.Api {
	public class AdRequest {
		internal bool childDirected;

		public class Builder {
			bool childDirected;

			public Builder TagForChildDirectedTreatment (bool tagForChildDirectedTreatment) {
				childDirected = tagForChildDirectedTreatment;
				return this;
			}

			public AdRequest Build () {
				return new AdRequest { childDirected = childDirected };
			}
		}
	}
}
