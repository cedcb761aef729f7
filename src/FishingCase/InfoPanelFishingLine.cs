/*
 * Shows the fishing lines in the player's case and swaps one onto the active rod. InitializeItem
 * clears the list, reloads the saved lines and the line base, adds a button per non-empty slot and
 * selects the first. Buttons call SetInfoItem, which stores the slot in the static _activItemId;
 * SetActivRod sets which rod the install and clean actions touch. SetItemOnRod and CleanItem move
 * line Id, type and meters between the rod and the case and save both, and only the install path
 * rebuilds the list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;
using InfoBase.Items.FishingLine;
using Sound;

namespace FishingCase
{
    public class InfoPanelFishingLine : MonoBehaviour, IPanelItem
    {
        //--------------------------
        private const string AtlasNameSprite = "fl_";

        public SpriteAtlas SpriteAtlas;
        public GameObject ListContent;
        public GameObject PanelList, ButtonPref;
        public GameObject AudioSource, ErrorPanel;
        //--------------------------
        private static int _activItemId, _activRod, _countItems;

        private readonly PlefsFishingItem.PrefRod _prefRod = new PlefsFishingItem.PrefRod();
        private readonly PlefsFishingItem.PrefFishingLine _prefFishingLine = new PlefsFishingItem.PrefFishingLine();
        private readonly FishingLineBase _fishingLineBase = new FishingLineBase();


        public void StartInitializeItem()
        {
            // Stops a build already in progress so two coroutines never add buttons to ListContent
            // at once.
            StopAllCoroutines();
            StartCoroutine(InitializeItem());
        }
        public IEnumerator InitializeItem()
        {
            // The clear coroutine has no wait before its yield break, so it runs to completion
            // here, before the first new button is made.
            StartCoroutine(ClearObjPanel(ListContent));

            _prefFishingLine.Load();
            _fishingLineBase.LoadBase();
            // The first line found is chosen as first. With no line the panel shows slot 0 even
            // though it is empty.
            int idFirstItem = 0;
            _countItems = 0;
            for (int i = 0; i < _prefFishingLine.FishingLine.Length; i++)
            {
                if (_prefFishingLine.FishingLine[i].Id == 0)
                {
                    continue;
                }
                else
                {
                    if(_countItems == 0)
                    {
                        idFirstItem = i;
                    }
                }
                _countItems++;
                CreateButtonItem(i, false);
                // The short pause after each button spreads a long list over several frames
                // instead of one.
                yield return new WaitForSeconds(0.005f);
            }
            SetInfoItem(idFirstItem, false);
            yield return new WaitForSeconds(0.005f);
        }
        public void SetItemOnRod()
        {
            if (_countItems != 0)
            {
                _prefRod.Load();
                _prefFishingLine.Load();

                // Both records are copied before any write, since the next lines overwrite the
                // case slot and the rod.
                var tempPrefItem = _prefFishingLine.FishingLine[_activItemId];
                var tempPrefRod = _prefRod.Rod[_activRod];

                _prefFishingLine.FishingLine[_activItemId] = new Struct.FishingLine(tempPrefRod.FishingLine, tempPrefRod.FishingLineType, tempPrefRod.FishingLineMeters);

                _prefRod.Rod[_activRod].FishingLine = tempPrefItem.Id;
                _prefRod.Rod[_activRod].FishingLineMeters = tempPrefItem.FishingLineMeters;
                _prefRod.Rod[_activRod].FishingLineType = tempPrefItem.Type;

                _prefFishingLine.Save();
                _prefRod.Save();

                AudioSource.GetComponent<AudioUi>().PlaySetItemVoice();

                // Rebuilding restarts from the saved state, so the swapped-in line appears and the
                // first line becomes selected again.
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
            // The slot stores only an Id; the display name comes from the line base entry at that
            // Id.
            txtObj.GetComponent<Text>().text = _fishingLineBase.FishingLine[_prefFishingLine.FishingLine[id].Id].Name;
        }
        public void SetInfoItem(int id, bool isHook)
        {
            _activItemId = id;
            var flItem = _prefFishingLine.FishingLine[id];
            var imageObj = PanelList.transform.Find("Image_Fl").gameObject;
            var nameObj = PanelList.transform.Find("Name").gameObject;
            var infoObj = PanelList.transform.Find("Info").gameObject;
            var infoTwoObj = PanelList.transform.Find("Info_Two").gameObject;
            var slider = PanelList.transform.Find("Slider").gameObject;
            var sld = slider.GetComponent<Slider>();

            // Sprites are keyed by line type, not Id: type 3 uses "fl_3".
            imageObj.GetComponent<Image>().sprite = SpriteAtlas.GetSprite(AtlasNameSprite + flItem.Type);
            nameObj.GetComponent<Text>().text = _fishingLineBase.FishingLine[flItem.Id].Name;
            infoObj.GetComponent<Text>().text = "Выдерживает: " + _fishingLineBase.FishingLine[flItem.Id].MaxMass + " грамм";
            infoTwoObj.GetComponent<Text>().text = "Остаток: " + flItem.FishingLineMeters + " м.";
            // The slider's range is the full length from the base and its value is the meters
            // left, so it shows how much line remains.
            sld.maxValue = _fishingLineBase.FishingLine[flItem.Id].Lenght;
            sld.value = flItem.FishingLineMeters;

        }
        public void SetActivRod(int value)
        {
            _activRod = value;
        }
        public IEnumerator ClearObjPanel(GameObject parent)
        {
            // childCount is captured once; Destroy takes effect at frame end, so indexes stay
            // valid throughout the loop.
            for (int r = parent.transform.childCount, j = 0; j < r; j++)
            {
                Destroy(parent.transform.GetChild(j).gameObject);
            }
            yield break;
        }

        public void RemoveItem()
        {
            _prefFishingLine.Load();
            // Only the saved slot is cleared; the list on screen is not rebuilt here.
            _prefFishingLine.FishingLine[_activItemId] = new Struct.FishingLine(0, 0, 0);
            _prefFishingLine.Save();

        }
        public void CleanItem()
        {
            _prefFishingLine.Load();
            _prefRod.Load();

            int values = _prefFishingLine.FishingLine.Length;
            int count = 0;
            bool StatusClean = false;

            // The first empty slot receives the rod's line, type and meters, and the rod is
            // zeroed; StatusClean stays false only when every slot is occupied.
            for (int i = 0; i < values; i++)
            {
                if (count == values)
                    break;

                if (_prefFishingLine.FishingLine[i].Id == 0)
                {
                    _prefFishingLine.FishingLine[i] = new Struct.FishingLine(_prefRod.Rod[_activRod].FishingLine, _prefRod.Rod[_activRod].FishingLineType, _prefRod.Rod[_activRod].FishingLineMeters);

                    _prefRod.Rod[_activRod].FishingLine = 0;
                    _prefRod.Rod[_activRod].FishingLineType = 0;
                    _prefRod.Rod[_activRod].FishingLineMeters = 0;

                    _prefRod.Save();
                    _prefFishingLine.Save();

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
