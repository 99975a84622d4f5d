// Stand-in for the ad service that AdsManager wraps (interstitials, Unity Ads, AppLovin): it is not rebuilt here,
// each call only logs which ad would show.
using UnityEngine;

public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();

    public void ShowInterstitial() { Debug.Log("Ad: interstitial"); }
    public void ShowUnityadd() { Debug.Log("Ad: Unity Ads video"); }
    public void ShowApLovinRewardedVideo() { Debug.Log("Ad: AppLovin rewarded video"); }
    public void ShowApplovin() { Debug.Log("Ad: AppLovin interstitial"); }
}
