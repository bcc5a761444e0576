// Stand-in for the ad and leaderboard services: each call is only logged, with its value.
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    public static AdsManager myScript = new();

    public void IngameAd(int level)
    {
        Debug.Log("IngameAd " + level);
    }

    public void Push_LB(int coins)
    {
        Debug.Log("Push_LB " + coins);
    }

    public void LevelCompAd(int level)
    {
        Debug.Log("LevelCompAd " + level);
    }

    public void LevelFailAd(int level)
    {
        Debug.Log("LevelFailAd " + level);
    }
}

public class BannerAdsTop
{
    public static BannerAdsTop Instance = new();

    public void HideBanner()
    {
        Debug.Log("HideBanner");
    }
}

public class UnityAdsManager
{
    public static UnityAdsManager Instance = new();

    public void ShowInterstitialAds()
    {
        Debug.Log("ShowInterstitialAds");
    }
}
