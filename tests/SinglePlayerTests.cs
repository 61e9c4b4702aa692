/*
 * Drives a simulated single-player basketball game through text commands and checks the results in
 * static Global fields, PlayerPrefs, manager UI objects and the RewardMob reward list. Play builds
 * a game from raw commands. StoreGame adds the menu steps that start a Time Trial round. Each test
 * then sends "swipe" followed by a "ball ..." path, where a path ending in "net floor" without
 * "board" scores the 4-point perfect basket. Because these values are static and shared, the tests
 * compare against values captured at the start or reset by starting a new round.
 */
using RewardMobSDK;
using UnityEngine;
using Xunit;

public class SinglePlayerTests
{
    /// <summary>
    /// Starts a new game and takes its start-up changes before it sends the given commands in
    /// order, so each later Command result reflects only that command.
    /// </summary>
    internal static Game Play(params string[] commands)
    {
        var game = new Game();
        game.Changes();
        foreach (string c in commands) game.Command(c);
        return game;
    }

    internal static Game StoreGame(Game game = null)
    {
        // A null argument means a fresh game. Passing a game starts another round on that same
        // game.
        game = game ?? Play();
        // Selects Time Trial, presses play, waits for loading, closes the mission dialog and waits
        // 2 seconds for the countdown, so the round is running with the clock at 60.
        foreach (string c in new[] { "OnLevelSelect TimeTrial", "OnStorePlay", "wait 1", "OnInGameAchievementClose", "wait 2" }) game.Command(c);
        return game;
    }

    static void WaitForGameOver(Game game)
    {
        // Gives up after 200 half-second steps, which is 100 simulated seconds. The loop ends
        // earlier once the game-over panel is active.
        for (int i = 0; i < 200 && !game.manager.panelGameOver.activeSelf; i++) game.Command("wait 0.5");
    }

    [Fact]
    public void SixtySecondsRushFromTheStoreToGameOverAndHome()
    {
        var game = Play("OnLevelSelect TimeTrial");
        Assert.Contains("+ LoadingObject", game.Command("OnStorePlay"));
        string missions = game.Command("wait 1");
        Assert.Contains("- LoadingObject", missions);
        Assert.Contains("titleAchievement: Bronze", missions);
        Assert.Contains("showActivityLabel: Starting...", game.Command("OnInGameAchievementClose"));
        string started = game.Command("wait 2");
        Assert.Contains("score: 0", started);
        Assert.Contains("timeRemaining: 60", started);

        game.Command("swipe");
        // A ball that goes through the net and lands without touching the board counts as perfect
        // and scores 4.
        string perfect = game.Command("ball net floor");
        Assert.Contains("score: 4", perfect);
        Assert.Contains("playerPoints: +4", perfect);
        Assert.Contains("boardLabel: Perfect!!!", perfect);
        Assert.Contains("achvTitle: Bronze Mission 1", game.Command("wait 0.1"));
        foreach (string mission in new[] { "BBAchieve11", "BBAchieve12", "BBAchieve17" }) Assert.Equal(0, PlayerPrefs.GetInt(mission, -1));
        Assert.Equal(800, PlayerPrefs.GetInt("BasketBallTotalXP"));

        game.Command("swipe");
        // A rebound basket adds 2, taking the score from 4 to 6.
        Assert.Contains("score: 6", game.Command("ball board net floor"));
        game.Command("swipe");
        string third = game.Command("ball net floor");
        // The second perfect basket is the third shot in the round, and it brings the x 2 power-up
        // and the first net flame.
        Assert.Contains("powerUpAchieved: x 2", third);
        Assert.Contains("NetFlame1: (emitting)", third);
        game.Command("swipe");
        game.Command("ball floor");
        // A miss ends the streak and switches the flame off.
        Assert.False(Global.NET_FLAMES[0].enableEmission);

        WaitForGameOver(game);
        // 4 + 2 + 4 = 10, and the miss adds nothing.
        Assert.Equal("10", game.manager.gmScore.text);
        Assert.Equal("10", game.manager.gmHighScore.text);
        Assert.Equal("4\n3\n2\n0", game.manager.gmStats.text);
        Assert.Equal("60 Seconds Rush", game.manager.gmGameModeLabel[0].text);
        game.Command("wait 7");
        Assert.True(game.manager.panelHome.activeInHierarchy);
        // The XP label shows 800, the total that was saved after the first basket.
        Assert.Equal("800", game.manager.xpPoints.text);
    }

    [Fact]
    public void PauseStopsTheClockAndRestartBeginsAfresh()
    {
        var game = StoreGame();
        game.Command("swipe");
        game.Command("ball net floor");
        string pause = game.Command("OnPause");
        Assert.Contains("+ panelPause", pause);
        Assert.Contains("pauseModeLabel: 60 Seconds Rush", pause);
        // The clock is read while the game is paused, so it must not change during the 5-second
        // wait.
        int clock = Global.TIME_REMAINING;
        game.Command("wait 5");
        Assert.Equal(clock, Global.TIME_REMAINING);
        game.Command("OnContinue");
        game.Command("wait 3");
        Assert.True(Global.TIME_REMAINING < clock);

        game.Command("OnPause");
        game.Command("OnRestart");
        game.Command("wait 1");
        game.Command("OnInGameAchievementClose");
        game.Command("wait 2");
        Assert.Equal(0, Global.BASKET_POINTS);
        // The range allows one clock tick during the 2-second countdown wait.
        Assert.InRange(Global.TIME_REMAINING, 59, 60);
        Assert.Equal("0", game.manager.score.text);

        Assert.Contains("+ panelHome", game.Command("OnGameOverMainMenu"));
    }

    [Fact]
    public void NineLivesAndOneBallHeroCountTheirBalls()
    {
        // Arcade mode starts with 9 balls.
        var game = Play("SelectLevel Arcade", "wait 1", "OnInGameAchievementClose", "wait 2");
        Assert.Equal("9", game.manager.ballsRemaining.text);
        game.Command("swipe");
        game.Command("ball net floor");
        // A scored basket does not use up a ball.
        Assert.Equal(9, Global.BALLS_REMAINING);
        // Each rim miss removes one ball, and the ninth miss leaves 0 and ends the game.
        for (int miss = 8; miss >= 0; miss--)
        {
            game.Command("swipe");
            game.Command("ball rim floor");
            Assert.Equal(miss, Global.BALLS_REMAINING);
        }
        Assert.True(game.manager.panelGameOver.activeSelf);
        // The only basket scored 4.
        Assert.Equal("4", game.manager.gmHighScore.text);

        game.Command("wait 8");
        game.Command("SelectLevel SingleBall");
        game.Command("wait 1");
        game.Command("OnInGameAchievementClose");
        game.Command("wait 2");
        Assert.Equal("1", game.manager.ballsRemaining.text);
        game.Command("swipe");
        game.Command("ball floor");
        Assert.True(game.manager.panelGameOver.activeSelf);
    }

    [Fact]
    public void FlamesClimbToFourTimesOnPerfectStreaksAndStepDown()
    {
        // Three perfect baskets in a row raise the multiplier straight to 4.
        var game = StoreGame();
        for (int i = 0; i < 3; i++)
        {
            game.Command("swipe");
            game.Command("ball net floor");
        }
        Assert.True(Global.IS_4X_FLAMES_ON);
        Assert.Equal(4, Global.SCORE_MULTIPLIER);
        game.Command("swipe");
        game.Command("ball net floor");
        // The first three baskets give 4 + 4 + 4 = 12, and the fourth gives 4 × 4 = 16.
        Assert.Equal(12 + 16, Global.BASKET_POINTS);

        game.Command("swipe");
        game.Command("ball board net floor");
        // A rebound basket during 4x steps down to 2x but still adds 8 points.
        Assert.True(Global.IS_2X_FLAMES_ON && !Global.IS_4X_FLAMES_ON);
        Assert.Equal(2, Global.SCORE_MULTIPLIER);
        Assert.Equal(28 + 8, Global.BASKET_POINTS);

        game.Command("swipe");
        game.Command("ball floor");
        Assert.Equal(0, Global.SCORE_MULTIPLIER);
        Assert.Equal(0, Global.CONTINUOUS_SHOTS);
        Assert.False(Global.IS_2X_FLAMES_ON);
    }

    [Fact]
    public void APowerUpShownOnTheBoardCountsForOneReboundBasket()
    {
        var game = StoreGame();
        // Waits 10 seconds so the board power-up appears, then the test chooses which power-up it
        // is.
        game.Command("wait 10");
        Assert.True(Global.BOARD_POWERUP.activeSelf);
        Global.ACTIVE_POWERUP = "2x";
        game.Command("swipe");
        game.Command("ball powerup board net floor");
        // The 2x power-up is taken on a rebound, and the basket scores 4 without leaving a lasting
        // multiplier.
        Assert.Equal(4, Global.BASKET_POINTS);
        Assert.Equal(0, Global.SCORE_MULTIPLIER);
        Assert.Equal(1, Global.BONUS);
        Assert.False(Global.BOARD_POWERUP.activeSelf);

        game.Command("wait 10.5");
        Assert.True(Global.BOARD_POWERUP.activeSelf);
        Global.ACTIVE_POWERUP = "ExtraTime";
        int clock = Global.TIME_REMAINING;
        game.Command("swipe");
        game.Command("ball powerup net floor");
        // A basket that misses the board does not claim the power-up, so no time is added and
        // BONUS stays at 1.
        Assert.True(Global.TIME_REMAINING <= clock);
        Assert.Equal(1, Global.BONUS);
        game.Command("swipe");
        game.Command("ball powerup board net floor");
        // A rebound claims ExtraTime and adds about 10 seconds, with one tick allowed.
        Assert.InRange(Global.TIME_REMAINING, clock + 9, clock + 10);
        Assert.Equal(2, Global.BONUS);
    }

    [Fact]
    public void ThePointsSliderRaisesThePowerMultiplierWhenFull()
    {
        var game = StoreGame();
        // At 0.9 the slider fills on the next perfect basket.
        game.manager.pointsSlider.sliderValue = 0.9f;
        game.Command("swipe");
        game.Command("ball net floor");
        Assert.Equal(2, Global.POWER_MULTIPLIER);
        // Filling the slider resets it to 0 as it raises the power multiplier.
        Assert.Equal(0f, game.manager.pointsSlider.sliderValue);
        game.Command("swipe");
        game.Command("ball board net floor");
        // The rebound basket adds 4 on top of the first 4.
        Assert.Equal(4 + 4, Global.BASKET_POINTS);
    }

    [Fact]
    public void RewardsGoOutForPerfectStreaksTwentyPointsAndTheFirstLevelOnce()
    {
        var game = StoreGame();
        // RewardMob.instance keeps rewards from earlier tests, so only entries after this count
        // are checked.
        int sent = RewardMob.instance.rewardsSent.Count;
        for (int i = 0; i < 5; i++)
        {
            game.Command("swipe");
            game.Command("ball net floor");
        }
        // The fifth perfect basket brings the score to 20, and the two rewards are sent in this
        // order.
        Assert.Equal(new[] { "Scored 20+ x1", "5 Perfect Baskets x1" }, RewardMob.instance.rewardsSent.GetRange(sent, 2));
        WaitForGameOver(game);
        game.Command("wait 7");
        // The first-level reward is sent only after the game-over screen returns home.
        Assert.Equal("First Level Played x1", RewardMob.instance.rewardsSent[sent + 2]);

        game.Command("SelectLevel SingleBall");
        game.Command("wait 1");
        game.Command("OnInGameAchievementClose");
        game.Command("wait 2");
        game.Command("swipe");
        game.Command("ball floor");
        game.Command("wait 7");
        // A second completed level sends nothing new, so the first-level reward stays at one
        // entry.
        Assert.Equal(sent + 3, RewardMob.instance.rewardsSent.Count);
    }
}
