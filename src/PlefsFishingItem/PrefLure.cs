/*
 * Stores the player's lure inventory, 100 slots, as JSON under "saveLure", whose capital L must
 * match exactly. PrefRod sends rod parts with ids of 1000 and up here.
 */
using MainMenu;
using PlayerCard;
using UnityEngine;
using UnityEngine.UI;
using WorkingWithDataBase;

namespace PlefsFishingItem
{
    public class PrefLure : IPrefItemSave
    {
        private const int CountLure = 100;
        public Struct.Lure[] Lure = new Struct.Lure[CountLure];
        
        private SaveLure _saveLure = new SaveLure();

        private class SaveLure
        {
            public Struct.Lure[] Lure = new Struct.Lure[CountLure];
        }
        
        public void Save()
        {
            // The wrapper receives the same array rather than a copy.
            _saveLure.Lure = Lure;
            PlayerPrefs.SetString("saveLure", JsonUtility.ToJson(_saveLure));
        }

        public void Load()
        {
            _saveLure = JsonUtility.FromJson<SaveLure>(PlayerPrefs.GetString("saveLure"));
            Lure = _saveLure.Lure;
        }

        public void FirstSave()
        {
            // There is no starter lure, so all 100 slots start at 0 and are written through the
            // wrapper only.
            for (var i = 0; i < Lure.Length; i++)
            {
                _saveLure.Lure[i] = new Struct.Lure(0);
            }
            PlayerPrefs.SetString("saveLure", JsonUtility.ToJson(_saveLure));
        }
    }
}
