/*
 * Lists hooks for sale and adds a bought hook to the first free slot of the player's saved hook
 * list. CheackItem loads the hook base, keeps the premium mode and starts the coroutine that
 * builds buttons. Each click shows the hook's details and stores its index in _idItem. BuyItem
 * reloads money and hook slots and returns early when no slot is free or funds are short.
 * Otherwise it stores the hook by its catalogue index and charges gold or rubles by the hook's
 * IsPremium flag.
 */
using System.Collections;
using InfoBase.Items.Hook;
using Sound;
using UI.MessageUI;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

namespace MainMenu.Shop
{
    public class ShowcaseHook : MonoBehaviour, IShowcaseItem
    {
        /// <summary>
        /// Cloned for each listed hook; it needs Image, Name, Info and Price children and a Button
        /// component.
        /// </summary>
        public GameObject PrefabItem;
        public GameObject AudioSource;

        public GameObject ContentItems;
        public GameObject InfoPanel;
        public SpriteAtlas ItemAtlas;

        private readonly Economy _economy = new Economy();
        private readonly PlefsFishingItem.PrefHook _prefHook = new PlefsFishingItem.PrefHook();
        private readonly HookBase _hookBase = new HookBase();
        /// <summary>
        /// Written by EmptySpaceCheck and read by BuyItem right after; true means no saved hook
        /// slot has Id 0.
        /// </summary>
        private bool _emptySpace;

        /// <summary>
        /// Index of the last clicked hook, starting at 0.
        /// </summary>
        private int _idItem;
        private bool _isPremium;

        /// <summary>
        /// Sprite names are this prefix plus the array index, so index 2 uses "hook_2".
        /// </summary>
        public string AtlasPrefix()
        {
            return "hook_";
        }

        public void CheackItem(bool isPremium)
        {
            _hookBase.LoadBase();
            _isPremium = isPremium;
            // The field is passed here, which holds the same value as the parameter just assigned
            // to it.
            StartCoroutine(CreateButtomItems(_isPremium));
        }

        public IEnumerator CreateButtomItems(bool isPremium)
        {
            // Entry 0 is skipped. Hooks not matching the premium mode are passed over without a
            // pause, and each created button is followed by 0.01 s.
            for (var i = 1; i < _hookBase.Hook.Length; i++)
            {
                if (_hookBase.Hook[i].IsPremium != isPremium) continue;
                CreateButtonItem(i);
                yield return new WaitForSeconds(0.01f);
            }
        }

        public void SetInfoItem(int id)
        {
            var item = _hookBase.Hook[id];

            var panel = InfoPanel.transform.Find("Info_Panel").gameObject;
            var itemImage = panel.transform.Find("Image").gameObject;
            var itemName = panel.transform.Find("Name").gameObject;
            var itemInfo = panel.transform.Find("Info").gameObject;
            var itemInfoType = panel.transform.Find("Info_Type").gameObject;
            var itemPrice = panel.transform.Find("Price").gameObject;

            // The sprite is chosen by the index id, matching the button's image.
            itemImage.GetComponent<Image>().sprite = ItemAtlas.GetSprite(AtlasPrefix() + id);
            itemName.GetComponent<Text>().text = item.Name;
            itemInfo.GetComponent<Text>().text = "";
            itemInfoType.GetComponent<Text>().text =
                "Крючо́к рыболовный — один из главных составляющих элементов рыболовного комплекта. Служит для насаживания приманки с последующим зацеплением и удержанием рыбы при её подсекании и вываживании. ";
            string price;
            if (_isPremium)
                price = "Цена : " + item.Price + " $ ";
            else
                price = "Цена : " + item.Price + " руб. ";
            itemPrice.GetComponent<Text>().text = price;

            InfoPanel.SetActive(true);

            // Reordering to last sibling brings the panel to the front of its parent's children.
            panel.transform.SetAsLastSibling();
        }

        public void CreateButtonItem(int id)
        {
            var item = _hookBase.Hook[id];

            var button = Instantiate(PrefabItem);
            // After SetParent, which keeps the world transform, the scale is set back to 1.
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
            string price2;
            if (_isPremium)
                price2 = "Цена : " + item.Price + " $ ";
            else
                price2 = "Цена : " + item.Price + " руб. ";
            price.GetComponent<Text>().text = price2;

            // The closure holds this button's id; a click selects that hook, shows it and plays
            // the click sound.
            button.GetComponent<Button>().onClick.AddListener(() =>
            {
                SetInfoItem(id);
                _idItem = id;
                AudioSource.GetComponent<AudioUi>().PlayClickVoice();
            });
        }

        /// <summary>
        /// Result codes: 1 inventory full, 3 not enough gold, 2 not enough rubles, 5 bought. A
        /// premium hook is checked and paid in gold, any other in rubles.
        /// </summary>
        public int BuyItem()
        {
            // Money and hook slots are reloaded before each purchase check.
            _economy.Load();
            _prefHook.Load();
            var item = _hookBase.Hook[_idItem];

            // The slot check comes before the fund checks, so a full list reports code 1 even with
            // too little money.
            EmptySpaceCheck();
            if (_emptySpace) return (int) KeyMessage.EmptySpace;
            if (_hookBase.Hook[_idItem].IsPremium && _economy.GoldCoin < item.Price) return (int) KeyMessage.NotForTheGoldCoin;
            if (!_hookBase.Hook[_idItem].IsPremium && _economy.Rubles < item.Price) return (int) KeyMessage.NotForTheMoney;

            // The hook is stored and saved first, then the price is taken in the hook's currency.
            // For example, a premium hook priced 5 with 12 gold leaves 7.
            CycleBuyHook(_idItem);
            if (item.IsPremium)
                _economy.AddGoldCoin(-1 * item.Price);
            else
                _economy.AddRubles(-1 * item.Price);
            return (int) KeyMessage.Action;
        }

        /// <summary>
        /// A slot is free when its Id is 0. The scan covers the base's length and does not stop at
        /// the first free slot.
        /// </summary>
        private void EmptySpaceCheck()
        {
            _emptySpace = true;
            for (var i = 0; i < _hookBase.Hook.Length; i++)
            {
                if (_prefHook.Hook[i].Id != 0) continue;
                _emptySpace = false;
            }
        }

        private void CycleBuyHook(int id)
        {
            // Looks for the first slot with Id 0; with none, the loop ends and nothing is stored.
            var size = _hookBase.Hook.Length;
            var iCheck = 0;
            for (var i = 0; i < size; i++)
            {
                if (iCheck == size) break;
                if (_prefHook.Hook[i].Id == 0)
                {
                    // The slot stores the catalogue index id, the same index the sprite names use.
                    _prefHook.Hook[i] = new Struct.Hook(id);
                    _prefHook.Save();
                    break;
                }

                iCheck++;
            }
        }

        public void StopLoadButton()
        {
            // Stops building hook buttons; existing ones remain.
            StopAllCoroutines();
        }
    }
}
