/*
 * Runs the program's entry point in-process on scripted input, then checks its status lines, its
 * logged text and the static engine state it leaves. Run keeps the whole output for Count. Play
 * adds the commands that reach GamePlay and drops their two status lines. PlayerPrefs values such
 * as CarNo stay set from one test to the next.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, since the engine's state is static.
public class GameTests
{
    string output;

    // Starts the program as a fresh start would; returns its status lines.
    string[] Run(string lines)
    {
        // Set back to 1, since a paused run leaves both static fields at 0.
        Time.timeScale = AudioListener.volume = 1;
        Console.SetIn(new StringReader(lines));
        var writer = new StringWriter();
        Console.SetOut(writer);
        // A one-slot array passes null as the top-level program's args; the call returns once
        // input runs out.
        typeof(GameManager).Assembly.EntryPoint.Invoke(null, new object[1]);
        return (output = writer.ToString()).Split('\n').Where(l => l.StartsWith("scene")).ToArray();
    }

    // The status lines after GamePlay loads.
    string[] Play(string lines) => Run("Environment\nwait 2.1\n" + lines)[2..];

    /// <summary>
    /// Counts occurrences of text: n matches split the output into n + 1 pieces.
    /// </summary>
    int Count(string text) => output.Split(text).Length - 1;

    bool Sound(string name) => GameObject.Find(name).GetComponent<AudioSource>().enabled;

    [Fact]
    public void MenuStartPlaysMusicKeepsScreenAwakeAndLoadsAd()
    {
        Screen.sleepTimeout = 0;
        PlayerPrefs.SetInt("Interstitial Ready", 0);
        Run("");
        Assert.True(Sound("MainSound") && !Sound("MainMenuManager"));
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.Equal(1, PlayerPrefs.GetInt("Interstitial Ready"));
    }

    [Fact]
    public void PlayShowsReadyAdOnceAndLoadsGamePlayAfterTwoSeconds()
    {
        // Index 2 follows wait 1.9, which is 95 frames in and still Menu; Count then expects one
        // ad for two presses.
        Assert.Equal("scene 0 time 1 volume 1 shown Panel", Run("Environment\nEnvironment\nwait 1.9")[2]);
        Assert.Equal(1, Count("Interstitial shown"));
        Assert.True(Sound("MainMenuManager") && !Sound("MainSound"));
        Engine.Run(0.2f);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void MoreGamesOpensStorePage()
    {
        Run("MoreGames");
        Assert.Contains("Opening https://play.google.com/store/apps/developer?id=Example+Studio", output);
    }

    [Theory]
    [InlineData(1, "MainCar")]
    [InlineData(2, "PlayerCar1")]
    [InlineData(3, "PlayerCar2")]
    [InlineData(4, "MainCar PlayerCar1 PlayerCar2")]
    public void CarChoiceShowsOnlyThatCar(int car, string shown)
    {
        Assert.EndsWith("shown " + shown, Run($"car {car}\nEnvironment\nwait 2.1")[2]);
    }

    [Fact]
    public void PauseFreezesAndMutesUntilUnpaused()
    {
        var status = Play("pause on\npause off");
        Assert.StartsWith("scene 1 time 0 volume 0", status[0]);
        Assert.StartsWith("scene 1 time 1 volume 1", status[1]);
    }

    [Fact]
    public void RestartFromPauseStartsGamePlayAgainUnpaused()
    {
        // Index 3 is the frame after restart, following wait 1, pause on and restart.
        Assert.StartsWith("scene 1 time 1 volume 1 fuel 0.042", Play("wait 1\npause on\nrestart\nwait 0.02")[3]);
    }

    [Fact]
    public void MainMenuFromPauseLoadsMenuWithTimeAndSound()
    {
        Assert.StartsWith("scene 0 time 1 volume 1", Play("pause on\nMainMenu\nwait 0.02")[2]);
    }

    [Fact]
    public void FastCarIsPushedUpForThreeSecondsSlowCarNot()
    {
        Play("drive 19\nwait 1");
        Assert.Equal(0, Count("Thrust Effect Working"));
        Play("drive 25\nwait 4");
        // Expects about 150 messages: three seconds at one per 0.02 s frame.
        Assert.InRange(Count("Thrust Effect Working"), 149, 151);
    }

    [Fact]
    public void EmptyFuelStopsGameThenShowsAdOnce()
    {
        // There is one status per wait: fuel left, then stopped with both panels, then the ad
        // logged before the third, then AdPanel gone in the fourth.
        var status = Play("wait 1\nwait 5.5\nwait 1\nwait 1");
        Assert.Contains("fuel 0.033", status[0]);
        Assert.Matches("time 0 volume 0 .* shown Panel AdPanel", status[1]);
        Assert.Contains($"{status[1]}\nInterstitial shown\n{status[2]}", output);
        Assert.DoesNotContain("AdPanel", status[3]);
        // The other ad comes from the Environment press in the menu.
        Assert.Equal(2, Count("Interstitial shown"));
    }

    [Fact]
    public void RefillFillsAndResumesOnlyWhileTimerActive()
    {
        Assert.StartsWith("scene 1 time 1 volume 1 fuel 1.000 shown AdPanel", Play("wait 7.5\nrefill\nwait 0.02")[2]);
        Assert.Equal(1, PlayerPrefs.GetInt("Interstitial Ready"));
        Assert.Contains("Analytics screen: Refill Button Pressed\nBanners reset", output);
        Play("wait 5");
        var timer = GameObject.Find("Timer");
        timer.SetActive(false);
        timer.GetComponent<TimerReduce>().Refill();
        // Find returns only active objects, so this expects the Panel to be active after Refill on
        // an inactive timer.
        Assert.NotNull(GameObject.Find("Panel"));
    }
}
