/*
 * Main menu status panel. On Start it loads the player, balance and position, writes a summary
 * into InfoText and starts two coroutines. One rebuilds the summary and checks for a rank-up every
 * 0.1 seconds. The other, for a player on a voucher, takes one second off the remaining stay each
 * second. Each pass reloads the save modules, so changes made on other screens show up on the next
 * tick.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Random = System.Random;

namespace MainMenu
{
    public class MainMenu : MonoBehaviour
    {
        public Text InfoText;
        private readonly Economy _economy = new Economy();
        private readonly PlayerPref _playerPref = new PlayerPref();
        private readonly DischargeData _dischargeData = new DischargeData();
        private readonly PlayerPositionInfo _playerPosition = new PlayerPositionInfo();

// ----------- ИНФОРМАЦИЯБЕЙС ЭЛЕМЕНТА ---------------
        private void Start()
        {
            _economy.Load();
            LoadPlayerInfoOnPanel();
            StartCoroutine(LoadEnumerator());
            StartCoroutine(ReducingTime());
            
        }

        private void LoadPlayerInfoOnPanel()
        {
            _economy.Load();
            _playerPref.Load();
            _playerPosition.Load();
            // The reservoir table is rebuilt on every call, ten times a second via LoadEnumerator.
            // IdReservoir must be a valid index into Reservoir, or the lookup throws.
            InfoBase.Items.Reservoirs.ReservoirBase reservoir = 
                new InfoBase.Items.Reservoirs.ReservoirBase();
            reservoir.LoadBase();

            var infoText = "Игрок: " + _playerPref.Name + "\nРазряд: " + _playerPref.Discharge +
                           "\nБаланс:\n    " + _economy.Rubles + " руб.\n    " +
                           _economy.GoldCoin + " $" + "\nВодоем: " +
                           reservoir.Reservoir[_playerPosition.IdReservoir].NameReservoir;
            InfoText.text = infoText;
        }

        private void LoadExp()
        {
            _playerPref.Load();
            
            // Rank 15 is the last entry in DischargeData, so no threshold is checked beyond it.
            if (_playerPref.Discharge >= 15) return;
            // Experience that jumps past the threshold counts too; the setter adds one and saves.
            if (_playerPref.Experience >= _dischargeData.ExperienceLvl(_playerPref.Discharge + 1) )
                _playerPref.Discharge = 1;
        }

        private IEnumerator LoadEnumerator()
        {
            while (true)
            {
                LoadPlayerInfoOnPanel();
                LoadExp();
                yield return new WaitForSeconds(0.1f);
            }
        }
        
        private IEnumerator ReducingTime()
        {
            // IsVoucher is read before any Load inside this coroutine. It depends on Start having
            // called LoadPlayerInfoOnPanel, which loads _playerPosition before this coroutine
            // starts.
            if (_playerPosition.IsVoucher)
            {
                // The test uses the value loaded in the previous pass, so a stay of 0 still runs
                // one more pass. The loop ends once the value falls below zero.
                while (_playerPosition.RemainingTimeStay >= 0)
                {
                    _playerPosition.Load();
                    // The setter adds: -1 takes one second off the stay and saves it.
                    _playerPosition.RemainingTimeStay = -1;
                    yield return new WaitForSeconds(1f);
                }
            }
            else
            {
                Debug.Log("Имеется дом !");
            }
        }
    }
}
