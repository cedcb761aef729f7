/*
 * Shows a caught fish's name and mass in grams on this object's Text, fading it in while it drifts
 * upward, holding for a second, then fading it out and hiding the object. CheckCatchFishText
 * stores the values and restarts the animation, and Start also runs it once on first enable.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Fishing
{
    public class ShouCatchFishText : MonoBehaviour
    {
        private string _nameFish;
        private int _massFish;

        public void CheckCatchFishText(string nameFish, int massFish)
        {
            _nameFish = nameFish;
            _massFish = massFish;
            
            gameObject.SetActive(true);
            // Stopping first lets a new catch restart the animation, since two running copies
            // would both write color and position. SetActive comes first because Unity cannot
            // start a coroutine on an inactive object.
            StopAllCoroutines();
            StartCoroutine(ShouText());
        }

        private void Start()
        {
            gameObject.SetActive(true);
            StopAllCoroutines();
            StartCoroutine(ShouText());
        }

        private IEnumerator ShouText()
        {
            var text = gameObject.GetComponent<Text>();
            text.text = _nameFish + "\n" + _massFish + " грамм";
            var k = 0f;
            gameObject.transform.localPosition = new Vector3(0f, -154f, 1f);
            text.color = new Color(k, k, k, 0f);

            while (text.color.a <= 1f)
            {
                k += 0.03f;
                text.color = new Color(1, 1, 1, k);
                gameObject.transform.Translate(0, 0.03f, 0);
                yield return new WaitForSeconds(0.01f);
            }

            yield return new WaitForSeconds(1f);

            while (text.color.a >= 0f)
            {
                k -= 0.03f;
                text.color = new Color(1, 1, 1, k);
                gameObject.transform.Translate(0, 0.03f, 0);
                yield return new WaitForSeconds(0.02f);
            }

            Debug.Log("Stop");
            gameObject.SetActive(false);
        }
    }
}
