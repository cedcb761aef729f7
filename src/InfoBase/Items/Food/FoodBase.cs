/*
 * Catalogue of 12 foods loaded by LoadItems into an array indexed by Id; the class does not
 * implement IBase. Entries 1 to 8 are buyable with a price, while 9 to 12 have Price 0 and IsBuy
 * false.
 */
namespace InfoBase.Items.Food
{
    public class FoodBase
    {
        public readonly Food[] Food = new Food[13];

        public void LoadItems()
        {
            Food[1] = new Food(1, "Хлеб", 15, 0, 0, "bread", 10, true);
            Food[2] = new Food(2, "Молоко", 10, 25, 0, "milk", 35, true);
            // Negative values are allowed: this entry has Hunger -5 and Alcohol 10, and entry 12
            // has Alcohol -30.
            Food[3] = new Food(3, "Пиво", -5, 15, 10, "beer", 75, true);
            Food[4] = new Food(4, "Колбаса", 20, 5, 0, "sausage", 55, true);
            Food[5] = new Food(5, "Томатная закрутка", 20, 20, 0, "tomato_twist", 80, true);
            Food[6] = new Food(6, "Пирог",40, 2, 0, "pie", 120, true);
            Food[7] = new Food(7, "Красная икра", 50, 20, 0, "red_caviar", 250, true);
            Food[8] = new Food(8, "Черная икра", 30, 10, 0, "black_caviar", 180, true);
            Food[9] = new Food(9, "Сушеная рыба", 10, 0, 0, "fish_1", 0, false);
            Food[10] = new Food(10, "Жаренная рыба", 30, 0, 0, "fish_2", 0, false);
            Food[11] = new Food(11, "Капченая рыба", 25, 0, 0, "fish_3", 0, false);
            Food[12] = new Food(12, "Порция ухи", 20, 25, -30, "fish_4", 0, false);
        }
    }
}
