/*
 * Drives the menu and gameplay scenes without a screen: Program.Start loads a scene, and text
 * events passed to Program.Do ("click Name", "wait seconds", "fire Target", "key F", "pause") act
 * on it. Tests may seed PlayerPrefs first through LastLogin or DailyMissionDone, then check saved
 * prefs, drawn texts and component state found through GameObject.Find and FindObjectOfType. The
 * assembly attribute turns off parallel runs because the tests share the engine's static state and
 * the process-wide prefs-file environment variable.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a feature of the two scenes, then the rules they rest on, through the example's scenes.
public class GameTests
{
    public GameTests()
    {
        // xUnit builds a new instance for each test, so each test points prefs at its own newly
        // created empty temp file and starts with no saved progress, cash or login.
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.GetTempFileName());
    }

    static void Run(params string[] events)
    {
        foreach (string e in events)
            Program.Do(e);
    }

    static GameObject Find(string name) { return GameObject.Find(name); }

    static string Text(string name) { return Find(name).GetComponent<Text>().text; }

    static T Get<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

    /// <summary>
    /// Seeds a returning player: HasLogin 0, a CurrentGiftCollected count, and a login time
    /// hoursAgo hours back, stored as DateTime.ToString text in the current culture.
    /// </summary>
    static void LastLogin(double hoursAgo, int giftCollected)
    {
        PlayerPrefs.SetInt("HasLogin", 0);
        PlayerPrefs.SetInt("CurrentGiftCollected", giftCollected);
        PlayerPrefs.SetString("LoginDayTime", DateTime.Now.AddHours(-hoursAgo).ToString());
    }

    static void DailyMissionDone(double secondsAgo, float remaining)
    {
        GameConstants.setDailyMission("Done");
        // Unlike the login time, this time is stored as the DateTime's ToBinary value in text;
        // remaining is the countdown in seconds.
        PlayerPrefs.SetString("DailyMissionTime", DateTime.Now.AddSeconds(-secondsAgo).ToBinary().ToString());
        PlayerPrefs.SetFloat("DailyMissionRemainingTime", remaining);
    }

    [Fact]
    public void DailyBonusOpensOnFirstLaunchWithOnlyTodayPressable()
    {
        Program.Start();
        DailyBonusUiController daily = Get<DailyBonusUiController>();
        Assert.NotNull(daily);
        // A first launch leaves only the first of seven buttons pressable; the day-one and
        // day-seven labels read X50 and X500, the amounts the claim tests add to Cash.
        Assert.Equal(new[] { true, false, false, false, false, false, false }, daily.RewardImages.ConvertAll(b => b.interactable).ToArray());
        Assert.Equal("X50", daily.RewardImages[0].transform.GetChild(1).GetComponent<Text>().text);
        Assert.Equal("X500", daily.RewardImages[6].transform.GetChild(1).GetComponent<Text>().text);
    }

    [Fact]
    public void DailyBonusOpensOnlyAfter24HoursWithClaimedDaysMarked()
    {
        // 23 hours after the last login the bonus stays closed and 25 hours after it opens; with 3
        // gifts collected, index 3 is pressable and index 2 shows its child-0 mark.
        LastLogin(23, 3);
        Program.Start();
        Assert.Null(Get<DailyBonusUiController>());

        LastLogin(25, 3);
        Program.Start();
        DailyBonusUiController daily = Get<DailyBonusUiController>();
        Assert.True(daily.RewardImages[3].interactable);
        Assert.True(daily.RewardImages[2].transform.GetChild(0).gameObject.activeSelf);
        Assert.False(daily.RewardImages[3].transform.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void ClaimAddsCashSavesProgressAndLocksTheDay()
    {
        // Claiming day one takes cash from 0 to 50, saves 1 collected gift, locks the button and
        // parents the coin effect under it; after closing, a same-day restart does not reopen the
        // bonus.
        Program.Start();
        Run("click Day1");
        Button day1 = Find("Day1").GetComponent<Button>();
        Assert.Equal(50, PlayerPrefs.GetInt("Cash"));
        Assert.Equal("50", Text("Cash"));
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentGiftCollected"));
        Assert.True(PlayerPrefs.HasKey("HasLogin"));
        Assert.False(day1.interactable);
        Assert.True(day1.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(day1.transform.GetChild(2).gameObject.activeSelf);
        Assert.Equal("Day1", Find("CoinsEffect(Clone)").transform.parent.name);

        Run("click CloseBonus");
        Assert.Null(Find("DailyBonus"));
        Program.Start();
        Assert.Null(Find("DailyBonus"));
    }

    [Fact]
    public void ClaimOfDaySevenWrapsToDayOne()
    {
        // Day seven with 6 collected: 100 + 500 gives 600 cash and the count wraps from 6 to 0.
        LastLogin(30, 6);
        PlayerPrefs.SetInt("Cash", 100);
        Program.Start();
        Run("click Day7");
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentGiftCollected"));
        Assert.Equal(600, PlayerPrefs.GetInt("Cash"));
    }

    [Fact]
    public void MissionScreenSeedsProgressAndListsLevelsFromTheData()
    {
        Program.Start();
        Assert.Equal(2, PlayerPrefs.GetInt("GlasgowSupport_LevelComp"));
        Assert.Equal(1, PlayerPrefs.GetInt("GlasgowPrimary_Level"));
        Assert.Equal("Primary", PlayerPrefs.GetString("GPSeries"));
        UIManager.GameLevel[] rows = Get<UIManager>().gameLevels;
        Assert.Equal("Take out the sniper on the clock tower.", rows[0].levelDescription.text);
        Assert.Equal("00:04:00", rows[1].levelTime.text);
        Assert.True(rows[0].levelChecked.enabled);
        Assert.False(rows[1].levelChecked.enabled);
    }

    [Fact]
    public void BrowsingDrawsTheLevelAndItsSeries()
    {
        Program.Start();
        // Level 1 of 4 draws with a 00:02:30 limit, the 150 seconds Play saves as GPTime, and a
        // status bar at 1/4 = 0.25.
        Run("click Next", "wait 1");
        Assert.Equal("1/4", Text("LEVEL"));
        Assert.Equal("Take out the sniper on the clock tower.", Text("OBJECTIVE"));
        Assert.Equal("00:02:30", Text("LEVEL_TIME"));
        Assert.Equal("162", Text("CASH"));
        Assert.Equal("12", Text("GOLD"));
        Assert.Equal("Barrett", Find("GUN_IMG").GetComponent<Image>().sprite.name);
        Assert.Equal(0.25f, Find("STATUS_BAR").GetComponent<Image>().fillAmount);
        Assert.True(Find("PrimarySelector").GetComponent<TweenRotation>().enabled);

        Run("click Support");
        Assert.Equal("Support", Text("SERIES"));
        Assert.Null(Find("PrimaryUI"));
        Assert.NotNull(Find("SupportUI"));
        Assert.True(Find("SupportRounder").GetComponent<TweenRotation>().enabled);
        Assert.False(Find("PrimaryRounder").GetComponent<TweenRotation>().enabled);
    }

    [Fact]
    public void NextAndPrevWrapWithinTheUnlockedLevels()
    {
        // With LevelComp 4, Next lands on level 1 and Prev wraps from 1 to 3, which is saved as
        // the Primary level.
        PlayerPrefs.SetInt("GlasgowPrimary_LevelComp", 4);
        Program.Start();
        Run("click Next");
        Assert.Equal("1/4", Text("LEVEL"));
        Run("click Prev");
        Assert.Equal("3/4", Text("LEVEL"));
        Assert.Equal(3, PlayerPrefs.GetInt("GlasgowPrimary_Level"));
    }

    [Fact]
    public void PlaySavesTheLevelAndLoadsGamePlay()
    {
        Program.Start();
        Run("click Next", "click Play");
        Assert.Equal("GamePlay", EngineLoop.scene);
        Assert.Equal(150, PlayerPrefs.GetFloat("GPTime"));
        Assert.Equal(162, PlayerPrefs.GetInt("CashReward"));
        Assert.Equal("Sniper", PlayerPrefs.GetString("GPTarget"));
    }

    [Fact]
    public void PlayingFromTheListTakesThatLevelsDetails()
    {
        PlayerPrefs.SetInt("GlasgowPrimary_LevelComp", 3);
        Program.Start();
        // With LevelComp 3, Level2 is playable and saves its own time, soldiers and reward; a
        // Daily start then plays Level1 with the Soldiers target and 125 cash.
        Run("click Level2");
        Assert.Equal("GamePlay", EngineLoop.scene);
        Assert.Equal(240, PlayerPrefs.GetFloat("GPTime"));
        Assert.Equal(4, PlayerPrefs.GetInt("GPSoldiers"));
        Assert.Equal(250, PlayerPrefs.GetInt("CashReward"));

        PlayerPrefs.SetString("GPSeries", "Daily");
        Program.Start();
        Run("click Level1");
        Assert.Equal("Soldiers", PlayerPrefs.GetString("GPTarget"));
        Assert.Equal(125, PlayerPrefs.GetInt("CashReward"));
    }

    [Fact]
    public void LockedLevelAndFinishedDailyMissionShowPopups()
    {
        Program.Start();
        // On a fresh start Level2 is locked, so a Locked popup shows and the scene stays Menu; a
        // daily mission finished just now blocks Play the same way.
        Run("click Level2");
        Assert.Equal("Menu", EngineLoop.scene);
        Assert.Equal("Locked", Text("Title"));
        Run("click OK");
        Assert.Null(Find("Title"));

        DailyMissionDone(0, 86400);
        Run("click Daily", "click Play");
        Assert.Equal("Daily Missions", Text("Title"));
        Assert.Equal("Menu", EngineLoop.scene);
    }

    [Fact]
    public void DailyCountdownTakesOffTheTimeAwayAndSavesOnPause()
    {
        // An hour away takes 3600 of 86400 seconds, leaving just under 82800 (22h:59m:); two more
        // seconds and a pause save a value in 82790 to 82799.
        DailyMissionDone(3600, 86400);
        Program.Start();
        Assert.StartsWith("22h:59m:", Text("DAILY_TIME"));
        Run("wait 2", "pause");
        float saved = PlayerPrefs.GetFloat("DailyMissionRemainingTime");
        Assert.InRange(saved, 82790, 82799);
    }

    [Fact]
    public void DailyCountdownAtZeroMakesTheMissionAvailable()
    {
        // The half second left runs out within one second: the mission returns to NotDone, the
        // text shows zeros and the saved countdown resets to 86400.
        DailyMissionDone(0, 0.5f);
        Program.Start();
        Assert.Equal("Done", GameConstants.getDailyMission());
        Run("wait 1");
        Assert.Equal("NotDone", GameConstants.getDailyMission());
        Assert.Equal("00h:00m:00s", Text("DAILY_TIME"));
        Assert.Equal(86400, PlayerPrefs.GetFloat("DailyMissionRemainingTime"));
    }

    [Fact]
    public void EquipOpensTheStoreOnTheLevelsGun()
    {
        Program.Start();
        Run("click Next", "click Equip");
        Assert.Null(Find("Missions"));
        Assert.Equal("Sniper : Barrett", Text("GunName"));
        Assert.Equal("Barrett", Find("Gun").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void MoreGamesPanelShowsAndHides()
    {
        Program.Start();
        CanvasGroup panel = Find("MoreGamesPanel").GetComponent<CanvasGroup>();
        // Closing before the panel was ever opened is expected to throw ArgumentException; after
        // opening, closing sets alpha 0 and turns off interaction.
        Assert.Throws<ArgumentException>(() => Run("click ExitMoreGames"));
        Run("click MoreGames");
        Assert.Equal(1, panel.alpha);
        Run("click ExitMoreGames");
        Assert.Equal(0, panel.alpha);
        Assert.False(panel.interactable);
    }

    [Fact]
    public void SkyDiverFallsLandsAndHandsItsHealthOver()
    {
        // Five seconds in, the falling diver is 10 to 11 high; a body shot and five more seconds
        // land it, handing its remaining 60 health to the enabled sniper enemy.
        Program.Start("GamePlay");
        SkyDiver diver = Get<SkyDiver>();
        Run("wait 5");
        Assert.InRange(diver.transform.position.y, 10, 11);
        Run("fire Body", "wait 5");
        Assert.False(diver.isGroundChecking);
        Assert.Equal(60, diver.sniperEnemy.Health);
        Assert.True(diver.sniperEnemy.enabled);
        Assert.True(diver.parachuteAnim.enabled);
        Assert.Equal(KS_DamageManager.Type.Normal, Find("Head").GetComponent<KS_DamageManager>().typeOfEnemy);
        Run("wait 1");
        Assert.Equal("GroundMark", diver.GetComponent<MapMarker>().markerSprite.name);
    }

    [Fact]
    public void HeadShotInTheAirKillsAndScores()
    {
        Program.Start("GamePlay");
        // A head shot one second in empties the diver's health and counts one head shot and one
        // kill; the diver is gone within three more seconds.
        Run("wait 1", "fire Head");
        Assert.Equal(0, Get<SkyDiver>().Health);
        Assert.Equal(1, Get<KS_GamePlayController>().headShots);
        Assert.Equal(1, Get<KS_GameController>().enemiesKilled);
        Run("wait 3");
        Assert.Null(Get<SkyDiver>());
    }

    [Fact]
    public void HitsAfterLandingReachSniperEnemiesOnly()
    {
        Program.Start("GamePlay");
        // After 11 seconds the diver has landed, so a body shot takes the sniper enemy to 60 while
        // the diver's own health stays 100.
        Run("wait 11", "fire Body");
        SkyDiver diver = Get<SkyDiver>();
        Assert.Equal(100, diver.Health);
        Assert.Equal(60, diver.sniperEnemy.Health);
        Run("fire Head");
        Assert.Equal(0, diver.sniperEnemy.Health);
        Assert.Equal(1, Get<KS_GamePlayController>().headShots);
        Assert.Equal(1, Get<KS_GameController>().enemiesKilled);
    }

    [Fact]
    public void BulletsDamageThePlayerAndTheHelicopter()
    {
        Program.Start("GamePlay");
        // One bullet each brings the player and the helicopter to 60, leaves a hit effect as the
        // helicopter's first child and removes the bullet.
        Run("fire Player", "fire Heli");
        Assert.Equal(60, Get<FPSPlayer>().hitPoints);
        Assert.Equal(60, Get<HeliAIController>().Health);
        Assert.Equal("HitEffect(Clone)", Find("Heli").transform.GetChild(0).name);
        Assert.Null(Find("Bullet(Clone)"));
    }

    [Fact]
    public void BulletIsRemovedOnAnyHitOrAfterItsLifetime()
    {
        Program.Start("GamePlay");
        // With Player as the only target tag, a shot at the ragdoll still removes the bullet and
        // leaves a hit effect.
        Scenes.Bullet.GetComponent<KS_BulletMover>().targetTag = new[] { "Player" };
        Run("fire Player");
        Assert.InRange(Time.timeSinceLevelLoad, 0, 0.5f);
        Run("fire Ragdoll");
        Assert.Null(Find("Bullet(Clone)"));
        Assert.Equal("HitEffect(Clone)", Find("Ragdoll").transform.GetChild(0).name);

        // Aimed straight up from height 30 the bullet hits nothing, so only its lifetime removes
        // it: present at 2.9 seconds, gone by 3.1.
        UnityEngine.Object.Instantiate(Scenes.Bullet, new Vector3(0, 30, 0), Quaternion.LookRotation(new Vector3(0, 1, 0)));
        Run("wait 2.9");
        Assert.NotNull(Find("Bullet(Clone)"));
        Run("wait 0.2");
        Assert.Null(Find("Bullet(Clone)"));
    }

    [Fact]
    public void TankIsDestroyedOnceAndEndsTheRun()
    {
        Program.Start("GamePlay");
        TankController tank = Get<TankController>();
        // Two hits leave the power bar at 0.2 with no game over; four destroy the tank and show
        // GameOver, as does one Damage(100) on a new run.
        Run("fire Tank", "fire Tank");
        Assert.Equal(0.2f, tank.engine.powerBar.fillAmount, 3);
        Assert.Null(Find("GameOver"));
        Run("fire Tank", "fire Tank");
        Assert.True(tank.engine.isDestory);
        Assert.Equal(0, tank.engine.currentPower);
        Assert.NotNull(Find("GameOver"));

        Program.Start("GamePlay");
        Get<TankController>().Damage(100);
        Assert.NotNull(Find("GameOver"));
    }

    [Fact]
    public void TankFiresARocketThatFliesAndTimesOut()
    {
        Program.Start("GamePlay");
        // The rocket moves about 150 along z in one second and is gone 4.1 seconds after firing.
        Run("key F");
        Transform rocket = Find("Rocket(Clone)").transform;
        float start = rocket.position.z;
        Run("wait 1");
        Assert.InRange(rocket.position.z - start, 147, 153);
        Run("wait 3.1");
        Assert.Null(Find("Rocket(Clone)"));
    }

    [Fact]
    public void RagdollLosesItsColliderThenGoes()
    {
        Program.Start("GamePlay");
        Run("wait 1.1");
        Assert.Null(Find("Ragdoll").GetComponent<BoxCollider>());
        Run("wait 4");
        Assert.Null(Find("Ragdoll"));
    }
}
