/*
 * Builds a scrolling list of Kot shop cards from the item base, shows a detail panel for the card
 * that was clicked, and buys that item into the saved Kot inventory. CheackItem loads the base and
 * starts a coroutine that adds one card per frame step for each item whose IsPremium matches the
 * requested tab. Clicking a card fills the panel and stores the item index in _idItem, which is
 * what BuyItem later acts on. A purchase reloads the wallet and inventory, needs a slot with Id 0
 * and enough gold coins or rubles, writes the slot, then deducts the price.
 */
using System.Collections;
using InfoBase.Items.Kot;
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
    public class ShowcaseKot : MonoBehaviour,IShowcaseItem
    {
        public GameObject PrefabItem;
        public GameObject AudioSource;
        public GameObject ContentItems;
        public GameObject InfoPanel;
        public SpriteAtlas ItemAtlas;

        /// <summary>
        /// Index into _kotBase.Kot of the last clicked card; it stays 0 until some card is clicked.
        /// </summary>
        private int _idItem;
        /// <summary>
        /// Written only by EmptySpaceCheck: true means no inventory slot has Id 0.
        /// </summary>
        private bool _emptySpace;
        /// <summary>
        /// Tab flag used only for the currency label on prices; the purchase itself follows the
        /// item's own IsPremium.
        /// </summary>
        private bool _isPremium;

        private readonly KotBase _kotBase = new KotBase();
        private readonly Economy _economy = new Economy();

        private readonly PrefKot _prefKot = new PrefKot();
        
        /// <summary>
        /// Sprite names are this prefix plus the item index, e.g. index 4 looks up "kot_4".
        /// </summary>
        public string AtlasPrefix() => "kot_";

        public void CheackItem(bool isPremium)
        {
            _kotBase.LoadBase();
            _isPremium = isPremium;
            // Cards are created over several frames; StopLoadButton halts this, and cards already
            // made remain.
            StartCoroutine(CreateButtomItems(_isPremium));
        }

        public IEnumerator CreateButtomItems(bool isPremium)
        {
            // Starts at 1, so base entry 0 never gets a card.
            for (var i = 1; i < _kotBase.Kot.Length; i++)
            {
                if (_kotBase.Kot[i].IsPremium != isPremium) continue;
                CreateButtonItem(i);
                // The wait happens only after a card was created, so skipped items cost no time.
                yield return new WaitForSeconds(0.01f);
            }
        }

        public void SetInfoItem(int id)
        {
            var newItem = _kotBase.Kot[id];

            var newPanel = InfoPanel.transform.Find("Info_Panel").gameObject;
            var imageGameObject = newPanel.transform.Find("Image").gameObject;
            var nameGameObject = newPanel.transform.Find("Name").gameObject;
            var infoGameObject = newPanel.transform.Find("Info").gameObject;
            var typeGameObject = newPanel.transform.Find("Info_Type").gameObject;
            var sprite = ItemAtlas.GetSprite(AtlasPrefix() + id);
            var priceGameObject = newPanel.transform.Find("Price").gameObject;

            imageGameObject.GetComponent<Image>().sprite = sprite;
            nameGameObject.GetComponent<Text>().text = newItem.Name;
            // Efficacy is scaled by 100 for display, e.g. 0.25 shows as "25 %".
            infoGameObject.GetComponent<Text>().text = "Эффективность - " + newItem.Efficacy * 100 + " %";
            typeGameObject.GetComponent<Text>().text = "Катушка рыболовная — это устройство для " +
                                                       "хранения лески на рыболовной снасти, " +
                                                       "представляет собой небольшую " +
                                                       "катушку с ручкой для сматывания";
            // "$" is shown on the premium tab and "руб." otherwise.
            priceGameObject.GetComponent<Text>().text = _isPremium ? "Цена : " + newItem.Price + " $ " : "Цена : " + newItem.Price + " руб. ";

            InfoPanel.SetActive(true);
            // Moving the panel last among its siblings draws it on top of them.
            newPanel.transform.SetAsLastSibling();
        }

        public void CreateButtonItem(int id)
        {
            var newItem = _kotBase.Kot[id];

            var newButton = Instantiate(PrefabItem);
            // SetParent keeps the world transform by default, so scale and local position are
            // reset right after.
            newButton.transform.SetParent(ContentItems.transform);
            newButton.transform.localScale = new Vector3(1, 1, 1);
            newButton.transform.localPosition = new Vector3(1, 1, 1);

            var imageGameObject = newButton.transform.Find("Image").gameObject;
            var nameGameObject = newButton.transform.Find("Name").gameObject;
            var infoGameObject = newButton.transform.Find("Info").gameObject;
            var priceGameObject = newButton.transform.Find("Price").gameObject;
            var sprite = ItemAtlas.GetSprite(AtlasPrefix() + id);

            imageGameObject.GetComponent<Image>().sprite = sprite;
            nameGameObject.GetComponent<Text>().text = newItem.Name;
            infoGameObject.GetComponent<Text>().text = "Эф-ть: " + newItem.Efficacy * 100 + " %";
            priceGameObject.GetComponent<Text>().text =_isPremium ? "Цена : " + newItem.Price + " $ " : "Цена : " + newItem.Price + " руб. ";
            
            // The lambda captures this card's id, so each button opens its own item and sets
            // _idItem for a later BuyItem.
            newButton.GetComponent<Button>().onClick.AddListener(() =>
            {
                SetInfoItem(id);
                _idItem = id;
                AudioSource.GetComponent<AudioUi>().PlayClickVoice();
            });
        }

        public int BuyItem()
        {
            // Both are reloaded so the checks see the current saved balance and slots, not values
            // from an earlier purchase.
            _economy.Load();
            _prefKot.Load();
            var item = _kotBase.Kot[_idItem];
            
            EmptySpaceCheck();

            // Checks run in order: free slot first, then the currency the item is priced in.
            if (_emptySpace) return (int) KeyMessage.EmptySpace;
            // The balance check and the charge below both use the item's IsPremium.
            if (_kotBase.Kot[_idItem].IsPremium && _economy.GoldCoin < item.Price) return (int) KeyMessage.NotForTheGoldCoin;
            if (!_kotBase.Kot[_idItem].IsPremium && _economy.Rubles < item.Price) return (int) KeyMessage.NotForTheMoney;
            // The slot is written and saved before the charge; a price of 500 in rubles then calls
            // AddRubles(-500).
            CycleBuyKot(_idItem);
            if (item.IsPremium) _economy.AddGoldCoin(-1 * item.Price);
            else _economy.AddRubles(-1 * item.Price);

            // Results are KeyMessage values cast to int for the caller to turn into a message.
            return (int) KeyMessage.Action;
        }

        private void EmptySpaceCheck()
        {
            _emptySpace = true;
            // Every slot is scanned without stopping; any slot with Id 0 makes the result false.
            for (var i = 0; i < _prefKot.Kot.Length; i++)
            {
                if (_prefKot.Kot[i].Id != 0) continue;
                _emptySpace = false;
            }
        }

        private void CycleBuyKot(int id)
        {
            var kotLenth = _prefKot.Kot.Length;
            var iCheck = 0;
                    
            // Fills the first slot with Id 0 with the item index and the base Hp, saves at once,
            // and stops; with no free slot nothing changes.
            for (var i = 0; i < kotLenth; i++)
            {
                if (iCheck == kotLenth) break;
                if (_prefKot.Kot[i].Id == 0)
                {
                    _prefKot.Kot[i] = new Struct.Kot(id, _kotBase.Kot[id].Hp);
                    _prefKot.Save();
                    break;
                }

                iCheck++;
            }
        }

        public void StopLoadButton() => StopAllCoroutines();
    }
}
