/*
 * Catalogue of 33 bait types built in memory by LoadBase into an array indexed by Id. Index 0 is
 * never assigned and stays a default Bait with Id 0, so a lookup by Id works directly.
 */
namespace InfoBase.Items.Bait
{
    public class BaitBase : IBase
    {
        /// <summary>
        /// Sized 34 so the highest Id, 33, is a valid index; before LoadBase runs, every element is
        /// a default Bait.
        /// </summary>
        public readonly Bait[] Bait = new Bait[34];

        public void LoadBase()
        {
            // Each entry's Id equals its index; Count is the last argument, so entry 1 has Price
            // 20 and Count 25.
            Bait[1] = new Bait(1, 20, false, "Хлеб", 25);
            Bait[2] = new Bait(2, 50, false, "Червь", 30);
            Bait[3] = new Bait(3, 45, false, "Тесто", 30);
            Bait[4] = new Bait(4, 20, false, "Перловка", 50);
            Bait[5] = new Bait(5, 40, false, "Горох", 50);
            Bait[6] = new Bait(6, 60, false, "Геркулес", 45);
            Bait[7] = new Bait(7, 50, false, "Опарыш", 30);
            Bait[8] = new Bait(8, 100, false, "Муха", 15);
            // Entry 9 is the only one with IsPremium set; 9 is also the value BaitId in
            // FishTankMenu returns.
            Bait[9] = new Bait(9, 10, true, "Живец", 50);
            Bait[10] = new Bait(10, 20, false, "Кукуруза", 25);
            Bait[11] = new Bait(11, 150, false, "Жук", 20);
            Bait[12] = new Bait(12, 15, false, "Зелень", 40);
            Bait[13] = new Bait(13, 1650, false, "Икра", 50);
            Bait[14] = new Bait(14, 65, false, "Капуста", 35);
            Bait[15] = new Bait(15, 40, false, "Картофель", 50);
            Bait[16] = new Bait(16, 145, false, "Крабовое мясо", 30);
            Bait[17] = new Bait(17, 40, false, "Кузнечик", 50);
            Bait[18] = new Bait(18, 50, false, "Кусочки мяса", 10);
            Bait[19] = new Bait(19, 55, false, "Кусочки рыбы", 15);
            Bait[20] = new Bait(20, 50, false, "Личинка короеда", 30);
            Bait[21] = new Bait(21, 120, false, "Боил", 15);
            Bait[22] = new Bait(22, 800, false, "Лягушка", 5);
            Bait[23] = new Bait(23, 40, false, "Макароны", 40);
            Bait[24] = new Bait(24, 100, false, "Макуха", 15);
            Bait[25] = new Bait(25, 50, false, "Манка", 30);
            Bait[26] = new Bait(26, 1500, false, "Молюск", 10);
            Bait[27] = new Bait(27, 50, false, "Мотыль", 30);
            Bait[28] = new Bait(28, 100, false, "Поденка", 25);
            Bait[29] = new Bait(29, 30, false, "Помидоры", 15);
            Bait[30] = new Bait(30, 500, false, "Раковая шейка", 10);
            Bait[31] = new Bait(31, 50, false, "Ручейник", 30);
            Bait[32] = new Bait(32, 80, false, "Сырный кубик", 30);
            Bait[33] = new Bait(33, 2380, false, "КУсочки топи", 10);
        }
    }
}
