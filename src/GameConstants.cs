/*
 * Reads and writes the daily mission status and reads the contract count from PlayerPrefs; an
 * unsaved status reads as "NotDone" and unsaved contracts as 0.
 */
using UnityEngine;

public static class GameConstants
{
    public static string getDailyMission()
    {
        return PlayerPrefs.HasKey("DailyMission") ? PlayerPrefs.GetString("DailyMission") : "NotDone";
    }

    public static void setDailyMission(string status)
    {
        PlayerPrefs.SetString("DailyMission", status);
    }

    public static int getGameContracts()
    {
        return PlayerPrefs.GetInt("GameContracts");
    }
}
