/*
 * Read-only record for one Kot entry: Price, premium flag, Name, a float Efficacy and Hp. Like
 * Hook it has no Id field, so the index in KotBase's array identifies it.
 */
namespace InfoBase.Items.Kot
{
    public struct Kot
    {
        private readonly int _price;

        private readonly bool _isPremium;

        private readonly string _name;

        private readonly float _efficacy;

        private readonly int _hp;

        public Kot(int price, bool isPremium, string name, float efficacy, int hp)
        {
            _price = price;
            _isPremium = isPremium;
            _name = name;
            _efficacy = efficacy;
            _hp = hp;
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

        public float Efficacy
        {
            get { return _efficacy; }
        }

        public int Hp
        {
            get { return _hp; }
        }
    }
}
