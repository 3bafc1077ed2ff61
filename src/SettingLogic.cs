/*
 * Holds all persisted game state in SaveData and exposes one lazily created SettingLogic that
 * loads it from PlayerPrefs on first access. Save stamps the time, serializes the data back under
 * the same key and flushes PlayerPrefs. Other code changes Data fields directly and calls Save to
 * persist them.
 */
using System;
using Zenmezo.Helpers;
using UnityEngine;

[Serializable]
public class SaveData
{
    public float SfxVolume = 1.0f;
    public float MusicVolume = 0.15f;

    public bool SfxEnabled = true;
    public bool MusicEnabled = true;

    public bool IsThisNewGame = false;
    public bool ShouldResetPriceMultiplier = false;

    public DateTime ShareToRemoveAdsTimestamp;
    public bool ShareToRemoveAdsUsed;

    public bool ShouldResetBalls = false;

    public bool LoggedIn = true;

    public bool RemoveAdsBoughtLocalSave = false;

    public float ScoreTime = 0f;
    public float[] BestScore;
    public double Money;
    public int LevelUpBallCount = 0;
    public int CurrentLevel = 0;

    public int BlackholeCounter;

    public float BallPusherCooldown = 10f;
    /// <summary>
    /// Spawn-rate pickups raise this only while it is below 11 and lower it only while it is above
    /// 3.
    /// </summary>
    public int SpawnRateMaxTime = 7;
    public int PriceMultiplier = 1; //0 is good, 2 is bad, 1 is medium
    public float RotationSpeed = 0.2f;

    public int BallPusherSizeLevel = 0;
    public int RotationSpeedLevel = 0;
    public int BallPusherCooldownLevel = 0;
    public int Branch1Level = 0;
    public int Branch2Level = 0;
    public int Branch3Level = 0;
    public int Branch4Level = 0;

    public double BallPusherSizeCost;
    public double RotationSpeedCost;
    public double BallPusherCooldownCost;
    public double Branch1Cost;
    public double Branch2Cost;
    public double Branch3Cost;
    public double Branch4Cost;

    public bool[] ShownTutorialsArray;

    public bool IsThisTheFirstGameLaunch = true;

    public bool AppWasRated = false;
    public int GamesCompleted = 0;
    public Difficulty.DifficultyLevel SelectedDificulty;

    public int Best10of10Score;

    public DateTime LastSave;
}

public class SettingLogic : IDisposable
{
    private static SettingLogic _Instance = null;

    /// <summary>
    /// Created on first access and never replaced, so every caller shares the same Data.
    /// </summary>
    public static SettingLogic Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new SettingLogic();
            }

            return _Instance;
        }
    }

    private SaveData _Data = null;

    public SaveData Data
    {
        // Read-only reference; callers change the fields of the returned object, not the object
        // itself.
        get { return _Data; }
    }

    private const string _SaveKey = "SaveData";

    /// <summary>
    /// If loading or parsing the stored string throws, the game starts from a fresh SaveData with
    /// its field defaults.
    /// </summary>
    SettingLogic()
    {
        try
        {
        _Data = Settings.LoadFromString<SaveData>(PlayerPrefs.GetString(_SaveKey));
        }
        catch (Exception)
        {
            _Data = new SaveData();
        }
        
  
    }

    ~SettingLogic()
    {
    }

    public void Dispose()
    {
    }

    public void Save()
    {
        _Data.LastSave = DateTime.Now;
        PlayerPrefs.SetString(_SaveKey, Settings.SaveToString<SaveData>(_Data));
        PlayerPrefs.Save();
        Debug.Log("Managed to save!");
    }
}
