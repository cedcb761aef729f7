/*
 * Catalogue of chest items built by LoadBase into an 11-element array indexed by Id. Entries 1 to
 * 5 carry a name and a ListItem text describing their contents, entries 6 to 10 are created with
 * empty strings, and index 0 stays null because Chest is a class.
 */
namespace InfoBase.Items.Chest
{
    public class ChestBase : IBase
    {
        public readonly Chest[] Chest = new Chest[11];

        public void LoadBase()
        {
            Chest[1] = new Chest(1, "Сундук", "Можно получить до 100 000 р. до 50 $ и катушку.");
            Chest[2] = new Chest(2, "Старинный сундук", "Можно получить до 250 000 р. до 50 $ , катушку или леску.");
            Chest[3] = new Chest(3, "Серебрянный сундук", "Можно получить до 500 000 р. до 60 $ и редкую катушку.");
            Chest[4] = new Chest(4, "Золотой сундук", "Можно получить до 1 000 000 р. до 100 $ и редкий предмет).");
            Chest[5] = new Chest(5,  "Пиратский сундук", "Можно получить до 10 000 000 р. до 1000 $ и редкое удилище и 2 редких предмета.");
            Chest[6] = new Chest(6, string.Empty, string.Empty);
            Chest[7] = new Chest(7, string.Empty, string.Empty);
            Chest[8] = new Chest(8, string.Empty, string.Empty);
            Chest[9] = new Chest(9, string.Empty, string.Empty);
            Chest[10] = new Chest(10, string.Empty, string.Empty);
        }
    }
}
