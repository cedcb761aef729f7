using MainMenu;
using PlayerCard;
using UnityEngine;
using UnityEngine.UI;
using WorkingWithDataBase;

namespace PlefsFishingItem
{
    /// <summary>
    /// Bait counts by id, saved under the "savebait" key. Ids must stay below 34.
    /// </summary>
    public class PrefBait : IPrefItemSave
    {
        public Struct.Bait[] Bait = new Struct.Bait[34];

        private SaveBait _saveBait = new SaveBait();

        private class SaveBait
        {
            [SerializeField] public Struct.Bait[] Bait = new Struct.Bait[34];
        }

        public void Save()
        {
            _saveBait.Bait = Bait;
            PlayerPrefs.SetString("savebait", JsonUtility.ToJson(_saveBait));
        }

        public void Load()
        {
            _saveBait = JsonUtility.FromJson<SaveBait>(PlayerPrefs.GetString("savebait"));
            Bait = _saveBait.Bait;
        }

        public void FirstSave()
        {
            // A new player starts with 30 units of bait id 1. All other slots keep their default
            // values.
            _saveBait.Bait[1] = new Struct.Bait(1, 30);
            PlayerPrefs.SetString("savebait", JsonUtility.ToJson(_saveBait));
        }

        /// <summary>
        /// Установить количество прикормки по её id и сохранить
        /// </summary>
        public void SetCountBait(int id, int count)
        {
            // An empty or negative slot gets a new entry carrying the id. Otherwise the count is
            // added to the stock.
            if (Bait[id].CountBait <= 0)
            {
                Bait[id] = new Struct.Bait(id, count);
            }
            else
            {
                Bait[id].CountBait += count;
            }
            Save();
        }
    }
}
