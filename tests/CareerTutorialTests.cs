/*
 * Drives the career (tournament) mode and the tutorial through text commands on a Game, then
 * checks the text each command returns along with PlayerPrefs and Global values. Career opens the
 * tournament screen, and Shoot sends one swipe and one ball path through the net to the floor for
 * each basket. Each test then chains commands such as ContinueTournament with timed waits, so
 * every assertion depends on the commands sent before it and their order.
 */
using UnityEngine;
using Xunit;

public class CareerTutorialTests
{
    static Game Career()
    {
        return SinglePlayerTests.Play("SelectLevel Tournament", "wait 1");
    }

    static void Shoot(Game game, int perfectBaskets)
    {
        // Each iteration sends a swipe followed by a net-then-floor ball path, and the tests count
        // each iteration as one basket. A count of zero sends nothing.
        for (int i = 0; i < perfectBaskets; i++)
        {
            game.Command("swipe");
            game.Command("ball net floor");
        }
    }

    [Fact]
    public void CareerLevelsHaveTargetsAndAMissedTargetEndsTheCareer()
    {
        var game = Career();
        string start = game.Command("OnInGameAchievementClose");
        Assert.Contains("tournamentTitle: New Career", start);
        Assert.Contains("tournamentLevel: Level : 1", start);
        Assert.Contains("tournamentTarget: Target : 5", start);
        game.Command("ContinueTournament");
        // Level 1's clock is checked to be between 19 and 20 right after ContinueTournament,
        // before any wait command advances it.
        Assert.InRange(Global.TIME_REMAINING, 19, 20);
        Shoot(game, 2);
        string done = game.Command("wait 20");
        Assert.Contains("tournamentTitle: Level 1 Completed!", done);
        Assert.Contains("tournamentLevel: Level : 2", done);
        Assert.Contains("tournamentTarget: Target : 20", done);

        // Level 2 is played with no baskets against a target of 20. After its time runs out, the
        // game-over panel shows instead of the tournament panel, which ends the career.
        game.Command("ContinueTournament");
        game.Command("wait 23");
        Assert.True(game.manager.panelGameOver.activeSelf);
        Assert.False(game.manager.panelTournament.activeSelf);
    }

    [Fact]
    public void EveryThirdLevelSavesACheckpointToResumeFor500XP()
    {
        var game = Career();
        game.Command("OnInGameAchievementClose");
        game.Command("ContinueTournament");
        Shoot(game, 6);
        // Six baskets give 60 points here, which is 10 points per basket.
        Assert.Equal(60, Global.BASKET_POINTS);
        // Levels 1 to 3 each end after a 20-second wait. ContinueTournament is sent only after
        // levels 1 and 2, so the loop stops on level 3's result screen, where the checkpoint is
        // saved.
        for (int level = 1; level <= 3; level++)
        {
            game.Command("wait 20");
            if (level < 3) game.Command("ContinueTournament");
        }
        // Checkpoint 1 is stored together with the score of 60 carried at that point.
        Assert.Equal(1, PlayerPrefs.GetInt("TournamentCheckpoint"));
        Assert.Equal(60, PlayerPrefs.GetInt("TournamentCheckpointScore"));
        Assert.True(game.manager.newCheckPoint.activeSelf);
        game.Command("ContinueTournament");
        game.Command("wait 30");

        game.Command("SelectLevel Tournament");
        game.Command("wait 1");
        string checkpoint = game.Command("OnInGameAchievementClose");
        Assert.Contains("tournamentTitle: Checkpoint", checkpoint);
        Assert.Contains("tournamentLevel: Level : 4", checkpoint);
        Assert.Contains("tournamentTarget: Target : 80", checkpoint);

        int xp = PlayerPrefs.GetInt("BasketBallTotalXP");
        // 499 is one short of the 500 XP that resuming costs, so the resume is refused with Oops!
        // and play does not start.
        PlayerPrefs.SetInt("BasketBallTotalXP", 499);
        game.Command("ResumeCheckpoint");
        Assert.Contains("Oops!", game.Command("TounamentPopUpInput Yes"));
        game.Command("wait 1.5");
        Assert.False(Global.IS_GAME_PLAYING);

        // With the saved XP restored, the resume succeeds: 500 XP is deducted and play restarts
        // with the checkpoint score of 60.
        PlayerPrefs.SetInt("BasketBallTotalXP", xp);
        game.Command("ResumeCheckpoint");
        game.Command("TounamentPopUpInput Yes");
        game.Command("wait 0.1");
        Assert.True(Global.IS_GAME_PLAYING);
        Assert.Equal(xp - 500, PlayerPrefs.GetInt("BasketBallTotalXP"));
        Assert.Equal(60, Global.BASKET_POINTS);
    }

    [Fact]
    public void ResettingTheCareerClearsItsCheckpoints()
    {
        var game = Career();
        // A stored checkpoint of 2 shows Level 7, and the test above shows checkpoint 1 giving
        // Level 4. That is three levels per checkpoint plus one: 2*3+1 = 7.
        PlayerPrefs.SetInt("TournamentCheckpoint", 2);
        game.Command("OnInGameAchievementClose");
        Assert.Equal("Level : 7", game.manager.tournamentLevel.text);
        game.Command("ResetTournament");
        // Answering No leaves the checkpoint unchanged. Only Yes resets it to 0.
        game.Command("TounamentPopUpInput No");
        Assert.Equal(2, PlayerPrefs.GetInt("TournamentCheckpoint"));
        game.Command("ResetTournament");
        Assert.Contains("tournamentTitle: New Career", game.Command("TounamentPopUpInput Yes"));
        Assert.Equal(0, PlayerPrefs.GetInt("TournamentCheckpoint"));
    }

    [Fact]
    public void TheTutorialTeachesBothTrainingsThenEnds()
    {
        var game = SinglePlayerTests.Play("OnTutorialClick");
        // Declining the tutorial hides its panel. The next attempt accepts it.
        Assert.Contains("- panelTutorial", game.Command("OnPlayTutorial No"));
        game.Command("OnTutorialClick");
        game.Command("OnPlayTutorial Yes");
        string training1 = game.Command("wait 5");
        Assert.Contains("+ Basketball", training1);
        Assert.Contains("Training 1", training1);

        game.Command("swipe");
        // A ball that reaches the floor without the net gets Sorry!, and Training 1 is shown
        // again, so the step repeats until a basket is made.
        Assert.Contains("Sorry!", game.Command("ball floor"));
        game.Command("HideMessagePopUp");
        Assert.Contains("Training 1", game.Command("wait 2"));

        game.Command("swipe");
        Assert.Contains("WOHOO!", game.Command("ball net floor"));
        game.Command("HideMessagePopUp");
        string training2 = game.Command("wait 5");
        Assert.Contains("Training 2", training2);
        Assert.Contains("boardPowerUpLabel: 2x", training2);
        game.Command("swipe");
        // Training 2 is passed by a throw that goes through the powerup and off the board into the
        // net. Closing the message then completes the tutorial and shows a mission.
        Assert.Contains("AWESOME!", game.Command("ball powerup board net floor"));
        Assert.Contains("Training Complete", game.Command("HideMessagePopUp"));
        Assert.Contains("achvTitle: Bronze Mission 9", game.Command("wait 0.1"));
        // The total is 600 XP here, compared with the fresh total of 500 seen in the menu tests.
        Assert.Equal(600, PlayerPrefs.GetInt("BasketBallTotalXP"));
        Assert.Contains("+ panelHome", game.Command("OnTutorialEnd"));
    }
}
