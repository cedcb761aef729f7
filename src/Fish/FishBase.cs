using Struct;
using InfoBase.Items;

namespace Fish
{
    /// <summary>
    /// класс данных о свойствах,характиристиках рыбы
    /// структуры,класса WaterObject
    /// </summary>
    public class FishBase : IBase
    {
        /// <summary>
        /// Fixed size 60; only indices 0 to 58 are filled, so index 59 stays a default struct.
        /// </summary>
        public readonly FishStruct[] Fish = new FishStruct[60];

        /// <summary>
        /// загрузка базы
        /// </summary>
        public void LoadBase()
        {
            #region real
            // Argument order: id, a second type id, name, price per unit of mass, mass {min,
            // normal, max}, depth {min, max}, accepted bait ids, then two values whose meaning is
            // not shown here, and optionally accepted lure ids.
            Fish[0] = new FishStruct(0, 1, "Бычок", 10, new[] { 20, 100, 150 }, new[] { 10, 1800 }, new[] { 28, 2, 7, 1, 26 }, 100, 9);
            Fish[1] = new FishStruct(1, 1, "Пескарь", 15, new[] { 100, 90, 150 }, new[] { 40, 2000 }, new[] { 2, 28, 7 }, 100, 12);
            Fish[2] = new FishStruct(2, 2, "Карась серебряный", 15, new[] { 100, 1000, 2500 }, new[] { 620, 4000 }, new[] { 22, 3, 1, 4, 7, 28, 2, 26, 32 }, 900, 15);
            Fish[3] = new FishStruct(3, 2, "Карась золотой", 15, new[] { 100, 1000, 2500 }, new[] { 620, 4000 }, new[] { 1, 3, 7, 4, 28, 2, 26, 32 }, 900, 16);
            Fish[4] = new FishStruct(4, 1, "Окунь", 15, new[] { 40, 1000, 4180 }, new[] { 600, 4000 }, new[] { 2, 9, 28, 7, 27 }, 900, 12);
            Fish[5] = new FishStruct(5, 1, "Налим", 15, new[] { 500, 4000, 17600 }, new[] { 2200, 9000, }, new[] { 9, 10, 23, 20, 19, 2 }, 2600, 20);
            // Only species given a lure list can be caught by CatchFishLure; the others have a
            // null Spoon and are skipped.
            Fish[6] = new FishStruct(6, 1, "Бёрш", 15, new[] { 250, 600, 1650 }, new[] { 700, 1500, }, new[] { 2, 10, 9 }, 2000, 16,
                new int[] { 1152 , 1124 , 1007 , 1153 , 1148 , 1144 , 1140 , 1142 , 1009 , 1010});
            // The lure list repeats some ids; matching uses All/Any, so duplicates have no effect.
            Fish[7] = new FishStruct(7, 2, "Судак", 15, new[] { 400, 4000, 22500 }, new[] { 6000, 8000 }, new[] { 2, 10, 9 }, 1500, 17,
                new int[] {1108,1109,1110,1111,1112,1113,1117,1116,1115,1114,1118,1124,1130,1131,1122,1127,1127,1132,1120,1155,1149,1142,1148,1141,1147,1147,1146,1140,1145,1010,1016,1008,1007,1006,1006,1012,1001,1003,1009,1004,1005});
            Fish[8] = new FishStruct(8, 1, "Чехонь", 15, new[] { 150, 950, 1650 }, new[] { 1200, 5800 }, new[] { 8, 18, 7, 12, 2 }, 900, 9);
            Fish[9] = new FishStruct(9, 1, "Уклейка", 15, new[] { 15, 110, 220 }, new[] { 2000, 4600 }, new[] { 1, 8, 28 }, 100, 9);
            Fish[10] = new FishStruct(10, 1, "Голавль", 15, new[] { 300, 3150, 4800 }, new[] { 700, 2600 }, new[] { 18, 12, 8, 2, 28 }, 900, 16);
            Fish[11] = new FishStruct(11, 1, "Язь", 15, new[] { 200, 1990, 3800 }, new[] { 500, 5000 }, new[] { 11, 18, 7, 5, 12, 21, 28, 2, 6 }, 1200, 19);
            Fish[12] = new FishStruct(12, 1, "Сом", 15, new[] { 900, 10500, 550000 }, new[] { 3000, 7000 }, new[] { 10, 23, 19, 27 }, 4000, 23, 
                new int[] {1155, 1154, 1149, 1148, 1143, 1142, 1141, 1147, 1153, 1152, 1146, 1140, 1145, 1151, 1150, 1144, 1108, 1108, 1109, 1115, 1110, 1116, 1111, 1117, 1112, 1113 });
            Fish[13] = new FishStruct(13, 4, "Осетор Атлантический", 15, new[] { 1000, 15500, 330000 }, new[] { 4020, 5500 }, new[] { 27, 31, 10 }, 4000, 20, new int[] { 1001});
            Fish[14] = new FishStruct(14, 1, "Белуга", 15, new[] { 30000, 64000, 1760000 }, new[] { 3000, 10000 }, new[] { 27, 10 }, 6500, 19);
            Fish[15] = new FishStruct(15, 2, "Карп", 15, new[] { 400, 4500, 38000 }, new[] { 2000, 4500 }, new[] { 11, 22, 16, 3, 4, 2, 33, 26 }, 3500, 15);
            Fish[16] = new FishStruct(16, 1, "Сазан", 15, new[] { 300, 5500, 49500 }, new[] { 2000, 4500 }, new[] { 22, 25, 11, 5, 26, 1, 2 }, 2000, 10);
            Fish[17] = new FishStruct(17, 2, "Синец", 15, new[] { 75, 360, 770 }, new[] { 2500, 5000 }, new[] { 28, 2, 1, 3, 26 }, 400, 12);
            Fish[18] = new FishStruct(18, 3, "Щука", 15, new[] { 600, 8000, 27000 }, new[] { 2000, 6000 }, new[] { 23, 10 }, 4000, 10,
                new int[] {1001, 1002, 1003, 1004, 1010, 1010, 1011, 1005, 1014, 1008, 1015, 1007, 1012, 1013, 1006,1132,1126,1121,1120,1122,1123,1124,1118,1125,1131,1130,1129,1128,1124,1119 });
            Fish[19] = new FishStruct(19, 1, "Лещ", 15, new[] { 1000, 2220, 8800 }, new[] { 1000, 3900 }, new[] { 24, 5, 22, 4, 2, 28, 26, 7 }, 1000, 10);
            Fish[20] = new FishStruct(20, 1, "Белоглазка", 15, new[] { 75, 400, 1100 }, new[] { 2900, 5000 }, new[] { 4, 28, 3, 1, 26 }, 4000, 12);
            Fish[21] = new FishStruct(21, 1, "Плотва", 15, new[] { 90, 420, 2200 }, new[] { 500, 2000 }, new[] { 3, 7, 28, 32, 18, 1, 2, 21, 26, 6 }, 400, 10);
            Fish[22] = new FishStruct(22, 1, "Линь", 15, new[] { 300, 1700, 8800 }, new[] { 500, 5500 }, new[] { 31, 17, 20, 27, 28, 2 }, 900, 10);
            Fish[23] = new FishStruct(23, 1, "Ерш", 15, new[] { 20, 100, 220 }, new[] { 200, 2000 }, new[] { 28, 27, 2, 7 }, 200, 8);
            Fish[24] = new FishStruct(24, 1, "Жерех", 15, new[] { 550, 2250, 17600 }, new[] { 500, 4000 }, new[] { 10, 9 }, 200, 8);
            Fish[25] = new FishStruct(25, 1, "Елец", 15, new[] { 50, 220, 440 }, new[] { 500, 4000 }, new[] { 2, 7, 8, 18, 32, 28 }, 200, 8);
            Fish[26] = new FishStruct(26, 1, "Густера", 15, new[] { 100, 730, 1320 }, new[] { 500, 4000 }, new[] { 6, 33, 4, 2, 1, 28, 32 }, 200, 8);
            Fish[27] = new FishStruct(27, 1, "Краснопёрка", 15, new[] { 80, 820, 2200 }, new[] { 600, 4200 }, new[] { 21, 32, 28, 18, 7, 2, 1 }, 200, 8);
            Fish[28] = new FishStruct(28, 1, "Амур черный", 15, new[] { 500, 3600, 33000 }, new[] { 1200, 9000 }, new[] { 27, 28 }, 200, 8);
            Fish[29] = new FishStruct(29, 1, "Арапаима", 15, new[] { 5000, 13000, 308000 }, new[] { 4000, 15000 }, new[] { 27, 14, 10, 9 }, 200, 8);
            Fish[30] = new FishStruct(30, 5, "Амур белый", 15, new[] { 500, 4300, 44000 }, new[] { 1200, 8000 }, new[] { 11, 13, 5, 2, 30 }, 200, 8);
            Fish[31] = new FishStruct(31, 5, "Бестер", 15, new[] { 1000, 5300, 30000 }, new[] { 2000, 10000 }, new[] { 27, 32, 21, 10, 7 }, 200, 8);
            Fish[32] = new FishStruct(32, 5, "Валёк", 300, new[] { 80, 760, 1300 }, new[] { 2000, 10000 }, new[] { 7, 8, 27, 32 }, 200, 8);
            Fish[33] = new FishStruct(33, 5, "Веслонос", 100, new[] { 10000, 34000, 660000 }, new[] { 5000, 15000 }, new[] { 12, 29 }, 200, 8);
            Fish[34] = new FishStruct(34, 5, "Вобла", 30, new[] { 80, 560, 1000 }, new[] { 1000, 6000 }, new[] { 6, 7, 32, 26, 2, 28 }, 200, 8);
            Fish[35] = new FishStruct(35, 5, "Вырезуб", 15, new[] { 200, 1670, 8800 }, new[] { 1000, 8000 }, new[] { 17, 31, 2, 27, 28 }, 200, 8);
            Fish[36] = new FishStruct(36, 5, "Подлещик", 100, new[] { 160, 745, 990 }, new[] { 1000, 6000 }, new[] { 5, 4, 33, 26, 7, 2, 1, 28 }, 200, 8);
            Fish[37] = new FishStruct(37, 5, "Севрюга", 30, new[] { 3400, 8900, 52800 }, new[] { 1000, 16000 }, new[] { 27, 31, 10, 9 }, 2000, 8);
            Fish[38] = new FishStruct(38, 5, "Шемая", 850, new[] { 30, 160, 330 }, new[] { 1000, 6000 }, new[] { 8, 18, 12, 28, 2 }, 2000, 8);
            Fish[39] = new FishStruct(39, 5, "Подуст", 300, new[] { 90, 860, 1700 }, new[] { 1000, 6000 }, new[] { 4, 28, 11, 1 }, 500, 8);
            Fish[40] = new FishStruct(40, 1, "Ротан", 50, new[] { 20, 120, 300 }, new[] { 1000, 3000 }, new[] { 1, 2, 28, 7, 27 }, 500, 8);
            Fish[41] = new FishStruct(41, 1, "Рыбец", 70, new[] { 50, 430, 1100 }, new[] { 1000, 3000 }, new[] { 29, 31, 32, 2 }, 500, 8);
            Fish[42] = new FishStruct(42, 1, "Стерлядь", 170, new[] { 300, 3950, 16500 }, new[] { 1000, 13000 }, new[] { 21, 20, 7, 32 }, 500, 8);
            Fish[43] = new FishStruct(43, 1, "Голавль", 125, new[] { 300, 2250, 8800 }, new[] { 1000, 13000 }, new[] { 18, 12, 2, 28, 8 }, 500, 8);
            Fish[44] = new FishStruct(44, 1, "Вьюн", 100, new[] { 20, 120, 300 }, new[] { 1000, 13000 }, new[] { 7, 21, 2, 28, 29, 27 }, 500, 8);
            Fish[45] = new FishStruct(45, 1, "Голый осман", 120, new[] { 100, 1900, 3300 }, new[] { 1000, 13000 }, new[] { 27, 32, 28, 2 }, 1500, 15);
            Fish[46] = new FishStruct(46, 1, "Ёрш-носарь", 100, new[] { 20, 240, 550 }, new[] { 1000, 13000 }, new[] { 27, 32, 28, 2 }, 1500, 15);
            Fish[47] = new FishStruct(47, 1, "Осётр", 12, new[] { 5000, 12500, 143000 }, new[] { 2000, 13000 }, new[] { 27, 10, 29 }, 1500, 20);
            Fish[48] = new FishStruct(48, 1, "Рак", 250, new[] { 20, 190, 600 }, new[] { 10, 1000 }, new[] { 2, 19, 20, 7, 28 }, 800, 15);
            Fish[49] = new FishStruct(49, 1, "Тарань", 150, new[] { 20, 430, 1200 }, new[] { 900, 5000 }, new[] { 7, 32, 6, 2, 28 }, 800, 15);
            Fish[50] = new FishStruct(50, 1, "Угорь", 120, new[] { 350, 1460, 9900 }, new[] { 8500, 9000 }, new[] { 10, 9, 17, 19, 27 }, 800, 19);
            Fish[51] = new FishStruct(51, 1, "Усач", 120, new[] { 400, 3260, 13000 }, new[] { 1200, 6000 }, new[] { 2, 7, 27 }, 2800, 15);
            Fish[52] = new FishStruct(52, 1, "Чебак", 300, new[] { 40, 300, 660 }, new[] { 1200, 9000 }, new[] { 27, 32, 2, 28 }, 800, 15);
            Fish[53] = new FishStruct(53, 1, "Карп голый", 45, new[] { 400, 4930, 33000 }, new[] { 1000, 12000 }, new[] { 22, 11, 26, 4, 1, 33, 3, 2 }, 2800, 15);
            Fish[54] = new FishStruct(54, 1, "Карп зеркальный", 45, new[] { 400, 4930, 33000 }, new[] { 1000, 12000 }, new[] { 11, 22, 16, 26, 4, 1, 33, 2 , 3}, 2800, 15);
            Fish[55] = new FishStruct(55, 1, "Шип", 80, new[] { 4500, 12300, 113000 }, new[] { 1000, 19000 }, new[] { 27, 17, 10, 29, 9}, 2800, 15);

         // Default structs have Id 0 and null arrays, so a place listing 56 or 57 fails on the
         // Depth or Bait check in SetFishs.
         Fish[56] = new FishStruct();

         Fish[57] = new FishStruct();

         // Same species data as entry 0 but with masses scaled up a thousandfold.
         Fish[58] = new FishStruct(58, 1, "Бычок", 10, new[] { 20000, 100000, 150000 }, new[] { 10, 1800 }, new[] { 28, 2, 7, 1, 26 }, 100, 9);
            #endregion
        }

        public FishStruct GetFish(int id)
        {
            // No bounds check; ids above 59 throw.
            return Fish[id];
        }
    }
}
