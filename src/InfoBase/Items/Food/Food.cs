/*
 * Value record for one food: Id, Name, signed effects on Hunger, Thirst and Alcohol, SpriteName,
 * Price and IsBuy. A negative effect lowers that stat, as FoodBase uses for some entries. Id and
 * Name have setters; the other fields cannot change after construction.
 */
namespace InfoBase.Items.Food
{
    public struct Food
    {
        private int _thirst;

        private int _hunger;

        private int _alcohol;

        private string _spriteName;

        private int _price;

        private bool _isBuy;

        private int _id;

        private string _name;

        /// <summary>
        /// Arguments go hunger then thirst, while the fields are declared thirst first; callers
        /// must follow this parameter order, not the field order.
        /// </summary>
        public Food(int id, string name, int hunger, int thirst, int alcohol, string spriteName, int price,
            bool isBuy)
        {
            _id = id;
            _name = name;
            _thirst = thirst;
            _hunger = hunger;
            _alcohol = alcohol;
            _spriteName = spriteName;
            _price = price;
            _isBuy = isBuy;
        }

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public int Hunger
        {
            get { return _hunger; }
        }

        public int Thirst
        {
            get { return _thirst; }
        }

        public int Alcohol
        {
            get { return _alcohol; }
        }

        public string SpriteName
        {
            get { return _spriteName; }
        }

        public int Price
        {
            get { return _price; }
        }

        public bool IsBuy
        {
            get { return _isBuy; }
        }
    }
}
