/*
 * Runs the rod case window. It lists the player's saved rods as buttons and shows the selected
 * rod's reel, line, hook or lure, bait and condition. From it the player can take the rod out to
 * fish, delete it, sell it or repair it. InitializeRod rebuilds the list, and the first button
 * created selects its rod through SetInfo. SetInfo reloads the saved rods and passes the selected
 * index to the four item panel components on the same object. The selected index, the rod already
 * out and the pending sell-or-repair choice are static fields, so every instance of this window
 * shares them.
 */
using System.Collections;
using _1Fishing;
using Fishing;
using InfoBase.Items.Bait;
using InfoBase.Items.FishingLine;
using InfoBase.Items.Hook;
using InfoBase.Items.Kot;
using InfoBase.Items.Lure;
using InfoBase.Items.Rod;
using PlefsFishingItem;
using Sound;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;
using Object = System.Object;
using Random = UnityEngine.Random;

namespace FishingCase
{
    public class FishingCaseWindow: MonoBehaviour
    {
        /// <summary>
        /// Sprite names in each atlas are this prefix plus an id, so rod id 5 is looked up as
        /// "rod_5".
        /// </summary>
        private const string AtlasRod = "rod_";
        private const string AtlasKot = "kot_";
        private const string AtlasFl = "fl_";
        private const string AtlasHook = "hook_";
        private const string AtlasBait = "bait_";
        
        public GameObject FishingCase;
        public GameObject Fishing;
        public GameObject ButtonRodPref;
        public GameObject ButtonRodContent;
        public Sprite[] TypeRod;
        public GameObject AudioSource;

        public GameObject KotInfo;
        public GameObject FlInfo;
        public GameObject HookInfo;
        public GameObject BaitInfo;
        public GameObject InfoActionRodPanel;
        
        public Slider RodHp;
        public GameObject ErrorPanel;

        public Text RodName;
        public Image RodImage;
        public GameObject [] InfoPanels;
        public Image [] InfoButton;
        public SpriteAtlas RodAtlas;
        public SpriteAtlas KotAtlas;
        public SpriteAtlas FlAtlas;
        public SpriteAtlas HookAtlas;
        public SpriteAtlas LureAtlas;
        public SpriteAtlas BaitAtlas;
        /// <summary>
        /// Position of the selected rod in the saved rod list, set by SetInfo and read by every
        /// action below.
        /// </summary>
        private static int _activRod;
        /// <summary>
        /// -1 means no rod is out; any other value is the index of the rod handed to ControlRod.
        /// SetIdOpenRod lets other code reset it.
        /// </summary>
        private static int _idOpenRod;
        private static int _idFirstItem;
        private static int _idActionRod;
        /// <summary>
        /// Missing-part text, filled by RodIsFullComplectedBool and shown by AddRodOnBackground.
        /// </summary>
        private static string _unspecifiedItem;
        private GameObject _activRodGameObject;
        private readonly PrefRod _prefRod = new PrefRod();
        private readonly PrefBait _prefBait = new PrefBait();
        private readonly RodBase _rodBase = new RodBase();
        private readonly KotBase _kotBase = new KotBase();
        private readonly FishingLineBase _fishingLineBase = new FishingLineBase();
        private readonly HookBase _hookBase = new HookBase();
        private readonly LureBase _lureBase = new LureBase();
        private readonly BaitBase _baitBase = new BaitBase();
        
        private void Start()
        {
            // Moving InfoPanels[0] to the last sibling draws it above the other panels. Since
            // _idOpenRod is static, each Start resets it to -1 for all instances.
            InfoPanels[0].transform.SetAsLastSibling();
            _rodBase.LoadBase();
            SetInfo(0);
            _idOpenRod = -1;
        }

        public void InitializeRod()
        {
            StartCoroutine(LoadRod());
        }

        public void AddRodOnBackground()
        {
            // Two checks run in order: the rod must have all its parts, and no other rod may be
            // out yet.
            if (RodIsFullComplectedBool())
            {
                if (_idOpenRod == -1)
                {
                    _idOpenRod = _activRod;
                    var rod = _prefRod.Rod[_activRod];

                    // The RodInfo combines saved rod data with base data: the line's MaxMass is
                    // looked up by the line id and the reel's efficacy by the reel id.
                    Fishing.GetComponent<ControlRod>().AddRod(_activRod,
                        new RodInfo(rod.Type, rod.Bait, rod.Hook, rod.MaxMass,_fishingLineBase.FishingLine[rod.FishingLine].MaxMass
                            ,_kotBase.Kot[rod.Kot].Efficacy), rod.Kot,_activRod);
                    
                    FishingCase.SetActive(false);
                }
                else
                {
                    SetError(
                        "Что бы достать другую удочку , уберите удочку котрую достали раньше .\n" +
                        "Чтобы изменить комплектующие удилища ,то сложите удочку" +
                        " -> измените комплектующие ->достаньте удочку -> продолжайте рыбалку.");
                }
            }
            else
            {
                SetError("Удилище укомплектованно не полностью! \n" + "Установите:" + _unspecifiedItem);
            }
            
        }
        

        private void SetError(string text)
        {
            var textGameObject = ErrorPanel.transform.Find("Text").gameObject;
            textGameObject.GetComponent<Text>().text = text;
            ErrorPanel.SetActive(true);
            AudioSource.GetComponent<AudioUi>().PlayClick_Error();
        }
        private bool RodIsFullComplectedBool()
        {
            // The text is reset before the checks; C# concatenation treats null as empty, so the
            // first += just starts the text.
            _unspecifiedItem = null;
            var isComplete = true;
            var rod = _prefRod.Rod[_activRod];

            if (rod.Kot == 0)
            {
                _unspecifiedItem += " катушку, ";
                isComplete = false;
            }
            if (rod.FishingLine == 0)
            {
                _unspecifiedItem += " леску, ";
                isComplete = false;
            }
            if (rod.Hook == 0)
            {
                _unspecifiedItem += " крючек или блесну, ";
                isComplete = false;
            }
            // Hook ids of 1000 and above are handled as lures elsewhere in this class, and only a
            // hook below 1000 needs bait. A rod with reel 0, a line set, hook 1200 and bait 0
            // fails only on the reel.
            if (rod.Bait == 0 && rod.Hook < 1000)
            {
                _unspecifiedItem += " наживку. ";
                isComplete = false;
            }
            
            return isComplete;
        }
        
        public void SetIdOpenRod(int id)
        {
            _idOpenRod = id;
        }

        public void UpdateInfo()
        {
            SetInfo(_activRod);
        }
        
        public void OpenInfoPanels(int id)
        {
            AudioSource.GetComponent<AudioUi>().PlayClickVoice();
            InfoPanels[id].transform.SetAsLastSibling();
        }
        
        private void SetInfo(int id)
        {
            // Both stores are reloaded on every call so the panels reflect changes saved by the
            // item panels. _activRod must be set before the helpers run, since each of them reads
            // it.
            _rodBase.LoadBase();
            _prefRod.Load();
            
            _activRod = id;
            
            SetInfoActivRod(id);

            // The bait panel is shown before SetHookInfoOnGeneralPanel, which hides it again when
            // a lure is fitted; reversing the order would show bait for a lure.
            BaitInfo.SetActive(true);
            RodImage.sprite = RodAtlas.GetSprite(AtlasRod + _prefRod.Rod[_activRod].Id);
            RodName.text = _prefRod.Rod[_activRod].Name + string.Empty;
            SetKotInfoOnGeneralPanel();
            SetFlInfoOnGeneralPanel();
            SetHookInfoOnGeneralPanel();
            SetBaitInfoOnGeneralPanel();

            var rod = _prefRod.Rod[_activRod];

            // The slider's range comes from the base data for this rod's Id, and its value comes
            // from the saved rod's current health.
            RodHp.maxValue = _rodBase.Rod[rod.Id].Hp; 
            RodHp.value = rod.RodHp;
        }

        private void SetInfoActivRod(int id)
        {
            // All four panel components must be on this GameObject; if one is missing,
            // GetComponent returns null and the call throws.
            gameObject.GetComponent<InfoPanelKot>().SetActivRod(id);
            gameObject.GetComponent<InfoPanelFishingLine>().SetActivRod(id);
            gameObject.GetComponent<InfoPanelHookOrSpoon>().SetActivRod(id);
            gameObject.GetComponent<InfoPanelBait>().SetActivRod(id);
        }
        private void SetKotInfoOnGeneralPanel()
        {
            _prefRod.Load();
            _kotBase.LoadBase();
            var kot = _prefRod.Rod[_activRod];

            var buttonRemove = KotInfo.transform.Find("Button").gameObject;
            var image = KotInfo.transform.Find("Image").gameObject;
            var name = KotInfo.transform.Find("Name").gameObject;
            var info = KotInfo.transform.Find("Info").gameObject;
            // Reel id 0 marks an empty slot, and the sprite is still fetched with that id. An
            // efficacy of 0.8 shows as 80%. Condition is 100 times current over base Hp, so KotHp
            // 30 of Hp 40 shows 75 %.
            if (kot.Kot != 0)
            {
                image.GetComponent<Image>().sprite = KotAtlas.GetSprite(AtlasKot + kot.Kot);
                name.GetComponent<Text>().text = _kotBase.Kot[kot.Kot].Name;
                info.GetComponent<Text>().text = "Эффективность: " + (_kotBase.Kot[kot.Kot].Efficacy * 100f) + "%\n" +
                                                 "Состояние: " + 100f * kot.KotHp / _kotBase.Kot[kot.Kot].Hp + " %";
                buttonRemove.SetActive(true);
            }
            else
            {
                image.GetComponent<Image>().sprite = KotAtlas.GetSprite(AtlasKot + kot.Kot);
                name.GetComponent<Text>().text = "Пусто";
                info.GetComponent<Text>().text = "Установите катушку";
                buttonRemove.SetActive(false);
            }
        }

        private void SetFlInfoOnGeneralPanel()
        {
            _prefRod.Load();
            _fishingLineBase.LoadBase();
            var fl = _prefRod.Rod[_activRod];
            
            var buttonRemove = FlInfo.transform.Find("Button").gameObject;
            var image = FlInfo.transform.Find("Image").gameObject;
            var name = FlInfo.transform.Find("Name").gameObject;
            var info = FlInfo.transform.Find("Info").gameObject;

            if (fl.FishingLine != 0)
            {
                // The picture comes from FishingLineType, while the name and strength come from
                // the FishingLine id; MaxMass is divided by 1000 for the kilogram figure.
                image.GetComponent<Image>().sprite = FlAtlas.GetSprite(AtlasFl + fl.FishingLineType);
                name.GetComponent<Text>().text = _fishingLineBase.FishingLine[fl.FishingLine].Name;
                info.GetComponent<Text>().text = "Выдерживает: " +
                                                 _fishingLineBase.FishingLine[fl.FishingLine].MaxMass / 1000 + "кг\n" +
                                                 "Длинна: " + fl.FishingLineMeters + " м.";
                buttonRemove.SetActive(true);
            }
            else
            {
                image.GetComponent<Image>().sprite = FlAtlas.GetSprite(AtlasFl + fl.FishingLineType);
                name.GetComponent<Text>().text = "Пусто";
                info.GetComponent<Text>().text = "Установите леску";
                buttonRemove.SetActive(false);
            }
        }

        private void SetHookInfoOnGeneralPanel()
        {
            _prefRod.Load();
            _hookBase.LoadBase();
            _lureBase.LoadBase();
            var hook = _prefRod.Rod[_activRod];
            
            var buttonRemove = HookInfo.transform.Find("Button").gameObject;
            var image = HookInfo.transform.Find("Image").gameObject;
            var name = HookInfo.transform.Find("Name").gameObject;

            // There are three cases: 0 is empty, ids below 1000 are hooks from the hook base, and
            // ids from 1000 up are lures whose sprite name also serves as the displayed name.
            if (hook.Hook != 0)
            {
                if (hook.Hook < 1000)
                {
                    Debug.Log(hook.Hook);
                    image.GetComponent<Image>().sprite = HookAtlas.GetSprite(AtlasHook + hook.Hook);
                    name.GetComponent<Text>().text = _hookBase.Hook[hook.Hook].Name;
                    buttonRemove.SetActive(true);
                }
                else
                {
                    image.GetComponent<Image>().sprite = LureAtlas.GetSprite(_lureBase.GetNameSpriteLure(hook.Hook));
                    name.GetComponent<Text>().text = _lureBase.GetNameSpriteLure(hook.Hook);
                    // A lure takes no bait, so the bait panel is hidden; SetInfo shows it again on
                    // its next call.
                    BaitInfo.SetActive(false);
                    buttonRemove.SetActive(true);
                }
            }
            else
            {
                image.GetComponent<Image>().sprite = HookAtlas.GetSprite(AtlasHook + hook.Hook);
                name.GetComponent<Text>().text = "Пусто";
                buttonRemove.SetActive(false);
            }
        }

        private void SetBaitInfoOnGeneralPanel()
        {
            _prefRod.Load();
            _baitBase.LoadBase();
            var bait = _prefRod.Rod[_activRod];
            var buttonRemove = BaitInfo.transform.Find("Button").gameObject;
            var image = BaitInfo.transform.Find("Image").gameObject;
            var name = BaitInfo.transform.Find("Name").gameObject;
            var info = BaitInfo.transform.Find("Info").gameObject;
            image.GetComponent<Image>().sprite = BaitAtlas.GetSprite(AtlasBait + bait.Bait);
            _prefBait.Load();
            // The count is read from the bait store at the position equal to the bait id.
            if (bait.Bait != 0)
            {
                name.GetComponent<Text>().text = _baitBase.Bait[bait.Bait].Name;
                info.GetComponent<Text>().text = "Колличество: " + _prefBait.Bait[bait.Bait].CountBait;
                Debug.Log(true + "1");
                buttonRemove.SetActive(true);
            }
            else
            {
                name.GetComponent<Text>().text = "Пусто";
                info.GetComponent<Text>().text = "Установите наживку";
                Debug.Log(false + "1");
                buttonRemove.SetActive(false);
            }
        }
        
        private IEnumerator LoadRod()
        {
            _prefRod.Load();
            // -1 here means no rod is selected yet; the first button that gets made selects its
            // rod.
            _idFirstItem = -1;
            // ClearObjPanel has no yield before its loop, so the old buttons are marked for
            // destruction during this call, and Unity removes them at the end of the frame.
            StartCoroutine(ClearObjPanel(ButtonRodContent));
            for (var i = 0; i < _prefRod.Rod.Length; i++)
            {
                CreateButtonRod(i);
                // A 0.05 second pause separates the creation of each button.
                yield return new WaitForSeconds(.05f);
            }
        }
        
        public IEnumerator ClearObjPanel(GameObject parent)
        {
            var count = parent.transform.childCount;
            for (var i = 0; i < count; i++)
            {
                // Counting up with GetChild(i) works because Destroy does not detach the children
                // until the frame ends, so the indices stay stable during the loop.
                Destroy(parent.transform.GetChild(i).gameObject);
            }
            yield break;
        }
        
        
        private void CreateButtonRod(int id)
        {
            
            // Rods with a MaxMass of 0 or less get no button and cannot become the first
            // selection.
            if(_prefRod.Rod[id].MaxMass<= 0) return;
            Debug.Log(_prefRod.Rod[id].Id + " " + id);
            var button = Instantiate(ButtonRodPref);
            button.transform.SetParent(ButtonRodContent.transform);
            button.transform.position = new Vector3(1f,1f,1f);
            button.transform.localScale = new Vector3(1f,1f,1f);
            // The listener captures this call's id and button, so each button selects its own rod
            // and records itself for later removal.
            button.GetComponent<Button>().onClick.AddListener(delegate
            {
                OpenInfoPanels(0);
                SetInfo(id);
                _activRodGameObject = button;
                AudioSource.GetComponent<AudioUi>().PlayClickVoice();
            });
            
            var nameGameObject = button.transform.Find("Name").gameObject;
            var massGameObject = button.transform.Find("Mass").gameObject;
            var imageGameObject = button.transform.Find("Image").gameObject;
            
            nameGameObject.GetComponent<Text>().text = _prefRod.Rod[id].Name;
            massGameObject.GetComponent<Text>().text = (_prefRod.Rod[id].MaxMass/1000) + " кг.";
            // Type is 1-based, so a rod of type 1 uses TypeRod[0].
            imageGameObject.GetComponent<Image>().sprite = TypeRod[_prefRod.Rod[id].Type-1];
            
            // The first selection is the first rod that actually gets a button, not index 0 of the
            // list.
            if (_idFirstItem == -1)
            {
                _idFirstItem = id;
                _activRodGameObject = button;
                SetInfo(_idFirstItem);
            }
        }
        
        public void DeletRod()
        {
            // A PrefRod coroutine clears the rod data, the selected button is destroyed, and the
            // panels are redrawn for the same index.
            StartCoroutine(_prefRod.ClearDeletRod(_activRod));
            Destroy(_activRodGameObject);
            UpdateInfo();
        }

        public void GoActionRod()
        {
            // _idActionRod is set by SetInfoActionRod: 1 sells and 2 repairs, and any other value
            // does nothing.
            switch (_idActionRod)
            {
                case 1 :
                    SellRod();
                    break;
                case 2 :
                    RepairRod();
                    break;
            }
        }
        
        public void SetInfoActionRod(int idAction)
        {
            // Stores the choice for GoActionRod, then fills the confirmation panel's "Text" child
            // and the "Text" child under "Sell" with the matching wording and price.
            _idActionRod = idAction;
            
            var textGameObject = InfoActionRodPanel.transform.Find("Text").gameObject;
            var buttonGameObject = InfoActionRodPanel.transform.Find("Sell").gameObject;
            var buttonTextGameObject = buttonGameObject.transform.Find("Text").gameObject;
            switch (idAction)
            {
                case 1 :
                    buttonTextGameObject.GetComponent<Text>().text = "Продать";
                    textGameObject.GetComponent<Text>().text = "Продать удилище за "+GetSellPriceRod()+" руб?";
                    break;
                case 2 :
                    buttonTextGameObject.GetComponent<Text>().text = "Ремонтировать";
                    textGameObject.GetComponent<Text>().text = "Ремонтировать за "+GetRepairPriceRod()+
                                                               " руб?Не в зависимости от текущего состояния, удилище получит от 60 до 85 % прочности.";
                    break;
            }
            
            InfoActionRodPanel.SetActive(true);
        }
        private void SellRod()
        {
            var economy = new Economy();
            economy.Load();
            // The price is read before the rod is cleared, since GetSellPriceRod looks up the rod
            // at _activRod.
            economy.AddRubles(GetSellPriceRod());
            StartCoroutine(_prefRod.ClearDeletRod(_activRod));
            Destroy(_activRodGameObject);
            UpdateInfo();
            AudioSource.GetComponent<AudioUi>().PlaySellVoice();
        }
        private int GetSellPriceRod()
        {
            var rod = _rodBase.Rod[_prefRod.Rod[_activRod].Id];
            // Premium rods sell for Price times 1000 and others for a quarter of Price; with
            // integer division a price of 1000 gives 250.
            return rod.IsPremium ? rod.Price * 1000 : rod.Price / 4;
        }
        private void RepairRod()
        {
            var economy = new Economy();
            economy.Load();
            // The repair is charged by adding a negative amount of rubles.
            economy.AddRubles(-1*GetRepairPriceRod());
            // Random.Range with integer bounds excludes the upper one, so the new health is 60 to
            // 84 percent of base Hp. For example, Hp 200 with a roll of 75 gives 150.
            var randomHp = _rodBase.Rod[_prefRod.Rod[_activRod].Id].Hp * Random.Range(60,85) / 100;
            _prefRod.Rod[_activRod].RodHp = randomHp;
            _prefRod.Save();
            UpdateInfo();
            AudioSource.GetComponent<VoiceRod>().PlayActionKraftAudio();
        }
        private int GetRepairPriceRod()
        {
            var rod = _rodBase.Rod[_prefRod.Rod[_activRod].Id];
            // Division comes before multiplication, so the remainder is dropped first. A regular
            // rod priced 1000 costs 1000/15 = 66 times 10, which is 660, and a premium rod priced
            // 100 costs 8 times 1000, which is 8000.
            return rod.IsPremium ? rod.Price / 12 * 1000 : rod.Price / 15 * 10;
        }
    }

}
