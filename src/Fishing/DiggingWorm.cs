/*
 * Lets the player dig worms when saved basic item 1 is owned: a progress slider fills in random
 * steps, then bait 2 is granted and saved, with StartDiggingWorm as the entry point after Start
 * has found the slider.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace Fishing
{
    public class DiggingWorm : MonoBehaviour
    {
        public GameObject DiggingWormPanel;
        private GameObject _slider;
        private readonly PlefsFishingItem.PrefBait _prefBait = new PlefsFishingItem.PrefBait();
        private readonly PrefItems _prefItems = new PrefItems();

        private void Start()
        {
            _prefItems.Load();
            // The object stays hidden unless BasicItem[1] is true.
            this.gameObject.SetActive(_prefItems.BasicItem[1]);
            _prefBait.Load();
            _slider = DiggingWormPanel.transform.Find("Slider").gameObject;
        }

        public void StartDiggingWorm()
        {
            StartCoroutine(DiggingWormIEnumerator());
        }

        private IEnumerator DiggingWormIEnumerator()
        {
            DiggingWormPanel.SetActive(true);
            _slider.GetComponent<Slider>().value = 0;
            while (_slider.GetComponent<Slider>().value < 100)
            {
                // Adds 1 to 14 every 0.5 to 1 s, so a dig takes at least 8 steps.
                _slider.GetComponent<Slider>().value += Random.Range(1, 15);
                yield return new WaitForSeconds(Random.Range(0.5f, 1f));
            }
            
            DiggingWormPanel.SetActive(false);
            _prefBait.Load();
            // SetCountBait receives bait id 2 and a random 1 to 9.
            _prefBait.SetCountBait(2, Random.Range(1, 10));
            _prefBait.Save();
        }
    }
}
