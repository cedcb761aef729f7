/*
 * Stores the player's hook inventory, 100 slots, as JSON under "savehook". PrefRod treats Id 0 as
 * a free slot.
 */
using MainMenu;
using UnityEngine;
using UnityEngine.UI;
using WorkingWithDataBase;

namespace PlefsFishingItem
{
    public class PrefHook : IPrefItemSave
    {
        private const int CountHook = 100;
        public Struct.Hook[] Hook = new Struct.Hook[CountHook];
        
        private SaveHook _saveHook = new SaveHook();
        
        private class SaveHook
        {
            public Struct.Hook[] Hook = new Struct.Hook[CountHook];
        }
        
        public void Save()
        {
            // The wrapper receives the same array rather than a copy.
            _saveHook.Hook = Hook;
            PlayerPrefs.SetString("savehook", JsonUtility.ToJson(_saveHook));
        }

        public void Load()
        {
            _saveHook = JsonUtility.FromJson<SaveHook>(PlayerPrefs.GetString("savehook"));
            Hook = _saveHook.Hook;
        }

        public void FirstSave()
        {
            // Slot 0 holds hook 1 and every other slot hook 0. Like Save, it writes the wrapper,
            // not the public array, so Load must follow.
            _saveHook.Hook[0] = new Struct.Hook(1);
            for (var i = 1; i < Hook.Length; i++)
            {
                _saveHook.Hook[i] = new Struct.Hook(0);
            }
            PlayerPrefs.SetString("savehook", JsonUtility.ToJson(_saveHook));
        }
    }
}
