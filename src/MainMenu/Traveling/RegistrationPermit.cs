/*
 * Drives a three-step trip booking across RegPanels: choose transport, choose the number of days,
 * then review the total. _action is the current step and shows only the panel with the same index;
 * ActiounNextBtm advances it and hides Next on the last step. Update polls the transport toggle
 * group every frame, and while the review panel is open it recomputes the summary. Registration
 * sends the reservoir id and the stay in seconds to the player position data.
 */
using System.Linq;
using InfoBase.Items.Reservoirs;
using Organism;
using Sound;
using UI.MessageUI;
using UnityEngine;
using UnityEngine.UI;

namespace MainMenu.Traveling
{
    public sealed class RegistrationPermit : MonoBehaviour
    {
        public GameObject[] RegPanels;
        public ToggleGroup TransportToggleGroup;
        public Button NextButton;
        public Text DaysCount;
        public Text InfoText;
        public Text ResultText;
        /// <summary>
        /// Static, so the day count is shared by every instance; StartRegistrationPermit resets it
        /// to 3.
        /// </summary>
        private static int _countDay = 3;
        private int _idReservoir;
        private int _allPrice;
        private int _idTransport;
        private int _action;

        private readonly ReservoirBase _reservoirBase = new ReservoirBase();
        private readonly PlayerPositionInfo _playerPositionInfo = new PlayerPositionInfo();

        /// <summary>
        /// Indexed by _idTransport; it has one more entry than _nameTransport.
        /// </summary>
        private readonly int[] _priceTransport = {3000, 6700, 15700,0};
        private readonly string[] _nameTransport = {"Машина", "Поезд", "Самолет"};

        private void Start()
        {
            // The summary on the last step reads from this reservoir base.
            _reservoirBase.LoadBase();
            _playerPositionInfo.Load();
        }

        public void StartRegistrationPermit(int idReservoir)
        {
            // Restarting at step 0 shows panel 0 and the Next button; the next ActiounNextBtm
            // shows panel 1.
            _action = 0;
            for (var i = 0; i < RegPanels.Length; i++) RegPanels[i].SetActive(_action == i);
            NextButton.gameObject.SetActive(true);
            _countDay = 3;
            _idReservoir = idReservoir;
        }

        private void Update()
        {
            var toggle = TransportToggleGroup.ActiveToggles().FirstOrDefault();
            // The name of the first active toggle, or null when none is on, selects the transport.
            GetTransportPrice(toggle != null ? toggle.name : null);

            if (RegPanels[1].activeSelf) DaysCount.text = _countDay + string.Empty;
            // The summary is rebuilt each frame so day changes show at once.
            if (RegPanels[2].activeSelf) SetInfoResult();
        }

        public void ActiounNextBtm()
        {
            _action++;
            for (var i = 0; i < RegPanels.Length; i++) RegPanels[i].SetActive(_action == i);

            // Next is hidden on step 2, the review step.
            NextButton.gameObject.SetActive(_action != 2);
        }

        public void AddDay(int value)
        {
            _countDay += value;
            // The count never drops below 3 days; there is no upper limit.
            if (_countDay < 3) _countDay = 3;
        }

        private void GetTransportPrice(string nameToggle)
        {
            // Only reacts while the transport panel is shown, so the choice is frozen on later
            // steps.
            if (!RegPanels[0].activeSelf) return;
            NextButton.interactable = true;

            switch (nameToggle)
            {
                case "ToogleTransport_Car":
                    _idTransport = (int) TripVariant.Car;
                    break;
                case "ToogleTransport_Train":
                    _idTransport = (int) TripVariant.Train;
                    break;
                case "ToogleTransport_Airplan":
                    _idTransport = (int) TripVariant.Airplane;
                    break;
                // No recognized toggle blocks Next until a transport is chosen.
                default:
                    _idTransport = (int) TripVariant.Dont;
                    NextButton.interactable = false;
                    break;
            }
        }
        
        public void Registration()
        {
            Debug.Log(_countDay * 86400);
            // Days become seconds, e.g. 3 days give 3 * 86400 = 259200.
            _playerPositionInfo.GoToReservoir(_idReservoir, true, _countDay * 86400);
        }

        private void SetInfoResult()
        {
            // E.g. 4 days at a PriceDay of 500 give 2000, and with the first transport entry
            // (3000) the total shows 5000 руб.
            var priceDay = _countDay * _reservoirBase.Reservoir[_idReservoir].PriceDay;
            var reservoir = _reservoirBase.Reservoir[_idReservoir];
            var text = "Водоем: " + reservoir.NameReservoir + 
                       "\nТранспорт: " + _priceTransport[_idTransport] + " (" + _nameTransport[_idTransport] + ")" +
                       "\nПутевка: " + priceDay + " р. (" + _countDay + " д.) ";

            InfoText.text = text;
            var price = priceDay + _priceTransport[_idTransport];
            ResultText.text = "Итог: " + price + " руб.";
        }
    }
}
