/*
 * Defines a mutable potion record and a small table of six potions stored by slot number, to be
 * read only after LoadBase has filled it.
 */
namespace InfoBase.Items.Potion
{
    /// <summary>
    /// Every field has a public setter, so a Potion taken from the table can be changed in place
    /// and every holder of that reference sees the change.
    /// </summary>
    public class Potion
    {
        private int _id;
        private int _typeId;
        private string _name;
        /// <summary>
        /// In the loaded entries Time matches the hours named in Info: 3600 for 1 hour, 7200 for 2,
        /// 10800 for 3 and 14400 for 4.
        /// </summary>
        private int _time;
        private string _info;

        public Potion(int id, int typeId, string name, int time, string info)
        {
            _id = id;
            _typeId = typeId;
            _name = name;
            _time = time;
            _info = info;
        }

        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public int TypeId
        {
            get
            {
                return _typeId;
            }
            set
            {
                _typeId = value;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public int Time
        {
            get
            {
                return _time;
            }
            set
            {
                _time = value;
            }
        }

        public string Info
        {
            get
            {
                return _info;
            }
            set
            {
                _info = value;
            }
        }
    }

    public class PotionBase : IBase
    {
        /// <summary>
        /// Twelve slots, but only 1 to 6 are filled; slot 0 and slots 7 to 11 stay null.
        /// </summary>
        public readonly Potion[] Potion = new Potion[12];
        
        public PotionBase() {}

        public void LoadBase()
        {
            // The slot index equals the id argument; TypeId 1 marks the double-experience entries
            // and 2 the x4 ones, as their names and texts show.
            Potion[1] = new Potion(1, 1, "Зелье опыта", 3600, "Увеличивает полчаемый опыт в 2 раза в течение 1 часа.");
            Potion[2] = new Potion(2, 1, "Зелье опыта", 7200, "Увеличивает полчаемый опыт в 2 раза в течение 2-х часов.");
            Potion[3] = new Potion(3, 1, "Зелье опыта", 14400, "Увеличивает полчаемый опыт в 2 раза в течение 4-х часов.");
            Potion[4] = new Potion(4, 2, "Зелье опыта x4", 3600, "Увеличивает полчаемый опыт в 4 раза в течение 1 часа.");
            Potion[5] = new Potion(5, 2, "Зелье опыта x4", 7200, "Увеличивает полчаемый опыт в 4 раза в течение 2-х часов.");
            Potion[6] = new Potion(6, 2, "Зелье опыта x4", 10800, "Увеличивает полчаемый опыт в 4 раза в течение 3-х часов.");
        }
    }
}
