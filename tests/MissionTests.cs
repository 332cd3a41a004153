/*
 * Plays GamePlay1n, and GamePlay2n for the base, through commands that set fields, wait game time,
 * press Escape, click GUI handlers and force collisions. Each test then checks panels,
 * Time.timeScale, saved counts, launcher ammo and the number of spawned clones by name. Waits are
 * split around the moment a timed effect is due, so one step shows it has not happened yet and the
 * next shows it has.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionTests : SceneTest
{
    static int Ammo(string launcher) => Get<WeaponLauncher>(launcher).Ammo;

    [Fact]
    public void HealthFollowsThePlayersHp()
    {
        Open("GamePlay1n");
        Run("set Player DamageManager.HP 75");
        Assert.Equal("75%", TextOf("PlayerHealthTex"));
        Assert.Equal(0.75f, Get<Image>("PlayerHealth").rectTransform.localScale.x, 3);
        Run("set Player DamageManager.HP 0", "wait 0.1");
        Assert.Equal("0 %", TextOf("PlayerHealthTex"));
        Assert.Equal(0, Get<Image>("PlayerHealth").rectTransform.localScale.x);
    }

    [Fact]
    public void LosingThePlayerFailsTheMissionAfterADelay()
    {
        Open("GamePlay1n");
        // Three seconds after the player dies, neither the top bar nor the fail panel shows; 0.2 s
        // later the fail panel is up, the levelfailed line is written and time is stopped.
        Run("set Player DamageManager.HP 0", "wait 3");
        Assert.False(Active("TopBar") || Active("MissionFailPanel"));
        Assert.Contains("ads: levelfailed", Output("wait 0.2"));
        Assert.True(Active("MissionFailPanel"));
        Assert.Equal(0, Time.timeScale);
        Run("click GUI replay");
        Assert.Equal("GamePlay1n", Scene);
        Assert.True(Active("Player") && Active("TopBar"));
        Run("click GUI Menu");
        Assert.Equal("MissionsNew", Scene);
    }

    [Fact]
    public void OnlyGamePlay2nFailsWhenTheBaseIsLost()
    {
        Open("GamePlay1n");
        Run("wait 4");
        Assert.False(Active("MissionFailPanel"));
        Open("GamePlay2n");
        // Losing the base fails GamePlay2n after 3.2 s, while GamePlay1n stays open for 4 s with
        // nothing lost.
        Run("set base active false", "wait 3.2");
        Assert.True(Active("MissionFailPanel"));
    }

    [Fact]
    public void EscapePausesThenStopsTimeAfterTheAdsAndUnpauses()
    {
        Open("GamePlay1n");
        Run("key Escape");
        Assert.True(Active("PauseMenu") && !Active("TopBar"));
        // The pause menu shows at once and the Levelpaused line comes by 0.3 s with time still
        // running; time stops by 0.4 s.
        Assert.Contains("ads: Levelpaused", Output("wait 0.3"));
        Assert.Equal(1, Time.timeScale);
        Run("wait 0.1");
        Assert.Equal(0, Time.timeScale);
        Run("key Escape");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Active("TopBar") && !Active("PauseMenu"));
        // Unpausing with the button before the delayed stop is due keeps timeScale at 1 after a
        // further 0.5 s.
        Run("key Escape", "click GUI unpause", "wait 0.5");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void EscapeClosesAnOpenBundleBeforePausing()
    {
        Open("GamePlay1n");
        Run("set BoostBundle active true", "key Escape");
        Assert.False(Active("BoostBundle") || Active("PauseMenu"));
        Run("set GMissileBundle active true", "key Escape");
        Assert.False(Active("GMissileBundle") || Active("PauseMenu"));
    }

    [Fact]
    public void MissionCompleteStopsTimeAndNextGoesToTheNextBriefing()
    {
        Open("GamePlay1n");
        // The complete panel is up 0.5 s after the click with time running; by 0.8 s the
        // Levelcomplete line is written and time is stopped.
        Run("click GUI Missioncomplete", "wait 0.5");
        Assert.True(Active("MissionCompletePanel") && !Active("TopBar"));
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("ads: Levelcomplete", Output("wait 0.3"));
        Assert.Equal(0, Time.timeScale);
        Run("click GUI next");
        Assert.Equal("GamePlay2nCut", Scene);
    }

    [Fact]
    public void GuidedMissilesComeFromTheSavedCount()
    {
        PlayerPrefs.SetInt("guidedmissile", 3);
        Open("GamePlay1n");
        // A saved count of 3 gives the launcher 5 rounds at start. One shot lowers the saved count
        // to 2, and closing the bundle sets the ammo to that 2.
        Assert.Equal(5, Ammo("GuidedMissileLauncher"));
        Run("click GUI FireGMissile");
        Assert.Equal(2, PlayerPrefs.GetInt("guidedmissile"));
        Run("set GMissileBundle active true", "click GUI closeGMissileBundle");
        Assert.Equal(2, Ammo("GuidedMissileLauncher"));
        Assert.True(Active("TopBar") && !Active("GMissileBundle"));
    }

    [Fact]
    public void RoundsAddTheirPriceAndRewardFollowsCash()
    {
        PlayerPrefs.SetInt("cash", 1000);
        Open("GamePlay1n");
        Run("click GuidedMissileLauncher Shoot", "wait 0.1");
        PlayerPrefs.SetInt("cash", 1500);
        Run("wait 0.1");
        var cost = Get<AmmoUsedCost>("GUI");
        // The one round fired is expected to cost 100, and the reward is expected to be 500, the
        // rise from 1000 to 1500 in saved cash.
        Assert.Equal(100, cost.AmmoUsedPrice);
        Assert.Equal(500, cost.DestructionReward);
    }

    [Fact]
    public void TurretFiresAtThePlayerOncePerDelay()
    {
        Open("GamePlay1n");
        // The first shell leaves between 1.9 s and 2.1 s, and the second between 3.6 s and 4.2 s.
        Run("wait 1.9");
        Assert.Equal(10, Ammo("Turret"));
        Run("wait 0.2");
        Assert.Equal(9, Ammo("Turret"));
        Assert.Equal(1, Count("Shell(Clone)"));
        Run("wait 1.5");
        Assert.Equal(9, Ammo("Turret"));
        Run("wait 0.6");
        Assert.Equal(8, Ammo("Turret"));
    }

    [Fact]
    public void TurretHoldsFireOutOfRangeOutsideTheConeOrWhenHidden()
    {
        Open("GamePlay1n");
        // Each case reopens the scene so ammo starts at 10; a range of 150, or the ground moved to
        // (0, 25, 75), keeps the turret silent for 2.5 s.
        Run("set Turret Turretfire.Range 150", "wait 2.5");
        Assert.Equal(10, Ammo("Turret"));
        Open("GamePlay1n");
        Run("set Ground Transform.position 0,25,75", "wait 2.5");
        Assert.Equal(10, Ammo("Turret"));
        Open("GamePlay1n");
        // With the player moved and the delay at 0, nothing is fired until time passes; one second
        // later all 10 rounds are spent.
        Run("set Player Transform.position 150,50,0", "set Turret Turretfire.delay 0");
        Assert.Equal(10, Ammo("Turret"));
        Run("wait 1");
        Assert.Equal(0, Ammo("Turret"));
    }

    [Fact]
    public void MissileDestroysACubeItHits()
    {
        Open("GamePlay1n");
        Run("click GuidedMissileLauncher Shoot", "collide GuidedMissile(Clone) Cube3");
        Assert.Null(Obj("Cube3"));
        Assert.Null(Obj("GuidedMissile(Clone)"));
        Assert.Equal(1, Count("Explosion(Clone)"));
        Run("wait 1");
        Assert.Equal(0, Count("Explosion(Clone)"));
    }

    [Fact]
    public void MissileBlastTakesNearCubesLaterIgnoresArmsAndEndsAtThreeSeconds()
    {
        Open("GamePlay1n");
        // Hitting Arms leaves the missile flying. Hitting the moved Ground takes Cube1 and Cube2
        // only after 0.5 s and spares Cube3.
        Run("click GuidedMissileLauncher Shoot", "collide GuidedMissile(Clone) Arms");
        Assert.NotNull(Obj("GuidedMissile(Clone)"));
        Run("set Ground Transform.position 105,0,300", "collide GuidedMissile(Clone) Ground");
        Assert.NotNull(Obj("Cube1"));
        Run("wait 0.5");
        Assert.Null(Obj("Cube1"));
        Assert.Null(Obj("Cube2"));
        Assert.NotNull(Obj("Cube3"));
        // A missile that hits nothing explodes on its own between 2.9 s and 3 s after launch.
        Run("click GuidedMissileLauncher Shoot", "wait 2.9");
        Assert.Equal(0, Count("Explosion(Clone)"));
        Run("wait 0.1");
        Assert.Equal(1, Count("Explosion(Clone)"));
        Assert.Null(Obj("GuidedMissile(Clone)"));
    }

    [Fact]
    public void ShellSplashesIntoTheWater()
    {
        Open("GamePlay1n");
        Run("click Turret Shoot", "collide Shell(Clone) Water");
        Assert.Null(Obj("Shell(Clone)"));
        Assert.Equal("(0, -5, 0)", Obj("Splash(Clone)").transform.position.ToString());
    }

    [Fact]
    public void JetsArriveEveryFortySecondsUpToQuantity()
    {
        Open("GamePlay1n");
        Run("wait 1.9");
        Assert.Equal(0, Count("F16(Clone)"));
        Run("wait 0.2");
        Assert.Equal(1, Count("F16(Clone)"));
        // The first jet arrives by 2.1 s and a second 40 s later, but after a further 120 s there
        // are 3, not the 5 that a jet every 40 s would give.
        Run("wait 40");
        Assert.Equal(2, Count("F16(Clone)"));
        Run("wait 120");
        Assert.Equal(3, Count("F16(Clone)"));
    }

    [Fact]
    public void FuelRunsOutBackToTheFirstScene()
    {
        Open("GamePlay1n");
        // With t1 at 1, the mission is still loaded at 0.8 s and the menu is loaded by 1.1 s.
        Run("set Fuel fuelControler.t1 1", "wait 0.8");
        Assert.Equal("GamePlay1n", Scene);
        Run("wait 0.3");
        Assert.Equal("NightMenuScene", Scene);
    }

    [Fact]
    public void CarrierShakesWithinItsBounds()
    {
        Open("GamePlay1n");
        Run("wait 5");
        // (500, 0, -500) is taken as the carrier's start; after 5 s its x must have moved, and
        // each axis must stay within 13.35 of that start.
        var offset = Obj("Carrier").transform.localPosition - new Vector3(500, 0, -500);
        Assert.NotEqual(0, offset.x);
        Assert.InRange(offset.x, -13.35f, 13.35f);
        Assert.InRange(offset.y, -13.35f, 13.35f);
        Assert.InRange(offset.z, -13.35f, 13.35f);
    }

    [Fact]
    public void PlayerSoundPlaysUnlessSoundIsSavedOff()
    {
        Open("GamePlay1n");
        Assert.True(Get<AudioSource>("Player").isPlaying);
        PlayerPrefs.SetFloat("sound", 0);
        Open("GamePlay1n");
        Assert.False(Get<AudioSource>("Player").isPlaying);
    }
}
