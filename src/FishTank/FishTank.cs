/*
 * Builds the fish-tank list from the saved catch and drives the detail panel and the actions on a
 * chosen fish. LoadFishTank reloads FishTankSave, destroys the old buttons and makes one button
 * per slot whose Id is not 0, summing the count and grams for the header. Pressing a button runs
 * SetDatasFish, which records the slot in _activFish and fills InfoFish. The action handlers (the
 * release ones, CreateBait, ToDyFish and the rest) pass _activFish to FishTankMenu, show any
 * returned message, then call LoadFishTank so the list matches the changed save.
 */
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;
using Inventory;
using InfoBase.Items.Bait;
using InfoBase.Items.Lure;
using Sound;

namespace FishTank
{
    public class FishTank : MonoBehaviour
    {
        public SpriteAtlas FishsAtlas;
        public GameObject InfoFish, PrefFishBtm;
        public GameObject AudioSource;
        public GameObject ActionPanel;
        //-----------------------------------
        public GameObject ParentFishBtm;

        public Text MassAndCountText;

        private FishTankMenu _fishTankMenu;
        /// <summary>
        /// _activFish is a slot index into _save.FishTank, set only by SetDatasFish; before any
        /// button press it stays 0.
        /// </summary>
        private int _countFish, _massFishTank, _activFish;
        private readonly FishTankSave _save = new FishTankSave();
        //--------------------InfoForFish--------------------//
        private readonly BaitBase _baitBase = new BaitBase();
        private readonly LureBase _lureBase = new LureBase();
        //-------------------------------------------
        private void Start()
        {
            // Each later method that reads the save reloads it first, so this load only primes the
            // data.
            _fishTankMenu = new FishTankMenu(AudioSource);
            _save.Load();
        }

        public void LoadFishTank()
        {
            // Destroy is deferred to the end of the frame, so the old and new buttons briefly
            // share ParentFishBtm.
            ClearObjPanel();
            _countFish = 0;
            _massFishTank = 0;
            _save.Load();
            for (int i = 0; i < _save.FishTank.Length; i++)
            {
                if (_save.FishTank[i].Id == 0)
                {
                    continue;
                }
                else
                {
                    CreateButtomFishInfo(i);
                    _countFish++;
                    _massFishTank += _save.FishTank[i].Mass;
                }
            }

            // Mass is in grams and the division is integer, so a total of 2500 g shows as 2 kg and
            // anything under 1000 g shows as 0.
            MassAndCountText.text = "Рыб: " + _countFish + " шт  | Общий вес: " + (_massFishTank / 1000) + " кг";
        }


        public void ClearObjPanel()
        {
            // childCount is read once into r; Destroy only marks objects for removal at frame end,
            // so the children keep their indexes during the loop and GetChild(j) reaches each one.
            for (int r = ParentFishBtm.transform.childCount, j = 0; j < r; j++)
            {
                Destroy(ParentFishBtm.transform.GetChild(j).gameObject);
            }
        }

        private void SetDatasFish(int idFish)
        {
            _save.Load();
            _baitBase.LoadBase();
            _lureBase.LoadBase();

            _activFish = idFish;
            var tempFismTank = _save.FishTank[idFish];
            string tempText = string.Empty;
            var imageFishObj = InfoFish.transform.Find("Image_Fish").gameObject;
            var nameFishObj = InfoFish.transform.Find("Name_Fish").gameObject;
            var infoFIshObj = InfoFish.transform.Find("Info_Fish").gameObject;

            nameFishObj.GetComponent<Text>().text = tempFismTank.Name;
            tempText += "Вес : " + tempFismTank.Mass + "\n";
            if (tempFismTank.Type == true)
            {
                tempText += "Зачетная рыба\n";
            }
            else
            {
                tempText += "Оценивается от " + tempFismTank.EstimatedMass + " грамм\n";
            }
            tempText += "Выловлена на: " + tempFismTank.Place + "\n";
            // Bait values below 1000 index the bait base directly; 1000 and above go to the lure
            // base's name lookup, so a stored 1003 is named by LureBase rather than read as bait
            // 1003.
            tempText += (tempFismTank.Bait < 1000) ? "Поймана на: " + _baitBase.Bait[tempFismTank.Bait].Name + "\n" : "Поймана на: " + _lureBase.GetNameSpriteLure(tempFismTank.Bait) + "\n";
            tempText += "Вид: ловится часто ";
            infoFIshObj.GetComponent<Text>().text = tempText;
            // Fish sprites are named by Id plus 1000, so fish Id 12 looks up sprite "1012" in the
            // atlas.
            imageFishObj.GetComponent<Image>().sprite = FishsAtlas.GetSprite((1000 + _save.FishTank[idFish].Id) + "");
            InfoFish.SetActive(true);
        }
        private void CreateButtomFishInfo(int idFish)
        {
            _save.Load();
            var tempFishTank = _save.FishTank[idFish];
            var PrefFishBtmObj = Instantiate(PrefFishBtm);
            var imageObj = PrefFishBtmObj.transform.Find("ImageFish").gameObject;
            var nameObj = PrefFishBtmObj.transform.Find("NameFish").gameObject;
            var infoObj = PrefFishBtmObj.transform.Find("Info").gameObject;
            var b = PrefFishBtmObj.GetComponent<Button>();

            PrefFishBtmObj.transform.SetParent(ParentFishBtm.transform);
            PrefFishBtmObj.transform.localScale = new Vector3(1f, 1f, 1f);
            PrefFishBtmObj.GetComponent<RectTransform>().sizeDelta = new Vector3(1f, 60f);
            nameObj.GetComponent<Text>().text = _save.FishTank[idFish].Name;

            // The lambda captures this call's idFish, so each button opens its own slot.
            b.onClick.AddListener(delegate () { SetDatasFish(idFish); AudioSource.GetComponent<AudioUi>().PlayClickVoice(); });

            string tempMassAndType;
            // Only masses strictly above 1000 g show as truncated kilograms (1999 g gives 1 kg.);
            // exactly 1000 g still shows as grams.
            if (_save.FishTank[idFish].Mass > 1000)
            {
                tempMassAndType = (_save.FishTank[idFish].Mass / 1000) + " кг.";
            }
            else
            {
                tempMassAndType = _save.FishTank[idFish].Mass + "грм.";
            }
            if (tempFishTank.Type)
            {
                tempMassAndType += " | зачетная.";
            }
            else
            {
                tempMassAndType += " | не зачетная.";
            }
            infoObj.GetComponent<Text>().text = tempMassAndType;
            imageObj.GetComponent<Image>().sprite = FishsAtlas.GetSprite((1000 + _save.FishTank[idFish].Id) + "");

        }

        private void SetInfoActionPanel(string info)
        {
            var textObj = ActionPanel.transform.Find("Text").gameObject;
            textObj.GetComponent<Text>().text = info;
            // The text is always replaced, but the panel opens only for a non-empty message, so an
            // action that returns an empty string stays silent.
            if (info != string.Empty)
                ActionPanel.SetActive(true);
        }


        public void ReleaseFish()//Выпустить рыб
        {
            // Each action works on the last fish opened; LoadFishTank afterwards reloads the save,
            // so the list and header reflect whatever the menu changed.
            _fishTankMenu.ReleaseFish(_activFish);
            LoadFishTank();
        }
        public void ReleaseFishOneType()//Выпустить рыб одного типа
        {
            _fishTankMenu.ReleaseFishOneType(_activFish);
            LoadFishTank();
        }
        public void ReleaseAllFish()//Выпустить всю
        {
            _fishTankMenu.ReleaseAllFish(_activFish);
            LoadFishTank();
        }
        public void CreateBait()
        {
            SetInfoActionPanel(_fishTankMenu.CreateBait(_activFish));
            LoadFishTank();
        }

        public void ToDyFish()
        {
            SetInfoActionPanel(_fishTankMenu.ToDyFish(_activFish));
            LoadFishTank();
        }
        public void ToFryFish()
        {
            SetInfoActionPanel(_fishTankMenu.ToFryFish(_activFish));
            LoadFishTank();
        }
        public void ToSmokeFish()//Прокоптить
        {
            SetInfoActionPanel(_fishTankMenu.ToSmokeFish(_activFish));
            LoadFishTank();
        }
    }
}
