namespace GoogleMobileAds.Api {
    // <summary>
    // Represents the position on the screen of the AdView.
    // </summary>
    public enum AdPosition {
        // Positions the view at Top of screen.
        Top,

        // Positions the view at the Bottom of the screen.
        Bottom,
    }
}
