/*
 * Chest item that adds a mutable ListItem text to the Id and Name kept by AItem; it is a class,
 * unlike the struct catalogues.
 */
namespace InfoBase.Items.Chest
{
    public class Chest : global::Items.AItem
    {
        private string _listItem;

        public Chest(int id, string name, string listItem) : base(id, name)
        {
            _listItem = listItem;
        }

        public string ListItem
        {
            get
            {
                return _listItem;
            }
            set
            {
                _listItem = value;
            }
        }
    }
}
