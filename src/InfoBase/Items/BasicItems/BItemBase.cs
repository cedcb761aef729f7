/*
 * Catalogue of five basic items loaded by LoadBase into indices 1 to 5, each Id equal to its
 * index. Index 0 stays null because BItem is a class, so callers must skip it.
 */
using Items.BasicItems;

namespace InfoBase.Items.BasicItems
{
    public class BItemBase : IBase
    {
        public readonly BItem[] Item = new BItem[6];

        public void LoadBase()
        {
            Item[1] = new BItem(1, 2300, "Лопата", "Item_Shovel", false, "Позволяет копать червей");
            Item[2] = new BItem(2, 4120, "Котелок", "Item_Pot", false, "Позволяет варить уху.\n Это блюдо обладает уникальным свойством - снимать похмелье.");
            Item[3] = new BItem(3, 29600, "Эхолот", "Item_Sounder", false, "Сконирует дно и позволяет узнать глубину.");
            Item[4] = new BItem(4, 6300, "Коптильня", "Item_Smokehouse", false, "Позволяет коптить рыбу.");
            Item[5] = new BItem(5, 350, "Подсак", "Item_Podsak", false, "Необходим для крупной рыбы.");
        }
    }
}
