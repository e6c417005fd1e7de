/*
 * Decides at scene start whether to open the daily bonus panel. It keeps three PlayerPrefs keys: a
 * first-claim flag, the time of the last claim and a 0–6 day counter. When a bonus is due, Start
 * activates the panel and enables today's button through DailyBonusUiController. A claim comes
 * back through RewardCollected, which advances the counter, pays cash through GameController and
 * restamps the time.
 */
using System;
using UnityEngine;

public class CheckDailyBonuns : MonoBehaviour {

    public GameObject DailyBonus;

    private DailyBonusUiController refDailyBonusUIController;

    // Use this for initialization
    void Start () {
        DateTime Dtime = System.DateTime.Now;

        // HasLogin is written only in RewardCollected, so the panel keeps opening on every start
        // until a first reward is claimed.
        if (!PlayerPrefs.HasKey("HasLogin"))
        // user login first time , so it give dailybonus reward
        {
            print("user has login first time");
            PlayerPrefs.SetString("LoginDayTime", Dtime.ToString());
            print("use is login first time . give reward");
            // The panel is activated before the button is enabled so that, on first activation,
            // the controller's Awake has already found this component.
            ShowDailyBonusPopUp();
            ShowRewardButton();
        }
        else
        {
            print("pprevious time is :  "  + Convert.ToDateTime(PlayerPrefs.GetString("LoginDayTime")));
            // The stored string is parsed back with Convert.ToDateTime; for example, a save at
            // 10:00 yesterday and a start at 11:00 today gives 25 hours, so the panel opens.
            TimeSpan timedifference = Dtime - Convert.ToDateTime(PlayerPrefs.GetString("LoginDayTime"));

            print("time difference is : " + timedifference.Hours +" dfsd"+ timedifference.TotalHours +"days : "+ timedifference.TotalDays);
            if (timedifference.TotalHours > 24 || timedifference.TotalDays > 1) // it is login after 24 hours
            {
                print("it is login after 24 hours");
                ShowDailyBonusPopUp();
                ShowRewardButton();
            }

        }
    }


    void Awake()
    {
        refDailyBonusUIController = DailyBonus.GetComponent<DailyBonusUiController>();
    }

    // Update is called once per frame
    void Update () {
		
	}


    public void ShowDailyBonusPopUp()
    {
        DailyBonus.SetActive(true);
    }


    public void ShowRewardButton()
    {
        if (refDailyBonusUIController != null)
        {
            refDailyBonusUIController.ActiveRewardImage();
        }
    }


    public int CurrentGiftStatus()
    {
        int currentGiftStatus = PlayerPrefs.GetInt("CurrentGiftCollected",0);
        print("current gift status is : " + currentGiftStatus);
        return currentGiftStatus;
    }

    public void RewardCollected(int reward)
    {
        PlayerPrefs.SetInt("HasLogin",0);

        int currentGiftStatus = PlayerPrefs.GetInt("CurrentGiftCollected",0);

        // The counter wraps: claiming at 6 writes 7 here, then the reset below stores 0, so day
        // one comes next.
        PlayerPrefs.SetInt("CurrentGiftCollected",currentGiftStatus + 1);

        GetComponent<GameController> ().UpdateCash (reward);

        // reset all gift
        if (currentGiftStatus >= 6)
        {
            PlayerPrefs.SetInt("CurrentGiftCollected",0);
        }

        ResetTime();
    }


    public void ResetTime()
    {
        DateTime Dtime = System.DateTime.Now;

        PlayerPrefs.SetString("LoginDayTime",Dtime.ToString());
    }



}
