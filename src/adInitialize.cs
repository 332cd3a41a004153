/*
 * Sets up ad networks through the AdsManager singleton and then moves straight on to the
 * "NightMenuScene" scene, so this object acts as a startup step. Network setup runs only on the
 * first Awake in the process, and the public methods forward single ad actions to AdsManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class adInitialize: MonoBehaviour 
{

    [SerializeField]string BannerId;
    [SerializeField]string InterstitialId;
    [SerializeField]string unityid;
    [SerializeField]string heyzappid;
    [SerializeField]string admobRewardedVideo;
    /// <summary>
    /// Being static, this flag survives scene loads, so returning to this scene skips network
    /// setup.
    /// </summary>
    public static bool initializeOnce = true;

    void Awake()
    {
        // Restores normal game speed in case an earlier scene changed it.
        Time.timeScale = 1f;

        if (initializeOnce) 
        {
            // Cleared before the setup calls, so a failing call still won't cause setup to repeat.
            initializeOnce = false;
            AdsManager.BannerAtLeft = true;
            AdsManager.Instance.initAdmobBanner(BannerId);
            AdsManager.Instance.initAdmobInterstitial(InterstitialId);
            AdsManager.Instance.InitUnityadd(unityid);
            AdsManager.Instance.InitHeyzap(heyzappid);
        }

        // Runs on every Awake, whether or not setup ran.
        Application.LoadLevel("NightMenuScene");
    }

    public void hideInterstitial()
    {
        AdsManager.Instance.HideAdmobInterstitial();
    }

    public void requestAdmobRewarded()
    {
        // The rewarded video id is used only here, not during Awake's setup.
        AdsManager.Instance.RequestRewardBasedVideo(admobRewardedVideo);
    }

    public void showAdmobRewarded()
    {
        AdsManager.Instance.ShowRewardBasedVideo();
    }

    public void hideSmallNativeAd()
    {
        AdsManager.Instance.hideSmallNativeAd();
    }

    public void hideMediumNativeAd()
    {
        AdsManager.Instance.hideMediumNativeAd();
    }

    public void hideLargeNativeAd()
    {
        AdsManager.Instance.hideLargeNativeAd();
    }
    public void hideAdmobBanner()
    {
        AdsManager.Instance.hideBanner();
    }
    public void showAdmobInterstitial()
    {
        AdsManager.Instance.ShowInterstitail();
    }

    public void showApplovinAD()
    {
        AdsManager.Instance.ShowApLovinRewardedVideo();
    }

    public void showUnityAD()
    {
        AdsManager.Instance.ShowUnityADS();
    }

    public void showHeyzap()
    {
        AdsManager.Instance.heyzapShow();
    }

    public void showTestSuite()
    {
        AdsManager.Instance.showTestSuite();
    }
}
