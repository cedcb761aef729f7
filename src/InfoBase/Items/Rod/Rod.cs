/*
 * Immutable rod record: the constructor sets all six readonly fields once, with no range checks,
 * and each property only reads one of them back.
 */
namespace InfoBase.Items.Rod
{
	public class Rod
	{
		private readonly int _price;
		private readonly int _type;
		private readonly bool _isPremium;
		private readonly string _name;
		private readonly int _maxMass;
		private readonly int _hp;
		
		public Rod(int price, int type, bool isPremium, string name, int maxMass, int hp)
		{
			_price = price;
			_type = type;
			_isPremium = isPremium;
			_name = name;
			_maxMass = maxMass;
			_hp = hp;
		}

		public int Price
		{
			get { return _price; }
		}

		public int Type
		{
			get { return _type; }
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

		public int Hp
		{
			get { return _hp; }
		}
	}
}
