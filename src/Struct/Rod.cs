/*
 * Holds one rod of the inventory as a value type: twelve private serialized fields, each behind a
 * plain get/set property, filled all at once by the full constructor or zeroed by Rod(int id),
 * which chains to it. Because Rod is a struct, a Rod held in a local variable is a copy, so
 * setting its properties changes the stored rod only once that copy is written back.
 */
using UnityEngine;

namespace Struct
{
    /// <summary>
    /// A rod of the player's inventory with the reel, line, hook (or lure + 1000) and bait fitted
    /// on it. The private fields carry SerializeField so that JsonUtility can store them.
    /// </summary>
    [System.Serializable]
    public struct Rod
    {
        [SerializeField] private int _id;
        [SerializeField] private int _type;
        [SerializeField] private string _name;
        [SerializeField] private int _maxMass;
        [SerializeField] private float _rodHp;
        [SerializeField] private int _kot;
        [SerializeField] private float _kotHp;
        [SerializeField] private int _fishingLine;
        [SerializeField] private int _fishingLineType;
        [SerializeField] private int _fishingLineMeters;
        [SerializeField] private int _hook;
        [SerializeField] private int _bait;

        public Rod(int id, int type, string name, int maxMass, float rodHp, int kot, float kotHp, int fishingLine,
            int fishingLineType, int fishingLineMeters, int hook, int bait)
        {
            _id = id;
            _type = type;
            _name = name;
            _maxMass = maxMass;
            _rodHp = rodHp;
            _kot = kot;
            _kotHp = kotHp;
            _fishingLine = fishingLine;
            _fishingLineType = fishingLineType;
            _fishingLineMeters = fishingLineMeters;
            _hook = hook;
            _bait = bait;
        }

        /// <summary>
        /// An empty rod slot: every other field is zero.
        /// </summary>
        public Rod(int id) : this(id, 0, string.Empty, 0, 0f, 0, 0f, 0, 0, 0, 0, 0)
        {
        }

        public int Id { get => _id; set => _id = value; }
        public int Type { get => _type; set => _type = value; }
        /// <summary>
        /// Rod(int id) stores an empty string here rather than null, so an empty rod slot still has
        /// a usable name.
        /// </summary>
        public string Name { get => _name; set => _name = value; }
        public int MaxMass { get => _maxMass; set => _maxMass = value; }
        public float RodHp { get => _rodHp; set => _rodHp = value; }
        public int Kot { get => _kot; set => _kot = value; }
        /// <summary>
        /// The fitted reel's HP is kept on the rod beside the reel's Id in Kot, not inside a Kot
        /// value, so moving a reel between rod and inventory means carrying both numbers.
        /// </summary>
        public float KotHp { get => _kotHp; set => _kotHp = value; }
        public int FishingLine { get => _fishingLine; set => _fishingLine = value; }
        public int FishingLineType { get => _fishingLineType; set => _fishingLineType = value; }
        public int FishingLineMeters { get => _fishingLineMeters; set => _fishingLineMeters = value; }
        public int Hook { get => _hook; set => _hook = value; }
        public int Bait { get => _bait; set => _bait = value; }
    }
}
