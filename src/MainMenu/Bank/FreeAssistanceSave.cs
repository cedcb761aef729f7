/*
 * Persists the free help state as JSON under one PlayerPrefs key using Newtonsoft.Json. Callers
 * use the public fields, and a private record is what gets serialized. Load replaces the public
 * fields from storage, Save writes them back, and FirstSave writes starting values without
 * touching the public fields.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;

namespace MainMenu.Bank
{
    public class FreeAssistanceSave : SaveData
    {
        private const string SaveName = "freeassistance";

        public bool Permission;
        public TimeSpan CountTimeReceiveAssistance;
        public DateTime TimeReceiveAssistance;

        private SaveDataFreeAssistance _saveData = new SaveDataFreeAssistance();

        public override void Load()
        {
            // Expects FirstSave or Save to have written the key first; LogIn.Reg calls FirstSave
            // at registration.
            _saveData = JsonConvert.DeserializeObject<SaveDataFreeAssistance>(PlayerPrefs.GetString(SaveName));

            Permission = _saveData.Permission;
            CountTimeReceiveAssistance = _saveData.CountTimeReceiveAssistance;
            TimeReceiveAssistance = _saveData.TimeReceiveAssistance;
        }

        public override void Save()
        {
            _saveData.Permission = Permission;
            _saveData.CountTimeReceiveAssistance = CountTimeReceiveAssistance;
            _saveData.TimeReceiveAssistance = TimeReceiveAssistance;
            PlayerPrefs.SetString(SaveName, JsonConvert.SerializeObject(_saveData));
        }

        public override void FirstSave()
        {
            // Starting state: permission granted, zero counted time and DateTime's minimum value
            // as the last help date, so the first help check sees a date in the past.
            _saveData.Permission = true;
            _saveData.CountTimeReceiveAssistance = new TimeSpan();
            _saveData.TimeReceiveAssistance = new DateTime();
            PlayerPrefs.SetString(SaveName, JsonConvert.SerializeObject(_saveData));
        }

        private class SaveDataFreeAssistance
        {
            public bool Permission;
            public TimeSpan CountTimeReceiveAssistance;
            public DateTime TimeReceiveAssistance;
        }
    }
}
