/*
 * Immutable record for one bait type: Id, Price, premium flag, Name and Count, all set once by the
 * constructor and exposed through read-only properties. BaitBase fills its table with these.
 */
namespace InfoBase.Items.Bait
{
    public struct Bait
    {
        private readonly int _id;

        private readonly int _price;

        private readonly bool _isPremium;

        private readonly string _name;

        private readonly int _count;

        public Bait(int id, int price, bool isPremium, string name, int count)
        {
            _id = id;
            _price = price;
            _isPremium = isPremium;
            _name = name;
            _count = count;
        }

        public int Id
        {
            get { return _id; }
        }

        public int Price
        {
            get { return _price; }
        }

        public bool IsPremium
        {
            get { return _isPremium; }
        }

        public string Name
        {
            get { return _name; }
        }

        public int Count
        {
            get { return _count; }
        }
    }
}
