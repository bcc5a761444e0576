// The start: does Unity's part for the two scripts, one command a line from standard input.
using System;
using System.Globalization;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Levels;
using UnityEngine;

public static class Example
{
    /// <summary>
    /// Star count minus one is the index: "rate 1" sends RateOneStar; a count outside 1 to 5
    /// throws.
    /// </summary>
    static readonly string[] starButtons = { "RateOneStar", "RateTwoStars", "RateThreeStars", "RateFourStars", "RateFiveStars" };

    public static RateUsScript Menu;

    public static void Main()
    {
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Do(line);
        }
    }

    /// <summary>
    /// The last word is the argument ("coins 120" gives 120); an unknown command or an empty line
    /// does nothing.
    /// </summary>
    public static void Do(string line)
    {
        string[] words = line.Split(' ');
        string arg = words[^1];
        switch (words[0])
        {
            case "menu":
                Menu = new RateUsScript();
                // Each public field gets a new, active GameObject named after it before Start
                // runs; a field that cannot hold a GameObject makes SetValue throw.
                foreach (var field in typeof(RateUsScript).GetFields())
                {
                    field.SetValue(Menu, new GameObject(field.Name));
                }
                Menu.ThanksText.SetActive(false);
                Menu.SendMessage("Start");
                break;
            case "coins":
                GameManager.Instance.Player.Coins = int.Parse(arg);
                break;
            case "level":
                // Set before Awake and Start, which the tests expect to log it: "level 3" gives
                // "CurrentLevel: 3" and then "IngameAd 3".
                LevelManager.Instance.Level.Number = int.Parse(arg);
                var ads = new LevelDoneAds();
                ads.SendMessage("Awake");
                ads.SendMessage("Start");
                break;
            case "win":
                LevelDoneAds.instance.LevelCompleteAd();
                break;
            case "lose":
                LevelDoneAds.instance.LevelLoseAd();
                break;
            case "rate":
                // Menu stays null until a menu command, so rate and back need one first.
                Menu.SendMessage(starButtons[int.Parse(arg) - 1]);
                break;
            case "back":
                Menu.BackButton();
                break;
            case "wait":
                // Runs the Invoke calls now due; the invariant culture reads "0.5" the same in
                // every locale.
                MonoBehaviour.Advance(float.Parse(arg, CultureInfo.InvariantCulture));
                break;
        }
    }
}
