/*
 * Attaches empty Start and Update methods to a GameObject.
 */
using UnityEngine;

namespace MainMenu.Viki
{
    public class Viki : MonoBehaviour
    {
        private void Start()
        {
        }

        private void Update()
        {
        }
    }
}
