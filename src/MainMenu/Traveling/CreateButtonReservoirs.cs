/*
 * Fills a list with one button per reservoir loaded from the reservoir base, spread over frames by
 * a coroutine started in Start. Clicking a button activates the registration panel and hands it
 * that reservoir's id through StartRegistrationPermit, which resets the panel to its first step.
 */
using System.Collections;
using InfoBase.Items.Reservoirs;
using UnityEngine;
using UnityEngine.UI;

namespace MainMenu.Traveling
{
    public class CreateButtonReservoirs : MonoBehaviour
    {
        public GameObject ReserdoirButton;
        public GameObject Content;
        public GameObject RegistrationPermitPanel;
        
        private readonly ReservoirBase _reservoirBase = new ReservoirBase();

        private void Start() => StartCoroutine(CreateButtons());

        private IEnumerator CreateButtons()
        {
            // The base is loaded inside the coroutine, so buttons come from the data loaded at
            // scene start.
            _reservoirBase.LoadBase();

            foreach (var t in _reservoirBase.Reservoir)
            {
                // Entries with IdReservoir 0 get no button, but the loop still waits after them.
                if (t.IdReservoir != 0) CreateButton(t.IdReservoir, t.NameReservoir);
                
                yield return new WaitForSeconds(0.001f);
            }
        }

        private void CreateButton(int idReservoir, string nameReservoir)
        {
            var newButton = Instantiate(ReserdoirButton);
            // SetParent keeps the world transform by default, so scale and position are reset
            // after it.
            newButton.transform.SetParent(Content.transform);
            newButton.transform.localScale = new Vector3(1, 1, 1);
            newButton.transform.localPosition = new Vector3(0, 0, 1);
            newButton.transform.Find("Text").GetComponent<Text>().text = nameReservoir;
            
            // The lambda captures the id, so each button opens the panel for its own reservoir.
            newButton.GetComponent<Button>().onClick.AddListener(() =>
                SetInfoOnRegistrationPermitPanel(idReservoir));
        }

        private void SetInfoOnRegistrationPermitPanel(int idReservoir)
        {
            // The panel is activated before it is reset, so its own Update starts polling for the
            // new reservoir.
            RegistrationPermitPanel.SetActive(true);
            RegistrationPermitPanel.GetComponent<RegistrationPermit>().StartRegistrationPermit(idReservoir);
        }
    }
}
