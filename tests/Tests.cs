/*
 * Drives Example.Do with command lines and checks the logged output, the stored RateUs count and
 * which menu objects are shown. xUnit builds a new Tests instance per test, so the constructor
 * clears preferences, restores the ads manager and captures console output before each test. Run
 * returns everything logged since then, and AssertInOrder looks for expected lines in sequence.
 * Example.Menu, LevelDoneAds.instance and the stub clock with its queued calls are static and are
 * not reset here, so tests create the menu and level they use through commands.
 */
using System.IO;
using UnityEngine;
using Xunit;

// One class, as the engine's state is static.
public class Tests
{
    readonly StringWriter output = new();

    public Tests()
    {
        PlayerPrefs.DeleteAll();
        AdsManager.myScript = new();
        System.Console.SetOut(output);
    }

    string Run(params string[] lines)
    {
        foreach (var line in lines)
        {
            Example.Do(line);
        }
        // This is the whole output since the constructor, so a later call also returns earlier
        // lines.
        return output.ToString();
    }

    static void AssertInOrder(string text, params string[] parts)
    {
        int at = 0;
        foreach (var part in parts)
        {
            // Searching from the previous match's start lets two equal parts match the same line;
            // a missing part fails with its text as the message.
            at = text.IndexOf(part, at);
            Assert.True(at >= 0, part);
        }
    }

    [Fact]
    public void LevelStart()
    {
        LevelDoneAds.instance = null;
        AssertInOrder(Run("level 3"), "CurrentLevel: 3", "IngameAd 3");
        Assert.NotNull(LevelDoneAds.instance);
    }

    [Fact]
    public void LevelWon()
    {
        AssertInOrder(Run("level 3", "coins 120", "win"), "Push_LB 120", "LevelCompAd 3", "HideBanner", "ShowInterstitialAds");
        Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));
    }

    [Fact]
    public void LevelLost()
    {
        AssertInOrder(Run("level 3", "coins 120", "lose"), "Push_LB 120", "ShowInterstitialAds", "LevelFailAd 3");
    }

    [Fact]
    public void PromptAfterFirstWin()
    {
        Run("menu", "level 1", "win", "menu");
        Assert.True(Example.Menu.RateUsPanel.activeSelf);
        Assert.False(Example.Menu.Star1.activeSelf);
        // The panel is expected after one win, with Star1 hidden, and not after three.
        Run("win", "win", "menu");
        Assert.False(Example.Menu.RateUsPanel.activeSelf);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    public void RatingBelowFive(int stars)
    {
        var menu = Rate(stars);
        GameObject[] all = { menu.Star1, menu.Star2, menu.Star3, menu.Star4, menu.Star5 };
        Assert.Equal(stars, System.Array.FindAll(all, star => star.activeSelf).Length);
        Assert.True(menu.ThanksText.activeSelf && menu.RateUsPanel.activeSelf);
        // One more second after Rate's wait is expected to close the panel, and the next menu is
        // expected not to reopen it.
        Run("wait 1");
        Assert.False(menu.RateUsPanel.activeSelf);
        Run("menu");
        Assert.False(Example.Menu.RateUsPanel.activeSelf);
    }

    [Fact]
    public void RatingFive()
    {
        var menu = Rate(5);
        Assert.True(menu.Star5.activeSelf && menu.ThanksText.activeSelf && menu.RateUsPanel.activeSelf);
        // Five stars are expected to open a URL, close the panel and set RateUs to 50; this check
        // reads all output so far.
        Assert.Contains("OpenURL https://", Run("wait 0.5"));
        Assert.False(menu.RateUsPanel.activeSelf);
        Assert.Equal(50, PlayerPrefs.GetInt("RateUs"));
    }

    RateUsScript Rate(int stars)
    {
        // Same steps as PromptAfterFirstWin, so the panel is open when the rating arrives; the
        // wait lets queued calls run.
        Run("menu", "level 1", "win", "menu", "rate " + stars, "wait 1");
        return Example.Menu;
    }

    [Fact]
    public void BackButton()
    {
        Run("menu", "level 1", "win", "menu", "back");
        Assert.False(Example.Menu.RateUsPanel.activeSelf);
    }

    [Fact]
    public void WinCountStopsAtFifty()
    {
        PlayerPrefs.SetInt("RateUs", 50);
        Run("level 1", "win");
        Assert.Equal(50, PlayerPrefs.GetInt("RateUs"));
    }

    [Fact]
    public void RemoveAdsSkipsBannerAndInterstitial()
    {
        PlayerPrefs.SetInt("RemoveAds", 1);
        string log = Run("level 3", "win", "lose");
        // RemoveAds is expected to drop only the banner and interstitial calls, while the ads
        // manager still logs.
        Assert.DoesNotMatch("HideBanner|ShowInterstitialAds", log);
        AssertInOrder(log, "Push_LB", "LevelFailAd 3");
    }

    [Fact]
    public void WithoutAdsManagerItsCallsAreSkipped()
    {
        AdsManager.myScript = null;
        string log = Run("level 3", "win", "lose");
        Assert.DoesNotMatch("IngameAd|Push_LB|LevelFailAd", log);
        AssertInOrder(log, "After 1", "Lose", "ShowInterstitialAds");
    }

    [Fact]
    public void FirstStartResetsCountAndPanelShowsForTwoAndFive()
    {
        PlayerPrefs.SetInt("RateUs", 5);
        // The first menu is expected to log count 0 despite the stored 5 and keep the panel
        // hidden; later menus show it at 2 and 5.
        Assert.Contains("Rate Us Count 0", Run("menu"));
        Assert.False(Example.Menu.RateUsPanel.activeSelf);
        foreach (int count in new[] { 2, 5 })
        {
            PlayerPrefs.SetInt("RateUs", count);
            Run("menu");
            Assert.True(Example.Menu.RateUsPanel.activeSelf);
        }
    }
}
