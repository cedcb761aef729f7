namespace Struct
{
    /// <summary>
    /// A species of the fish table: price per unit of mass, mass {min, normal, max}, depth {min,
    /// max}, accepted bait ids, its pull and bite time, and the lure ids (rod codes) it takes, or
    /// null when no lure catches it. new FishStruct() is an empty entry.
    /// </summary>
    public struct FishStruct
    {
        private readonly int _id;
        private readonly int _typeId;
        private readonly string _name;
        private readonly int _price;
        private readonly int[] _mass;
        private readonly int[] _depth;
        private readonly int[] _bait;
        private readonly int _amountResistance;
        private readonly int _secondsBiting;
        private readonly int[] _spoon;

        public FishStruct(int id, int typeId, string name, int price, int[] mass, int[] depth, int[] bait,
            int amountResistance, int secondsBiting) : this(id, typeId, name, price, mass, depth, bait,
            amountResistance, secondsBiting, null)
        {
        }

        public FishStruct(int id, int typeId, string name, int price, int[] mass, int[] depth, int[] bait,
            int amountResistance, int secondsBiting, int[] spoon)
        {
            _id = id;
            _typeId = typeId;
            _name = name;
            _price = price;
            _mass = mass;
            _depth = depth;
            _bait = bait;
            _amountResistance = amountResistance;
            _secondsBiting = secondsBiting;
            _spoon = spoon;
        }

        public int Id => _id;
        public string Name => _name;
        public int Price => _price;
        public int[] Mass => _mass;
        public int[] Depth => _depth;
        public int[] Bait => _bait;
        public int AmountResistance => _amountResistance;
        public int SecondsBiting => _secondsBiting;
        public int[] Spoon => _spoon;
    }
}
