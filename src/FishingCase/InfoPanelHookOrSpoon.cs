/*
 * Lists hooks and lures from the case together and installs one in the active rod's single hook
 * slot. The rod stores a hook by its plain Id and a lure by its Id plus 1000, and that split
 * decides where a removed item returns. InitializeItem fills the list from both inventories, and
 * each button's click sets the static _activItemId and _isHook. SetItemOnRod checks the item
 * against the rod type, takes it out of the case, puts the rod's previous item into the first free
 * slot of the matching inventory, saves all three stores and rebuilds the list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;
using InfoBase.Items.Hook;
using InfoBase.Items.Lure;
using Sound;

namespace FishingCase
{
    public class InfoPanelHookOrSpoon : MonoBehaviour, IPanelItem
    {
        //-------------------------------------------
        private const string AtlasSpriteName = "hook_";
        public SpriteAtlas[] SpriteAtlas;
        public GameObject ListContent;
        public GameObject PanelList, ButtonPref, ErrorPanel, AudioSource;
        //-------------------------------------------
        private static int _activItemId, _activRod, _countItems;
        /// <summary>
        /// The kind of the selected item, set with the selection by SetInfoItem.
        /// </summary>
        private static bool _isHook;

        private readonly PlefsFishingItem.PrefHook _prefHook = new PlefsFishingItem.PrefHook();
        private readonly PlefsFishingItem.PrefLure _prefLure = new PlefsFishingItem.PrefLure();
        private readonly PlefsFishingItem.PrefRod _prefRod = new PlefsFishingItem.PrefRod();
        private readonly HookBase _hookBase = new HookBase();
        private readonly LureBase _lureBase = new LureBase();

        public void StartInitializeItem()
        {
            // The hook and lure bases are loaded before the build, since CreateButtonItem reads
            // names from them.
            _hookBase.LoadBase();
            _lureBase.LoadBase();
            StartCoroutine(InitializeItem());
        }
        public IEnumerator InitializeItem()
        {
            StartCoroutine(ClearObjPanel(ListContent));

            _prefHook.Load();
            _prefLure.Load();
            _prefRod.Load();
            _countItems = 0;
            for (int i = 0; i < _prefHook.Hook.Length; i++)
            {
                if (_prefHook.Hook[i].Id == 0)
                {
                    continue;
                }
                _countItems++;
                CreateButtonItem(i, true);
                // This runs for every item while building, so _activItemId ends up on the last one
                // added.
                SetInfoItem(i, true);
            }
            // Lures are added after hooks, so when any lure exists the build ends with a lure
            // selected and _isHook false.
            for (int i = 0; i < _prefLure.Lure.Length; i++)
            {
                if (_prefLure.Lure[i].Id == 0)
                {
                    continue;
                }
                _countItems++;
                CreateButtonItem(i, false);
                SetInfoItem(i, false);
            }
            yield break;
        }
        /// <summary>
        /// A _countItems of 0 means nothing was listed, so the install shows an error instead of
        /// reading slot data.
        /// </summary>
        public void SetItemOnRod()
        {
            if (_countItems != 0)
            {
                _prefRod.Load();
                _prefHook.Load();
                _prefLure.Load();

                // Rod type rules: type 2 accepts only a hook that is not a feeder; type 1 accepts
                // lures and feeder hooks; other types pass all three checks.
                bool isFeeder = _hookBase.Hook[_prefHook.Hook[_activItemId].Id].IsFider;

                if (_prefRod.Rod[_activRod].Type == 2 && _isHook == true && isFeeder == true)
                {
                    SetError(1);
                    return;
                }
                else if (_prefRod.Rod[_activRod].Type == 2 && _isHook == false)
                {
                    SetError(2);
                    return;
                }
                else if (_prefRod.Rod[_activRod].Type == 1 && isFeeder == false && _isHook == true)
                {
                    SetError(3);
                    return;
                }

                // Lures are encoded by adding 1000. Lure Id 7 (or 1007, as it comes back from a rod)
                // is stored on the rod as 1007, while hook Id 7 stays 7.
                int newHook = (_isHook) == true ? _prefHook.Hook[_activItemId].Id : _prefLure.Lure[_activItemId].Id % 1000 + 1000;

                // The chosen item leaves the case before the old one is returned, so when both are
                // the same kind the freed slot can take the old item even in a full inventory.
                if (_isHook)
                {
                    _prefHook.Hook[_activItemId].Id = 0;//Убираем предмет из инвентаря
                }
                else
                {
                    _prefLure.Lure[_activItemId].Id = 0;//Убираем предмет из инвентаря
                }
                Debug.Log("Id " + newHook);

                var oldHook = _prefRod.Rod[_activRod].Hook; //Получаем назначеное значения крючка
                _prefRod.Rod[_activRod].Hook = newHook;//Устанавливаем на удочку предмет

                // Plain hook Ids fall below 999 and encoded lures are 1000 or more; an empty rod
                // (0) takes the hook path, which writes 0 into an empty slot and changes nothing.
                if (oldHook < 999)//Предыдущий предмет устаовленный на приманку, находим пустое ячейку и заносим туда старый предмет Hook
                {
                    CycleSetHook(oldHook);
                }
                else//Предыдущий предмет устаовленный на приманку, находим пустое ячейку и заносим туда старый предмет Lure
                {
                    // The lure keeps its encoded value, so a rod lure 1007 comes back into the
                    // case as 1007, not 7.
                    CycleSetLure(oldHook);
                }

                _prefHook.Save();
                _prefLure.Save();
                _prefRod.Save();

                AudioSource.GetComponent<AudioUi>().PlaySetItemVoice();

                // InitializeItem has no waits, so the whole rebuild finishes within this call.
                StartCoroutine(InitializeItem());
            }
            else
            {
                SetError("Вы пытаетесь установить пустоту.\nВыберите предмет для установки и повторите действие.");
            }
        }
        private void CycleSetHook(int idHook)
        {

            // Places the returned hook in the first empty slot; with no empty slot the loop ends
            // without storing it.
            for (int i = 0; i < _prefHook.Hook.Length; i++)
            {
                if (_prefHook.Hook[i].Id == 0)
                {
                    _prefHook.Hook[i].Id = idHook;
                    break;
                }
            }

        }
        /// <summary>
        /// Same as CycleSetHook but for lures; a full lure inventory drops the item.
        /// </summary>
        private void CycleSetLure(int idLure)
        {
            for (int i = 0; i < _prefLure.Lure.Length; i++)
            {
                if (_prefLure.Lure[i].Id == 0)
                {
                    _prefLure.Lure[i].Id = idLure;
                    break;
                }
            }
        }
        public void CreateButtonItem(int id, bool isHook)
        {
            var butPrefObj = Instantiate(ButtonPref);
            butPrefObj.transform.SetParent(ListContent.transform);
            butPrefObj.transform.position = new Vector3(1f, 1f, 1f);
            butPrefObj.transform.localScale = new Vector3(1f, 1f, 1f);

            var b = butPrefObj.GetComponent<Button>();
            // The kind a later install uses comes from the last selected item.
            b.onClick.AddListener(delegate () { SetInfoItem(id, isHook); _isHook = isHook; AudioSource.GetComponent<AudioUi>().PlayClickVoice(); });

            var txtObj = butPrefObj.transform.Find("Text").gameObject;
            // Hook names come from the hook base by Id; lure names come from the lure base's
            // sprite-name lookup with the stored, possibly encoded, Id.
            var tempName = (isHook) ? _hookBase.Hook[_prefHook.Hook[id].Id].Name : _lureBase.GetNameSpriteLure(_prefLure.Lure[id].Id);
            txtObj.GetComponent<Text>().text = tempName;
        }
        public void SetInfoItem(int id, bool isHook)
        {
            _hookBase.LoadBase();
            _activItemId = id;
            // Selecting an item also fixes its kind, so RemoveItem and SetItemOnRod act on the
            // matching inventory.
            _isHook = isHook;
            var hookItem = _prefHook.Hook[id];
            var imageObj = PanelList.transform.Find("Image_Hook").gameObject;
            var nameObj = PanelList.transform.Find("Name").gameObject;

            if (isHook)
            {
                // Atlas 0 holds hook sprites keyed by "hook_" plus Id, such as "hook_5"; atlas 1
                // holds lure sprites keyed by the lure base's sprite name.
                imageObj.GetComponent<Image>().sprite = SpriteAtlas[0].GetSprite(AtlasSpriteName + hookItem.Id);
                nameObj.GetComponent<Text>().text = _hookBase.Hook[hookItem.Id].Name;
                return;
            }

            Sprite tempSprite;
            string tempName;

            tempSprite = SpriteAtlas[1].GetSprite(_lureBase.GetNameSpriteLure(_prefLure.Lure[id].Id));
            // The modulo strips the +1000 encoding, so stored 1007 and stored 7 both read lure
            // base entry 7.
            tempName = _lureBase.Lure[_prefLure.Lure[id].Id % 1000].Name;

            imageObj.GetComponent<Image>().sprite = tempSprite;
            nameObj.GetComponent<Text>().text = tempName;
        }
        private void SetError(int id)
        {
            var textObj = ErrorPanel.transform.Find("Text").gameObject;
            // Codes 1 to 3 match the three rod-type checks in SetItemOnRod; any other code leaves
            // the previous text but still opens the panel.
            switch (id)
            {
                case 1:
                    textObj.GetComponent<Text>().text = "Вы пытаетесь установить фидер на удочку.Нас спинниг можно установить только блесну и крючек типа фидер .";
                    break;
                case 2:
                    textObj.GetComponent<Text>().text = "Вы пытаетесь установить блесну на удочку.Нас удочку можно установить только обычный крючек.";
                    break;
                case 3:
                    textObj.GetComponent<Text>().text = "Вы пытаетесь установить обычный крючек на спиннинг.Нас спинниг можно установить только блесну и крючек типа фидер.";
                    break;
            }
            AudioSource.GetComponent<AudioUi>().PlayClick_Error();
            ErrorPanel.SetActive(true);
        }
        public void SetActivRod(int value)
        {
            _activRod = value;
        }
        public IEnumerator ClearObjPanel(GameObject parent)
        {
            for (int r = parent.transform.childCount, j = 0; j < r; j++)
            {
                Destroy(parent.transform.GetChild(j).gameObject);
            }
            yield break;
        }

        public void RemoveItem()
        {
            _prefHook.Load();
            _prefLure.Load();
            Debug.Log(_activItemId);
            Debug.Log(_prefLure.Lure[_activItemId].Id);
            Debug.Log(_activRod);
            // _isHook picks which inventory loses the slot; both stores are saved and the list is
            // rebuilt either way.
            if (_isHook)
            {
                _prefHook.Hook[_activItemId] = new Struct.Hook(0);
            }
            else
            {
                _prefLure.Lure[_activItemId] = new Struct.Lure(0);
            }

            _prefHook.Save();
            _prefLure.Save();
            StartCoroutine(InitializeItem());
        }
        public void CleanItem()
        {
            _prefHook.Load();
            _prefLure.Load();
            _prefRod.Load();

            int count = 0;
            bool StatusClean = false;
            // At each slot index up to 100, a rod hook below 999 goes to the first empty hook slot
            // and an encoded lure above 999 to the first empty lure slot, keeping its +1000 value.
            for (int i = 0; i < 100; i++)
            {
                if (count == 100)
                    break;

                if (_prefRod.Rod[_activRod].Hook < 999 && _prefHook.Hook[i].Id == 0)
                {
                    _prefHook.Hook[i] = new Struct.Hook(_prefRod.Rod[_activRod].Hook);
                    _prefRod.Rod[_activRod].Hook = 0;
                    _prefHook.Save();
                    _prefRod.Save();
                    StatusClean = true;
                    break;
                }
                else if (_prefRod.Rod[_activRod].Hook > 999 && _prefLure.Lure[i].Id == 0)
                {
                    _prefLure.Lure[i] = new Struct.Lure(_prefRod.Rod[_activRod].Hook);
                    _prefRod.Rod[_activRod].Hook = 0;
                    _prefLure.Save();
                    _prefRod.Save();
                    StatusClean = true;
                    break;
                }
                else
                {
                    count++;
                }
            }
            // StatusClean stays false when no matching empty slot was found among the 100 scanned,
            // and then the rod keeps its item.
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
