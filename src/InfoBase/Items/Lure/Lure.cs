/*
 * Read-only record for one lure type with Id, Price, premium flag and Name, all fixed by the
 * constructor; unlike Bait it has no Count.
 */
namespace InfoBase.Items.Lure
{
    public struct Lure
    {
        private readonly int _id;

        private readonly int _price;

        private readonly bool _isPremium;

        private readonly string _name;

        public Lure(int id, int price, bool isPremium, string name)
        {
            _id = id;
            _price = price;
            _isPremium = isPremium;
            _name = name;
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
    }
}
