using UnityEngine;

namespace Organism
{
    /// <summary>
    /// Hunger, thirst and alcohol levels, stored as separate integer preferences. Values are
    /// neither clamped nor checked.
    /// </summary>
    public class OrganismSave : SaveData
    {
        public int CountHunger = 100;
        public int CountThirst = 100;
        public int CountAlcohol = 100;

        public override void Save()
        {
            PlayerPrefs.SetInt("hunger", CountHunger);
            PlayerPrefs.SetInt("thirst", CountThirst);
            PlayerPrefs.SetInt("alcohol", CountAlcohol);
        }

        public override void Load()
        {
            // A missing key reads as 0, so without an earlier FirstSave every level starts at 0,
            // not at 100.
            CountHunger = PlayerPrefs.GetInt("hunger");
            CountThirst = PlayerPrefs.GetInt("thirst");
            CountAlcohol = PlayerPrefs.GetInt("alcohol");
        }

        public override void FirstSave()
        {
            PlayerPrefs.SetInt("hunger", CountHunger);
            PlayerPrefs.SetInt("thirst", CountThirst);
            PlayerPrefs.SetInt("alcohol", CountAlcohol);            
        }
    }
}
