/*
 * Stores the player's Kot inventory, 100 slots, as JSON under "savekot". PrefRod treats Id 0 as a
 * free slot.
 */
using MainMenu;
using UnityEngine;
using UnityEngine.UI;
using WorkingWithDataBase;

namespace PlefsFishingItem
{
    public class PrefKot : IPrefItemSave
    {
        private const int CountKot = 100;
        public Struct.Kot[] Kot = new Struct.Kot[CountKot];

        private SaveKot _saveKot = new SaveKot();

        [System.Serializable]
        private class SaveKot
        {
            [SerializeField]public Struct.Kot[] Kot = new Struct.Kot[CountKot];
        }
        
        public void Save()
        {
            // The wrapper receives the same array rather than a copy.
            _saveKot.Kot = Kot;
            PlayerPrefs.SetString("savekot", JsonUtility.ToJson(_saveKot));
        }

        public void Load()
        {
            _saveKot = JsonUtility.FromJson<SaveKot>(PlayerPrefs.GetString("savekot"));
            Kot = _saveKot.Kot;
        }

        public void FirstSave()
        {
            // Starter entry in the order PrefRod passes a rod's Kot and KotHp. Only the wrapper is
            // filled, so Load must follow.
            _saveKot.Kot[0] = new Struct.Kot(7, 100);
            for (var i = 1; i < Kot.Length; i++)
            {
                _saveKot.Kot[i] = new Struct.Kot(0, 0);
            }
            PlayerPrefs.SetString("savekot", JsonUtility.ToJson(_saveKot));
        }
    }
}
