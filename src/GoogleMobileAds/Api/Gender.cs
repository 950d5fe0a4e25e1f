/*
 * Gender values with explicit integers, where Unknown is 0.
 */
namespace GoogleMobileAds.Api {
    public enum Gender {
        Unknown = 0, Male = 1, Female = 2
    }
}
