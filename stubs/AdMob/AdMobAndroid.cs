// Stand-in for the AdMob Android plugin (AdMobAndroid, AdMobAndroidAd, AdMobAdPlacement). No ad
// network is here: it records the banner and the interstitial request, no interstitial is ever
// ready, and display shows nothing.
public enum AdMobAndroidAd { BANNER, smartBanner }

public enum AdMobAdPlacement { TOP_CENTER, BottomCenter }

public static class AdMobAndroid
{
    public static string BannerId { get; private set; }
    public static AdMobAndroidAd BannerType { get; private set; }
    public static AdMobAdPlacement BannerPlacement { get; private set; }
    public static bool BannerHidden { get; private set; }
    public static string InterstitialId { get; private set; }

    public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement)
    {
        BannerId = adUnitId;
        BannerType = type;
        BannerPlacement = placement;
    }

    public static void hideBanner(bool shouldHide) => BannerHidden = shouldHide;
    public static void requestInterstital(string adUnitId) => InterstitialId = adUnitId;
    public static bool isInterstitalReady() => false;
    public static void displayInterstital() { }

    internal static void Reset()
    {
        BannerId = InterstitialId = null;
        BannerHidden = false;
    }
}
