using System.Collections;
using UnityEngine;

namespace FishingCase
{
    /// <summary>
    /// A panel of the tackle case that lists one kind of item and fits it on the active rod.
    /// </summary>
    public interface IPanelItem
    {
        void StartInitializeItem();
        IEnumerator InitializeItem();
        void SetItemOnRod();
        void CreateButtonItem(int id, bool isHook);
        void SetInfoItem(int id, bool isHook);
        void SetActivRod(int value);
        IEnumerator ClearObjPanel(GameObject parent);
        void RemoveItem();
        void CleanItem();
        void SetError(string text);
    }
}
