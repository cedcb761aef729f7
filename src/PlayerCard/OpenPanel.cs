/*
 * Shows the panel of Panels at the given index and hides all the others.
 */
using System.Collections;
using PlefsFishingItem;
using UnityEngine;

namespace PlayerCard
{
    public class OpenPanel : MonoBehaviour
    {
        public GameObject[] Panels;
        
        public void PanelOpen(int id)
        {
            StartCoroutine(OpenPanelEnumerator(id));
        }

        /// <summary>
        /// The loop runs before the coroutine's first yield, so every panel switches during the
        /// PanelOpen call itself. An id outside the array leaves every panel hidden.
        /// </summary>
        private IEnumerator OpenPanelEnumerator(int id)
        {
            for (var i = 0; i < Panels.Length; i++)
            {
                Panels[i].SetActive(false);
                if (id == i)
                {
                    Panels[i].SetActive(true);
                }
            }
            yield break;
        }
    }
}
