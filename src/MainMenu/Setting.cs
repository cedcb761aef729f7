/*
 * Settings window. On Start it shows the admin panel only for an admin player and sets the two
 * toggles from the stored sound choices. Saving copies the toggles back, stores them and closes
 * the window. Entering the matching invite code marks the player as admin, saves, and reveals the
 * admin panel.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MainMenu
{
    public class Setting : MonoBehaviour
    {
        public InputField Invite;
        public GameObject AdminPanel;
        public Toggle[] Toggles;

        private readonly PlayerPref _playerPref = new PlayerPref();
        private readonly PrefSounds _prefSounds = new PrefSounds();

        private void Start()
        {
            _playerPref.Load();
            _prefSounds.Load();
            LoadAdminPanel();
            LoadInfoSounds();
        }

        private void LoadAdminPanel()
        {
            _playerPref.Load();
            AdminPanel.SetActive(_playerPref.IsAdmin);
        }

        private void LoadInfoSounds()
        {
            // Toggles[0] is music and Toggles[1] is sounds; SaveInfoSounds uses the same order.
            Toggles[0].isOn = _prefSounds.Musik;
            Toggles[1].isOn = _prefSounds.Sounds;
        }

        public void SaveInfoSounds()
        {
            _prefSounds.Musik = Toggles[0].isOn;
            _prefSounds.Sounds = Toggles[1].isOn;
            
            _prefSounds.Save();
            
            gameObject.SetActive(false);
        }

        public void goVK()
        {
            Application.OpenURL("https://vk.com/example_fishing_group");
        }

        public void cheakInvite()
        {
            var invteInput = Invite.text;
            // Any other text falls through the switch and does nothing, with no message for a
            // wrong code.
            switch (invteInput)
            {
                case "ADMIN_INVITE_CODE" :
                    Debug.Log("Admin true");
                    _playerPref.Load();
                    _playerPref.IsAdmin = true;
                    _playerPref.Save();
                    LoadAdminPanel();
                   break;
            }
        }
    }
}
