using System.Collections;

namespace MainMenu.Shop
{
    /// <summary>
    /// A showcase of the shop: lists its items, shows one and buys it.
    /// </summary>
    public interface IShowcaseItem
    {
        string AtlasPrefix();
        void CheackItem(bool isPremium);
        IEnumerator CreateButtomItems(bool isPremium);
        void SetInfoItem(int id);
        void CreateButtonItem(int id);
        int BuyItem();
        void StopLoadButton();
    }
}
