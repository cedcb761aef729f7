/*
 * Stores the player's per-species record table, 60 FishTable entries, as JSON under the
 * PlayerPrefs key "playercard".
 */
using UnityEngine;

namespace PlayerCard
{
    public class PlayerCardSave : SaveData
    {
        /// <summary>
        /// Indexed by fish id, the same way PlayerInfoCard and TableRecords read it.
        /// </summary>
        public FishTable[] FishTable = new FishTable[60];

        private SaveCard _saveCard = new SaveCard();

        private class SaveCard
        {
            public FishTable[] FishTable = new FishTable[60];
        }

        public override void Save()
        {
            // Hands the wrapper the same array rather than a copy.
            _saveCard.FishTable = FishTable;
            PlayerPrefs.SetString("playercard", JsonUtility.ToJson(_saveCard));
        }

        public override void Load()
        {
            // Replaces both the wrapper and FishTable with the stored data. TableRecords writes
            // the key with FirstSave when it is missing.
            _saveCard = JsonUtility.FromJson<SaveCard>(PlayerPrefs.GetString("playercard"));
            FishTable = _saveCard.FishTable;
        }

        public override void FirstSave()
        {
            _saveCard.FishTable = FishTable;
            PlayerPrefs.SetString("playercard", JsonUtility.ToJson(_saveCard));
        }
    }
}
