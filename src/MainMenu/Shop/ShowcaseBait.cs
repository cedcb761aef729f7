/*
 * Lists the bait catalogue as shop buttons and sells the selected bait. CheackItem loads the bait
 * base, records whether the premium (gold) or regular (rubles) showcase is open, and starts a
 * coroutine that builds one button per matching bait. A button click fills the shared info panel
 * and stores that bait's index in _idItem. BuyItem later reads that index to check funds, record
 * the bait count and charge the price. StopLoadButton halts the coroutine if the list must stop
 * filling.
 */
using System.Collections;
using InfoBase.Items.Bait;
using Sound;
using UI.MessageUI;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

namespace MainMenu.Shop
{
    public class ShowcaseBait : MonoBehaviour, IShowcaseItem
    {
        /// <summary>
        /// Cloned once per listed bait. It needs children named Image, Name, Info and Price and a
        /// Button component; otherwise Find returns null and the following .gameObject access
        /// throws.
        /// </summary>
        public GameObject PrefabItem;
        /// <summary>
        /// Must carry an AudioUi component, whose click sound plays on each button press.
        /// </summary>
        public GameObject AudioSource;

        public GameObject ContentItems;
        /// <summary>
        /// Needs a child named Info_Panel holding Image, Name, Info, Info_Type and Price children,
        /// which SetInfoItem fills.
        /// </summary>
        public GameObject InfoPanel;
        public SpriteAtlas ItemAtlas;

        private readonly BaitBase _baitBase = new BaitBase();
        private readonly Economy _economy = new Economy();
        private readonly PlefsFishingItem.PrefBait _prefBait = new PlefsFishingItem.PrefBait();

        /// <summary>
        /// Catalogue index of the last clicked button. It starts at 0 and is the entry BuyItem
        /// buys.
        /// </summary>
        private int _idItem;
        /// <summary>
        /// Set on each CheackItem call; it picks the currency shown in the price labels.
        /// </summary>
        private bool _isPremium;

        /// <summary>
        /// Sprite names are this prefix plus the catalogue index, so bait 4 is looked up as
        /// "bait_4" in ItemAtlas.
        /// </summary>
        public string AtlasPrefix()
        {
            return "bait_";
        }

        public void CheackItem(bool isPremium)
        {
            // The base must be loaded before the coroutine reads _baitBase.Bait, so this call
            // comes first.
            _baitBase.LoadBase();
            _isPremium = isPremium;
            StartCoroutine(CreateButtomItems(isPremium));
        }

        public IEnumerator CreateButtomItems(bool isPremium)
        {
            // Entry 0 is skipped and listing starts at index 1. Only baits whose IsPremium matches
            // the open showcase get a button. The 0.01 s wait after each button spreads creation
            // over frames instead of building the whole list in one.
            for (var i = 1; i < _baitBase.Bait.Length; i++)
            {
                if (_baitBase.Bait[i].IsPremium != isPremium) continue;
                CreateButtonItem(i);
                yield return new WaitForSeconds(0.01f);
            }
        }

        public void SetInfoItem(int id)
        {
            var item = _baitBase.Bait[id];

            var panel = InfoPanel.transform.Find("Info_Panel").gameObject;
            var itemImage = panel.transform.Find("Image").gameObject;
            var itemName = panel.transform.Find("Name").gameObject;
            var itemInfo = panel.transform.Find("Info").gameObject;
            var itemInfoType = panel.transform.Find("Info_Type").gameObject;
            var itemPrice = panel.transform.Find("Price").gameObject;

            itemImage.GetComponent<Image>().sprite = ItemAtlas.GetSprite(AtlasPrefix() + id);
            itemName.GetComponent<Text>().text = item.Name;
            itemInfo.GetComponent<Text>().text = "";
            itemInfoType.GetComponent<Text>().text =
                "Катушка рыболовная — это устройство для хранения лески на рыболовной снасти, представляет собой небольшую катушку с ручкой для сматывания";
            string price;
            if (!_isPremium)
                price = "Цена : " + item.Price + " руб. ";
            else
                price = "Цена : " + item.Price + " $ ";
            itemPrice.GetComponent<Text>().text = price;

            InfoPanel.SetActive(true);

            // Moving Info_Panel to the end of its parent's children makes Unity UI draw it over
            // its siblings.
            panel.transform.SetAsLastSibling();
        }

        public void CreateButtonItem(int id)
        {
            var item = _baitBase.Bait[id];

            var button = Instantiate(PrefabItem);
            // SetParent keeps the world transform by default, so the local scale is forced back to
            // 1 afterwards to keep the prefab's size.
            button.transform.SetParent(ContentItems.transform);
            button.transform.localScale = new Vector3(1, 1, 1);
            button.transform.localPosition = new Vector3(1, 1, 1);

            var itemImage = button.transform.Find("Image").gameObject;
            var itemName = button.transform.Find("Name").gameObject;
            var itemInfo = button.transform.Find("Info").gameObject;
            var price = button.transform.Find("Price").gameObject;

            itemImage.GetComponent<Image>().sprite = ItemAtlas.GetSprite(AtlasPrefix() + id);
            itemName.GetComponent<Text>().text = item.Name;
            itemInfo.GetComponent<Text>().text = "";
            // Unlike the info panel, the button label has no "Цена" prefix: a price of 50 shows
            // "50 руб." or "50 $".
            price.GetComponent<Text>().text = item.Price + (_isPremium ? " $" : " руб.");
            // The lambda captures this call's id, so each button keeps its own index. A click
            // shows the details, marks the bait as the one BuyItem will buy and plays the click
            // sound.
            button.GetComponent<Button>().onClick.AddListener(() =>
            {
                SetInfoItem(id);
                _idItem = id;
                AudioSource.GetComponent<AudioUi>().PlayClickVoice();
            });
        }

        /// <summary>
        /// Result codes: 3 not enough gold, 2 not enough rubles, 5 bought. A premium bait is checked
        /// and paid in gold, any other in rubles.
        /// </summary>
        public int BuyItem()
        {
            // Both stores are reloaded on each purchase, so the checks use freshly loaded balances
            // and counts.
            _economy.Load();
            _prefBait.Load();
            var bait = _baitBase.Bait[_idItem];

            // Fund checks run before anything changes, so a refused purchase leaves counts and
            // balances untouched.
            if (_baitBase.Bait[_idItem].IsPremium && _economy.GoldCoin < bait.Price) return (int) KeyMessage.NotForTheGoldCoin;
            if (!_baitBase.Bait[_idItem].IsPremium && _economy.Rubles < bait.Price) return (int) KeyMessage.NotForTheMoney;

            // The bait's Count is passed for the chosen index, then the price is taken in the
            // matching currency. For example, a regular bait costing 40 against 100 rubles passes
            // both checks and leaves 60.
            _prefBait.SetCountBait(_idItem, _baitBase.Bait[_idItem].Count);
            if (bait.IsPremium)
                _economy.AddGoldCoin(-1 * bait.Price);
            else
                _economy.AddRubles(-1 * bait.Price);
            _prefBait.Save();
            return (int) KeyMessage.Action;
        }

        public void StopLoadButton()
        {
            // Stops the listing coroutine; buttons already created stay under ContentItems.
            StopAllCoroutines();
        }
    }
}
