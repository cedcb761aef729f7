/*
 * Keeps the player's hunger, thirst and alcohol levels in an OrganismSave and shows them on three
 * sliders and two text labels. Start loads the saved levels, draws them once, then starts four
 * endless coroutines. Three of them lower the levels every Time seconds, and the fourth saves and
 * redraws on the same period. The sliders and texts change only when SetInfo runs, so a decrement
 * shows up at the next save tick or the next Add call.
 */
using System.Collections;
using PlefsFishingItem;
using UnityEngine;
using UnityEngine.UI;

namespace Organism
{
    public class OrganismWork : MonoBehaviour
    {
        public Slider Hunger;
        public Slider Thirst;
        public Slider Alcohol;
        
        public Text HungerInfo;
        public Text ThirstInfo;
        
        /// <summary>
        /// Period in seconds shared by every coroutine here. Inside this class the name hides
        /// Unity's Time class.
        /// </summary>
        private const int Time = 20;

        public readonly OrganismSave OrganismSave = new OrganismSave();

        private void Start()
        {
            // Load must come first so the first SetInfo shows the saved levels rather than the
            // defaults.
            OrganismSave.Load();
            SetInfo();
            StartWorkOrganism();
        }
        /// <summary>
        /// Запуск всех IEnumerator для отслеживания состояния организма
        /// </summary>
        private void StartWorkOrganism()
        {
            StartCoroutine(HungerIEnumerator());
            StartCoroutine(ThirstIEnumerator());
            StartCoroutine(AlcoholIEnumerator());
            StartCoroutine(SaveAndLoadInfoEnumerator());
        }

        /// <summary>
        /// Записать в Text информацию об организме 
        /// </summary>
        private void SetInfo()
        {
            // Set on every redraw, so the alcohol slider's maximum is 100 whatever the scene set.
            Alcohol.maxValue = 100;
            Hunger.value = OrganismSave.CountHunger;
            Thirst.value = OrganismSave.CountThirst;
            Alcohol.value = OrganismSave.CountAlcohol;
            
            HungerInfo.text = OrganismSave.CountHunger + " %";
            ThirstInfo.text = OrganismSave.CountThirst + " %";
            // Every redraw also writes the levels back, so each Add call saves as well.
            OrganismSave.Save();
        }
        
        //IEnumeratory для отслеживания состояния 
        private IEnumerator HungerIEnumerator()
        {
            while (true)
            {
                yield return new WaitForSeconds(Time);
                // One point per 20-second tick: a level of 50 reaches 0 after 50 ticks, 1000
                // seconds. Nothing in this class stops it at zero.
                OrganismSave.CountHunger--;
            }
        }

        private IEnumerator ThirstIEnumerator()
        {
            while (true)
            {
                yield return new WaitForSeconds(Time);
                // Thirst falls twice as fast, 2 per tick, so a level of 50 lasts 500 seconds.
                OrganismSave.CountThirst -= 2;
            }
        }

        private IEnumerator AlcoholIEnumerator()
        {
            while (true)
            {
                yield return new WaitForSeconds(Time);
                OrganismSave.CountAlcohol--;
            }
        }

        /// <summary>
        /// Сохранить -> установить инфу -> ждать заданное время, потом опять запустить
        /// </summary>
        private IEnumerator SaveAndLoadInfoEnumerator()
        {
            while (true)
            {
                // Saves before redrawing, and SetInfo then saves a second time.
                OrganismSave.Save();
                SetInfo();
                yield return new WaitForSeconds(Time);
            }
        }

        /// <summary>
        /// Метод для запуска функций на повышение показателей организма после того как игрок употрелит предмет
        /// </summary>
        public void UseFood(int hunger, int thirst, int alcohol)
        {
            // Each Add call redraws and saves, so this runs SetInfo three times. Pass 0 for a
            // level that should not change.
            AddHunger(hunger);
            AddThirst(thirst);
            AddAlcohol(alcohol);
            OrganismSave.Save();
        }

        public void AddHunger(int value)
        {
            OrganismSave.CountHunger += value;
            SetInfo();
        }

        public void AddThirst(int value)
        {
            OrganismSave.CountThirst += value;
            SetInfo();
        }

        public void AddAlcohol(int value)
        {
            OrganismSave.CountAlcohol += value;
            SetInfo();
        }
    }
}
