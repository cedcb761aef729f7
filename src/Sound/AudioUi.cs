using MainMenu;
using UnityEngine;

namespace Sound
{
    /// <summary>
    /// Plays interface sound effects. The clip array must stay in the order the methods index it,
    /// from 0 to 14.
    /// </summary>
    public class AudioUi : MonoBehaviour
    {
        public AudioClip[] Audio;
        private readonly PrefSounds _prefSounds = new PrefSounds();

        private void Start()
        {
            _prefSounds.Load();
        }

        /// <summary>
        /// Чек для получения предмета
        /// </summary>
        public void PlayReceiptVoice()
        {
            PlayOneShot(Audio[0]);
        }
        /// <summary>
        /// Кнопка выдаёт ошибку
        /// </summary>
        public void PlayClick_Error()
        {
            PlayOneShot(Audio[1]);
        }
        /// <summary>
        /// Удачное нажатие на кнопку
        /// </summary>
        public void PlayClickVoice()
        {
            PlayOneShot(Audio[2]);
        }
        /// <summary>
        /// Открыть карту
        /// </summary>
        public void PlayOpenMapVoice()
        {
            // Reads the sound setting again before playing, so this sound follows a change made
            // after start; the other sounds do not.
            _prefSounds.Load();
            PlayOneShot(Audio[3]);
        }
        /// <summary>
        /// Открыть рыболовный кейс
        /// </summary>
        public void PlayOpenFishingCaseVoice()
        {
            PlayOneShot(Audio[4]);
        }
        /// <summary>
        /// Открыть инвентарь
        /// </summary>
        public void PlayOpenInventoryVoice()
        {
            PlayOneShot(Audio[5]);
        }
        /// <summary>
        /// Покупка предмета
        /// </summary>
        public void PlayBuyItemVoice()
        {
            PlayOneShot(Audio[6]);
        }
        /// <summary>
        /// Продажа предмета 
        /// </summary>
        public void PlaySellVoice()
        {
            PlayOneShot(Audio[7]);
        }
        /// <summary>
        /// Использование предмета
        /// </summary>
        public void PlaySetItemVoice()
        {
            PlayOneShot(Audio[8]);
        }
        /// <summary>
        /// Использование еды
        /// </summary>
        public void PlayUseFoodVoice()
        {
            PlayOneShot(Audio[9]);
        }
        /// <summary>
        /// Использование выпивки
        /// </summary>
        public void PlayUseDrinkVoice()
        {
            PlayOneShot(Audio[10]);
        }
        /// <summary>
        /// Создание прикормки
        /// </summary>
        public void PlayCreateBaitVoice()
        {
            PlayOneShot(Audio[11]);
        }
        /// <summary>
        /// Жарка рыбы
        /// </summary>
        public void PlayFryFishVoice()
        {
            PlayOneShot(Audio[12]);
        }
        /// <summary>
        /// Копчение рыбы
        /// </summary>
        public void PlaySmokeFishVoice()
        {
            PlayOneShot(Audio[13]);
        }
        /// <summary>
        /// Варка супа
        /// </summary>
        public void PlayCookingSoupVoice()
        {
            PlayOneShot(Audio[14]);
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
