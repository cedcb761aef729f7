/*
 * Lists rods of one chosen type as shop cards, shows a detail panel with load limit and type text,
 * and buys the selected rod into the saved rod inventory. TypeRod must be set before CheackItem,
 * since the card coroutine only creates cards for rods of that type whose IsPremium matches the
 * tab. A card click fills the panel and stores the rod index in _idItem for BuyItem. BuyItem
 * reloads wallet and inventory, needs a slot with Id 0 and enough gold coins or rubles, stores a
 * copy of the rod's data in the slot, then deducts the price.
 */
using System.Collections;
using InfoBase.Items.Rod;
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
    public class ShowcaseRod : MonoBehaviour,IShowcaseItem
    {
        public GameObject PrefabItem;
        public GameObject AudioSource;
        public GameObject ContentItems;
        public GameObject InfoPanel;
        public SpriteAtlas ItemAtlas;

        /// <summary>
        /// Index into _rodBase.Rod of the last clicked card; 0 until a card is clicked.
        /// </summary>
        private int _idItem;
        /// <summary>
        /// Set by EmptySpaceCheck: true when no slot has Id 0.
        /// </summary>
        private bool _emptySpace;
        /// <summary>
        /// Tab flag used only for the currency label; the purchase follows the rod's own IsPremium.
        /// </summary>
        private bool _isPremium;
        /// <summary>
        /// Rod type filter for the list; it defaults to 0 until TypeRod is set.
        /// </summary>
        private int _typeRod;
        
        private readonly RodBase _rodBase = new RodBase();
        private readonly Economy _economy = new Economy();
        
        private readonly PrefRod _prefRod = new PrefRod();
        
        /// <summary>
        /// Write-only; it affects only lists built after it is set.
        /// </summary>
        public int TypeRod
        {
            set => _typeRod = value;
        }

        /// <summary>
        /// Sprite names are this prefix plus the rod index, e.g. "rod_7".
        /// </summary>
        public string AtlasPrefix() => "rod_";

        public void CheackItem(bool isPremium)
        {
            _rodBase.LoadBase();
            _isPremium = isPremium;
            StartCoroutine(CreateButtomItems(_isPremium));
        }
        
        public IEnumerator CreateButtomItems(bool isPremium)
        {
            // Entry 0 of the base is never listed.
            for (var i = 1; i < _rodBase.Rod.Length; i++)
            {
                // Both the type and the premium flag must match for a card to be created.
                if (_rodBase.Rod[i].Type == _typeRod && _rodBase.Rod[i].IsPremium == isPremium) CreateButtonItem(i);

                // Unlike the other showcases, the wait happens on every index, so filtered-out
                // rods still take 0.01 s each.
                yield return new WaitForSeconds(0.01f);
            }
        }

        public void SetInfoItem(int id)
        {
            var newItem = _rodBase.Rod[id];

            var newPanel = InfoPanel.transform.Find("InfoRod_Panel").gameObject;
            var imageGameObject = newPanel.transform.Find("Image").gameObject;
            var nameGameObject = newPanel.transform.Find("Name").gameObject;
            var infoGameObject = newPanel.transform.Find("Info").gameObject;
            var typeGameObject = newPanel.transform.Find("Info_Type").gameObject;
            var sprite = ItemAtlas.GetSprite(AtlasPrefix() + id);
            var priceGameObject = newPanel.transform.Find("Price").gameObject;

            imageGameObject.GetComponent<Image>().sprite = sprite;
            nameGameObject.GetComponent<Text>().text = newItem.Name;

            // MaxMass is shown in grams and again divided by 1000 for the kilogram figure.
            var infoText = "Выдерживает - " + newItem.MaxMass + " грамм " + "" +
                           "(" + newItem.MaxMass / 1000 + " кг.)\n";

            var typeText = string.Empty;

            // Any type other than PicType.Udochka gets the second description and type line.
            if (_rodBase.Rod[id].Type == (int) PicType.Udochka)
            {
                typeText = "Поплавочное удилище. Нельзя использовать спиннинговые насадки. Для ловли необходимы крючки.";
                infoText += "Тип: удочка.";
            }
            else
            {
                typeText = "Спиннинговое удилище. Нельзя использовать крючки и насадки биологического происхождения. Можно повесить донную снасть.";
                infoText += "Тип: спиннинг.";
            }
                
            
            typeGameObject.GetComponent<Text>().text = typeText;
            infoGameObject.GetComponent<Text>().text = infoText;
            // "$" on the premium tab, "руб." otherwise.
            priceGameObject.GetComponent<Text>().text = _isPremium ? "Цена : " + newItem.Price + " $ " : "Цена : " + newItem.Price + " руб. ";

            InfoPanel.SetActive(true);
            // Moving the panel last among its siblings makes it render on top.
            newPanel.transform.SetAsLastSibling();
        }

        public void CreateButtonItem(int id)
        {
            var newItem = _rodBase.Rod[id];

            var newButton = Instantiate(PrefabItem);
            // SetParent keeps the world transform by default, so scale and position are reset
            // after it.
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
            infoGameObject.GetComponent<Text>().text = "Выдерживает: " + newItem.MaxMass / 1000 + " кг.";
            priceGameObject.GetComponent<Text>().text =_isPremium ? "Цена : " + newItem.Price + " $ " : "Цена : " + newItem.Price + " руб. ";
            
            // The captured id ties each button to its rod and makes that rod the one BuyItem acts
            // on.
            newButton.GetComponent<Button>().onClick.AddListener(() =>
            {
                SetInfoItem(id);
                _idItem = id;
                AudioSource.GetComponent<AudioUi>().PlayClickVoice();
            });
        }
        
        public int BuyItem()
        {
            // Reloaded so balances and slots reflect what is currently saved.
            _economy.Load();
            _prefRod.Load();
            var item = _rodBase.Rod[_idItem];
            
            EmptySpaceCheck();

            // A full inventory is reported before checking money.
            if (_emptySpace) return (int) KeyMessage.EmptySpace;
            // Checks and charge both follow the rod's IsPremium.
            if (_rodBase.Rod[_idItem].IsPremium && _economy.GoldCoin < item.Price) return (int) KeyMessage.NotForTheGoldCoin;
            if (!_rodBase.Rod[_idItem].IsPremium && _economy.Rubles < item.Price) return (int) KeyMessage.NotForTheMoney;
            // The rod is written to the inventory first; then, e.g., a premium rod priced 20 calls
            // AddGoldCoin(-20).
            CycleBuyRod(_idItem);
            if (item.IsPremium) _economy.AddGoldCoin(-1 * item.Price);
            else _economy.AddRubles(-1 * item.Price);

            return (int) KeyMessage.Action;
        }

        private void EmptySpaceCheck()
        {
            _emptySpace = true;
            // Scans all slots; any slot with Id 0 clears the flag.
            foreach (var t in _prefRod.Rod)
            {
                if (t.Id != 0) continue;
                _emptySpace = false;
            }
        }

        private void CycleBuyRod(int id)
        {
            var rodLenth = _prefRod.Rod.Length;
            var item = _rodBase.Rod[id];

            // The first slot with Id 0 gets the rod's index, type, name, MaxMass and Hp with the
            // remaining fields zeroed, and is saved at once; with no free slot nothing is written.
            for (var i = 0; i < rodLenth; i++)
            {
                if (_prefRod.Rod[i].Id != 0) continue;
                _prefRod.Rod[i] = new Struct.Rod(id, item.Type, item.Name, item.MaxMass, item.Hp, 0, 0f, 0, 0, 0, 0, 0);
                _prefRod.Save();
                break;
            }
        }
        
        /// <summary>
        /// Stops adding cards; those already shown stay.
        /// </summary>
        public void StopLoadButton() => StopAllCoroutines();
    }
}
