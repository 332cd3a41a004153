using UnityEngine;
using Xunit;

public class StoreTests : SceneTest
{
    [Fact]
    public void BuyWithEnoughCashUnlocksChargesAndAddsBoosts()
    {
        PlayerPrefs.SetInt("cash", 50000);
        Open("stor2");
        Run("click StoreController next", "click StoreController next", "click StoreController Buy");
        Assert.Equal(5000, PlayerPrefs.GetInt("cash"));
        Assert.Equal(1, PlayerPrefs.GetInt("mi17"));
        Assert.Equal(4, PlayerPrefs.GetInt("boosts"));
        Assert.True(Obj("play").activeInHierarchy);
        Assert.False(Obj("buy").activeInHierarchy);
    }
}
