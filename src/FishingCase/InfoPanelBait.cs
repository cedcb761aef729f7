/*
 * Lists the baits the player holds, one button for each entry with a count above zero, and shows
 * the chosen bait's sprite, name and count. It also writes bait choices onto the selected rod. The
 * selected rod index comes from FishingCaseWindow through SetActivRod. Like the chosen list
 * position, it is a static field shared by all instances. Each edit saves the store it changed
 * right away.
 */
using System.Collections;
using Fishing;
using InfoBase.Items.Bait;
using PlefsFishingItem;
using Sound;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

namespace FishingCase
{
    public class InfoPanelBait: MonoBehaviour, IPanelItem
    {
        private const string AtlasNameSprite = "bait_";
        
        public SpriteAtlas SpriteAtlas;
        public GameObject ListContent;
        public GameObject PanelList;
        public GameObject ButtonPref;
        public GameObject AudioSource;
        public GameObject ErrorPanel;
        /// <summary>
        /// A position in the bait store list, not a bait id; SetItemOnRod and RemoveItem read it.
        /// </summary>
        private static int _activItemId;
        private static int _activRod;
        private readonly PrefBait _getBait = new PrefBait();
        private readonly PrefRod _getRod = new PrefRod();
        private readonly BaitBase _baitBase = new BaitBase();
        
        public void StartInitializeItem()
        {
            StartCoroutine(InitializeItem());
        }

        public IEnumerator InitializeItem()
        {
            StartCoroutine(ClearObjPanel(ListContent));
            _getBait.Load();
            _baitBase.LoadBase();
            // If no bait has a positive count, this stays 0 and entry 0 is shown whatever its
            // count.
            var idFirstItem = 0;
            
            for (var i = 0; i < _getBait.Bait.Length; i++)
            {
                if(_getBait.Bait[i].CountBait <= 0) continue;
                CreateButtonItem(i,false);
                if (idFirstItem == 0)
                {
                    // Index 0 cannot be kept, because 0 also means nothing found yet.
                    idFirstItem = i;
                }
            }
            SetInfoItem(idFirstItem,true);
            yield return new WaitForSeconds(1f);
        }
        
        public void SetItemOnRod()
        {
            _getBait.Load();
            _getRod.Load();
            // The rod keeps the bait's Id while _activItemId is the list position, so the store
            // entry is looked up here to translate between them.
            _getRod.Rod[_activRod].Bait = _getBait.Bait[_activItemId].Id;
            AudioSource.GetComponent<AudioUi>().PlaySetItemVoice();
            _getBait.Save();
            _getRod.Save();
        }
        
        public void CreateButtonItem(int id, bool isHook)
        {
            Debug.Log("Button"+id);
            var button = Instantiate(ButtonPref);
            button.transform.SetParent(ListContent.transform);
            button.transform.position = new Vector3(1f, 1f, 1f);
            button.transform.localScale = new Vector3(1f,1f,1f);
            // Each listener captures its own id, so clicking a button shows that list entry.
            button.GetComponent<Button>().onClick.AddListener(delegate
            {
                SetInfoItem(id, false);
                AudioSource.GetComponent<AudioUi>().PlayClickVoice();
            });
            var textGameObject = button.transform.Find("Text").gameObject;

            // The label takes the name from the base by the entry's Id.
            textGameObject.GetComponent<Text>().text =
                _baitBase.Bait[_getBait.Bait[id].Id].Name;
        }

        public void SetInfoItem(int id, bool isHook)
        {
            // The position is recorded before the panel is filled, so a later SetItemOnRod or
            // RemoveItem acts on the entry now on screen.
            _activItemId = id;
            var baitPref = _getBait.Bait[id];
            var imageBait = PanelList.transform.Find("Image_Bait").gameObject;
            var nameBait = PanelList.transform.Find("Name").gameObject;
            imageBait.GetComponent<Image>().sprite = SpriteAtlas.GetSprite(AtlasNameSprite + baitPref.Id);
            
            nameBait.GetComponent<Text>().text = _baitBase.Bait[baitPref.Id].Name + " : " + baitPref.CountBait;
        }
        public void SetActivRod(int value)
        {
            _activRod = value;
        }
        public IEnumerator ClearObjPanel(GameObject parent)
        {
            var count = parent.transform.childCount;
            for (var i = 0; i < count; i++)
            {
                // The indices stay valid during the loop because Destroy waits for the end of the
                // frame.
                Destroy(parent.transform.GetChild(i).gameObject);
            }
            yield break;
        }

        /// <summary>
        /// Sets the selected bait's count to zero and saves the bait store.
        /// </summary>
        public void RemoveItem()
        {
            _getBait.Load();
            _getBait.Bait[_activItemId].CountBait = 0;
            _getBait.Save();
        }

        public void CleanItem()
        {
            _getRod.Load();
            // Bait 0 marks the rod's slot as empty. FishingCaseWindow then shows it as empty and,
            // for a hook below 1000, refuses to hand the rod out.
            _getRod.Rod[_activRod].Bait = 0;
            _getRod.Save();
        }

        public void SetError(string text)
        {
            var textGameObject = ErrorPanel.transform.Find("Text").gameObject;
            textGameObject.GetComponent<Text>().text = text;
            ErrorPanel.SetActive(true);
            AudioSource.GetComponent<AudioUi>().PlayClick_Error();
        }
    }
}
