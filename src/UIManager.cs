/*
 * Drives the level-selection menu. It reads seasons, series and levels from GameData, then shows
 * one level's objective, time, rewards and gun on the detail panel (DrawUI) or every level of a
 * series in the list rows (setLevelDetail), and starts gameplay for the chosen level. Progress
 * lives in PlayerPrefs under two keys: season + series + "_LevelComp", which holds one more than
 * the highest unlocked level number, and season + series + "_Level", which mirrors the chosen
 * level. Before the "GamePlay" scene is loaded, the chosen level's enemy counts, target, time and
 * rewards are copied into PlayerPrefs. Separately, Update runs a daily-mission countdown, which is
 * saved with a timestamp on pause and quit so that time spent away is subtracted on return.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System;

public class UIManager : MonoBehaviour
{
    

    /// <summary>
    /// Looked up in Start after dailyMissionSetting and before setLevelDetail. DrawUI,
    /// setLevelDetail and CurrentLevelDetail all walk its AllSeason list, so it must be set before
    /// any of them runs.
    /// </summary>
    public GameDataReader GameData;

    [Space(10)]
    [Header("\t LEVEL SELECTION")]
    public Text SEASON;
    public Text SERIES;
    public Text LEVEL;
    public Text OBJECTIVE;
    public Text LEVEL_TIME;
    public Text GOLD;
    public Text CASH;
    public Text XP;
    public Text GUN;
    /// <summary>
    /// PlayGame compares this label's text with "Locked" to decide whether to start, so its value
    /// always reflects the last DrawUI call, which writes either "Locked" or a single space.
    /// </summary>
    public Text LEVEL_STATUS;
    /// <summary>
    /// Daily countdown label in the form "HHh:MMm:SSs", written by Update and by
    /// dailyMissionSetting.
    /// </summary>
    public Text DAILY_TIME;
    public Text CONTRACTS;
    public Image STATUS_BAR;
    [Space(20)]
    public Image GUN_IMG;
    [Space(20)]
    public Sprite[] GunSprites;
    public Sprite Locked;
    public Sprite Unlocked;
    /// <summary>
    /// Enemy counts of the selected level, set by DrawUI or CurrentLevelDetail and written to
    /// GPChiefs and the related keys when play starts.
    /// </summary>
    public int Chiefs;
    public int Commandors;
    public int Rangers;
    public int Soldiers;
    public float GameTime;
    public string CurrentSeries;
    /// <summary>
    /// Set by DrawUI and passed with recommendedGun to GS.getDataForGun in EquipAction.
    /// </summary>
    public string GunTypeNeed;
    public string maintarget;
    public string recommendedGun;
    /// <summary>
    /// Set by DrawUI and setLevelDetail. CurrentLevelDetail finds the season and series by these
    /// names, and PlayGame checks CurrentSeries for "Daily".
    /// </summary>
    public string CurrentSeason;

    [Space(20)]
    public GameObject EquipButton;
    public AudioClip click;

    public GameController GC;
    public GunStore GS;

    public GameObject LoadingObj;
    public GameObject PrimaryUIObj;
    public GameObject DailyUIObj;
    public GameObject SupportUIObj;
   

    private UIEffects Effects;
    /// <summary>
    /// One-based level number shown on the detail panel. nextLevel, prevLevel and Draw change it
    /// and mirror it into the season + series + "_Level" key.
    /// </summary>
    private int level = 1;
    private string message = string.Empty;
    /// <summary>
    /// Kept so DrawUI can stop a running typewriter effect before starting the next; otherwise two
    /// routines would append characters to OBJECTIVE at the same time.
    /// </summary>
    private Coroutine typeMessageRoutine;


    [System.Serializable]
    public class MissionsEffects
    {
        public string name;
        public GameObject Selector;
        public GameObject Rounder;
    }

    [System.Serializable]
    public class GameLevel
    {
        public string name;
        public Image levelBG;
        public Image levelChecked;
        public Text levelDescription;
        public Text levelTime;
        public Text levelGold;
        public Text levelCash;
        public Text levelXp;
        public Image levelSelector;
    }

    public  MissionsEffects[] AllEffects;
    /// <summary>
    /// Rewards of the selected level, with the 25% bonus already applied to cash and gold.
    /// setLevelDetail also overwrites them while filling rows, so they hold the last row's values
    /// until DrawUI or CurrentLevelDetail runs.
    /// </summary>
    private int cash, gold, xp;
    private int total_levels;

    public DateTime CurrentTime;
    public DateTime PreviousTime;

    DateTime OldDate;
    DateTime currentDate;
    TimeSpan Difference;

    /// <summary>
    /// Seconds left on the daily countdown. It only decreases while canPlayDailyMission is true.
    /// </summary>
    public float dailyMissionRemainingTime;
    /// <summary>
    /// True while the daily mission state is "Done" and the countdown is running; Update leaves the
    /// timer alone when this is false.
    /// </summary>
    public bool canPlayDailyMission;
    public float timer;


    public CanvasGroup MoreGameCanvasGroup;

    public GameLevel[] gameLevels;
    public Color lockedColor;
    public Color unlockedColor;

    void Awake()
    {
      
    }

    void Start()
    {

        
        

        GC = FindObjectOfType<GameController>();
        GS = FindObjectOfType<GunStore>();
        Effects = FindObjectOfType<UIEffects>();
        // Seeds default progress for each Glasgow series. A _LevelComp of 2 unlocks only level 1,
        // because a level counts as unlocked when its number is below this value.
        if (!PlayerPrefs.HasKey("GlasgowPrimary_LevelComp"))
        {
            PlayerPrefs.SetInt("GlasgowPrimary_LevelComp", 2);
        }

        if (!PlayerPrefs.HasKey("GlasgowDaily_LevelComp"))
        {
            PlayerPrefs.SetInt("GlasgowDaily_LevelComp", 2);
        }

        if (!PlayerPrefs.HasKey("GlasgowSupport_LevelComp"))
        {
            PlayerPrefs.SetInt("GlasgowSupport_LevelComp", 2);
        }



        if (!PlayerPrefs.HasKey("GlasgowPrimary_Level"))
        {
            PlayerPrefs.SetInt("GlasgowPrimary_Level", 1);
        }

        if (!PlayerPrefs.HasKey("GlasgowDaily_Level"))
        {
            PlayerPrefs.SetInt("GlasgowDaily_Level", 1);
        }

        if (!PlayerPrefs.HasKey("GlasgowSupport_Level"))
        {
            PlayerPrefs.SetInt("GlasgowSupport_Level", 1);
        }

        // Default season and series. The progress keys below are built by joining these two
        // strings, so both must exist before that lookup.
        if (!PlayerPrefs.HasKey("GPSeries"))
        {
            PlayerPrefs.SetString("GPSeries", "Primary");
        }

        if (!PlayerPrefs.HasKey("GPSeason"))
        {
            PlayerPrefs.SetString("GPSeason", "Glasgow");
        }

        // DailyMissionTime holds DateTime.ToBinary as a string. The remaining time starts at 86400
        // seconds, one full day.
        if (!PlayerPrefs.HasKey("DailyMissionTime"))
        {
            PlayerPrefs.SetString("DailyMissionTime", DateTime.Now.ToBinary().ToString());
        }

        if (!PlayerPrefs.HasKey("DailyMissionRemainingTime"))
        {
            PlayerPrefs.SetFloat("DailyMissionRemainingTime", 86400f);
        }

        
        // Only touches PlayerPrefs and DAILY_TIME, so it can run before GameData is found.
        dailyMissionSetting();
        // Starts on the highest unlocked level: with _LevelComp at 4, level becomes 3, and 3 is
        // also written to the _Level key.
        level = PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_LevelComp") - 1;
        PlayerPrefs.SetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_Level", level);
        
        GameData = FindObjectOfType<GameDataReader>();


        // Fills only the list rows. The detail panel is not drawn until Draw, nextLevel or
        // prevLevel calls DrawUI.
        setLevelDetail(PlayerPrefs.GetString("GPSeason"), PlayerPrefs.GetString("GPSeries"));
    }

    public void nextLevel()
    {
        // Cycles through unlocked levels only. With _LevelComp 4, level 3 becomes 4, which equals
        // the limit, so it wraps back to 1.
        level += 1;
        if (level == (PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_LevelComp")))
        {
            level = 1;
        }


        PlayerPrefs.SetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_Level", level);
        DrawUI(PlayerPrefs.GetString("GPSeason"), PlayerPrefs.GetString("GPSeries"), level);

    }


    public void RemeveAds()
    {
       
    }

    public void prevLevel()
    {
        level -= 1;
        // Going below 1 wraps to the highest unlocked level, _LevelComp - 1. With _LevelComp 4,
        // level 1 steps back to 3.
        if (level < 1)
        {
            level = PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_LevelComp") - 1;
        }
        PlayerPrefs.SetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_Level", level);
        DrawUI(PlayerPrefs.GetString("GPSeason"), PlayerPrefs.GetString("GPSeries"), level);

    }




    /// <summary>
    /// Stores the new series in GPSeries, jumps to that series' highest unlocked level and redraws
    /// the detail panel; the season stays as stored in GPSeason.
    /// </summary>
    public void Draw(string series)
    {
        PlayerPrefs.SetString("GPSeries", series);
        level = PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_LevelComp") - 1;
        PlayerPrefs.SetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_Level", level);
        print("Season : " + PlayerPrefs.GetString("GPSeason"));
        print("Series : " + series);
        print("Level : " + level);
        DrawUI(PlayerPrefs.GetString("GPSeason"), series, level);

    }


    /// <summary>
    /// this function is called when Play button is pressed from any series
    /// </summary>
    public void PlayGame()
    {
        //PLAY SOUND

        if (PlayerPrefs.GetString("Sounds").Equals("True"))
        {
            this.GetComponent<AudioSource>().PlayOneShot(click);
        }

        // A locked level shows a popup parented under GC's game object and returns before anything
        // is stored.
        if (LEVEL_STATUS.text.Equals("Locked")) {
            GC = FindObjectOfType<GameController>();
            GameObject NewPopup = Instantiate(GC.popup);
            NewPopup.GetComponent<GenericPopUp>().setPopUp("Locked", "Can't go way!", "OK", "ok");
            NewPopup.gameObject.transform.SetParent(GC.gameObject.transform, false);
            return;
        }
        
        // A daily level cannot be started while the daily state is "Done", which is while the
        // countdown toward the next mission runs.
        if(CurrentSeries == "Daily" && GameConstants.getDailyMission() == "Done")
        {
            GC = FindObjectOfType<GameController>();
            GameObject NewPopup = Instantiate(GC.popup);
            NewPopup.GetComponent<GenericPopUp>().setPopUp("Daily Missions", "you will get a new daily mission after a while", "OK", "ok");
            NewPopup.gameObject.transform.SetParent(GC.gameObject.transform, false);
            return;
        }
        // Copies the selected level's parameters into PlayerPrefs before the loading object is
        // created.
        PlayerPrefs.SetInt("GPChiefs", Chiefs);
        PlayerPrefs.SetInt("GPCommandors", Commandors);
        PlayerPrefs.SetInt("GPRangers", Rangers);
        PlayerPrefs.SetInt("GPSoldiers", Soldiers);
        PlayerPrefs.SetString("GPTarget", maintarget);
        PlayerPrefs.SetFloat("GPTime", GameTime);
        PlayerPrefs.SetInt("CashReward", cash);
        PlayerPrefs.SetInt("GoldReward", gold);
        PlayerPrefs.SetInt("XpReward", xp);

        if (AdsManager.Instance)
        {
            AdsManager.Instance.HideBanner();
            AdsManager.Instance.OnLoading();
            AdsManager.Instance.SetEvent("Loading GamePlay");
        }

        // The loading prefab's Loadings component is given the scene name "GamePlay".
        GameObject newLoading = Instantiate(LoadingObj);
        newLoading.GetComponent<Loadings>().levelName("GamePlay");
        newLoading.gameObject.transform.SetParent(GC.gameObject.transform, false);
        // Adds the time spent in this scene to the running "Timer" total.
        PlayerPrefs.SetFloat("Timer", PlayerPrefs.GetFloat("Timer") + Time.timeSinceLevelLoad);
       
    }

    /// <summary>
    /// Opens the gun store menu first, then passes the gun type and recommended gun of the last
    /// drawn level.
    /// </summary>
    public void EquipAction()
    {
        GC.OpenMenu("GunStore");
        GS.getDataForGun(GunTypeNeed, recommendedGun);
    }

    /// <summary>
    /// Recomputes the daily countdown from PlayerPrefs. In the "Done" state, the time since the
    /// stored timestamp is subtracted from the stored remaining seconds: 86400 stored with 3600
    /// elapsed leaves 82800, shown as 23h:00m:00s. After more than a day away the result is already
    /// negative, and Update switches the state to "NotDone" on the next frame. In the "NotDone"
    /// state the countdown stops, the stored remaining time is reset to a full day, and the label
    /// shows 00h:00m:00s.
    /// </summary>
    void dailyMissionSetting()
    {
        if (GameConstants.getDailyMission() == "Done")
        {
             currentDate = System.DateTime.Now;
           
            // Parses the timestamp that Start, OnApplicationPause or OnApplicationQuit wrote with
            // ToBinary.
            DateTime oldDate = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("DailyMissionTime")));
            Difference = currentDate.Subtract(oldDate);
            dailyMissionRemainingTime = PlayerPrefs.GetFloat("DailyMissionRemainingTime") - Convert.ToSingle(Difference.TotalSeconds);
            canPlayDailyMission = true;

        }
       else if (GameConstants.getDailyMission() == "NotDone")
        {
            canPlayDailyMission = false;
            dailyMissionRemainingTime = 0;
            PlayerPrefs.SetFloat("DailyMissionRemainingTime", 86400f);
            TimeSpan t = TimeSpan.FromSeconds(dailyMissionRemainingTime);
            DAILY_TIME.text = string.Format("{0:D2}h:{1:D2}m:{2:D2}s", t.Hours, t.Minutes, t.Seconds);
            
        }


        print(GameConstants.getDailyMission() + " Hello");
    }

    /// <summary>
    /// Saves the current time and the remaining seconds together, so the next dailyMissionSetting
    /// can subtract the time the app was closed.
    /// </summary>
    private void OnApplicationQuit()
    {
        if (GameConstants.getDailyMission() == "Done")
        {

            PlayerPrefs.SetString("DailyMissionTime", DateTime.Now.ToBinary().ToString());
            PlayerPrefs.SetFloat("DailyMissionRemainingTime", dailyMissionRemainingTime);
        }
    }

    /// <summary>
    /// On pause, saves the timestamp and remaining time the same way OnApplicationQuit does. On
    /// resume, recomputes the countdown so time spent in the background is subtracted.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        //store timestamp here on PAUSE
        if (pause)
        {
            if (GameConstants.getDailyMission() == "Done")
            {
                
                PlayerPrefs.SetString("DailyMissionTime", DateTime.Now.ToBinary().ToString());
                PlayerPrefs.SetFloat("DailyMissionRemainingTime", dailyMissionRemainingTime);
            }
        }
        else
        {
            if (GameConstants.getDailyMission() == "Done")
            {
                dailyMissionSetting();
            }

        }
    }


    void Update()
    {
        if (canPlayDailyMission) {
            dailyMissionRemainingTime -= Time.deltaTime;
            // Once the time drops below zero the state becomes "NotDone". dailyMissionSetting then
            // clears canPlayDailyMission and sets the remaining time to 0, so the label below
            // shows 00h:00m:00s.
            if (dailyMissionRemainingTime<0)
            {
                GameConstants.setDailyMission("NotDone");
                dailyMissionSetting();
            }
            // TimeSpan.Hours is only the hours component, so a full day or more shows just the
            // leftover hours; 86400 seconds reads 00h.
            TimeSpan t = TimeSpan.FromSeconds(dailyMissionRemainingTime);
            DAILY_TIME.text = string.Format("{0:D2}h:{1:D2}m:{2:D2}s", t.Hours, t.Minutes, t.Seconds);
        }
        
    }

    /// <summary>
    /// Types the objective one character at a time, waiting 0.01 seconds before each, so a
    /// 50-character objective takes at least half a second.
    /// </summary>
    IEnumerator TypeMessage(string msg)
    {
        message = string.Empty;
        OBJECTIVE.text = string.Empty;
        message = msg;
        foreach (char c in message)
        {
            yield return new WaitForSeconds(0.01f);
            OBJECTIVE.text += c;
        }
    }


    /// <summary>
    /// Finds the level whose levelNo equals levelNumber in the named season and series, then fills
    /// the detail panel and the selection fields from it. If no level matches, nothing changes.
    /// </summary>
    public void DrawUI(string seasonName, string seriesName, int levelNumber)
    {
        for (int i = 0; i < GameData.AllSeason.Count; i++)
        {
            if (GameData.AllSeason[i].Name.Equals(seasonName))
            {
                for (int j = 0; j < GameData.AllSeason[i].listOfSeries.Count; j++)
                {
                    if (GameData.AllSeason[i].listOfSeries[j].Name.Equals(seriesName))
                    {
                        for (int r = 0; r < GameData.AllSeason[i].listOfSeries[j].listOfLevels.Count; r++)
                        {
                            if (GameData.AllSeason[i].listOfSeries[j].listOfLevels[r].levelNo == levelNumber)
                            {

                                // Shows the position as level number over level count, for example
                                // "3/10".
                                LEVEL.text = GameData.AllSeason[i].listOfSeries[j].listOfLevels[r].levelNo.ToString() + "/" + GameData.AllSeason[i].listOfSeries[j].listOfLevels.Count.ToString();
                                
                               
                                if (typeMessageRoutine != null)
                                {
                                    StopCoroutine(typeMessageRoutine);
                                }
                                typeMessageRoutine = StartCoroutine(TypeMessage(GameData.AllSeason[i].listOfSeries[j].listOfLevels[r].Objective.ToString()));
                                total_levels = GameData.AllSeason[i].listOfSeries[j].listOfLevels.Count;

                                // Leaves only the panel of the drawn series active; the Support
                                // branch also refreshes the contract count. Any other series name
                                // leaves the panels as they were.
                                if (seriesName == "Primary")
                                {
                                    PrimaryUIObj.SetActive(true);
                                    DailyUIObj.SetActive(false);
                                    SupportUIObj.SetActive(false);
                                }

                                else if (seriesName == "Daily")
                                {
                                    PrimaryUIObj.SetActive(false);
                                    DailyUIObj.SetActive(true);
                                    SupportUIObj.SetActive(false);
                                }

                                else if (seriesName == "Support")
                                {
                                    PrimaryUIObj.SetActive(false);
                                    DailyUIObj.SetActive(false);
                                    SupportUIObj.SetActive(true);
                                    CONTRACTS.text = GameConstants.getGameContracts().ToString();
                                }

                                    // Splits LevelTime, given in seconds. For 3725: mins is 62,
                                    // hours is 1 and secs is 5; mins % 60 drops the hour already
                                    // counted, so the label reads 01:02:05.
                                    int mins = Mathf.FloorToInt(GameData.AllSeason[i].listOfSeries[j].listOfLevels[r].LevelTime / 60f);
                                int hours = Mathf.FloorToInt(mins / 60f);
                                int secs = Mathf.FloorToInt(GameData.AllSeason[i].listOfSeries[j].listOfLevels[r].LevelTime - (mins * 60));
                                LEVEL_TIME.text = string.Format("{00:00}:{01:00}:{02:00}", hours, mins % 60, secs);
                                GameTime = GameData.AllSeason[i].listOfSeries[j].listOfLevels[r].LevelTime;

                                cash = GameData.AllSeason[i].listOfSeries[j].listOfLevels[r].CashReward;
                                gold = GameData.AllSeason[i].listOfSeries[j].listOfLevels[r].GoldReward;

                                // Adds a 25% bonus rounded down: 150 cash becomes 150 + 37 = 187.
                                cash += Mathf.FloorToInt(cash * 0.25f);
                                gold += Mathf.FloorToInt(gold * 0.25f);

                                
                                GOLD.text = gold.ToString();
                                CASH.text = cash.ToString();
                                // XP gets no bonus.
                                XP.text = GameData.AllSeason[i].listOfSeries[j].listOfLevels[r].Xp.ToString();
                                xp = GameData.AllSeason[i].listOfSeries[j].listOfLevels[r].Xp;


                               
                                GUN.text = GameData.AllSeason[i].listOfSeries[j].listOfLevels[r].Gun;
                                recommendedGun = GameData.AllSeason[i].listOfSeries[j].listOfLevels[r].Gun;

                                // If several sprites share the level's gun name, the last one
                                // wins.
                                foreach (Sprite s in GunSprites)
                                {
                                    if(s.name == GameData.AllSeason[i].listOfSeries[j].listOfLevels[r].Gun)
                                    {
                                        GUN_IMG.sprite = s;
                                        recommendedGun = s.name;
                                    }
                                }



                                // Gives the effect entry named after this series rotation tweens
                                // and yellow and red tints, and stops and whitens every other
                                // entry.
                                for (int k = 0; k < AllEffects.Length; k++)
                                {
                                    if (AllEffects[k].name == GameData.AllSeason[i].listOfSeries[j].Name)
                                    {
                                        AllEffects[k].Rounder.GetComponent<TweenRotation>().enabled = true;
                                        AllEffects[k].Selector.GetComponent<TweenRotation>().enabled = true;
                                        AllEffects[k].Selector.GetComponent<Image>().color = Color.yellow;
                                        AllEffects[k].Rounder.GetComponent<Image>().color = Color.red;

                                    }
                                    else
                                    {
                                        AllEffects[k].Rounder.GetComponent<TweenRotation>().enabled = false;
                                        AllEffects[k].Selector.GetComponent<TweenRotation>().enabled = false;
                                        AllEffects[k].Selector.GetComponent<Image>().color = Color.white;
                                        AllEffects[k].Rounder.GetComponent<Image>().color = Color.white;
                                    }
                                }


                               
                                // PlayGame later writes these fields to PlayerPrefs.
                                Commandors = GameData.AllSeason[i].listOfSeries[j].listOfLevels[r].Commandors;
                                Soldiers = GameData.AllSeason[i].listOfSeries[j].listOfLevels[r].Soldiers;
                                Chiefs = GameData.AllSeason[i].listOfSeries[j].listOfLevels[r].Chiefs;
                                Rangers = GameData.AllSeason[i].listOfSeries[j].listOfLevels[r].Rangers;
                                maintarget = GameData.AllSeason[i].listOfSeries[j].listOfLevels[r].MainTarget;
                                GunTypeNeed = GameData.AllSeason[i].listOfSeries[j].listOfLevels[r].GunType;

                                SEASON.text = seasonName;
                                SERIES.text = seriesName;
                                CurrentSeason = seasonName;
                                CurrentSeries = seriesName;
                                // A level is unlocked when levelNumber is below the series'
                                // _LevelComp value, and the status bar then shows progress through
                                // the series: level 3 of 10 fills 0.3. A locked level leaves the
                                // bar as it was.
                                if (levelNumber < PlayerPrefs.GetInt(seasonName + seriesName + "_LevelComp"))
                                {
                                    LEVEL_STATUS.text = " ";
                                    STATUS_BAR.fillAmount = (float)GameData.AllSeason[i].listOfSeries[j].listOfLevels[r].levelNo / GameData.AllSeason[i].listOfSeries[j].listOfLevels.Count;
                                }
                                else
                                {
                                    LEVEL_STATUS.text = "Locked";
                                    LEVEL_STATUS.color = Color.red;
                                }
                            }

                        }
                    }
                }
            }

        }
    }

    /// <summary>
    /// Shows the more-games panel by making its canvas group opaque and letting it take input;
    /// ExitMoreGames reverses all three settings.
    /// </summary>
    public void ShowMoreGames()
    {
        MoreGameCanvasGroup.alpha = 1f;
        MoreGameCanvasGroup.blocksRaycasts = true;
        MoreGameCanvasGroup.interactable = true;
    }
    public void ExitMoreGames()
    {
        // Notifies AdsManager, when an instance exists, before hiding the panel.
        if (AdsManager.Instance)
        {
            AdsManager.Instance.OnMoreGames();
            AdsManager.Instance.SetEvent("Setting Screen");
        }

        MoreGameCanvasGroup.alpha = 0f;
        MoreGameCanvasGroup.blocksRaycasts = false;
        MoreGameCanvasGroup.interactable = false;
    }


    /// <summary>
    /// Fills one list row per level of the named series, by index: row r takes level r. gameLevels
    /// therefore needs at least as many entries as the series has levels.
    /// </summary>
    public void setLevelDetail(string seasonName, string seriesName)
    {
        for (int i = 0; i < GameData.AllSeason.Count; i++)
        {
            if (GameData.AllSeason[i].Name.Equals(seasonName))
            {
                for (int j = 0; j < GameData.AllSeason[i].listOfSeries.Count; j++)
                {
                    if (GameData.AllSeason[i].listOfSeries[j].Name.Equals(seriesName))
                    {
                        for (int r = 0; r < GameData.AllSeason[i].listOfSeries[j].listOfLevels.Count; r++)
                        {
                            // The row name becomes the two-digit level number, so 7 becomes "07".
                            gameLevels[r].name = GameData.AllSeason[i].listOfSeries[j].listOfLevels[r].levelNo.ToString("00");
                            gameLevels[r].levelDescription.text = GameData.AllSeason[i].listOfSeries[j].listOfLevels[r].Objective;
                            int mins = Mathf.FloorToInt(GameData.AllSeason[i].listOfSeries[j].listOfLevels[r].LevelTime / 60f);
                            int hours = Mathf.FloorToInt(mins / 60f);
                            int secs = Mathf.FloorToInt(GameData.AllSeason[i].listOfSeries[j].listOfLevels[r].LevelTime - (mins * 60));

                            gameLevels[r].levelTime.text = string.Format("{00:00}:{01:00}:{02:00}", hours, mins % 60, secs);

                            cash = GameData.AllSeason[i].listOfSeries[j].listOfLevels[r].CashReward;
                            gold = GameData.AllSeason[i].listOfSeries[j].listOfLevels[r].GoldReward;
                            xp = GameData.AllSeason[i].listOfSeries[j].listOfLevels[r].Xp;

                            // Same 25% bonus as DrawUI.
                            cash += Mathf.FloorToInt(cash * 0.25f);
                            gold += Mathf.FloorToInt(gold * 0.25f);

                            gameLevels[r].levelGold.text = gold.ToString();
                            gameLevels[r].levelCash.text = cash.ToString();
                            gameLevels[r].levelXp.text = GameData.AllSeason[i].listOfSeries[j].listOfLevels[r].Xp.ToString();


                            // Rows are zero-based, so row r stands for level r + 1 and is unlocked
                            // when r < _LevelComp - 1; with _LevelComp 4, rows 0 to 2 are
                            // unlocked. CurrentSeason and CurrentSeries are set only when at least
                            // one row is unlocked.
                            if (r< PlayerPrefs.GetInt(seasonName + seriesName + "_LevelComp")-1)
                            {
                                CurrentSeason = seasonName;
                                CurrentSeries = seriesName;
                                gameLevels[r].levelBG.color = unlockedColor;
                                // levelChecked.enabled is also the unlock flag that PlayMission
                                // checks.
                                gameLevels[r].levelChecked.enabled = true;
                            }
                            else
                            {
                                gameLevels[r].levelBG.color = lockedColor;
                                gameLevels[r].levelChecked.enabled = false;
                            }

                        }
                    }
                }
            }

        }
    }

    /// <summary>
    /// levelIndex is a zero-based index into the level list.
    /// </summary>
    public void CurrentLevelDetail(int levelIndex)
    {
        // Finds the season and series by the names set by the last DrawUI or setLevelDetail, so
        // both must name an existing season and series.
        int season = GameData.AllSeason.FindIndex(s => s.Name.Equals(CurrentSeason));
        int series = GameData.AllSeason[season].listOfSeries.FindIndex(s => s.Name.Equals(CurrentSeries));
        GameTime = GameData.AllSeason[season].listOfSeries[series].listOfLevels[levelIndex].LevelTime;
        Commandors = GameData.AllSeason[season].listOfSeries[series].listOfLevels[levelIndex].Commandors;
        Soldiers = GameData.AllSeason[season].listOfSeries[series].listOfLevels[levelIndex].Soldiers;
        Chiefs = GameData.AllSeason[season].listOfSeries[series].listOfLevels[levelIndex].Chiefs;
        Rangers = GameData.AllSeason[season].listOfSeries[series].listOfLevels[levelIndex].Rangers;
        maintarget = GameData.AllSeason[season].listOfSeries[series].listOfLevels[levelIndex].MainTarget;
        cash = GameData.AllSeason[season].listOfSeries[series].listOfLevels[levelIndex].CashReward;
        gold = GameData.AllSeason[season].listOfSeries[series].listOfLevels[levelIndex].GoldReward;
        xp = GameData.AllSeason[season].listOfSeries[series].listOfLevels[levelIndex].Xp;
        // Applies the same rounded-down 25% bonus. Gun fields and all labels except season and
        // series are left untouched.
        cash += Mathf.FloorToInt(cash * 0.25f);
        gold += Mathf.FloorToInt(gold * 0.25f);

        SEASON.text =CurrentSeason;
        SERIES.text = CurrentSeries;

    }

    /// <summary>
    /// Starts the level at one-based position currentLevel in the list rows; row currentLevel - 1
    /// must already have been filled by setLevelDetail.
    /// </summary>
    public void PlayMission(int currentLevel)
    {
        // currentLevelNo is written even when the level turns out to be locked.
        PlayerPrefs.SetInt("currentLevelNo", currentLevel);
        if (PlayerPrefs.GetString("Sounds").Equals("True"))
        {
            this.GetComponent<AudioSource>().PlayOneShot(click);
        }
        // For a locked row only the popup is shown, and none of the level parameters are stored.
        if (!gameLevels[currentLevel - 1].levelChecked.enabled)
        {
            GC = FindObjectOfType<GameController>();
            GameObject NewPopup = Instantiate(GC.popup);
            NewPopup.GetComponent<GenericPopUp>().setPopUp("Locked", "Can't go way!", "OK", "ok");
            NewPopup.gameObject.transform.SetParent(GC.gameObject.transform, false);
        }
        else { 
        // Marks only the chosen row's selector and loads that level's parameters through
        // CurrentLevelDetail, before they are written below.
        for (int i = 0; i < gameLevels.Length; i++)
        {
            
            if(i.Equals(currentLevel - 1))
            {
                gameLevels[i].levelSelector.enabled = true;
                CurrentLevelDetail(i);
            }
            else
            {
                gameLevels[i].levelSelector.enabled = false;
            }
            
        }




        PlayerPrefs.SetInt("GPChiefs", Chiefs);
        PlayerPrefs.SetInt("GPCommandors", Commandors);
        PlayerPrefs.SetInt("GPRangers", Rangers);
        PlayerPrefs.SetInt("GPSoldiers", Soldiers);
        PlayerPrefs.SetString("GPTarget", maintarget);
        PlayerPrefs.SetFloat("GPTime", GameTime);
        PlayerPrefs.SetInt("CashReward", cash);
        PlayerPrefs.SetInt("GoldReward", gold);
        PlayerPrefs.SetInt("XpReward", xp);
            if (AdsManager.Instance)
            {
                AdsManager.Instance.HideBanner();
                AdsManager.Instance.OnLoading();
                AdsManager.Instance.SetEvent("Loading GamePlay");
            }

            GameObject newLoading = Instantiate(LoadingObj);
            newLoading.GetComponent<Loadings>().levelName("GamePlay");
            newLoading.gameObject.transform.SetParent(GC.gameObject.transform, false);
            PlayerPrefs.SetFloat("Timer", PlayerPrefs.GetFloat("Timer") + Time.timeSinceLevelLoad);
            // Unlike PlayGame, this also records the started level in the _Level key of the stored
            // season and series.
            PlayerPrefs.SetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_Level", currentLevel);
        }
        
    }

    public void PlayMission()
    {
       
    }

    
}
