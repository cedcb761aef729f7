/*
 * Immutable description of one fishing line: Id, Price, length, premium flag, Name and MaxMass,
 * all fixed by the constructor. The length is exposed through the property named Lenght, so code
 * reading it must use that name.
 */
namespace InfoBase.Items.FishingLine
{
    public struct FishingLine
    {
        private readonly int _id;

        private readonly int _price;

        private readonly int _length;

        private readonly bool _isPremium;

        private readonly string _name;

        private readonly int _maxMass;

        public FishingLine(int id, int price, int length, bool isPremium, string name, int maxMass)
        {
            _id = id;
            _price = price;
            _length = length;
            _isPremium = isPremium;
            _name = name;
            _maxMass = maxMass;
        }

        public int Id
        {
            get { return _id; }
        }

        public int Price
        {
            get { return _price; }
        }

        public int Lenght
        {
            get { return _length; }
        }

        public bool IsPremium
        {
            get { return _isPremium; }
        }

        public string Name
        {
            get { return _name; }
        }

        public int MaxMass
        {
            get { return _maxMass; }
        }
    }
}
