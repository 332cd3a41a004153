/*
 * Sets initializeOnce so the splash runs its ad setup, loads scene 0 and expects three ad init
 * lines, the banner at the left and then the menu; reopening Splash skips the banner init.
 */
using UnityEngine;
using Xunit;

public class SplashTests : SceneTest
{
    [Fact]
    public void StartInitialisesAdsOncePerRunAndGoesToTheMenu()
    {
        adInitialize.initializeOnce = true;
        var output = Output(() => { Engine.Load(0); Run("click AdsInit requestAdmobRewarded"); });
        Assert.Contains("ads: initAdmobBanner banner-id", output);
        Assert.Contains("ads: InitHeyzap heyzap-id", output);
        Assert.Contains("ads: RequestRewardBasedVideo rewarded-id", output);
        Assert.True(AdsManager.BannerAtLeft);
        Assert.Equal("NightMenuScene", Scene);

        Assert.DoesNotContain("initAdmobBanner", Output(() => Open("Splash")));
        Assert.Equal("NightMenuScene", Scene);
    }
}
