/*
 * Immutable catalogue entry for a basic item: Id, Price, Name, SpriteName, premium flag and a
 * Description text, all set once by the constructor. BItemBase creates the five entries from this
 * class.
 */
namespace Items.BasicItems
{
    public class BItem
    {
        private readonly int _id;
       
        private readonly int _price;

        private readonly string _name;

        private readonly string _spriteName;

        private readonly bool _isPremium;

        private readonly string _description;

        public BItem(int id, int price, string name, string spriteName, bool isPremium, string description)
        {
            _id = id;
            _price = price;
            _name = name;
            _spriteName = spriteName;
            _isPremium = isPremium;
            _description = description;
        }

        public int Id
        {
            get { return _id; }
        }


        public int Price
        {
            get { return _price; }
        }

        public string Name
        {
            get { return _name; }
        }

        public string SpriteName
        {
            get { return _spriteName; }
        }

        public bool IsPremium
        {
            get { return _isPremium; }
        }

        public string Description
        {
            get { return _description; }
        }
    }
}
