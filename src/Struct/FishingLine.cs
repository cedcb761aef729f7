using UnityEngine;

namespace Struct
{
    /// <summary>
    /// A spool of line of the player's inventory; Id 0 marks a free slot.
    /// </summary>
    [System.Serializable]
    public struct FishingLine
    {
        [SerializeField] private int _id;
        [SerializeField] private int _type;
        [SerializeField] private int _fishingLineMeters;

        public FishingLine(int id, int type, int fishingLineMeters)
        {
            _id = id;
            _type = type;
            _fishingLineMeters = fishingLineMeters;
        }

        public int Id { get => _id; set => _id = value; }
        public int Type { get => _type; set => _type = value; }
        public int FishingLineMeters { get => _fishingLineMeters; set => _fishingLineMeters = value; }
    }
}
