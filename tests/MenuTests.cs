/*
 * Exercises the menu screens of a single-player game: settings, store, achievements, in-app
 * purchase, rating, external links and the particle spawner. Each test opens a screen through
 * SinglePlayerTests.Play or Command. It then checks the returned text together with PlayerPrefs
 * keys, Global fields and Unity settings such as QualitySettings.antiAliasing. PlayerPrefs is also
 * written directly to set up cases such as low or high XP, so each outcome depends on the values
 * stored before the command that reads them.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void SettingsAreSavedAppliedAndClearedButTheXPIsKept()
    {
        var game = SinglePlayerTests.Play("OnSettings", "OnSoundChange 0.5", "OnMusicChange 0.2", "OnQualityChange 0.1");
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("BBSound"));
        // A sound value of 0.5 sets the basket clip to 0.5 but the throw clip to 0.125, a quarter
        // of the slider value.
        Assert.Equal(0.5f, SoundManager.instance.basket.volume);
        Assert.Equal(0.125f, SoundManager.instance.ballThrow.volume);
        Assert.Equal(0.2f, SoundManager.instance.main.volume);
        // A quality slider of 0.1 is saved as 0.33 and gives 2x antialiasing, while 1 gives 8, so
        // the value is stored in steps rather than exactly as given.
        Assert.Equal(0.33f, PlayerPrefs.GetFloat("Quality"));
        Assert.Equal(2, QualitySettings.antiAliasing);
        game.Command("OnQualityChange 1");
        Assert.Equal(8, QualitySettings.antiAliasing);
        Assert.Contains("vibrationsSprite: [off-btn]", game.Command("OnVibrationChange 0"));
        Assert.Contains("reflectionsSprite: [off-btn]", game.Command("OnReflectionChange 0"));
        // Turning reflections off saves Reflection as 1, so in this key 1 means off. After
        // ClearAllData it reads 0.
        Assert.Equal(1, PlayerPrefs.GetInt("Reflection"));
        // Successive SetCameraFOV calls give 30 and then 45.
        Assert.Contains("field of view: 30", game.Command("SetCameraFOV"));
        Assert.Contains("field of view: 45", game.Command("SetCameraFOV"));

        // XP is set to 1234 before ClearAllData to show that clearing resets settings such as
        // BBSound to 1 but keeps XP. The kept XP is displayed with a thousands separator as 1,234.
        PlayerPrefs.SetInt("BasketBallTotalXP", 1234);
        game.Command("ShowYesNoPanel");
        Assert.Contains("- yesNoParent", game.Command("ClearAllData"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("BBSound"));
        Assert.Equal(0, PlayerPrefs.GetInt("Reflection"));
        Assert.Equal("1,234", game.manager.xpPoints.text);
    }

    [Fact]
    public void TheStoreSelectsBallsAndPlayersAndUnlocksTheStreetAlleyForXP()
    {
        var game = SinglePlayerTests.Play("OnStore");
        // Moving right previews the next ball with a Select label. Only SelectBallTexture saves it
        // to CurrentBallTexture and Global.MY_BALL_TEXTURE.
        Assert.Contains("ballSelectLabel: Select", game.Command("SetBallTexture Right"));
        Assert.Contains("ballSelectLabel: Selected", game.Command("SelectBallTexture"));
        Assert.Equal("Basketball Texture B", PlayerPrefs.GetString("CurrentBallTexture"));
        Assert.Equal("Basketball Texture B", Global.MY_BALL_TEXTURE.name);

        game.Command("OnEnvironmentSelect");
        // With the default XP, StreetAlley is refused and StadiumUnlocked stays unset.
        Assert.Contains("Sorry you do not have enough", game.Command("SelectEnvironment StreetAlley"));
        Assert.False(PlayerPrefs.HasKey("StadiumUnlocked"));
        Assert.Contains("+ storeParent", game.Command("HideErrorMessage"));
        // With 6000 XP the unlock costs 5000, leaving 1000. Selecting the now-unlocked environment
        // again only makes it current and charges nothing.
        PlayerPrefs.SetInt("BasketBallTotalXP", 6000);
        game.Command("SelectEnvironment StreetAlley");
        Assert.Equal(1000, PlayerPrefs.GetInt("BasketBallTotalXP"));
        Assert.Equal(1, PlayerPrefs.GetInt("StadiumUnlocked"));
        Assert.Equal("1,000", game.manager.xpPoints.text);
        game.Command("SelectEnvironment StreetAlley");
        Assert.Equal("StreetAlley", PlayerPrefs.GetString("CurrentEnvironment"));
        Assert.Equal(1000, PlayerPrefs.GetInt("BasketBallTotalXP"));
        game.Command("SetPlayerTexture Right");
        Assert.Equal("Red", PlayerPrefs.GetString("CurrentPlayerTexture"));
        // PlayerUnlocked reads 0 rather than the default of -1, so choosing Red writes that key.
        Assert.Equal(0, PlayerPrefs.GetInt("PlayerUnlocked", -1));

        game.Command("SetDifficultyHard");
        Assert.Equal(1, PlayerPrefs.GetInt("Difficulty"));
        Assert.Contains("+ panelHome", game.Command("OnStoreBack"));

        // With set 4 current, storing the game writes 0 to BBAchieve42 and BBAchieve45, while 41
        // and 43 stay unset. Switching the player texture back and forth afterwards leaves XP
        // unchanged.
        PlayerPrefs.SetInt("BBCurrentAchievmentSet", 4);
        SinglePlayerTests.StoreGame(game);
        Assert.Equal(0, PlayerPrefs.GetInt("BBAchieve42", -1));
        Assert.Equal(0, PlayerPrefs.GetInt("BBAchieve45", -1));
        Assert.False(PlayerPrefs.HasKey("BBAchieve41"));
        Assert.False(PlayerPrefs.HasKey("BBAchieve43"));
        int xp = PlayerPrefs.GetInt("BasketBallTotalXP");
        game.Command("SetPlayerTexture Left");
        game.Command("SetPlayerTexture Right");
        game.Command("wait 0.1");
        Assert.Equal(xp, PlayerPrefs.GetInt("BasketBallTotalXP"));
    }

    [Fact]
    public void AchievementSetsBeyondTheCurrentOneAreLocked()
    {
        var game = SinglePlayerTests.Play();
        // Mission 13 is marked 0 and mission 14 is marked 1. Medal 3 then shows in colour and
        // medal 4 grey, so in these keys 0 marks an earned mission.
        PlayerPrefs.SetInt("BBAchieve13", 0);
        PlayerPrefs.SetInt("BBAchieve14", 1);
        string first = game.Command("OnAchievements");
        Assert.Contains("achievementsCount: 1 / 5", first);
        Assert.Contains("Medal3: [medal_1]\n", first);
        Assert.Contains("Medal4: [medal_1] (grey)", first);
        string second = game.Command("SetAchievement Right");
        Assert.Contains("achievementsCount: 2 / 5", second);
        // Viewing set 2 shows a lock asking for 9 missions. Moving back to set 1 hides the lock.
        Assert.Contains("achievementLockLabel: You have to unlock atleast [eeaa00]9[-] missions", second);
        Assert.Contains("- achievementLock", game.Command("SetAchievement Left"));
    }

    [Fact]
    public void MissionsEarnedInPlayPayTheSetsXPAndNineMakeTheNextSetCurrent()
    {
        var game = SinglePlayerTests.Play();
        // Six missions of set 1 are marked earned and the trophy count is set to 6. One basket
        // then shows missions 1 and 2, and after the 70-second wait set 2 is current with its
        // trophy count back at 0.
        foreach (int n in new[] { 3, 4, 5, 6, 8, 9 }) PlayerPrefs.SetInt("BBAchieve1" + n, 0);
        PlayerPrefs.SetInt("BBCurrentAchievmentTrophies", 6);
        SinglePlayerTests.StoreGame(game);
        game.Command("swipe");
        game.Command("ball net floor");
        Assert.Contains("achvTitle: Bronze Mission 1", game.Command("wait 0.1"));
        Assert.Equal(800, PlayerPrefs.GetInt("BasketBallTotalXP"));
        Assert.Contains("achvTitle: Bronze Mission 2", game.Command("wait 4"));

        game.Command("wait 70");
        Assert.Equal(2, PlayerPrefs.GetInt("BBCurrentAchievmentSet"));
        Assert.Equal(0, PlayerPrefs.GetInt("BBCurrentAchievmentTrophies"));
        game.Command("OnLevelSelect TimeTrial");
        game.Command("OnStorePlay");
        // A time trial started after the set change shows the Silver achievement title, so the new
        // set carries over into play.
        Assert.Contains("titleAchievement: Silver", game.Command("wait 1"));
    }

    [Fact]
    public void BuyingXPShowsThePricesAndEveryPurchaseFailsUnpaid()
    {
        var game = SinglePlayerTests.Play();
        string prices = game.Command("OnPurchase");
        Assert.Contains("label10000XP: Price : $0.99", prices);
        Assert.Contains("label100000XP: Price : $9.99", prices);
        // The purchase first shows an activity label, then fails after a second because nothing is
        // paid. The activity panel closes and XP stays at its starting 500.
        Assert.Contains("showActivityLabel: Purchasing product...", game.Command("OnPurchaseClick 10000XP"));
        string failed = game.Command("wait 1");
        Assert.Contains("errorMessageLabel: [ea0000]Purchase Failed[-]", failed);
        Assert.Contains("- panelShowActivity", failed);
        Assert.Equal(500, PlayerPrefs.GetInt("BasketBallTotalXP"));
        game.Command("HideErrorMessage");

        // With the internet off, opening purchases shows a connection error and the in-app panel
        // is not opened.
        game.Command("internet off");
        Assert.Contains("errorMessageLabel: Error Connecting To InApp", game.Command("OnPurchase"));
        Assert.False(game.manager.panelInApp.activeSelf);
    }

    [Fact]
    public void RateUsMailsLowRatingsAndOpensTheStoreForHighOnes()
    {
        var game = SinglePlayerTests.Play("OnRateUs", "OnStarHover 2");
        // Hovering two stars selects the contact sprite, and OnRate then opens a feedback mail.
        // After the panel is reopened with no new hover, OnRate opens the store page instead.
        Assert.Equal("contact", game.manager.ratePanel.GetComponent<RateMe>().rateSprite.spriteName);
        string mail = game.Command("OnRate");
        Assert.Contains("open URL: mailto:feedback%40studio.example?subject=Basketball+X+Feedback", mail);
        Assert.Contains("+ panelHeader", mail);
        game.Command("OnRateUs");
        Assert.Contains("open URL: https://play.google.com/store/apps/details", game.Command("OnRate"));
        game.Command("OnRateUs");
        Assert.Contains("- ratePanel", game.Command("OnDismiss"));
    }

    [Fact]
    public void LinksOpenAndExitAsksBeforeQuitting()
    {
        var game = SinglePlayerTests.Play();
        Assert.Contains("open URL: https://www.gamestudio.example/real-money-word-search", game.Command("OnClickMoreGames Game1"));
        Assert.Contains("open URL: https://www.gamestudio.example/soda-can-strike-esports", game.Command("OnClickMoreGames Other"));
        Assert.Contains("open URL: fb://page/", game.Command("OnLikeFB"));
        // The first exit prompt is dismissed and nothing quits. On the second prompt, OnBuyXP is
        // the command that confirms it, and the output then reports quit.
        Assert.Contains("Are you sure you want to exit", game.Command("OnExit"));
        Assert.Contains("- panelErrorMessage", game.Command("HideErrorMessage"));
        Assert.False(EngineHost.quit);
        game.Command("OnExit");
        Assert.Contains("quit", game.Command("OnBuyXP"));
    }

    [Fact]
    public void TheParticleSpawnerSpawnsIntoItsPoolEveryInterval()
    {
        // After 0.5 seconds the spawner has placed one spark under Particles. Once that spark is
        // despawned, waiting 0.6 seconds reactivates the same transform while the child count
        // stays 1, so the pool reuses the instance instead of adding one.
        var game = SinglePlayerTests.Play("wait 0.5");
        Transform spark = GameObject.Find("Particles").transform.GetChild(0);
        Assert.True(spark.gameObject.activeSelf);
        PoolManager.Pools["Particles"].Despawn(spark);
        Assert.False(spark.gameObject.activeSelf);
        game.Command("wait 0.6");
        Assert.True(spark.gameObject.activeSelf);
        Assert.Equal(1, GameObject.Find("Particles").transform.childCount);
    }
}
