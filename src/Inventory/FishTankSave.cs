/*
 * Persists a 100-slot tank of FishTankStructure values as JSON in PlayerPrefs under one key,
 * wrapping the array in SaveFishTank because JsonUtility serializes an object, not a bare array.
 * Load replaces the working array with the stored one, so callers load, change FishTank, then
 * save. A slot counts as free when its Mass is 0.
 */
using Struct;
using UnityEngine;

namespace Inventory
{
    public class FishTankSave
    {
        SaveFishTank _sv = new SaveFishTank();

        FishTankStructure[] _fishTank = new FishTankStructure[100];

        public FishTankStructure[] FishTank
        {
            get { return _fishTank; }
        }

        public void Save()
        {
            _sv.Structure = _fishTank;
            PlayerPrefs.SetString("saveta", JsonUtility.ToJson(_sv));
        }

        public void Load()
        {
            _sv = JsonUtility.FromJson<SaveFishTank>(PlayerPrefs.GetString("saveta"));
            _fishTank = _sv.Structure;
        }

        /// <summary>
        /// Loads first so the fish joins the stored tank, fills the first slot with Mass 0, and
        /// saves even when none was free, returning false then.
        /// </summary>
        public bool AddFishInFishTank(int id, bool type, int bait, string name, int mass, int estimatedMass,
            string place)
        {
            Load();
            bool isAdd = false;
            for (int a = 0; a < _fishTank.Length; a++)
            {
                if (_fishTank[a].Mass == 0)
                {
                    _fishTank[a] = new FishTankStructure(id, type, bait, name, mass,
                        estimatedMass, place);
                    Debug.Log("Добавил рыбу в " + a + " " + name + " " + id);
                    isAdd = true;
                    break;
                }
            }
            Save();
            return isAdd;
        }

		[System.Serializable]
        class SaveFishTank
        {
            [SerializeField]public FishTankStructure[] Structure = new FishTankStructure[100];
        }

        /// <summary>
        /// Writes 100 default structures under the key; each has Mass 0, so every slot reads as
        /// free afterwards.
        /// </summary>
        public void FirstSave()
        {
            for (int a = 0; a < 100; a++)
            {
                _sv.Structure[a] = new FishTankStructure();
            }
            PlayerPrefs.SetString("saveta", JsonUtility.ToJson(_sv));
        }
    }
}
