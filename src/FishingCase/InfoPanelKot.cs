/*
 * Lists the Kot items stored in the case and puts one, with its HP, on the active rod.
 * InitializeItem clears the list, reloads the rod, the Kot inventory and the Kot base, adds a
 * button per non-empty slot and selects the first. A button's click stores its slot in the static
 * _activItemId, and SetActivRod picks the rod that SetItemOnRod and CleanItem change. Both of
 * those save the rod and the inventory, and only the install rebuilds the list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;
using InfoBase.Items.Kot;
using Sound;

namespace FishingCase
{
    /// <summary>
    /// Reel panel. Swaps the selected reel and its remaining HP with the one on the active rod,
    /// and can move the rod's reel back into inventory.
    /// </summary>
    public class InfoPanelKot : MonoBehaviour, IPanelItem
    {
        //-----------------------
        private const string AtlasNameSprite = "kot_";
        public SpriteAtlas SpriteAtlas;


        public GameObject ListContent, ButtonPref;
        public GameObject PanelList, AudioSource, ErrorPanel;
        //-----------------------
        private static int _activItemId, _activRod, _countItems;


        private readonly PlefsFishingItem.PrefRod _prefRod = new PlefsFishingItem.PrefRod();
        private readonly PlefsFishingItem.PrefKot _prefKot = new PlefsFishingItem.PrefKot();
        private readonly KotBase _kotBase = new KotBase();
        public void StartInitializeItem()
        {
            // Ending a running build first keeps two coroutines from adding buttons at the same
            // time.
            StopAllCoroutines();
            StartCoroutine(InitializeItem());
        }
        public IEnumerator InitializeItem()
        {
            // ClearObjPanel has no wait before finishing, so the old buttons are marked for
            // destruction before any new one is created.
            StartCoroutine(ClearObjPanel(ListContent));

            _prefRod.Load();
            _prefKot.Load();
            _kotBase.LoadBase();

            int idFirstItem = 0;

            _countItems = 0;
            for (int i = 0; i < _prefKot.Kot.Length; i++)
            {
                if (_prefKot.Kot[i].Id != 0)
                {
                    _countItems++;
                    CreateButtonItem(i, false);
                    // The first reel found is chosen as first; with none, slot 0 is shown.
                    if (_countItems == 1)
                        idFirstItem = i;
                    // The short wait spreads button creation across frames.
                    yield return new WaitForSeconds(0.005f);
                }
            }
            SetInfoItem(idFirstItem, false);
            yield return new WaitForSeconds(0.005f);
        }
        /// <summary>
        /// The install swaps in both directions, so it never needs a free slot.
        /// </summary>
        public void SetItemOnRod()
        {
            if (_countItems != 0)
            {
                _prefRod.Load();
                _prefKot.Load();

                // The rod's Kot Id and HP are read before being overwritten so they can be handed
                // to the inventory slot.
                var tempIdKot = _prefRod.Rod[_activRod].Kot;
                var tempHpKot = _prefRod.Rod[_activRod].KotHp;
                var tempKot = _prefKot.Kot[_activItemId];

                _prefRod.Rod[_activRod].Kot = tempKot.Id;
                _prefRod.Rod[_activRod].KotHp = tempKot.Hp;

                // The slot receives the rod's former Kot and HP; if the rod had none, the slot
                // becomes (0, 0) and counts as empty.
                _prefKot.Kot[_activItemId] = new Struct.Kot(tempIdKot, tempHpKot);

                _prefRod.Save();
                _prefKot.Save();

                AudioSource.GetComponent<AudioUi>().PlaySetItemVoice();
                StopAllCoroutines();
                StartCoroutine(InitializeItem());
            }
            else
            {
                SetError("Вы пытаетесь установить пустоту.\nВыберите предмет для установки и повторите действие.");
            }
        }
        public void CreateButtonItem(int id, bool isHook)
        {
            var butPrefObj = Instantiate(ButtonPref);
            butPrefObj.transform.SetParent(ListContent.transform);
            butPrefObj.transform.position = new Vector3(1f, 1f, 1f);
            butPrefObj.transform.localScale = new Vector3(1f, 1f, 1f);

            var b = butPrefObj.GetComponent<Button>();
            b.onClick.AddListener(delegate () { SetInfoItem(id, false); AudioSource.GetComponent<AudioUi>().PlayClickVoice(); });

            var txtObj = butPrefObj.transform.Find("Text").gameObject;
            // Efficacy is a fraction shown as a percent: 0.5 becomes "50 %".
            txtObj.GetComponent<Text>().text = _kotBase.Kot[_prefKot.Kot[id].Id].Name
                + " | " + _kotBase.Kot[_prefKot.Kot[id].Id].Efficacy * 100f + " %";
        }
        public void SetInfoItem(int id, bool isHook)
        {
            _activItemId = id;
            var kotItem = _prefKot.Kot[id];
            var imageObj = PanelList.transform.Find("Image_Kot").gameObject;
            var nameObj = PanelList.transform.Find("Name").gameObject;
            var infoObj = PanelList.transform.Find("Info").gameObject;
            var infoTwoObj = PanelList.transform.Find("Info_Two").gameObject;
            var slider = PanelList.transform.Find("Slider").gameObject;
            var sld = slider.GetComponent<Slider>();

            imageObj.GetComponent<Image>().sprite = SpriteAtlas.GetSprite(AtlasNameSprite + kotItem.Id);
            nameObj.GetComponent<Text>().text = _kotBase.Kot[kotItem.Id].Name;
            infoObj.GetComponent<Text>().text = "Эффективность: " + (_kotBase.Kot[kotItem.Id].Efficacy * 100f) + "%";

            // HP is shown as a whole percent of the base maximum: 45 of 60 gives 75 %. A base HP
            // of 0 skips the division and shows 0.
            if (_kotBase.Kot[kotItem.Id].Hp > 0)
            {
                infoTwoObj.GetComponent<Text>().text = "HP: " + (int)((100 * kotItem.Hp) / _kotBase.Kot[kotItem.Id].Hp) + " %";
            }
            else
            {
                infoTwoObj.GetComponent<Text>().text = "HP: 0";
            }


            // Range and value use raw HP, unlike the percent text above.
            sld.maxValue = _kotBase.Kot[kotItem.Id].Hp;
            sld.value = kotItem.Hp;
        }

        public void SetActivRod(int value)
        {
            _activRod = value;
        }
        public IEnumerator ClearObjPanel(GameObject parent)
        {
            // childCount is read once and Destroy is deferred to frame end, so each index j still
            // names the original child.
            for (int r = parent.transform.childCount, j = 0; j < r; j++)
            {
                Destroy(parent.transform.GetChild(j).gameObject);
            }
            yield break;
        }

        public void RemoveItem()
        {
            _prefKot.Load();
            // Clears only the saved slot; the on-screen list is left until the next
            // InitializeItem.
            _prefKot.Kot[_activItemId] = new Struct.Kot(0, 0);
            _prefKot.Save();
        }
        /// <summary>
        /// Moves the rod's reel and HP into the first empty slot and zeroes the rod. A full
        /// inventory leaves the rod unchanged and shows an error.
        /// </summary>
        public void CleanItem()
        {
            _prefKot.Load();
            _prefRod.Load();

            int values = _prefKot.Kot.Length;
            int count = 0;
            bool StatusClean = false;

            // The loop stops at the first empty slot, so the rod's Kot always goes to the lowest
            // free index.
            for (int i = 0; i < values; i++)
            {
                if (count == values)
                    break;

                if (_prefKot.Kot[i].Id == 0)
                {
                    _prefKot.Kot[i] = new Struct.Kot(_prefRod.Rod[_activRod].Kot, _prefRod.Rod[_activRod].KotHp);

                    _prefRod.Rod[_activRod].Kot = 0;
                    _prefRod.Rod[_activRod].KotHp = 0;

                    _prefRod.Save();
                    _prefKot.Save();

                    StatusClean = true;

                    break;
                }
                else
                {
                    count++;
                }
            }
            if (!StatusClean)
            {
                SetError("Нету свободного места! Освободите место или купите более вместительный кейс.");
            }
        }
        public void SetError(string text)
        {
            var textObj = ErrorPanel.transform.Find("Text").gameObject;
            textObj.GetComponent<Text>().text = text;
            ErrorPanel.SetActive(true);
            AudioSource.GetComponent<AudioUi>().PlayClick_Error();
        }
    }

}
