// Stand-in for the ad service's AdsManager (and the UnityEngine.Advertisements namespace that
// UIManager imports): no ads are shown; each call prints one line.
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
    }
}

public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public void ShowChartBoost_Interstitial() { print("ads: interstitial"); }
    public void HideBanner() { print("ads: hide banner"); }
    public void OnLoading() { print("ads: loading"); }
    public void SetEvent(string eventName) { print("ads: event " + eventName); }
    public void OnMoreGames() { print("ads: more games"); }
}
