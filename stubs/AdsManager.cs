// Stand-in for the ad service's AdsManager: shows no ad, only writes one line for each call the
// scripts in src/ make, e.g. "ads: showBanner" or "ads: initAdmobBanner banner-id".
using System;
using System.Runtime.CompilerServices;

public class AdsManager
{
    public static AdsManager Instance { get; } = new AdsManager();
    public static bool BannerAtLeft;

    static void Say(string id = null, [CallerMemberName] string call = null) =>
        Console.WriteLine("ads: " + call + (id == null ? "" : " " + id));

    public void initAdmobBanner(string id) => Say(id);
    public void initAdmobInterstitial(string id) => Say(id);
    public void InitUnityadd(string id) => Say(id);
    public void InitHeyzap(string id) => Say(id);
    public void RequestRewardBasedVideo(string id) => Say(id);
    public void ShowRewardBasedVideo() => Say();
    public void HideAdmobInterstitial() => Say();
    public void ShowInterstitail() => Say();
    public void ShowApLovinRewardedVideo() => Say();
    public void ShowUnityADS() => Say();
    public void heyzapShow() => Say();
    public void showTestSuite() => Say();
    public void showBanner() => Say();
    public void hideBanner() => Say();
    public void hideSmallNativeAd() => Say();
    public void hideMediumNativeAd() => Say();
    public void hideLargeNativeAd() => Say();
    public void Levelpaused() => Say();
    public void Levelcomplete() => Say();
    public void levelfailed() => Say();
    public void Levelquit() => Say();
}
