/*
 * Read-only record of one hook: Price, premium flag, the IsFider flag and Name. It has no Id, so
 * HookBase identifies hooks by array index.
 */
namespace InfoBase.Items.Hook
{
    public struct Hook
    {
        private readonly int _price;
        private readonly bool _isPremium;
        private readonly bool _isFider;
        private readonly string _name;

        public Hook(int price, bool isPremium, bool isFider, string name)
        {
            _price = price;
            _isPremium = isPremium;
            _name = name;
            _isFider = isFider;
        }
        
        public int Price
        {
            get { return _price; }
        }

        public bool IsPremium
        {
            get { return _isPremium; }
        }

        public bool IsFider
        {
            get { return _isFider; }
        }

        public string Name
        {
            get { return _name; }
        }
    }
}
