/*
 * Stores the music and sound switches as JSON under a PlayerPrefs key using Unity's JsonUtility.
 * Load writes defaults first when the key is absent, then copies the stored pair into the public
 * Musik and Sounds fields; Save writes those fields back. The pair lives in a private serializable
 * struct whose private fields carry SerializeField so JsonUtility writes them.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace MainMenu
{
    public class PrefSounds : SaveData
    {
        private const string SaveSound = "sounds";

        public bool Musik;
        public bool Sounds;

        private SaveSounds _saveSounds = new SaveSounds();

        public override void Load()
        {
            // On a first run the defaults (music off, sounds on) are stored before the read below,
            // so the read always finds a stored value.
            if (!PlayerPrefs.HasKey("soundss"))
            {
                FirstSave();
            }
            _saveSounds = JsonUtility.FromJson<SaveSounds>(PlayerPrefs.GetString("soundss"));
            Musik = _saveSounds.Sound.Musik;
            Sounds = _saveSounds.Sound.Sound;
        }

        public override void Save()
        {
            _saveSounds.Sound = new SSound(Musik, Sounds);
            PlayerPrefs.SetString("soundss", JsonUtility.ToJson(_saveSounds));
        }

        public override void FirstSave()
        {
            _saveSounds.Sound = new SSound(false, true);
            PlayerPrefs.SetString("soundss", JsonUtility.ToJson(_saveSounds));
        }

        [System.Serializable]
        private struct SSound
        {
            [SerializeField] private bool _musik;
            [SerializeField] private bool _sounds;

            public SSound(bool musik, bool sounds)
            {
                _musik = musik;
                _sounds = sounds;
            }

            public bool Musik
            {
                get { return _musik; }
                set { _musik = value; }
            }

            public bool Sound
            {
                get { return _sounds; }
                set { _sounds = value; }
            }
        }

        private class SaveSounds
        {
            public SSound Sound;
        }
    }
}
