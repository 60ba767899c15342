using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, since the engine's state is static.
public class GameTests
{
    string output;

    // Starts the program with typed lines, as a fresh start has time and sound; returns its status lines.
    string[] Run(string lines)
    {
        Time.timeScale = AudioListener.volume = 1;
        Console.SetIn(new StringReader(lines));
        var writer = new StringWriter();
        Console.SetOut(writer);
        typeof(GameManager).Assembly.EntryPoint.Invoke(null, new object[1]);
        output = writer.ToString();
        return output.Split('\n').Where(l => l.StartsWith("scene")).ToArray();
    }

    // From the menu into GamePlay; the status lines of the lines after that.
    string[] Play(string lines) => Run("Environment\nwait 2.1\n" + lines)[2..];

    int Count(string text) => output.Split(text).Length - 1;

    [Fact]
    public void MenuStartPlaysMusicKeepsScreenAwakeAndLoadsAd()
    {
        Screen.sleepTimeout = 0;
        PlayerPrefs.SetInt("Interstitial Ready", 0);
        Run("");
        Assert.True(GameObject.Find("MainSound").GetComponent<AudioSource>().enabled);
        Assert.False(GameObject.Find("MainMenuManager").GetComponent<AudioSource>().enabled);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.Equal(1, PlayerPrefs.GetInt("Interstitial Ready"));
    }

    [Fact]
    public void PlayShowsReadyAdOnceAndLoadsGamePlayAfterTwoSeconds()
    {
        var status = Run("Environment\nEnvironment");
        Assert.Equal(1, Count("Interstitial shown"));
        Assert.False(GameObject.Find("MainSound").GetComponent<AudioSource>().enabled);
        Assert.True(GameObject.Find("MainMenuManager").GetComponent<AudioSource>().enabled);
        Assert.EndsWith("shown Panel", status[0]);
        status = Run("Environment\nwait 1.9\nwait 0.2");
        Assert.StartsWith("scene 0", status[1]);
        Assert.StartsWith("scene 1", status[2]);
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
        Assert.EndsWith("shown " + shown, Run($"car {car}\nEnvironment\nwait 2.1").Last());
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
        Assert.StartsWith("scene 1 time 1 volume 1", Play("wait 1\npause on\nrestart\nwait 0.02").Last());
        Assert.True(GameObject.Find("Timer").GetComponent<TimerReduce>().timeLeft > 4.9f);
    }

    [Fact]
    public void MainMenuFromPauseLoadsMenuWithTimeAndSound()
    {
        Assert.StartsWith("scene 0 time 1 volume 1", Play("pause on\nMainMenu\nwait 0.02").Last());
    }

    [Fact]
    public void FastCarIsPushedUpForThreeSecondsSlowCarNot()
    {
        Play("drive 19\nwait 1");
        Assert.Equal(1, Count("Thrust Effect Worked"));
        Assert.Equal(0, Count("Thrust Effect Working"));
        Play("drive 25\nwait 4");
        Assert.InRange(Count("Thrust Effect Working"), 149, 151);
        Assert.True(GameObject.Find("MainCar").GetComponent<Rigidbody>().velocity.y > 5);
    }

    [Fact]
    public void EmptyFuelStopsGameThenShowsAdOnce()
    {
        var status = Play("wait 1\nwait 4\nwait 1.5");
        Assert.Contains("fuel 0.033", status[0]);
        Assert.StartsWith("scene 1 time 0 volume 0", status[1]);
        Assert.Contains("shown Panel AdPanel", status[2]);
        Assert.Equal(1, Count("Interstitial shown"));
        status = Play("wait 7.5\nwait 1");
        Assert.Contains("AdPanel", status[0]);
        Assert.DoesNotContain("AdPanel", status[1]);
        Assert.Equal(2, Count("Interstitial shown"));
    }

    [Fact]
    public void RefillFillsAndResumesOnlyWhileTimerActive()
    {
        var status = Play("wait 7.5\nrefill\nwait 0.02");
        Assert.StartsWith("scene 1 time 1 volume 1 fuel 1.000 shown AdPanel", status[2]);
        Assert.Equal(1, PlayerPrefs.GetInt("Interstitial Ready"));
        Assert.Contains("Analytics screen: Refill Button Pressed", output);
        Assert.Contains("Banners reset", output);
        Play("wait 5");
        var timer = GameObject.Find("Timer");
        timer.SetActive(false);
        timer.GetComponent<TimerReduce>().Refill();
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(GameObject.Find("Panel"));
    }
}
