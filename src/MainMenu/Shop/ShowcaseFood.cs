/*
 * Lists food items for sale and places a bought one in the first free slot of the player's
 * PrefItems inventory. CheackItem loads the food base, fixes the showcase mode and starts the
 * coroutine that picks items by their IsBuy flag. A click shows the item's effects on the info
 * panel and stores its index in _idItem. BuyItem checks for a free slot and for money in the
 * showcase mode's currency, then writes the item and charges the price. InfoFood builds the effect
 * text from the food's Hunger, Thirst and Alcohol values.
 */
using System.Collections;
using InfoBase.Items.Food;
using Items;
using Sound;
using UI.MessageUI;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

namespace MainMenu.Shop
{
    public class ShowcaseFood : MonoBehaviour, IShowcaseItem
    {
        public GameObject PrefabItem;
        public GameObject AudioSource;

        public GameObject ContentItems;
        public GameObject InfoPanel;
        public SpriteAtlas ItemAtlas;

        private readonly Economy _economy = new Economy();
        private readonly FoodBase _foodBase = new FoodBase();
        private readonly PrefItems _prefItems = new PrefItems();
        /// <summary>
        /// Result of the last EmptySpaceCheck: true when no inventory slot has Id 0.
        /// </summary>
        private bool _emptySpace;

        /// <summary>
        /// Index of the last clicked food, starting at 0; BuyItem and CycleBuyItem use it.
        /// </summary>
        private int _idItem;
        private bool _isPremium;

        public string AtlasPrefix()
        {
            return null;
        }

        public void CheackItem(bool isPremium)
        {
            // Loads through LoadItems; this must finish before the coroutine reads _foodBase.Food.
            _foodBase.LoadItems();
            _isPremium = isPremium;
            StartCoroutine(CreateButtomItems(isPremium));
        }

        public IEnumerator CreateButtomItems(bool isPremium)
        {
            // Food is filtered by IsBuy instead of IsPremium. The regular view (isPremium false)
            // lists entries with IsBuy true, and the premium view lists those with IsBuy false.
            for (var i = 1; i < _foodBase.Food.Length; i++)
            {
                if (_foodBase.Food[i].IsBuy == !isPremium)
                    CreateButtonItem(i);

                // Unlike the other showcases, the 0.01 s wait runs for every index, including
                // skipped ones, so hidden entries still add listing time.
                yield return new WaitForSeconds(0.01f);
            }
        }

        public void SetInfoItem(int id)
        {
            var item = _foodBase.Food[id];

            var panel = InfoPanel.transform.Find("Info_Panel").gameObject;
            var itemImage = panel.transform.Find("Image").gameObject;
            var itemName = panel.transform.Find("Name").gameObject;
            var itemInfo = panel.transform.Find("Info").gameObject;
            var itemInfoType = panel.transform.Find("Info_Type").gameObject;
            var itemPrice = panel.transform.Find("Price").gameObject;

            // The sprite comes from the entry's SpriteName.
            itemImage.GetComponent<Image>().sprite = ItemAtlas.GetSprite(item.SpriteName);
            itemName.GetComponent<Text>().text = item.Name;
            // The Info field gets the effect list, while the Info_Type field is left blank.
            itemInfo.GetComponent<Text>().text = InfoFood(id);
            itemInfoType.GetComponent<Text>().text = "";
            string price;
            if (_isPremium)
                price = "Цена : " + item.Price + " $ ";
            else
                price = "Цена : " + item.Price + " руб. ";
            itemPrice.GetComponent<Text>().text = price;

            InfoPanel.SetActive(true);

            // Placing the panel last among its siblings draws it on top.
            panel.transform.SetAsLastSibling();
        }

        /// <summary>
        /// Adds each stat only when it is above 0. Hunger 20, Thirst 0 and Alcohol 5 give the
        /// header, " Сытость на 20" and " Алкоголь на 5". With all three at 0, only the header line
        /// remains.
        /// </summary>
        private string InfoFood(int idFood)
        {
            var info = "Увеличивает:\n";
            var food = _foodBase.Food[idFood];
            if (food.Hunger > 0)
                info += " Сытость на " + food.Hunger + "\n";
            if (food.Thirst > 0)
                info += " Жажду на " + food.Thirst + "\n";
            // The alcohol line has no trailing newline because it is the last line appended.
            if (food.Alcohol > 0)
                info += " Алкоголь на " + food.Alcohol;
            return info;
        }

        public void CreateButtonItem(int id)
        {
            var item = _foodBase.Food[id];

            var button = Instantiate(PrefabItem);
            // The local scale is reset because SetParent preserves the world transform by default.
            button.transform.SetParent(ContentItems.transform);
            button.transform.localScale = new Vector3(1, 1, 1);
            button.transform.localPosition = new Vector3(1, 1, 1);

            var itemImage = button.transform.Find("Image").gameObject;
            var itemName = button.transform.Find("Name").gameObject;
            var itemInfo = button.transform.Find("Info").gameObject;
            var price = button.transform.Find("Price").gameObject;

            itemImage.GetComponent<Image>().sprite = ItemAtlas.GetSprite(item.SpriteName);
            itemName.GetComponent<Text>().text = item.Name;
            itemInfo.GetComponent<Text>().text = "";
            string price2;
            if (_isPremium)
                price2 = "Цена : " + item.Price + " $ ";
            else
                price2 = "Цена : " + item.Price + " руб. ";
            price.GetComponent<Text>().text = price2;
            // Each button's lambda keeps its own id, so a click selects that food for BuyItem,
            // shows its info and plays the click sound.
            button.GetComponent<Button>().onClick.AddListener(() =>
            {
                SetInfoItem(id);
                _idItem = id;
                AudioSource.GetComponent<AudioUi>().PlayClickVoice();
            });
        }

        /// <summary>
        /// Result codes: 1 inventory full, 3 not enough gold, 2 not enough rubles, 5 bought. A
        /// premium purchase is checked and paid in gold, any other in rubles.
        /// </summary>
        public int BuyItem()
        {
            // Balances and inventory are reloaded before checking.
            _economy.Load();
            _prefItems.Load();
            var item = _foodBase.Food[_idItem];

            // A full inventory returns EmptySpace before money is checked.
            EmptySpaceCheck();
            if (_emptySpace) return (int) KeyMessage.EmptySpace;
            // The currency follows _isPremium, the mode passed to CheackItem, rather than a flag
            // on the food entry.
            if (_isPremium && _economy.GoldCoin < item.Price) return (int) KeyMessage.NotForTheGoldCoin;
            if (!_isPremium && _economy.Rubles < item.Price) return (int) KeyMessage.NotForTheMoney;

            // The item is stored and saved before the price is deducted; both happen only after
            // all checks pass.
            CycleBuyItem(_idItem);

            if (_isPremium)
                _economy.AddGoldCoin(-1 * item.Price);
            else
                _economy.AddRubles(-1 * item.Price);
            return (int) KeyMessage.Action;
        }

        /// <summary>
        /// Scans the inventory's own length; a slot whose Id is 0 is free, and any one free slot
        /// clears the flag.
        /// </summary>
        private void EmptySpaceCheck()
        {
            _emptySpace = true;
            for (var i = 0; i < _prefItems.Item.Length; i++)
            {
                if (_prefItems.Item[i].Id != 0) continue;
                _emptySpace = false;
            }
        }

        /// <summary>
        /// Puts new Item(1, food.Id) into the first slot with Id 0 and saves. The stored Id is the
        /// food's Id field, not the catalogue index. iCheck rises in step with i and cannot reach
        /// size inside the loop, so its check never ends the loop early.
        /// </summary>
        private void CycleBuyItem(int id)
        {
            var size = _prefItems.Item.Length;
            var iCheck = 0;
            var food = _foodBase.Food[id];
            for (var i = 0; i < size; i++)
            {
                if (iCheck == size) break;
                if (_prefItems.Item[i].Id == 0)
                {
                    _prefItems.Item[i] = new Item(1, food.Id);
                    _prefItems.Save();
                    break;
                }

                iCheck++;
            }
        }

        public void StopLoadButton()
        {
            // Stops the coroutine; buttons already built stay listed.
            StopAllCoroutines();
        }
    }
}
