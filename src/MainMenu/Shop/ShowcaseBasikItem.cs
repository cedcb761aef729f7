/*
 * Shows the basic-item catalogue as shop buttons and sells one-time items, whose ownership is a
 * flag per index in PrefItems.BasicItem. CheackItem loads the base, records the premium mode and
 * starts the coroutine that adds buttons. A button click fills the info panel and stores the
 * item's index in _idItem. BuyItem then refuses items already owned, checks gold or rubles
 * according to the item's IsPremium, sets the ownership flag and charges the price.
 */
using System.Collections;
using InfoBase.Items.BasicItems;
using Sound;
using UI.MessageUI;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

namespace MainMenu.Shop
{
    public class ShowcaseBasikItem : MonoBehaviour, IShowcaseItem
    {
        /// <summary>
        /// Cloned per listed item. It needs Image, Name, Info and Price children and a Button,
        /// because CreateButtonItem finds them by name.
        /// </summary>
        public GameObject PrefabItem;
        public GameObject AudioSource;

        public GameObject ContentItems;
        public GameObject InfoPanel;
        public SpriteAtlas ItemAtlas;

        private readonly BItemBase _bItemBase = new BItemBase();

        private readonly Economy _economy = new Economy();

        private readonly PrefItems _prefItems = new PrefItems();

        /// <summary>
        /// Index of the last clicked button, starting at 0; BuyItem and CycleBuyItem act on it.
        /// </summary>
        private int _idItem;
        private bool _isPremium;

        public string AtlasPrefix()
        {
            return "";
        }

        public void CheackItem(bool isPremium)
        {
            // Loading precedes the coroutine, which reads _bItemBase.Item.
            _bItemBase.LoadBase();
            _isPremium = isPremium;
            StartCoroutine(CreateButtomItems(isPremium));
        }

        public IEnumerator CreateButtomItems(bool isPremium)
        {
            // Starts at 1, skipping entry 0. Each matching item's button is followed by a 0.01 s
            // wait, while non-matching entries continue at once without waiting.
            for (var i = 1; i < _bItemBase.Item.Length; i++)
            {
                if (_bItemBase.Item[i].IsPremium != isPremium) continue;
                CreateButtonItem(i);
                yield return new WaitForSeconds(0.01f);
            }
        }

        public void SetInfoItem(int id)
        {
            var item = _bItemBase.Item[id];

            var panel = InfoPanel.transform.Find("Info_Panel").gameObject;
            var itemImage = panel.transform.Find("Image").gameObject;
            var itemName = panel.transform.Find("Name").gameObject;
            var itemInfo = panel.transform.Find("Info").gameObject;
            var itemInfoType = panel.transform.Find("Info_Type").gameObject;
            var itemPrice = panel.transform.Find("Price").gameObject;

            // Sprites here are looked up by the item's own SpriteName rather than by a prefix and
            // index.
            itemImage.GetComponent<Image>().sprite = ItemAtlas.GetSprite(_bItemBase.Item[id].SpriteName);
            itemName.GetComponent<Text>().text = item.Name;
            itemInfo.GetComponent<Text>().text = "";
            // The description text comes from the item entry itself.
            itemInfoType.GetComponent<Text>().text = item.Description;
            string price;
            // The price text follows the showcase mode: 120 in the premium view reads "Цена : 120
            // $ ".
            if (_isPremium)
                price = "Цена : " + item.Price + " $ ";
            else
                price = "Цена : " + item.Price + " руб. ";
            itemPrice.GetComponent<Text>().text = price;

            InfoPanel.SetActive(true);

            // Moving the panel to last sibling draws it above the other children of its parent.
            panel.transform.SetAsLastSibling();
        }

        public void CreateButtonItem(int id)
        {
            var item = _bItemBase.Item[id];

            var button = Instantiate(PrefabItem);
            // Scale is reset after SetParent because parenting keeps the world transform by
            // default.
            button.transform.SetParent(ContentItems.transform);
            button.transform.localScale = new Vector3(1, 1, 1);
            button.transform.localPosition = new Vector3(1, 1, 1);

            var itemImage = button.transform.Find("Image").gameObject;
            var itemName = button.transform.Find("Name").gameObject;
            var itemInfo = button.transform.Find("Info").gameObject;
            var price = button.transform.Find("Price").gameObject;

            itemImage.GetComponent<Image>().sprite = ItemAtlas.GetSprite(_bItemBase.Item[id].SpriteName);
            itemName.GetComponent<Text>().text = item.Name;
            itemInfo.GetComponent<Text>().text = "";
            string price2;
            if (_isPremium)
                price2 = "Цена : " + item.Price + " $ ";
            else
                price2 = "Цена : " + item.Price + " руб. ";
            price.GetComponent<Text>().text = price2;
            // Each lambda captures its own id, so the click selects exactly the item that button
            // shows and plays the click sound.
            button.GetComponent<Button>().onClick.AddListener(() =>
            {
                SetInfoItem(id);
                _idItem = id;
                AudioSource.GetComponent<AudioUi>().PlayClickVoice();
            });
        }

        public int BuyItem()
        {
            // Balances and ownership flags are reloaded on every purchase attempt.
            _economy.Load();
            _prefItems.Load();
            var item = _bItemBase.Item[_idItem];
            // An item already flagged as owned returns 6 before any fund check, so this method
            // never charges for it again.
            if (_prefItems.BasicItem[_idItem])
                return 6;
            // The currency follows the item's IsPremium, not the showcase mode: gold for premium
            // items, rubles otherwise. A shortfall returns 3 for gold or 2 for rubles.
            if (_bItemBase.Item[_idItem].IsPremium && _economy.GoldCoin < item.Price) return (int) KeyMessage.NotForTheGoldCoin;
            if (!_bItemBase.Item[_idItem].IsPremium && _economy.Rubles < item.Price) return (int) KeyMessage.NotForTheMoney;

            // The flag is set and saved before the price is taken, and only after both fund checks
            // pass.
            CycleBuyItem(_idItem);
            if (item.IsPremium)
                _economy.AddGoldCoin(-1 * item.Price);
            else
                _economy.AddRubles(-1 * item.Price);
            return (int) KeyMessage.Action;
        }

        /// <summary>
        /// Marks index id as owned and writes PrefItems at once; Debug.Log prints the index to the
        /// Unity console.
        /// </summary>
        private void CycleBuyItem(int id)
        {
            Debug.Log(id);
            _prefItems.BasicItem[id] = true;
            _prefItems.Save();
        }

        public void StopLoadButton()
        {
            // Halts button creation; already listed buttons remain.
            StopAllCoroutines();
        }
    }
}
