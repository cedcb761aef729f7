using UnityEngine;

namespace Struct
{
    /// <summary>
    /// A lure of the player's inventory; Id 0 marks a free slot.
    /// </summary>
    [System.Serializable]
    public struct Lure
    {
        [SerializeField] private int _id;

        public Lure(int id)
        {
            _id = id;
        }

        public int Id { get => _id; set => _id = value; }
    }
}
