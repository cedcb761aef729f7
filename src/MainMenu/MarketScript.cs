/*
 * Sells fish from the saved keep net through three coroutines started by the public buttons. One
 * sells fish flagged by Type, one every fish with mass, and one every fish of a given id. Each run
 * loads the tank, balance and fish table, then for each fish sold credits rubles, empties its slot
 * and saves the tank. It builds a receipt in CheckText[0] and writes the total in CheckText[1].
 * The running text, count and total are fields shared by all three runs.
 */
using System;
using System.Collections;
using System.Globalization;
using Inventory;
using Fish;
using UnityEngine;
using UnityEngine.UI;


namespace MainMenu
{
    public class MarketScript : MonoBehaviour
    {
        private const string BasisTwo = "- - - - - - - -  - - - - - - - - - - - \n";
        private string _pillarFish;
        private int _countFish;
        private double _income;

        public Text[] CheckText;

        /// <summary>
        /// The date is taken once, when the component is created, so every receipt from this
        /// component shows that creation time in Russian format.
        /// </summary>
        private readonly string _basis = "\n ******************************\n" +
                                         "ООО \'Русский Базар\'\n" +
                                         DateTime.Now.ToString(new CultureInfo("ru-RU")) +
                                         "\n Колличество рыб : ";

        private readonly FishTankSave _fishSave = new FishTankSave();
        private readonly FishBase _fishBase = new FishBase();
        private readonly Economy _economy = new Economy();

        private void Start()
        {
            Debug.Log(_basis);
        }

        public void SellExpensive()
        {
            StartCoroutine(Sell_Expensive());
        }

        public void SellСheap()
        {
            StartCoroutine(Sell_Cheap());
        }

        public void SellOneType(int idFish)
        {
            StartCoroutine(Sell_One_Type(idFish));
        }

        //=======================================================================
        private IEnumerator Sell_Expensive()
        {
            _fishSave.Load();
            _economy.Load();
            _fishBase.LoadBase();

            _pillarFish = string.Empty;
            _countFish = 0;
            _income = 0.0;
            CheckText[0].text = string.Empty;

            // The receipt is redrawn after every slot, sold or not. Each sale waits 0.025 s so the
            // lines appear one by one, and the tank is saved after each wait.
            for (var i = 0; i < _fishSave.FishTank.Length; i++)
            {
                var fish = _fishSave.FishTank[i];
                if (_fishSave.FishTank[i].Type == true)
                {
                    // Price is mass times the table price, divided by 1000 and rounded to two
                    // places: mass 1500 at price 40 gives 1500 * 40 / 1000 = 60 руб.
                    var prise = Math.Round(fish.Mass * _fishBase.Fish[fish.Id].Price / 1000.0f, 2);
                    _economy.AddRubles(prise);
                    _income += prise;
                    _pillarFish += fish.Name + " : " + prise + " руб.\n";
                    // A zero, false, empty entry marks the slot as free; Sell_Cheap skips it
                    // because its mass is 0.
                    _fishSave.FishTank[i] = new Struct.FishTankStructure(0, false, 0, string.Empty, 0, 0, string.Empty);
                    _countFish++;
                    yield return new WaitForSeconds(0.025f);
                    _fishSave.Save();
                }

                CheckText[0].text = _basis + _countFish + BasisTwo + _pillarFish;
            }

            // When nothing was sold, the note is appended after the header drawn in the loop. An
            // empty tank array draws no header, so the note stands alone.
            if (_countFish == 0)
            {
                CheckText[0].text += "\n У вас нету зачетной рыбы в садке !";
            }

            CheckText[0].text += "\n" + BasisTwo;
            CheckText[1].text = "Итого :" + _income + " руб.";
        }

        private IEnumerator Sell_Cheap()
        {
            _fishSave.Load();
            _economy.Load();
            _fishBase.LoadBase();

            _pillarFish = string.Empty;
            _countFish = 0;
            _income = 0.0;
            CheckText[0].text = string.Empty;

            for (var i = 0; i < _fishSave.FishTank.Length; i++)
            {
                var fish = _fishSave.FishTank[i];
                // Any slot with nonzero mass is sold, flagged or not, at a third of the
                // Sell_Expensive price: mass 1500 at price 40 gives 1500 * 40 / 3 / 1000 = 20 руб.
                if (_fishSave.FishTank[i].Mass != 0)
                {
                    var prise = Math.Round(fish.Mass * _fishBase.Fish[fish.Id].Price / 3.0f / 1000.0f, 2);
                    _economy.AddRubles(prise);
                    _pillarFish += fish.Name + " : " + prise + " руб.\n";
                    _fishSave.FishTank[i] = new Struct.FishTankStructure(0, false, 0, string.Empty, 0, 0,
                        string.Empty);
                    _countFish++;
                    _income += prise;
                    yield return new WaitForSeconds(0.025f);
                    CheckText[0].text = _basis + _countFish + BasisTwo + _pillarFish;
                    _fishSave.Save();
                }
            }

            if (_countFish == 0)
            {
                // Here the loop draws the header only after a sale, so it is written in full when
                // nothing was sold.
                CheckText[0].text = _basis + _countFish + BasisTwo + _pillarFish + "\n У вас нету рыбы в садке !";
            }

            CheckText[0].text += "\n" + BasisTwo;
            CheckText[1].text = "Итого :" + _income + " руб.";
        }


        private IEnumerator Sell_One_Type(int idFish)
        {
            _fishSave.Load();
            _economy.Load();
            _fishBase.LoadBase();

            _pillarFish = string.Empty;
            _countFish = 0;
            _income = 0.0;
            CheckText[0].text = string.Empty;

            for (var i = 0; i < _fishSave.FishTank.Length; i++)
            {
                var fish = _fishSave.FishTank[i];
                // Matches on fish id alone. The price comes from PriceSellOptom rather than the
                // fish table and is divided by 2500: id 48 at mass 1000 gives 1000 * 50 / 2500 =
                // 20 руб. Ids outside that switch are credited 0 but their slots are still
                // emptied.
                if (_fishSave.FishTank[i].Id == idFish)
                {
                    var prise = Math.Round(fish.Mass * PriceSellOptom(fish.Id) / 2500f, 2);
                    _economy.AddRubles(prise);
                    _pillarFish += fish.Name + " : " + prise + " руб.\n";
                    _fishSave.FishTank[i] =
                        new Struct.FishTankStructure(0, false, 0, string.Empty, 0, 0, string.Empty);
                    _countFish++;
                    _income += prise;
                    yield return new WaitForSeconds(0.025f);
                    CheckText[0].text = _basis + _countFish + BasisTwo + _pillarFish;
                    _fishSave.Save();
                }
            }

            if (_countFish == 0)
            {
                CheckText[0].text = _basis + _countFish + BasisTwo + _pillarFish + "\n У вас нету рыбы в садке !";
            }

            CheckText[0].text += "\n" + BasisTwo;
            CheckText[1].text = "Итого :" + _income + " руб.";
        }

        /// <summary>
        /// Fixed prices for ids 3, 9, 48 and 50; every other id returns 0.
        /// </summary>
        private static float PriceSellOptom(int idFish)
        {
            switch (idFish)
            {
                case 3:
                    return 25.0f;
                case 48:
                    return 50.0f;
                case 50:
                    return 500.0f;
                case 9:
                    return 25.0f;
                default:
                    return 0.0f;
            }
        }
    }
}
