/*
 * Keeps hunger, thirst and alcohol as values clamped to 0..100 and saves them as JSON in
 * PlayerPrefs under the "organism" key. Load and Save copy between the clamped properties and a
 * private serializable holder, and FirstSave writes fixed starting values.
 */
using UnityEngine;

namespace Organism
{
    public class OrganismSave : SaveData
    {
        private int _countHunger;
        private int _countThirst;
        private int _countAlcohol;
        
        /// <summary>
        /// Serializable copy of the three counts that JsonUtility reads and writes.
        /// </summary>
        private SaveClass _sv = new SaveClass();
        
        private class SaveClass
        {
            public int CountHunger;
            public int CountThirst;
            public int CountAlcohol;
        }

        public int CountHunger
        {
            get => _countHunger;
            // Out-of-range values are clamped, e.g. 130 is stored as 100 and -5 as 0.
            set
            {
                _countHunger = value;
                if (_countHunger < 0) _countHunger = 0;
                if (_countHunger > 100) _countHunger = 100;
            }
        }
        public int CountThirst
        {
            get => _countThirst;
            set
            {
                _countThirst = value;
                if (_countThirst < 0) _countThirst = 0;
                if (_countThirst > 100) _countThirst = 100;
            }
        }
        public int CountAlcohol
        {
            get => _countAlcohol;
            set
            {
                _countAlcohol = value;
                if (_countAlcohol < 0) _countAlcohol = 0;
                if (_countAlcohol > 100) _countAlcohol = 100;
            }
        }

        public override void Load()
        {
            _sv = JsonUtility.FromJson<SaveClass>(PlayerPrefs.GetString("organism"));

            // Loaded values pass through the setters, so stored data outside 0..100 is clamped.
            CountHunger = _sv.CountHunger;
            CountThirst = _sv.CountThirst;
            CountAlcohol = _sv.CountAlcohol;
        }
        
        public override void Save()
        {
            // Copies the current clamped values into the holder before writing it out.
            _sv.CountHunger = CountHunger;
            _sv.CountThirst = CountThirst;
            _sv.CountAlcohol = CountAlcohol;

            PlayerPrefs.SetString("organism", JsonUtility.ToJson(_sv));
        }

        public override void FirstSave()
        {
            // Starting values are written straight to PlayerPrefs; the properties stay unchanged
            // until Load is called.
            _sv.CountHunger = 60;
            _sv.CountThirst = 80;
            _sv.CountAlcohol = 0;

            PlayerPrefs.SetString("organism", JsonUtility.ToJson(_sv));
        }
    }
}
