/*
 * Switches between stacked bank panels by moving the chosen one to the end of its parent's child
 * list, so it draws on top. _flag is static, so every Bank instance shares which panel is open.
 */
using UnityEngine;

namespace MainMenu.Bank
{
    public class Bank : MonoBehaviour
    {
        public GameObject[] Panels;
        private static int _flag;

        public void OpenPanel(int id)
        {
            _flag = id;
            Panels[_flag].transform.SetAsLastSibling();
        }

        public void ClosePanel()
        {
            // Closing from any panel above 0 returns to panel 0; closing from panel 0 hides the
            // whole bank object.
            if (_flag >= 1)
            {
                _flag = 0;
                Panels[_flag].transform.SetAsLastSibling();
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
    }
}
