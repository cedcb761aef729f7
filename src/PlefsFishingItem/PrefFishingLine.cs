/*
 * Stores the player's fishing line inventory, 100 slots, as JSON under "savefl". PrefRod treats a
 * slot with Id 0 as free when it returns a line.
 */
using MainMenu;
using UnityEngine;
using UnityEngine.UI;
using WorkingWithDataBase;

namespace PlefsFishingItem
{
    public class PrefFishingLine : IPrefItemSave
    {
        private const int CountFishingLine = 100;
        public Struct.FishingLine[] FishingLine = new Struct.FishingLine[CountFishingLine];
        
        private SaveFishingLine _saveFishingLine = new SaveFishingLine();

        private class SaveFishingLine
        {
            public Struct.FishingLine[] FishingLine = new Struct.FishingLine[CountFishingLine];
        }
        public void Save()
        {
            // The wrapper receives the same array rather than a copy.
            _saveFishingLine.FishingLine = FishingLine;
            PlayerPrefs.SetString("savefl", JsonUtility.ToJson(_saveFishingLine));
        }

        public void Load()
        {
            _saveFishingLine = JsonUtility.FromJson<SaveFishingLine>(PlayerPrefs.GetString("savefl"));
            FishingLine = _saveFishingLine.FishingLine;
        }

        public void FirstSave()
        {
            // Fills the wrapper only, not the public array, so Load is needed after FirstSave. The
            // arguments follow the order PrefRod uses for a rod's line, type and meters.
            _saveFishingLine.FishingLine[0] = new Struct.FishingLine(1, 1, 100);
            // The bound comes from the public array, which has the same 100 length as the
            // wrapper's.
            for (var i = 1; i < FishingLine.Length; i++)
            {
                _saveFishingLine.FishingLine[i] = new Struct.FishingLine(0, 0, 0);
            }
            PlayerPrefs.SetString("savefl", JsonUtility.ToJson(_saveFishingLine));
        }
    }
}
