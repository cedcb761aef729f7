/*
 * Lists fishing lines for sale and stores a bought line in the first free slot of the player's
 * saved line list. CheackItem loads the line base, stores the premium mode and starts the
 * coroutine that creates buttons. Clicking a button shows the line's details, including its
 * strength, and stores its index in _idItem. BuyItem reloads money and slots and refuses when no
 * slot has Id 0 or funds are short. Otherwise it writes the line through CycleBuyFishingLine and
 * charges gold or rubles by the line's IsPremium flag.
 */
using System.Collections;
using InfoBase.Items.FishingLine;
using Sound;
using UI.MessageUI;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

namespace MainMenu.Shop
{
    public class ShowcaseFishingLine : MonoBehaviour, IShowcaseItem
    {
        /// <summary>
        /// Cloned per line; CreateButtonItem expects Image, Name, Info and Price children plus a
        /// Button.
        /// </summary>
        public GameObject PrefabItem;
        public GameObject AudioSource;

        public GameObject ContentItems;
        public GameObject InfoPanel;
        public SpriteAtlas ItemAtlas;

        private readonly Economy _economy = new Economy();
        private readonly FishingLineBase _fishingLineBase = new FishingLineBase();
        private readonly PlefsFishingItem.PrefFishingLine _prefFishingLine = new PlefsFishingItem.PrefFishingLine();
        /// <summary>
        /// Set by EmptySpaceCheck to true when no saved slot is free; BuyItem reads it right after
        /// that call.
        /// </summary>
        private bool _emptySpace;

        /// <summary>
        /// Index of the last clicked line, starting at 0; BuyItem buys this entry.
        /// </summary>
        private int _idItem;
        private bool _isPremium;

        /// <summary>
        /// Sprite names join this prefix with the line's Id field, so a line with Id 3 uses "fl_3".
        /// </summary>
        public string AtlasPrefix()
        {
            return "fl_";
        }

        public void CheackItem(bool isPremium)
        {
            // The base must be filled before the coroutine indexes FishingLine.
            _fishingLineBase.LoadBase();
            _isPremium = isPremium;
            StartCoroutine(CreateButtomItems(isPremium));
        }

        public IEnumerator CreateButtomItems(bool isPremium)
        {
            // Entry 0 is never listed. Only lines matching the showcase's premium mode get a
            // button, each followed by a 0.01 s pause.
            for (var i = 1; i < _fishingLineBase.FishingLine.Length; i++)
            {
                if (_fishingLineBase.FishingLine[i].IsPremium != isPremium) continue;
                CreateButtonItem(i);
                yield return new WaitForSeconds(0.01f);
            }
        }

        public void SetInfoItem(int id)
        {
            var item = _fishingLineBase.FishingLine[id];

            var panel = InfoPanel.transform.Find("Info_Panel").gameObject;
            var itemImage = panel.transform.Find("Image").gameObject;
            var itemName = panel.transform.Find("Name").gameObject;
            var itemInfo = panel.transform.Find("Info").gameObject;
            var itemInfoType = panel.transform.Find("Info_Type").gameObject;
            var itemPrice = panel.transform.Find("Price").gameObject;

            // The sprite is chosen by item.Id rather than by the array index id.
            itemImage.GetComponent<Image>().sprite = ItemAtlas.GetSprite(AtlasPrefix() + item.Id);
            itemName.GetComponent<Text>().text = item.Name;
            // Strength is shown in grams and again divided by 1000 for kilograms, so MaxMass 3000
            // reads "3000 (3)".
            itemInfo.GetComponent<Text>().text = "Выдерживает  - " + item.MaxMass + " (" + item.MaxMass / 1000 + ") " +
                                                 "грамм (кг.)";
            itemInfoType.GetComponent<Text>().text =
                "Ле́ска — любой шнур (нить), предназначенный для ловли рыбы. Служит основой для рыболовных снастей, соединяя все части оснастки в единую снасть. Позволяет забрасывать в водоём снасть с приманкой, подсекать и вываживать рыбу.";
            string price;
            if (_isPremium)
                price = "Цена : " + item.Price + " $ ";
            else
                price = "Цена : " + item.Price + " руб. ";
            itemPrice.GetComponent<Text>().text = price;

            InfoPanel.SetActive(true);

            // Bringing the panel to last sibling makes it render over the rest of its parent's
            // children.
            panel.transform.SetAsLastSibling();
        }

        public void CreateButtonItem(int id)
        {
            var item = _fishingLineBase.FishingLine[id];

            var button = Instantiate(PrefabItem);
            // SetParent keeps world scale by default, hence the explicit local scale of 1
            // afterwards.
            button.transform.SetParent(ContentItems.transform);
            button.transform.localScale = new Vector3(1, 1, 1);
            button.transform.localPosition = new Vector3(1, 1, 1);

            var itemImage = button.transform.Find("Image").gameObject;
            var itemName = button.transform.Find("Name").gameObject;
            var itemInfo = button.transform.Find("Info").gameObject;
            var price = button.transform.Find("Price").gameObject;

            itemImage.GetComponent<Image>().sprite = ItemAtlas.GetSprite(AtlasPrefix() + item.Id);
            itemName.GetComponent<Text>().text = item.Name;
            // The button shows only kilograms: MaxMass 5000 gives "Выдерживает - 5 кг.".
            itemInfo.GetComponent<Text>().text = "Выдерживает - " + item.MaxMass / 1000 + " кг.";
            string price2;
            if (_isPremium)
                price2 = "Цена : " + item.Price + " $ ";
            else
                price2 = "Цена : " + item.Price + " руб. ";
            price.GetComponent<Text>().text = price2;
            // The captured id ties the click to this line; the click shows the details, selects
            // the line for BuyItem and plays the click sound.
            button.GetComponent<Button>().onClick.AddListener(() =>
            {
                SetInfoItem(id);
                _idItem = id;
                AudioSource.GetComponent<AudioUi>().PlayClickVoice();
            });
        }

        public int BuyItem()
        {
            // Money and saved slots are reloaded so that the checks below see current values.
            _economy.Load();
            _prefFishingLine.Load();
            var item = _fishingLineBase.FishingLine[_idItem];

            // The free-slot check runs first, so a full list returns EmptySpace (1) even when
            // money is also short.
            EmptySpaceCheck();
            if (_emptySpace) return (int) KeyMessage.EmptySpace;
            // Gold is checked for premium lines and rubles for others; nothing is changed when
            // either check fails.
            if (_fishingLineBase.FishingLine[_idItem].IsPremium && _economy.GoldCoin < item.Price) return (int) KeyMessage.NotForTheGoldCoin;
            if (!_fishingLineBase.FishingLine[_idItem].IsPremium && _economy.Rubles < item.Price) return (int) KeyMessage.NotForTheMoney;

            // The line is written and saved into its slot before the price is deducted.
            CycleBuyFishingLine(_idItem);

            if (item.IsPremium)
                _economy.AddGoldCoin(-1 * item.Price);
            else
                _economy.AddRubles(-1 * item.Price);
            return (int) KeyMessage.Action;
        }

        /// <summary>
        /// A saved slot counts as free when its Id is 0. The loop keeps scanning after finding one,
        /// which does not change the result.
        /// </summary>
        private void EmptySpaceCheck()
        {
            // Starts as full and is cleared by any free slot seen, so a list with no Id-0 entry
            // leaves it true.
            _emptySpace = true;
            for (var i = 0; i < _fishingLineBase.FishingLine.Length; i++)
            {
                if (_prefFishingLine.FishingLine[i].Id != 0) continue;
                _emptySpace = false;
            }
        }

        /// <summary>
        /// Writes the purchase into the first slot with Id 0 and saves at once; if none is found
        /// nothing is stored. iCheck equals i in every pass, so its break never fires before the
        /// loop ends.
        /// </summary>
        private void CycleBuyFishingLine(int id)
        {
            var size = _fishingLineBase.FishingLine.Length;
            var iCheck = 0;
            for (var i = 0; i < size; i++)
            {
                if (iCheck == size) break;
                if (_prefFishingLine.FishingLine[i].Id == 0)
                {
                    // The stored struct receives the catalogue index, the line's Id and its Lenght
                    // taken from the base.
                    _prefFishingLine.FishingLine[i] =
                        new Struct.FishingLine(id, _fishingLineBase.FishingLine[id].Id,
                            _fishingLineBase.FishingLine[id].Lenght);
                    _prefFishingLine.Save();
                    break;
                }

                iCheck++;
            }
        }

        public void StopLoadButton()
        {
            // Stops adding buttons; the ones already made stay in ContentItems.
            StopAllCoroutines();
        }
    }
}
