using UnityEngine;

namespace Struct
{
    /// <summary>
    /// A hook of the player's inventory; Id 0 marks a free slot.
    /// </summary>
    [System.Serializable]
    public struct Hook
    {
        [SerializeField] private int _id;

        public Hook(int id)
        {
            _id = id;
        }

        public int Id { get => _id; set => _id = value; }
    }
}
