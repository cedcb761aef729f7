namespace Struct
{
    /// <summary>
    /// The fish on the hook: Type is true when its mass is past the counting (normal) mass;
    /// new CaughtFish() is no fish.
    /// </summary>
    public struct CaughtFish
    {
        private readonly int _id;
        private readonly bool _type;
        private readonly string _name;
        private readonly int _price;
        private readonly float _mass;
        private readonly int _estimatedMass;
        private readonly int _amountResistance;

        public CaughtFish(int id, bool type, string name, int price, float mass, int estimatedMass,
            int amountResistance)
        {
            _id = id;
            _type = type;
            _name = name;
            _price = price;
            _mass = mass;
            _estimatedMass = estimatedMass;
            _amountResistance = amountResistance;
        }

        public int Id => _id;
        public bool Type => _type;
        public string Name => _name;
        public float Mass => _mass;
        public int EstimatedMass => _estimatedMass;
        public int AmountResistance => _amountResistance;
    }
}
