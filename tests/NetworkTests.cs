/*
 * Plays network matches against one artificial rival through text commands, then checks results,
 * XP and room state. Match connects, joins the named room and waits 6 and then 5 seconds until
 * play starts. RivalScores waits 5.5 seconds, feeds the rival's ball a list of contacts and
 * asserts that a ball was there to throw. Results are read from Global, the manager's labels and
 * PhotonNetwork.room, which is null once the player has left the room.
 */
using UnityEngine;
using Xunit;

public class NetworkTests
{
    static Game Match(string room)
    {
        var game = SinglePlayerTests.Play("OnConnect", "wait 1");
        game.Command("OnRoomSelect " + room);
        // These two waits cover the waiting panel and then the start of the match, the same steps
        // the first test checks one by one.
        game.Command("wait 6");
        game.Command("wait 5");
        return game;
    }

    static void RivalScores(Game game, string contacts)
    {
        // The 5.5-second wait gives the rival a ball to throw. If the output reports no ball, the
        // assertion fails.
        game.Command("wait 5.5");
        Assert.DoesNotContain("no ball", game.Command("ball rival " + contacts));
    }

    [Fact]
    public void AMatchAgainstTheArtificialRivalEndsInAResultAndAPlayAgainRequest()
    {
        var game = SinglePlayerTests.Play();
        Assert.Contains("showActivityLabel: Connecting...", game.Command("OnConnect"));
        Assert.Contains("+ roomSelectionGameObject", game.Command("wait 1"));
        Assert.Contains("showActivityLabel: Joining Room...", game.Command("OnRoomSelect Garage"));
        Assert.Contains("+ waitPanelGameObject", game.Command("wait 0.1"));
        game.Command("wait 6");
        string start = game.Command("wait 5");
        Assert.Contains("+ panelInGame", start);
        Assert.Contains("networkPlayerScore: 0", start);
        Assert.NotEqual("", game.manager.networkPlayerName.text);
        Assert.Equal(1, PhotonNetwork.room.maxPlayers);
        Assert.True(game.manager.powerSlider.gameObject.activeInHierarchy);

        game.Command("swipe");
        game.Command("ball net floor");
        RivalScores(game, "board net floor");
        // The rival's board-net-floor shot counts 2.
        Assert.Equal(2, Global.OTHER_BASKET_POINTS);
        Assert.Equal("2", game.manager.networkPlayerScore.text);

        game.Command("wait 60");
        Assert.Equal("You have WON!", game.manager.gmResult.text);
        Assert.Equal("2", game.manager.gmOpponentScore.text);
        Assert.Equal(500 + 100 + 100 + 100, PlayerPrefs.GetInt("BasketBallTotalXP"));
        Assert.True(game.network.requestParent.activeSelf);

        // Restart begins a new round with the score at 0. With no baskets on either side, it ends
        // as a tie after 62 seconds.
        game.Command("OnRestart");
        game.Command("wait 5");
        Assert.True(Global.IS_GAME_PLAYING);
        Assert.Equal(0, Global.BASKET_POINTS);
        game.Command("wait 62");
        Assert.Equal("This Match is a Tie", game.manager.gmResult.text);

        game.Command("OnGameOverMainMenu");
        game.Command("wait 4");
        // Going back to the main menu leaves the room, and after 4 seconds the room selection
        // screen is shown again.
        Assert.Null(PhotonNetwork.room);
        Assert.True(game.network.roomSelectionGameObject.activeSelf);
    }

    [Fact]
    public void ALostMatchCostsTheRoomsPrice()
    {
        var game = Match("Garage");
        int xp = PlayerPrefs.GetInt("BasketBallTotalXP");
        RivalScores(game, "net floor");
        // A clean net shot by the rival counts 4, against 2 for the board shot in the first test.
        Assert.Equal(4, Global.OTHER_BASKET_POINTS);
        game.Command("wait 60");
        Assert.Equal("You have lost the Game", game.manager.gmResult.text);
        // Losing in Garage costs 100 XP, the same amount charged below for leaving from pause or
        // for a dropped connection.
        Assert.Equal(xp - 100, PlayerPrefs.GetInt("BasketBallTotalXP"));
    }

    [Fact]
    public void TheRivalsStreakLightsItsOwnFlames()
    {
        var game = Match("GaragePro");
        // In GaragePro the power slider is hidden, unlike in Garage.
        Assert.False(game.manager.powerSlider.gameObject.activeInHierarchy);
        // Three rim-net shots in a row turn on the rival's 2x flames and set its multiplier to 2,
        // while the player's own multiplier stays 0.
        for (int i = 0; i < 3; i++) RivalScores(game, "rim net floor");
        Assert.True(Global.IS_OTHER_2X_FLAMES_ON);
        Assert.Equal(2, Global.OTHER_SCORE_MULTIPLIER);
        Assert.Equal(0, Global.SCORE_MULTIPLIER);
        Assert.True(Global.NET_FLAMES[0].enableEmission);
        RivalScores(game, "net floor");
        // The three rim shots make 6 (2 each), and the doubled clean shot makes 8, twice the 4
        // seen in the lost-match test.
        Assert.Equal(6 + 8, Global.OTHER_BASKET_POINTS);
        // A miss to the floor ends the streak, which clears the flag, the multiplier and the flame
        // emission.
        RivalScores(game, "floor");
        Assert.False(Global.IS_OTHER_2X_FLAMES_ON);
        Assert.Equal(0, Global.OTHER_SCORE_MULTIPLIER);
        Assert.False(Global.NET_FLAMES[0].enableEmission);
    }

    [Fact]
    public void PausingAMatchAsksBeforeLeavingAtTheRoomsPrice()
    {
        var game = Match("Garage");
        int xp = PlayerPrefs.GetInt("BasketBallTotalXP");
        // Pausing opens the ok/cancel prompt, and unpausing keeps the match running.
        Assert.Contains("+ okCancelParent", game.Command("OnPause"));
        Assert.Contains("- okCancelParent", game.Command("OnUnpause"));
        Assert.True(Global.IS_GAME_PLAYING);
        game.Command("OnPause");
        game.Command("OnNetworkBackHome");
        Assert.Equal(xp - 100, PlayerPrefs.GetInt("BasketBallTotalXP"));
        Assert.Null(PhotonNetwork.room);
        game.Command("wait 3");
        Assert.False(Global.IS_GAME_PLAYING);
    }

    [Fact]
    public void ARoomIsRefusedWhenXPIsShortOrNoPlaysRemain()
    {
        var game = SinglePlayerTests.Play("OnConnect", "wait 1");
        // StreetAlley needs more XP than the starting amount. With no plays remaining, Garage is
        // refused with the multiplayer message until MultiplayerUnlocked is set to 1.
        game.Command("OnRoomSelect StreetAlley");
        Assert.Contains("enough", game.manager.errorMessageLabel.text);
        Assert.False(game.manager.multiplayerMessage.activeSelf);
        game.Command("HideErrorMessage");
        PlayerPrefs.SetInt("MultiplayerPlaysRemaining", 0);
        game.Command("OnRoomSelect Garage");
        Assert.True(game.manager.panelErrorMessage.activeSelf);
        Assert.True(game.manager.multiplayerMessage.activeSelf);
        Assert.Null(PhotonNetwork.room);
        PlayerPrefs.SetInt("MultiplayerUnlocked", 1);
        game.Command("OnRoomSelect Garage");
        Assert.NotNull(PhotonNetwork.room);
    }

    [Fact]
    public void ADroppedConnectionEndsTheMatchAtTheRoomsPrice()
    {
        var game = Match("Garage");
        int xp = PlayerPrefs.GetInt("BasketBallTotalXP");
        // A disconnect ends the match after 2.5 seconds with a disconnected result and charges the
        // room's price. Returning to the menu then leaves the game in offline mode on the home
        // panel.
        game.Command("disconnect");
        game.Command("wait 2.5");
        Assert.Equal("Network Disconnected!", game.manager.gmResult.text);
        Assert.Equal(xp - 100, PlayerPrefs.GetInt("BasketBallTotalXP"));
        game.Command("OnGameOverMainMenu");
        game.Command("wait 6");
        Assert.True(game.network.isOffLineMode);
        Assert.True(game.manager.panelHome.activeInHierarchy);
    }
}
