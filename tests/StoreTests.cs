/*
 * Opens the aircraft store with chosen saved settings and checks the aircraft shown, its name,
 * price and speed bar, buying against saved cash, and the ways out by Escape and buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests : SceneTest
{
    [Fact]
    public void BrowsingShowsTheSavedAircraftAndWrapsBothWays()
    {
        // Aircraft 1 is not owned, so buy shows instead of play. Two previous clicks go from 1 to
        // 0 and wrap to 4, and next wraps 4 back to 0, which shows play.
        PlayerPrefs.SetInt("helinum", 1);
        Open("stor2");
        Assert.True(Active("heli1"));
        Assert.Equal("ATAK - 120", TextOf("JetName"));
        Assert.Equal("PRICE : $11000", TextOf("jetPrice"));
        Assert.Equal(0.45f, Get<Image>("Speed").rectTransform.localScale.x, 3);
        Assert.True(Active("buy") && !Active("play"));
        Run("click StoreController previous", "click StoreController previous");
        Assert.Equal(4, PlayerPrefs.GetInt("helinum"));
        Assert.True(Active("heli4") && !Active("heli0"));
        Assert.Equal("MI 28 HAVOC", TextOf("JetName"));
        Run("click StoreController next");
        Assert.Equal(0, PlayerPrefs.GetInt("helinum"));
        Assert.Equal("BELL AH-1Z VIPER", TextOf("JetName"));
        Assert.True(Active("play") && !Active("buy"));
    }

    [Fact]
    public void BuyNeedsEnoughCashThenUnlocksChargesAndAddsBoosts()
    {
        PlayerPrefs.SetInt("cash", 44999);
        PlayerPrefs.SetInt("helinum", 2);
        Open("stor2");
        // Aircraft 2 costs 45000: with 44999 nothing changes, while 50000 leaves 5000, sets mi17
        // to 1 and gives 4 boosts.
        Run("click StoreController Buy");
        Assert.Equal(44999, PlayerPrefs.GetInt("cash"));
        Assert.Equal(0, PlayerPrefs.GetInt("mi17"));
        Assert.Equal(0, PlayerPrefs.GetInt("boosts"));
        PlayerPrefs.SetInt("cash", 50000);
        Run("click StoreController Buy");
        Assert.Equal(5000, PlayerPrefs.GetInt("cash"));
        Assert.Equal(1, PlayerPrefs.GetInt("mi17"));
        Assert.Equal(4, PlayerPrefs.GetInt("boosts"));
        Assert.True(Active("play") && !Active("buy"));
    }

    [Fact]
    public void EscapeClosesTheBundleBeforeLeavingAndButtonsExit()
    {
        Open("stor2");
        // Escape first closes the open bundle and stays in the store; only the next Escape leaves
        // for the menu.
        Run("click StoreController ShowPurchaseBundle");
        Assert.True(Active("PurchaseBundle") && !Active("TopBar"));
        Run("key Escape");
        Assert.True(Active("TopBar") && !Active("PurchaseBundle"));
        Assert.Equal("stor2", Scene);
        Run("key Escape");
        Assert.Equal("NightMenuScene", Scene);
        Open("stor2");
        Run("click StoreController back");
        Assert.Equal("NightMenuScene", Scene);
        Open("stor2");
        Run("click StoreController Play");
        Assert.Equal("MissionsNew", Scene);
    }

    [Fact]
    public void AircraftTremorStaysNearItsStart()
    {
        Open("stor2");
        // After 3 s, heli0 must have moved on x and stay within 0.35 of the origin on each axis.
        Run("wait 3");
        var p = Obj("heli0").transform.localPosition;
        Assert.NotEqual(0, p.x);
        Assert.InRange(p.x, -0.35f, 0.35f);
        Assert.InRange(p.y, -0.35f, 0.35f);
        Assert.InRange(p.z, -0.35f, 0.35f);
    }
}
