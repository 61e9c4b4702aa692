/*
 * Checks the first launch: the home screen and header appear with 500 XP, the environment is saved
 * as Garage, and the settings panel opens and closes. Parallel test runs are disabled for the
 * whole assembly.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
    [Fact]
    public void FirstStartShowsTheHomeScreenWith500XP()
    {
        var game = new Game();
        // The Changes call right after construction returns the start-up changes.
        Assert.Contains("+ panelHome", game.Changes());
        Assert.True(game.manager.panelHome.activeInHierarchy);
        Assert.True(game.manager.panelHeader.activeInHierarchy);
        Assert.Equal("500", game.manager.xpPoints.text);
        Assert.Equal("Garage", PlayerPrefs.GetString("CurrentEnvironment"));

        string settings = game.Command("OnSettings");
        Assert.Contains("+ panelSetting", settings);
        Assert.Contains("- panelHome", settings);
        Assert.Contains("+ panelHome", game.Command("OnHome"));
    }
}
