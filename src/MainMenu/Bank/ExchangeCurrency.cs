/*
 * Drives the bank's currency exchange and daily help widgets. While enabled, a coroutine reloads
 * Economy once a second, grants help permission when rubles drop below 100 and refreshes the help
 * label. Each frame, Update parses the typed dollar amount, shows its ruble value and enables the
 * exchange button only when the player holds enough gold coins. The click handlers then spend
 * dollars through Economy or record that help was taken.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace MainMenu.Bank
{
    public class ExchangeCurrency : MonoBehaviour
    {
        [Header("Обмен")]
        public InputField InputDollars;
        public Text ExchangeDollarsText;
        public Button ExchangeDollarsButton;
        private int _dollars;
        /// <summary>
        /// Rubles per dollar for the preview: typing 2 shows 2 * 953 = 1906 руб. The same rate is
        /// passed to Economy.ExchangeCurrency.
        /// </summary>
        private const int Course = 953;

// ==================== Класно-статистические модули =================
        private readonly Economy _economy = new Economy();
// ===================================================================

// -------------------- Платная помощь ---------------------
        [Header("Помощь")]
        public Text FreeAssistanceTimeText;
        public Button FreeAssistanceButton;
        private readonly FreeAssistanceSave _freeAssistanceSave = new FreeAssistanceSave();
        private TimeSpan _timeSpan = new TimeSpan();
        private DateTime _dateTime = new DateTime();
        
//----------------------------------------------------------------------
        
        private void OnEnable()
        {
            _economy.Load();
            _freeAssistanceSave.Load();

            // Reloads the balance and the free help state every second so the exchange limit
            // follows spending made elsewhere.
            StartCoroutine(LoadInfo());
        }

        private void Update()
        {
            Debug.Log(_dateTime.Date);
            SetInfoExchange();
        }

        /// <summary>
        /// The loop never ends by itself. Deactivating the GameObject stops it, and OnEnable starts
        /// a new one each time the component is enabled.
        /// </summary>
        private IEnumerator LoadInfo()
        {
            while (true)
            {
                _economy.Load();
                SetPermission();
                SetInfoFreeAssistance();
                yield return new WaitForSeconds(1f);
            }
        }
// ------------- БЛОК МЕНЮ ОБМЕН ВАЛЮТОЙ ------------------
        private void SetInfoExchange()
        {
            // When the field is empty, _dollars keeps its last value. The empty-text checks below
            // stop that old value from being shown or from enabling the button.
            if (InputDollars.text != string.Empty)
            {
                // Text that is not a whole number within int, such as a lone "-", reads as 0.
                int.TryParse(InputDollars.text, out _dollars);
            }

            if (InputDollars.text == string.Empty)
            {
               ExchangeDollarsText.text = string.Empty; 
            }
            else
            {
               ExchangeDollarsText.text = (_dollars * Course) + " руб."; 
            }

            CheckingCurrencyProsperity(_dollars);
        }

        private void CheckingCurrencyProsperity(int countDollars)
        {
            // The button is disabled at the start of every frame and re-enabled only for a
            // non-empty amount no larger than GoldCoin. With 5 coins, typing 5 enables it and
            // typing 6 does not.
            ExchangeDollarsButton.interactable = false;

            if (InputDollars.text == string.Empty || countDollars > _economy.GoldCoin)
            {
                return;
            }
            
            ExchangeDollarsButton.interactable = true;
        }

        public void ExchangeCurrencyClick()
        {
            // Uses the amount parsed by the last Update. Clearing the field afterwards disables
            // the button on the next frame.
            _economy.ExchangeCurrency(_dollars, Course);
            InputDollars.text = string.Empty;
        }
// ------------- БЛОК ПЛАТНОЙ ПОМОЩИ -----------------------

        private void SetInfoFreeAssistance()
        {
            // Checked in order. Without permission the label shows unavailable. A last help date
            // before now together with at least one counted day, or a counted time of zero or
            // less, shows ready. Otherwise it shows one day minus the counted span, so 6 counted
            // hours shows 18:00:00. The button follows Permission alone.
            if (!_freeAssistanceSave.Permission)
            {
                FreeAssistanceTimeText.text = "недоступно";
            }
            else if (_freeAssistanceSave.TimeReceiveAssistance.Date < DateTime.Now &&
                     _freeAssistanceSave.CountTimeReceiveAssistance.Days >= 1)
            {
                FreeAssistanceTimeText.text = "Можно получить";
            }
            else if (_freeAssistanceSave.CountTimeReceiveAssistance.TotalMinutes <= 0)
            {
                FreeAssistanceTimeText.text = "Можно получить";
            }
            else
            {
                FreeAssistanceTimeText.text =
                    "Через " + (TimeSpan.FromDays(1) - _freeAssistanceSave.CountTimeReceiveAssistance);
            }

            FreeAssistanceButton.interactable = _freeAssistanceSave.Permission;
        }

        private void SetPermission()
        {
            // Permission is only set in memory here, never cleared. With 99 rubles it turns on;
            // with 100 it stays as loaded.
            if (_economy.Rubles < 100)
            {
                _freeAssistanceSave.Permission = true;
            }
        }

        public void GetFreeAssistance()
        {
            var now = new TimeSpan(_dateTime.Hour, _dateTime.Millisecond, _dateTime.Second);

            // Stamps the current time and withdraws permission before saving, so the button turns
            // off at the next refresh. SetPermission turns it back on once it sees fewer than 100
            // rubles.
            _freeAssistanceSave.TimeReceiveAssistance = DateTime.Now;
            _freeAssistanceSave.Permission = false;

            _freeAssistanceSave.Save();
            Debug.Log(_freeAssistanceSave.CountTimeReceiveAssistance);
            Debug.Log(now);
            Debug.Log(_dateTime.Hour);

            TimeSubtract();
        }

        private void TimeSubtract()
        {
            _timeSpan = new TimeSpan(new DateTime().Hour, new DateTime().Millisecond,
                new DateTime().Second);

            _freeAssistanceSave.CountTimeReceiveAssistance.Subtract(_timeSpan);
        }
    }
}
