using MainMenu;
using UnityEngine;

namespace Sound
{
    /// <summary>
    /// Plays rod and line sound effects from a clip array with a fixed order, but only while sounds
    /// are enabled in preferences.
    /// </summary>
    public class VoiceRod : MonoBehaviour
    {
        public AudioClip[] Audio;
        private readonly PrefSounds _prefSounds = new PrefSounds();

        private void Start()
        {
            // The sound setting is read once at start, so a later change takes effect only after
            // this object starts again.
            _prefSounds.Load();
        }

        /// <summary>
        /// Забрасывание
        /// </summary>
        public void PlayCastingVoice()
        {
            PlayOneShot(Audio[0]);
        }
        /// <summary>
        /// Проплывание блесны/грузила мимо
        /// </summary>
        private void PlaySpoonImmersionVoice()
        {
            PlayOneShot(Audio[1]);
        }
        /// <summary>
        /// Погружение приманки ИММИТАЦИЯ
        /// </summary>
        private void PlayFiderImmersionVoice()
        {
            PlayOneShot(Audio[2]);
        }
        /// <summary>
        /// Погружение приманки ПОПЫРЬКИ
        /// </summary>
        private void PlayPopImmersionVoice()
        {
            PlayOneShot(Audio[3]);
        }
        /// <summary>
        /// Клёв поплавочной удочкой
        /// </summary>
        public void PlayFloatBiteVoice()
        {
            PlayOneShot(Audio[4]);
        }
        
        public void PlayRing()
        {
            PlayOneShot(Audio[5]);
        }
        /// <summary>
        /// Сломалась удочка
        /// </summary>
        public void BreakKot()
        {
            PlayOneShot(Audio[6]);
        }
        /// <summary>
        /// Сломалась леска
        /// </summary>
        public void BreakFishingLine()
        {
            PlayOneShot(Audio[7]);
        }
        /// <summary>
        /// Сломалась вудилище
        /// </summary>
        public void BreakRod()
        {
            PlayOneShot(Audio[8]);
        }
        /// <summary>
        /// Клёв блесной
        /// </summary>
        public void PlayRingSpoon()
        {
            PlayOneShot(Audio[9]);
        }

        /// <summary>
        /// У вас закончился кот
        /// </summary>
        public void PlayKotAudio()
        {
            // This clip index is also used by PlayActionKraftAudio, so both methods play the same
            // sound.
            PlayOneShot(Audio[10]);
        }

        /// <summary>
        /// Метод для проигрывания разных звуков в зависимости от удочки и вобера (одна из ради сокращения кода)
        /// </summary>
        /// <param name="idRod">ид удочки</param>
        /// <param name="idHook">ид приманки</param>
        public void PlayImmersionVoice(int idRod, int idHook)
        {
            // A rod id of 2 decides the sound before the hook id is looked at. A hook id of 1000
            // or more counts as a spoon, the same threshold PrefRod uses to return it to the lure
            // inventory.
            if (idRod == 2)
            {
                PlayPopImmersionVoice();
            }
            else if (idHook >= 1000)
            {
                PlaySpoonImmersionVoice();
            }
            else
            {
                PlayFiderImmersionVoice();
            }
        }

        public void PlayActionKraftAudio()
        {
            PlayOneShot(Audio[10]);
        }
        
        /// <summary>
        /// Воспроизведение голоса (Метод)
        /// </summary>
        /// <param name="voice">Войс для воспроизведения</param>
        private void PlayOneShot(AudioClip voice)
        {
            // Looks up the AudioSource on each call and needs one on the same object. PlayOneShot
            // lets sounds overlap instead of cutting each other off.
            if (_prefSounds.Sounds)
                gameObject.GetComponent<AudioSource>().PlayOneShot(voice);
        }
    }
}
