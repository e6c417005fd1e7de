/*
 * Builds the mission data tree, seasons holding series holding levels, by overwriting this
 * component's fields from a JSON text asset when it wakes.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Seasons, series and levels of the mission screen, read from Resources/GameData.
/// </summary>
public class GameDataReader : MonoBehaviour
{
    public List<Season> AllSeason;

    [System.Serializable]
    public class Season
    {
        public string Name;
        public List<Series> listOfSeries;
    }

    [System.Serializable]
    public class Series
    {
        public string Name;
        public List<Level> listOfLevels;
    }

    [System.Serializable]
    public class Level
    {
        public int levelNo;
        public string Objective;
        public float LevelTime;
        public int CashReward;
        public int GoldReward;
        public int Xp;
        public string Gun;
        public string GunType;
        public int Commandors;
        public int Soldiers;
        public int Chiefs;
        public int Rangers;
        public string MainTarget;
    }

    void Awake()
    {
        // Each top-level JSON key sets the public field of the same name, so the list must sit
        // under the key AllSeason; keys that match no field are skipped.
        JsonUtility.FromJsonOverwrite(Resources.Load<TextAsset>("GameData").text, this);
    }
}
