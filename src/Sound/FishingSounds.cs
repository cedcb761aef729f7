using MainMenu;
using UnityEngine;

namespace Sound
{
    /// <summary>
    /// Plays fishing sound effects. Index 0 is the landing net and indices 1 to 6 are water
    /// splashes.
    /// </summary>
    public class FishingSounds : MonoBehaviour
    {
        public AudioClip[] Audio;
        private readonly PrefSounds _prefSounds = new PrefSounds();

        private void Start()
        {
            _prefSounds.Load();
        }

        /// <summary>
        /// Звук подсака
        /// </summary>
        public void PlayUseLandingnetVoice()
        {
            PlayOneShot(Audio[0]);
        }
        /// <summary>
        /// Брызги воды (Рыба плещется)
        /// </summary>
        public void PlayWaterSplashVoice()
        {
            // The upper bound of the int overload is exclusive, so this picks a clip from 1 to 6
            // and never the net clip at 0.
            var rand = Random.Range(1, 7);
            
            PlayOneShot(Audio[rand]);
        }

        /// <summary>
        /// Брызги воды (Рыба плещется)
        /// </summary>
        public void PlayWaterSplashVoice(int id)
        {
            PlayOneShot(Audio[id]);
        }

        /// <summary>
        /// Воспроизведение голоса (Метод)
        /// </summary>
        /// <param name="voice">Войс для воспроизведения</param>
        private void PlayOneShot(AudioClip voice)
        {
            if (_prefSounds.Sounds)
                gameObject.GetComponent<AudioSource>().PlayOneShot(voice);
        }
    }
}
