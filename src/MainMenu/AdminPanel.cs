/*
 * Admin tools that read numbers from three input fields. They add rubles or gold coins through
 * Economy, or set experience on PlayerPref, then echo the typed value in Text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MainMenu
{
    public class AdminPanel : MonoBehaviour
    {
        public InputField CountRyb;
        public InputField CountEvr;
        public InputField CountExp;
        public Text Text;

        private readonly Economy _economy = new Economy();
        private readonly PlayerPref _playerPref = new PlayerPref();

        private void Start()
        {
            _economy.Load();
        }

        public void AddRyb()
        {
            _economy.Load();
            // Convert.ToInt32 throws on empty or non-numeric text, so in that case the success
            // message below is not shown.
            _economy.AddRubles(System.Convert.ToInt32(CountRyb.text));
            Text.text = "Вы успешно добавили:" + CountRyb.text + " руб";
        }

        public void AddDol()
        {
            _economy.Load();
            _economy.AddGoldCoin(System.Convert.ToInt32(CountEvr.text));
            Text.text = "Вы успешно добавили:" + CountEvr.text + " $";
        }

        public void AddExp()
        {
            _playerPref.Load();
            // The typed value is assigned to Experience rather than added to it.
            _playerPref.Experience = System.Convert.ToInt32(CountExp.text);
            Text.text = "Вы успешно добавили:" + CountExp.text + " опыта";
        }
    }
}
