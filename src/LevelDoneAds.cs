/*
 * Routes level start, win and loss events to ad and leaderboard calls. Other code reaches it
 * through the static instance and calls LevelCompleteAd or LevelLoseAd when a level ends. Both
 * paths push the player's coins to AdsManager, then show an interstitial unless RemoveAds is
 * nonzero, hiding the top banner first.
 */
using GameFramework.GameObjects.Components;
using UnityEngine;

public class LevelDoneAds : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it holds the most recently awakened instance.
    /// </summary>
    public static LevelDoneAds instance;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        if (AdsManager.myScript != null)
        {
            Debug.Log($"CurrentLevel: {GameFramework.GameStructure.Levels.LevelManager.Instance.Level.Number}");
            // Reports the current level number when the scene starts, only if AdsManager exists.
            AdsManager.myScript.IngameAd(GameFramework.GameStructure.Levels.LevelManager.Instance.Level.Number);
        }
    }

    public void LevelCompleteAd()
    {
        if (AdsManager.myScript)
        {
            AdsManager.myScript.Push_LB(GameFramework.GameStructure.GameManager.Instance.Player.Coins);
            AdsManager.myScript.LevelCompAd(GameFramework.GameStructure.Levels.LevelManager.Instance.Level.Number);
        }

        // GetInt yields 0 for an unset key, so counting starts at zero; it caps at 50, e.g. a
        // stored 49 becomes 50 and 50 stays 50.
        int wins = PlayerPrefs.GetInt("RateUs");
        if (wins < 50)
        {
            Debug.Log("Before " + wins);
            wins++;
            Debug.Log("After " + wins);
            PlayerPrefs.SetInt("RateUs", wins);
        }

        ShowAdLevelWin();
        Debug.Log("Win");
        Debug.Log("LevelWin,CurrentLevel: " + GameFramework.GameStructure.Levels.LevelManager.Instance.Level.Number);
    }

    public void LevelLoseAd()
    {
        Debug.Log("Lose");
        if (AdsManager.myScript)
        {
            AdsManager.myScript.Push_LB(GameFramework.GameStructure.GameManager.Instance.Player.Coins);
        }

        ShowAdLevelLose();
    }

    private void ShowAdLevelWin()
    {
        // An unset RemoveAds reads as 0, so ads show by default.
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            Debug.Log("ComplereCheck");
            BannerAdsTop.Instance.HideBanner();
            UnityAdsManager.Instance.ShowInterstitialAds();
        }

        if (AdsManager.myScript != null)
        {
            Debug.Log($"LevelWin,CurrentLevel: {GameFramework.GameStructure.Levels.LevelManager.Instance.Level.Number}");
        }
    }

    private void ShowAdLevelLose()
    {
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            Debug.Log("Failcheck");
            Debug.Log($"LevelWin,CurrentLevel: {GameFramework.GameStructure.Levels.LevelManager.Instance.Level.Number}");
            BannerAdsTop.Instance.HideBanner();
            UnityAdsManager.Instance.ShowInterstitialAds();
        }
        if (AdsManager.myScript != null)
        {
            Debug.Log(
                $"LevelFail,CurrentLevel: {GameFramework.GameStructure.Levels.LevelManager.Instance.Level.Number}");
            // The loss path reports here, while the win path reports through LevelCompAd in
            // LevelCompleteAd.
            AdsManager.myScript.LevelFailAd(GameFramework.GameStructure.Levels.LevelManager.Instance.Level.Number);
        }
    }
}
