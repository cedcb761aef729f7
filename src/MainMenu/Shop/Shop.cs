/*
 * Shop window that hosts one showcase component per item category on the same GameObject. Each
 * Show method stops loading on the showcases, clears the Content children, asks its own showcase
 * to list items for the regular or premium shop, and records which category is shown. BuyItem
 * forwards the purchase to that showcase and turns its result code into a sound and, on failure,
 * an error panel. While enabled, a coroutine refreshes the balance label once a second.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Sound;
using UI.MessageUI;

namespace MainMenu.Shop
{
    public class Shop : MonoBehaviour
    {
        /// <summary>
        /// AudioSource must carry an AudioUi component. OpenErrorPanel replaces ErrorPanel with the
        /// child named Error_Panel each time, so the Inspector value is not what gets shown.
        /// </summary>
        public GameObject AudioSource, Content, ErrorPanel;
        public bool IsPremiumShop;
        private GameObject _balance;
        
        /// <summary>
        /// Holds the ShowcaseId of the last Show call. OnEnable calls ShowRod, so it starts as the
        /// rod value.
        /// </summary>
        private int _idShowcase;

        private readonly Economy _economy = new Economy();

        private void OnEnable()
        {
            // Needs a child named InfoBalance, otherwise Find returns null and OnEnable throws.
            _balance = gameObject.transform
                .Find("InfoBalance").gameObject;

            ShowRod();
            StartCoroutine(SetInfoBalance());
        }

        public void ShowRod()
        {
            StopLoadAllItemsOnShowcase();
            // StartCoroutine runs ClearObjPanel to its yield break at once, but Destroy takes
            // effect at the end of the frame. The old entries therefore still sit under Content
            // while CheackItem adds the new ones.
            StartCoroutine(ClearObjPanel(Content));
            // ShowRod sets TypeRod 2 and ShowSpin sets 1 on the same ShowcaseRod, so both buttons
            // share one showcase and one ShowcaseId.
            gameObject.GetComponent<ShowcaseRod>().TypeRod = 2;
            gameObject.GetComponent<ShowcaseRod>().CheackItem(IsPremiumShop);
            _idShowcase = (int) ShowcaseId.Rod;
        }

        public void ShowSpin()
        {
            StopLoadAllItemsOnShowcase();
            StartCoroutine(ClearObjPanel(Content));
            gameObject.GetComponent<ShowcaseRod>().TypeRod = 1;
            gameObject.GetComponent<ShowcaseRod>().CheackItem(IsPremiumShop);
            _idShowcase = (int) ShowcaseId.Rod;
        }

        public void ShowKot()
        {
            StopLoadAllItemsOnShowcase();
            StartCoroutine(ClearObjPanel(Content));
            gameObject.GetComponent<ShowcaseKot>().CheackItem(IsPremiumShop);
            _idShowcase = (int) ShowcaseId.Reel;
        }

        public void ShowFishingLine()
        {
            StopLoadAllItemsOnShowcase();
            StartCoroutine(ClearObjPanel(Content));
            gameObject.GetComponent<ShowcaseFishingLine>().CheackItem(IsPremiumShop);
            _idShowcase = (int) ShowcaseId.FishingLine;
        }

        public void ShowHook()
        {
            StopLoadAllItemsOnShowcase();
            StartCoroutine(ClearObjPanel(Content));
            gameObject.GetComponent<ShowcaseHook>().CheackItem(IsPremiumShop);
            _idShowcase = (int) ShowcaseId.Hook;
        }

        public void ShowLure()
        {
            StopLoadAllItemsOnShowcase();
            StartCoroutine(ClearObjPanel(Content));
            gameObject.GetComponent<ShowcaseLure>().CheackItem(IsPremiumShop);
            _idShowcase = (int) ShowcaseId.Lure;
        }

        public void ShowBait()
        {
            StopLoadAllItemsOnShowcase();
            StartCoroutine(ClearObjPanel(Content));
            gameObject.GetComponent<ShowcaseBait>().CheackItem(IsPremiumShop);
            _idShowcase = (int) ShowcaseId.Bait;
        }

        public void ShowBasicItem()
        {
            StopLoadAllItemsOnShowcase();
            StartCoroutine(ClearObjPanel(Content));
            gameObject.GetComponent<ShowcaseBasikItem>().CheackItem(IsPremiumShop);
            _idShowcase = (int) ShowcaseId.BasicItem;
        }

        public void ShowFood()
        {
            StopLoadAllItemsOnShowcase();
            StartCoroutine(ClearObjPanel(Content));
            gameObject.GetComponent<ShowcaseFood>().CheackItem(IsPremiumShop);
            _idShowcase = (int) ShowcaseId.Food;
        }


        /// <summary>
        /// Casting Rubles to int drops the fraction, so 1234.99 shows as 1234 руб.
        /// </summary>
        private IEnumerator SetInfoBalance()
        {
            while (true)
            {
                _economy.Load();
                _balance.GetComponent<Text>().text = "Баланс: " + (int) _economy.Rubles + " руб " + _economy.GoldCoin +
                                                    " $";
                yield return new WaitForSeconds(1f);
            }
        }

        /// <summary>
        /// Every listed showcase component must be on this GameObject: GetComponent returns null
        /// for a missing one, and the call on it throws.
        /// </summary>
        private void StopLoadAllItemsOnShowcase()
        {
            gameObject.GetComponent<ShowcaseRod>().StopLoadButton();
            gameObject.GetComponent<ShowcaseKot>().StopLoadButton();
            gameObject.GetComponent<ShowcaseFishingLine>().StopLoadButton();
            gameObject.GetComponent<ShowcaseHook>().StopLoadButton();
            gameObject.GetComponent<ShowcaseLure>().StopLoadButton();
            gameObject.GetComponent<ShowcaseBait>().StopLoadButton();
            gameObject.GetComponent<ShowcaseBasikItem>().StopLoadButton();
        }

        public void BuyItem()
        {
            // Each case is the ShowcaseId stored by a Show method.
            switch (_idShowcase)
            {
                case (int) ShowcaseId.Rod : CheckConsequencesPurchase(gameObject.GetComponent<ShowcaseRod>().BuyItem());
                    break;
                case (int) ShowcaseId.Reel : CheckConsequencesPurchase(gameObject.GetComponent<ShowcaseKot>().BuyItem());
                    break;
                case (int) ShowcaseId.FishingLine : CheckConsequencesPurchase(gameObject.GetComponent<ShowcaseFishingLine>().BuyItem());
                    break;
                case (int) ShowcaseId.Hook : CheckConsequencesPurchase(gameObject.GetComponent<ShowcaseHook>().BuyItem());
                    break;
                case (int) ShowcaseId.Lure : CheckConsequencesPurchase(gameObject.GetComponent<ShowcaseLure>().BuyItem());
                    break;
                case (int) ShowcaseId.Bait : CheckConsequencesPurchase(gameObject.GetComponent<ShowcaseBait>().BuyItem());
                    break;
                case (int) ShowcaseId.BasicItem : CheckConsequencesPurchase(gameObject.GetComponent<ShowcaseBasikItem>().BuyItem());
                    break;
                case (int) ShowcaseId.Food : CheckConsequencesPurchase(gameObject.GetComponent<ShowcaseFood>().BuyItem());
                    break;
            }
        }

        /// <summary>
        /// Maps the result codes from a showcase's BuyItem. Not enough space, not enough rubles and
        /// not enough coins each play the error click and open the panel with a message; a
        /// completed purchase plays the buy voice. Any other code does nothing.
        /// </summary>
        private void CheckConsequencesPurchase(int idAction)
        {
            switch (idAction)
            {
                case (int) KeyMessage.EmptySpace :
                    AudioSource.GetComponent<AudioUi>().PlayClick_Error();
                    OpenErrorPanel("У вас не хватает места , осободите и повторите попытку");
                    break;
                case (int) KeyMessage.NotForTheMoney :
                    AudioSource.GetComponent<AudioUi>().PlayClick_Error();
                    OpenErrorPanel(
                        "На балансе недостаточно средств (рублей)\nТы можешь заработать их выполнив квест, задание из банка или обменяв доллары.");
                    break;
                case (int) KeyMessage.NotForTheGoldCoin :
                    AudioSource.GetComponent<AudioUi>().PlayClick_Error();
                    OpenErrorPanel(
                        "На балансе недостаточно $ \nТы можешь заработать их выполнив квест, задание из банка или получить другим путем.");
                    break;
                case (int) KeyMessage.Action :  
                    AudioSource.GetComponent<AudioUi>().PlayBuyItemVoice();
                    break;
            }
        }

        private void OpenErrorPanel(string error)
        {
            // Looked up by child name on every call; Error_Panel must contain a child ErrorText
            // with a Text component.
            ErrorPanel = gameObject.transform.Find("Error_Panel").gameObject;
            var textWindow = ErrorPanel.transform.Find("ErrorText").gameObject;
            textWindow.GetComponent<Text>().text = error;
            ErrorPanel.SetActive(true);
        }

        private static IEnumerator ClearObjPanel(GameObject parent)
        {
            // The count is taken once, and Destroy only marks children for removal at the end of
            // the frame, so every index stays valid through the loop.
            var childs = parent.transform.childCount;
            for (var i = 0; i < childs; i++)
            {
                Destroy(parent.transform.GetChild(i).gameObject);
            }

            yield break;
        }
    }
}
