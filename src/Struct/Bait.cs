using UnityEngine;

namespace Struct
{
    /// <summary>
    /// A bait of the player's inventory and how many of it are left.
    /// </summary>
    [System.Serializable]
    public struct Bait
    {
        [SerializeField] private int _id;
        [SerializeField] private int _countBait;

        public Bait(int id, int countBait)
        {
            _id = id;
            _countBait = countBait;
        }

        public int Id { get => _id; set => _id = value; }
        public int CountBait { get => _countBait; set => _countBait = value; }
    }
}
