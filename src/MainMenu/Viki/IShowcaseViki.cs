using System.Collections;

namespace MainMenu.Viki
{
    /// <summary>
    /// A showcase of the fish guide: lists its entries and shows one.
    /// </summary>
    public interface IShowcaseViki
    {
        void CheackItem();
        IEnumerator CreateButtomItems();
        void SetInfoItem(int id);
        void CreateButtonItem(int id);
        void StopLoadButton();
    }
}
