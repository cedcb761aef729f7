/*
 * Player profile of stats, two flags and a ten-slot bool list, saved as one JSON string under
 * "playersave". The values live in static fields, so every instance reads and writes the same
 * state. The private SavePlayer object is only the shape used for JSON. The int setters add the
 * given amount instead of assigning it, and every setter saves at once.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;

public class PlayerPref : SaveData
{
    [System.Serializable]
    private class SavePlayer
    {
        [SerializeField] public string Name;
        [SerializeField] public int Karma;
        [SerializeField] public int Discharge;
        [SerializeField] public int Experience;
        [SerializeField] public int CatchFish;
        [SerializeField] public int ReleasedFish;
        [SerializeField] public int BrokenRods;
        [SerializeField] public bool IsAdmin;
        [SerializeField] public bool IsLog;
        [SerializeField] public bool[] Items = new bool[10];
    }

    private SavePlayer _sv = new SavePlayer();

    /// <summary>
    /// Static, so a Load through any instance updates what PlayerInfoCard and every other instance
    /// see.
    /// </summary>
    private static string _svName;
    private static int _svKarma;
    private static int _svDischarge;
    private static int _svExperience;
    private static int _svCatchFish;
    private static int _svReleasedFish;
    private static int _svBrokenRods;
    private static bool _svIsAdmin;
    private static bool _svIsLog;

    private static bool[] _svItems = new bool[10];

    public string Name => _svName;

    /// <summary>
    /// Karma and the other int setters add: with Karma at 3, Karma = 2 stores 5 and saves, and
    /// Karma = -1 then lowers it to 4.
    /// </summary>
    public int Karma
    {
        get => _svKarma;

        set
        {
            _svKarma += value;
            Save();
        }
    }

    public int Discharge
    {
        get => _svDischarge;

        set
        {
            _svDischarge += value;
            Save();
        }
    }

    public int Experience
    {
        get => _svExperience;

        set
        {
            _svExperience += value;
            Save();
        }
    }

    public int CatchFish
    {
        get => _svCatchFish;

        set
        {
            _svCatchFish += value;
            Save();
        }
    }

    public int ReleasedFish
    {
        get => _svReleasedFish;

        set
        {
            _svReleasedFish += value;
            Save();
        }
    }

    public int BrokenRods
    {
        get => _svBrokenRods;

        set
        {
            _svBrokenRods += value;
            Save();
        }
    }

    /// <summary>
    /// The bool setters assign, unlike the int ones.
    /// </summary>
    public bool IsAdmin
    {
        get => _svIsAdmin;

        set
        {
            _svIsAdmin = value;
            Save();
        }
    }

    public bool IsLog
    {
        get => _svIsLog;

        set
        {
            _svIsLog = value;
            Save();
        }
    }

    /// <summary>
    /// Assigns the array reference itself. Changes made to the returned array are written only by
    /// the next Save.
    /// </summary>
    public bool[] Items
    {
        get => _svItems;

        set
        {
            _svItems = value;
            Save();
        }
    }

    /// <summary>
    /// Copies every static into the wrapper and writes the whole profile, so any setter rewrites
    /// all fields.
    /// </summary>
    public override void Save()
    {
        _sv.Name = _svName;
        _sv.Karma = _svKarma;
        _sv.Discharge = _svDischarge;
        _sv.Experience = _svExperience;
        _sv.CatchFish = _svCatchFish;
        _sv.ReleasedFish = _svReleasedFish;
        _sv.BrokenRods = _svBrokenRods;
        _sv.IsAdmin = _svIsAdmin;
        _sv.IsLog = _svIsLog;
        _sv.Items = _svItems;
        PlayerPrefs.SetString("playersave", JsonUtility.ToJson(_sv));
    }

    /// <summary>
    /// Empty; the profile is created with FirstSave(string) instead.
    /// </summary>
    public override void FirstSave()
    {
    }

    public override void Load()
    {
        // Replaces the wrapper, after which the static Items shares its array with the new
        // wrapper.
        _sv = JsonUtility.FromJson<SavePlayer>(PlayerPrefs.GetString("playersave"));
        _svName = _sv.Name;
        _svKarma = _sv.Karma;
        _svDischarge = _sv.Discharge;
        _svExperience = _sv.Experience;
        _svCatchFish = _sv.CatchFish;
        _svReleasedFish = _sv.ReleasedFish;
        _svBrokenRods = _sv.BrokenRods;
        _svIsAdmin = _sv.IsAdmin;
        _svIsLog = _sv.IsLog;
        _svItems = _sv.Items;
    }

    /// <summary>
    /// Writes defaults (Discharge 1, IsLog true, the rest zero or false) to the wrapper and
    /// PlayerPrefs only. The statics keep their old values until Load runs.
    /// </summary>
    public void FirstSave(string name)
    {
        _sv.Name = name;
        _sv.Karma = 0;
        _sv.Discharge = 1;
        _sv.Experience = 0;
        _sv.CatchFish = 0;
        _sv.ReleasedFish = 0;
        _sv.BrokenRods = 0;
        _sv.IsAdmin = false;
        _sv.IsLog = true;
        // Goes through the Items property, so this clears the static array from index 1 up; index
        // 0 is left as it is.
        for (var i = 1; i < Items.Length; i++)
        {
            Items[i] = false;
        }
        PlayerPrefs.SetString("playersave", JsonUtility.ToJson(_sv));
    }
}
