/*
 * Tests for one race level, each starting from Level.Load. Load opens scene 3, clears saved
 * preferences, saves the chosen car, 1000 cash and a car value of 200, makes nitro the only boost,
 * and runs the engine for 0.2 seconds. Each test then calls GameController handlers directly and
 * advances simulated time with Engine.Run. It checks the dialogs, the saved values, the loaded
 * scene index and Time.timeScale. The tests share PlayerPrefs, static flags, the time scale and
 * Console output, so the assembly attribute stops them from running in parallel.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Level 1 as the example builds it, on fresh saved data.</summary>
public static class Level
{
    /// <summary>
    /// The scene is loaded first and the saved values are written afterwards. This puts the values
    /// in place before Scenes.Level builds the controller. The 0.2 second run at the end means that
    /// every timing in the tests counts from 0.2 seconds into the level.
    /// </summary>
    public static GameController Load(int activeCar = 0)
    {
        Application.LoadLevel(3);
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("activeCar", activeCar);
        PlayerPrefs.SetInt("currentCash", 1000);
        PlayerPrefs.SetInt("carValue", 200);
        // Several tests end with the time scale at 0 (time up, mission dialog, lap dialog). The
        // scale is reset here so that the next test does not start frozen.
        Time.timeScale = 1;
        // These boost flags are static and outlive a test. They are set again on every load, so
        // only nitro is selected and the armor and repair controls stay hidden.
        boostSelection.isNitro = true;
        boostSelection.isArmor = boostSelection.isRepair = false;
        GameController game = Scenes.Level();
        Engine.Run(0.2f);
        return game;
    }

    /// <summary>
    /// Returns everything the action writes to Console during the call, so a test can check log
    /// lines.
    /// </summary>
    public static string Printed(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        // The finally block puts the previous writer back even if the action throws. Without it,
        // later tests would keep writing into this buffer.
        try { action(); } finally { Console.SetOut(console); }
        return printed.ToString();
    }
}

public class LevelTests
{
    /// <summary>
    /// The countdown is checked at 1.2, 2.2 and 3.2 seconds for "3", "2" and "1". At 3.7 seconds it
    /// shows "GO" with the controls still hidden. At 4.2 seconds the counter is disabled and the
    /// driving controls and the nitro boost appear. With activeCar 1, only cars[1] is active.
    /// </summary>
    [Fact]
    public void StartShowsLevelAndSavedCarThenCountsDownToControlsAndBoosts()
    {
        GameController game = Level.Load(activeCar: 1);
        Assert.Equal("Level 1", game.levelno.text);
        Assert.Equal(new[] { false, true, false, false }, Array.ConvertAll(game.cars, c => c.activeSelf));
        Assert.False(game.race.activeSelf);
        Assert.False(game.nitro.activeSelf);
        foreach (string count in new[] { "3", "2", "1" })
        {
            Engine.Run(1);
            Assert.Equal(count, game.starterCounterText.text);
        }
        Engine.Run(0.5f);
        Assert.Equal("GO", game.starterCounterText.text);
        Assert.False(game.race.activeSelf);
        Engine.Run(0.5f);
        Assert.False(game.starterCounterText.enabled);
        Assert.True(game.race.activeSelf && game.leftSteer.activeSelf && game.nitro.activeSelf);
        Assert.False(game.armor.activeSelf || game.repair.activeSelf);
    }

    [Fact]
    public void PauseFreezesTheLevelAndResumeBringsBackControlsAndBoosts()
    {
        GameController game = Level.Load();
        Engine.Run(5);
        Text clock = GameObject.Find("Clock Text").GetComponent<Text>();
        game.pauseButtonClick();
        // The clock text is read right after pausing. The 3 seconds that follow must leave it
        // unchanged.
        string pausedAt = clock.text;
        Engine.Run(3);
        Assert.True(game.PauseDialoge.activeSelf && GameController.isPaused);
        Assert.False(game.race.activeSelf || game.nitro.activeSelf);
        Assert.Equal(pausedAt, clock.text);

        game.resumeButton();
        Assert.False(game.PauseDialoge.activeSelf || GameController.isPaused);
        Assert.Equal(1, Time.timeScale);
        Assert.True(game.Pausebutton.activeSelf && game.race.activeSelf && game.nitro.activeSelf);
        // Nitro is hidden before enableCarControl is called, to show that this call leaves the
        // boost buttons alone.
        game.nitro.SetActive(false);
        game.enableCarControl();
        Assert.False(game.nitro.activeSelf);
        Engine.Run(1);
        Assert.NotEqual(pausedAt, clock.text);
    }

    [Fact]
    public void TimerEndsTheLevelAsTimeUpWithTheSecondsPlayed()
    {
        GameController game = Level.Load();
        // At 699.2 seconds no end dialog is shown yet. Three more seconds end the level, and 700
        // is saved as the time played.
        Engine.Run(699, 1);
        Assert.False(game.Gamedialoge.activeSelf);
        Engine.Run(3, 1);
        Assert.Equal(700, PlayerPrefs.GetInt("time"));
        Assert.Same(game.timesUp, game.Gamedialoge.GetComponent<Image>().sprite);
        Assert.Equal("700 Sec", game.TimeScore.text);
        Assert.False(game.Nextbutton.activeSelf || game.race.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    /// <summary>
    /// Starting cash is 1000 and a completed level adds money by car. Car 0 adds 5200 (to 6200),
    /// car 1 adds 8000, cars 2 and 3 add 25000 each, and car 4 adds nothing.
    /// </summary>
    [Theory]
    [InlineData(0, 6200)]
    [InlineData(1, 9000)]
    [InlineData(2, 26000)]
    [InlineData(3, 26000)]
    [InlineData(4, 1000)]
    public void LevelCompletePaysByActiveCar(int activeCar, int cash)
    {
        GameController game = Level.Load(activeCar);
        game.GameOverMessage(2);
        // The cash is saved as soon as GameOverMessage(2) runs, before the 2 seconds in which the
        // dialog appears.
        Assert.Equal(cash, PlayerPrefs.GetInt("currentCash"));
        Engine.Run(2);
        Assert.Same(game.levelComplete, game.Gamedialoge.GetComponent<Image>().sprite);
        Assert.True(game.successStamp.activeSelf && GameController.isGameover);
        Assert.Equal(cash.ToString(), game.MoneyScore.text);
        Assert.Equal("200", game.carValue.text);
    }

    /// <summary>
    /// A failed level adds 300, so 1000 becomes 1300. The dialog still shows a car value of 200
    /// while the saved carValue is already 0.
    /// </summary>
    [Fact]
    public void FailedLevelPaysThreeHundredAndZeroesCarValueAfterShowingIt()
    {
        GameController game = Level.Load();
        game.GameOverMessage(3);
        Engine.Run(1.5f);
        Assert.Same(game.gameOver, game.Gamedialoge.GetComponent<Image>().sprite);
        Assert.True(game.failedStamp.activeSelf && game.watchVideoButton.activeSelf);
        Assert.False(game.Nextbutton.activeSelf);
        Assert.Equal("1300", game.MoneyScore.text);
        Assert.Equal("200", game.carValue.text);
        Assert.Equal(0, PlayerPrefs.GetInt("carValue"));
    }

    [Fact]
    public void MissionDialogFreezesUntilOkAndUnknownMissionShowsNothing()
    {
        GameController game = Level.Load();
        game.ShowDialoge(3);
        Assert.True(game.missionDialoug.activeSelf && GameController.isPaused);
        // ShowDialoge(3) shows missions[2], so mission numbers start at 1.
        Assert.Same(game.missions[2], game.missionDialoug.GetComponent<Image>().sprite);
        Assert.Equal(0, Time.timeScale);
        game.missionOkButton();
        Assert.False(game.missionDialoug.activeSelf || GameController.isPaused);
        Assert.True(game.Pausebutton.activeSelf && game.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(1, Time.timeScale);

        // Mission 9 has no sprite, so nothing opens and the game keeps running at normal speed.
        game.ShowDialoge(9);
        Assert.False(game.missionDialoug.activeSelf || game.Pausebutton.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    /// <summary>
    /// At a car gate (levels 1, 5 or 8), Next opens the sell dialog asking for the 2nd, 3rd or 4th
    /// car. Purchase then asks to sell the current car. Sell saves the matching carNSold flag and
    /// loads scene 1.
    /// </summary>
    [Theory]
    [InlineData(1, "car0Sold", "You have to purchase 2nd car to play next level")]
    [InlineData(5, "car1Sold", "You have to purchase 3rd car to play next level")]
    [InlineData(8, "car2Sold", "You have to purchase 4th car to play next level")]
    public void NextAtACarGateAsksToBuyAndSellingUnlocksTheCar(int levels, string sold, string asked)
    {
        GameController game = Level.Load();
        PlayerPrefs.SetInt("levels", levels);
        game.nextClickTaskComplete();
        Assert.True(game.sell_dialgoue.activeSelf);
        Assert.False(game.Gamedialoge.activeSelf);
        Assert.Equal(asked, game.dialogueText.text);
        game.purchaseButtonClick();
        Assert.True(game.sell_button.activeSelf);
        Assert.Equal("You have to sell previous car to buy new car", game.dialogueText.text);
        game.sellButtonClick();
        Assert.Equal(1, PlayerPrefs.GetInt(sold));
        Assert.Equal(1, Application.loadedLevel);
    }

    /// <summary>
    /// These rows run with car0Sold already set. From levels 0, Next saves 1 and loads scene 4.
    /// Levels 2 stays 2 and loads scene 4. Levels 6 stays 6, stays on scene 3 and shows the repair
    /// dialog, and the repair button then loads scene 4.
    /// </summary>
    [Theory]
    [InlineData(0, 1, 4)]
    [InlineData(2, 2, 4)]
    [InlineData(6, 6, 3)]
    public void NextAdvancesProgressAndLoadsOrAsksForRepair(int levels, int progress, int scene)
    {
        GameController game = Level.Load();
        PlayerPrefs.SetInt("levels", levels);
        PlayerPrefs.SetInt("car0Sold", 1);
        game.nextClickTaskComplete();
        Assert.Equal(progress, PlayerPrefs.GetInt("levels"));
        Assert.Equal(scene, Application.loadedLevel);
        Assert.Equal(scene == 3, game.explicit_repair_dialogue.activeSelf);
        if (scene == 3)
        {
            game.explicitRepairButton();
            Assert.Equal(4, Application.loadedLevel);
        }
    }

    [Fact]
    public void RestartAfterAFailShowsTheSpeechBubbleAndContinueTakesTheCashBack()
    {
        GameController game = Level.Load();
        game.GameOverMessage(3);
        Engine.Run(1.5f);
        // Restarting after a fail opens the speech bubble without reloading, so Main Camera still
        // exists.
        game.restartButtonClickTaskComplete();
        Assert.True(game.speechBubbleDialgue.activeSelf);
        Assert.False(game.Gamedialoge.activeSelf || game.failedStamp.activeSelf);
        Assert.NotNull(GameObject.Find("Main Camera"));
        // Continue reloads scene 3, which removes Main Camera. The saved cash goes from 1300 back
        // to 1000, taking back the 300 paid for the fail.
        game.continueButtonClick();
        Assert.Equal(1000, PlayerPrefs.GetInt("currentCash"));
        Assert.Null(GameObject.Find("Main Camera"));
        Assert.Equal(3, Application.loadedLevel);

        // Without a fail, restart reloads at once and no speech bubble is shown.
        game = Level.Load();
        game.restartButtonClickTaskComplete();
        Assert.False(game.speechBubbleDialgue.activeSelf);
        Assert.Null(GameObject.Find("Main Camera"));
    }

    [Fact]
    public void MenuButtonLeavesForTheMenuAndTheRateCounterStopsAtTwo()
    {
        // Both a rateus value of 1 and of 2 end at 2. Leaving for the menu from pause also
        // restores a time scale of 1 and sets Constants.gamepause.
        for (int rated = 1; rated <= 2; rated++)
        {
            GameController game = Level.Load();
            PlayerPrefs.SetInt("rateus", rated);
            game.pauseButtonClick();
            game.menuButtonTaskComplete();
            Assert.True(Constants.gamepause);
            Assert.Equal(2, PlayerPrefs.GetInt("rateus"));
            Assert.Equal(2, PlayerPrefs.GetInt("ad_flag"));
            Assert.Equal(0, Application.loadedLevel);
            Assert.Equal(1, Time.timeScale);
        }
    }

    [Fact]
    public void RewardedVideoPaysFiveHundredOnceWatchedAndNothingWithoutAnAd()
    {
        GameController game = Level.Load();
        game.GameOverMessage(3);
        Engine.Run(1.5f);
        // The first click after a fail adds 500, so 1300 becomes 1800. The second click leaves the
        // cash at 1800.
        game.watchVideoButtonClick();
        Assert.Equal(1800, PlayerPrefs.GetInt("currentCash"));
        Assert.Equal("1800", game.MoneyScore.text);
        game.watchVideoButtonClick();
        Assert.Equal(1800, PlayerPrefs.GetInt("currentCash"));
    }
}
