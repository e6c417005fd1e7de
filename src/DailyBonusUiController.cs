/*
 * Drives the seven-day bonus panel, in which the buttons in RewardImages are paired by index with
 * the amounts in RewardAmount. Awake labels and disables every button and marks the days already
 * claimed. CheckDailyBonuns then enables the day to claim through ActiveRewardImage. Each
 * RewardCollected_DayN handler reports its amount to CheckDailyBonuns, marks its day claimed and
 * plays the coin effect and sound. Days two to seven also show an interstitial when
 * AdsManager.Instance exists.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DailyBonusUiController : MonoBehaviour {

    /// <summary>
    /// Found by type in Awake; the claim handlers and ActiveRewardImage depend on it being set.
    /// </summary>
    private CheckDailyBonuns refCheckDailyBonus;

    /// <summary>
    /// Each button needs at least three children: child 0 is shown for claimed days, child 1 holds
    /// the amount Text, and child 2 is hidden once claimed.
    /// </summary>
    public List<Button> RewardImages;

    public List<int> RewardAmount;

    public GameObject CoinsEffect;

    public AudioClip CoinSound;

    // Use this for initialization
    void Start () {

	}


    void Awake()
    {
        refCheckDailyBonus = FindObjectOfType<CheckDailyBonuns>();
        if (refCheckDailyBonus != null)
        {
            int currentGift = refCheckDailyBonus.CurrentGiftStatus();          

            // The loop is fixed at seven, so both lists need at least seven entries; for example,
            // RewardAmount[2] = 50 labels the third button X50.
            for (int i = 0; i < 7; i++)
            {
                RewardImages[i].interactable = false;

                RewardImages[i].gameObject.transform.GetChild(1).transform.gameObject.GetComponent<Text>().text = "X"+ RewardAmount[i];
                print("name is :" + RewardImages[i].gameObject.transform.GetChild(1).transform.gameObject.name);
            }

            // A counter value of N means days 0 to N-1 were claimed, so their child 0 is shown; a
            // value of zero marks none.
            if (currentGift != 0)
            {
                for (int i = 0;i<currentGift;i++)
                {
                    RewardImages[i].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
                }
            }
        }
    }

    // Update is called once per frame
    void Update () {
		
	}


    /// <summary>
    /// Only hides the panel and leaves PlayerPrefs unchanged, so an unclaimed day is still due on
    /// the next start.
    /// </summary>
    public void ClosePress()
    {
        gameObject.SetActive(false);
    }

    public void RewardCollected_Day1()
    {
        refCheckDailyBonus.RewardCollected(RewardAmount[0]);
        // Show child 0, hide child 2 and disable the button so this day cannot be clicked again
        // while the panel stays open.
        RewardImages[0].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
        RewardImages[0].gameObject.transform.GetChild(2).transform.gameObject.SetActive(false);
        RewardImages[0].interactable = false;
        ShowCoins_Effect_And_Sound(0);
    }

    public void RewardCollected_Day2()
    {
        refCheckDailyBonus.RewardCollected(RewardAmount[1]);
        RewardImages[1].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
        RewardImages[1].gameObject.transform.GetChild(2).transform.gameObject.SetActive(false);
        RewardImages[1].interactable = false;
        ShowCoins_Effect_And_Sound(1);


        if (AdsManager.Instance)
        {
            AdsManager.Instance.ShowChartBoost_Interstitial();
        }
    }

    public void RewardCollected_Day3()
    {
        refCheckDailyBonus.RewardCollected(RewardAmount[2]);
        RewardImages[2].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
        RewardImages[2].gameObject.transform.GetChild(2).transform.gameObject.SetActive(false);
        RewardImages[2].interactable = false;
        ShowCoins_Effect_And_Sound(2);

        if (AdsManager.Instance)
        {
            AdsManager.Instance.ShowChartBoost_Interstitial();
        }
    }

    public void RewardCollected_Day4()
    {
        refCheckDailyBonus.RewardCollected(RewardAmount[3]);
        RewardImages[3].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
        RewardImages[3].gameObject.transform.GetChild(2).transform.gameObject.SetActive(false);
        RewardImages[3].interactable = false;
        ShowCoins_Effect_And_Sound(3);

        if (AdsManager.Instance)
        {
            AdsManager.Instance.ShowChartBoost_Interstitial();
        }
    }

    public void RewardCollected_Day5()
    {
        refCheckDailyBonus.RewardCollected(RewardAmount[4]);
        RewardImages[4].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
        RewardImages[4].gameObject.transform.GetChild(2).transform.gameObject.SetActive(false);
        RewardImages[4].interactable = false;
        ShowCoins_Effect_And_Sound(4);

        if (AdsManager.Instance)
        {
            AdsManager.Instance.ShowChartBoost_Interstitial();
        }
    }

    public void RewardCollected_Day6()
    {
        refCheckDailyBonus.RewardCollected(RewardAmount[5]);
        RewardImages[5].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
        RewardImages[5].gameObject.transform.GetChild(2).transform.gameObject.SetActive(false);
        RewardImages[5].interactable = false;
        ShowCoins_Effect_And_Sound(5);

        if (AdsManager.Instance)
        {
            AdsManager.Instance.ShowChartBoost_Interstitial();
        }
    }

    public void RewardCollected_Day7()
    {
        refCheckDailyBonus.RewardCollected(RewardAmount[6]);
        RewardImages[6].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
        RewardImages[6].gameObject.transform.GetChild(2).transform.gameObject.SetActive(false);
        RewardImages[6].interactable = false;
        ShowCoins_Effect_And_Sound(6);

        if (AdsManager.Instance)
        {
            AdsManager.Instance.ShowChartBoost_Interstitial();
        }
    }


    public void ShowCoins_Effect_And_Sound(int id)
    {
        GameObject Currency_Particles = Instantiate(CoinsEffect);
        // Passing false keeps the prefab's local position, so the particles appear relative to the
        // claimed button rather than at world coordinates.
        Currency_Particles.transform.SetParent(RewardImages[id].gameObject.transform, false);

        AudioSource.PlayClipAtPoint(CoinSound, Camera.main.transform.position);
        print("particle has been shown");

        // The instance is destroyed after three seconds, so repeated claims do not leave effect
        // objects behind.
        Destroy(Currency_Particles, 3);
    }


    public void ActiveRewardImage()
    {
        int currentGift = refCheckDailyBonus.CurrentGiftStatus();

        // After the wrap in RewardCollected the counter stays in 0..6, so it indexes one of the
        // seven buttons; for example, a value of 2 enables the third day.
        RewardImages[currentGift].interactable = true;
    }



}
