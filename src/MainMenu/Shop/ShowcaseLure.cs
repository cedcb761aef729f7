/*
 * Builds a scrolling list of lure shop cards from the lure base, shows a detail panel for the
 * clicked card, and buys the selected lure into the saved lure inventory. CheackItem loads the
 * base and starts a coroutine that adds one card at a time for lures whose IsPremium matches the
 * requested tab. A card click fills the panel and records its index in _idItem, which BuyItem
 * reads. BuyItem reloads wallet and inventory, requires a slot with Id 0 and enough gold coins or
 * rubles, stores the lure, then deducts its price.
 */
using System.Collections;
using InfoBase.Items.Lure;
using MainMenu.Traveling;
using Organism;
using PlefsFishingItem;
using Sound;
using UI.MessageUI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.U2D;
using UnityEngine.UI;

namespace MainMenu.Shop
{
    public class ShowcaseLure : MonoBehaviour,IShowcaseItem
    {
        public GameObject PrefabItem;
        public GameObject AudioSource;
        public GameObject ContentItems;
        public GameObject InfoPanel;
        public SpriteAtlas ItemAtlas;

        /// <summary>
        /// Index into _lureBase.Lure of the last clicked card; 0 until a card is clicked.
        /// </summary>
        private int _idItem;
        /// <summary>
        /// Set by EmptySpaceCheck: true means every inventory slot has a nonzero Id.
        /// </summary>
        private bool _emptySpace;
        /// <summary>
        /// Tab flag that only picks the currency label; buying follows each lure's own IsPremium.
        /// </summary>
        private bool _isPremium;
        
        private readonly LureBase _lureBase = new LureBase();
        private readonly Economy _economy = new Economy();
        
        private readonly PrefLure _prefLure = new PrefLure();

        /// <summary>
        /// Sprite lookups here go through _lureBase.GetNameSpriteLure instead of this prefix.
        /// </summary>
        public string AtlasPrefix() => "lure_";

        public void CheackItem(bool isPremium)
        {
            _lureBase.LoadBase();
            _isPremium = isPremium;
            // Card creation runs as a coroutine so the list fills over frames; StopLoadButton
            // halts it.
            StartCoroutine(CreateButtomItems(_isPremium));
        }

        public IEnumerator CreateButtomItems(bool isPremium)
        {
            // Index 0 of the base is skipped and never listed.
            for (var i = 1; i < _lureBase.Lure.Length; i++)
            {
                if (_lureBase.Lure[i].IsPremium != isPremium) continue;
                CreateButtonItem(i);

                // Waits only after a created card; lures on the other tab are skipped with no
                // delay.
                yield return new WaitForSeconds(0.01f);
            }
        }

        public void SetInfoItem(int id)
        {
            var newItem = _lureBase.Lure[id];

            var newPanel = InfoPanel.transform.Find("Info_Panel").gameObject;
            var imageGameObject = newPanel.transform.Find("Image").gameObject;
            var nameGameObject = newPanel.transform.Find("Name").gameObject;
            var infoGameObject = newPanel.transform.Find("Info").gameObject;
            var typeGameObject = newPanel.transform.Find("Info_Type").gameObject;
            var sprite = ItemAtlas.GetSprite(_lureBase.GetNameSpriteLure(id));
            var priceGameObject = newPanel.transform.Find("Price").gameObject;

            imageGameObject.GetComponent<Image>().sprite = sprite;
            nameGameObject.GetComponent<Text>().text = newItem.Name;
            // Lures have no stat line, so the info text is cleared rather than left from a
            // previous item.
            infoGameObject.GetComponent<Text>().text = string.Empty;
            typeGameObject.GetComponent<Text>().text = "Блесна́ — искусственная приманка для " +
                                                       "ловли рыбы. Блесна — это металлическая пластинка," +
                                                       " снабжённая одним или несколькими рыболовными крючками.";
            // The label shows "$" on the premium tab and "руб." otherwise.
            priceGameObject.GetComponent<Text>().text = _isPremium ? "Цена : " + newItem.Price + " $ " : "Цена : " + newItem.Price + " руб. ";

            InfoPanel.SetActive(true);
            // Putting the panel last among its siblings makes it render above them.
            newPanel.transform.SetAsLastSibling();
        }

        public void CreateButtonItem(int id)
        {
            var newItem = _lureBase.Lure[id];

            var newButton = Instantiate(PrefabItem);
            // SetParent keeps the world transform by default, so scale and position are set again
            // afterwards.
            newButton.transform.SetParent(ContentItems.transform);
            newButton.transform.localScale = new Vector3(1, 1, 1);
            newButton.transform.localPosition = new Vector3(1, 1, 1);

            var imageGameObject = newButton.transform.Find("Image").gameObject;
            var nameGameObject = newButton.transform.Find("Name").gameObject;
            var infoGameObject = newButton.transform.Find("Info").gameObject;
            var priceGameObject = newButton.transform.Find("Price").gameObject;
            var sprite = ItemAtlas.GetSprite(_lureBase.GetNameSpriteLure(id));

            imageGameObject.GetComponent<Image>().sprite = sprite;
            nameGameObject.GetComponent<Text>().text = newItem.Name;
            infoGameObject.GetComponent<Text>().text = string.Empty;
            priceGameObject.GetComponent<Text>().text = _isPremium ? "Цена : " + newItem.Price + " $ " : "Цена : " + newItem.Price + " руб. "; 
            
            // Each listener captures its own id, so the click opens that lure and makes it the
            // target of BuyItem.
            newButton.GetComponent<Button>().onClick.AddListener(() =>
            {
                SetInfoItem(id);
                _idItem = id;
                AudioSource.GetComponent<AudioUi>().PlayClickVoice();
            });
        }
        
        public int BuyItem()
        {
            // Fresh loads keep the checks in step with what other screens may have saved.
            _economy.Load();
            _prefLure.Load();
            var item = _lureBase.Lure[_idItem];
            
            EmptySpaceCheck();

            // A full inventory is reported before any balance check.
            if (_emptySpace) return (int) KeyMessage.EmptySpace;
            // Affordability and the deduction below both use the lure's IsPremium.
            if (_lureBase.Lure[_idItem].IsPremium && _economy.GoldCoin < item.Price) return (int) KeyMessage.NotForTheGoldCoin;
            if (!_lureBase.Lure[_idItem].IsPremium && _economy.Rubles < item.Price) return (int) KeyMessage.NotForTheMoney;
            // The lure is saved into the inventory first; then, e.g., a 300-ruble lure calls
            // AddRubles(-300).
            CycleBuyLure(_idItem);
            if (item.IsPremium) _economy.AddGoldCoin(-1 * item.Price);
            else _economy.AddRubles(-1 * item.Price);

            return (int) KeyMessage.Action;
        }

        private void EmptySpaceCheck()
        {
            _emptySpace = true;
            // Looks at every slot; a single slot with Id 0 is enough to clear the flag.
            foreach (var t in _prefLure.Lure)
            {
                if (t.Id != 0) continue;
                _emptySpace = false;
            }
        }

        private void CycleBuyLure(int id)
        {
            var lureLenth = _prefLure.Lure.Length;
            var iCheck = 0;
                    
            // Stores the lure index in the first slot with Id 0, saves, and breaks; if all slots
            // are taken the inventory is left as it was.
            for (var i = 0; i < lureLenth; i++)
            {
                if (iCheck == lureLenth) break;
                if (_prefLure.Lure[i].Id == 0)
                {
                    _prefLure.Lure[i] = new Struct.Lure(id);
                    _prefLure.Save();
                    break;
                }

                iCheck++;
            }
        }
        
        /// <summary>
        /// Stops adding cards; cards already in the list stay.
        /// </summary>
        public void StopLoadButton() => StopAllCoroutines();
    }
}
