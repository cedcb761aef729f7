/*
 * Catalogue of 22 fishing lines built by LoadBase into a 23-element array whose index 0 stays a
 * default entry. Unlike the bait table, the index is not the Id: several indices share one Id, so
 * a specific line has to be picked by index rather than by Id.
 */
namespace InfoBase.Items.FishingLine
{
    public class FishingLineBase : IBase
    {
        /// <summary>
        /// Valid indices run 1 to 22; entries 19 to 22 are the only ones with IsPremium set.
        /// </summary>
        public readonly FishingLine[] FishingLine = new FishingLine[23];

        public void LoadBase()
        {
            FishingLine[1] = new FishingLine(1, 300, 100, false, "Strike-Wire", 2500);
            FishingLine[2] = new FishingLine(2, 530, 150, false, "Colorado", 3200);
            // Indices 2 and 3 both carry Id 2 but differ in Price, 530 against 780, and length,
            // 150 against 200, so Id alone does not identify a line.
            FishingLine[3] = new FishingLine(2, 780, 200, false, "Colorado 2000", 3200);
            FishingLine[4] = new FishingLine(3, 1260, 100, false, "Spider-Wire", 5000);
            FishingLine[5] = new FishingLine(4, 1570, 150, false, "Glory", 7500);
            FishingLine[6] = new FishingLine(5, 2050, 200, false, "UNYL-flex", 7500);
            FishingLine[7] = new FishingLine(5, 2820, 150, false, "UNYL-flex PLUS", 10000);
            FishingLine[8] = new FishingLine(6, 3500, 800, false, "Sevens Line", 15000);
            FishingLine[9] = new FishingLine(7, 4800, 200, false, "Saltwater", 25000);
            FishingLine[10] = new FishingLine(8, 6000, 100, false, "Quest Fishers", 30000);
            FishingLine[11] = new FishingLine(9, 11200, 900, false, "Platil Strong", 60000);
            FishingLine[12] = new FishingLine(10, 6950, 500, false, "Extreme Braid", 50000);
            FishingLine[13] = new FishingLine(11, 7890, 800, false, "Stren original", 75000);
            FishingLine[14] = new FishingLine(11, 16990, 1200, false, "Stren original Plus", 100000);
            // From here Ids are not in index order: indices 15 and 16 carry Id 13, while 17 and 18
            // carry Id 12.
            FishingLine[15] = new FishingLine(13, 36800, 500, false, "Super Braid", 200000);
            FishingLine[16] = new FishingLine(13, 55900, 600, false, "Exstreme Braid", 350000);
            FishingLine[17] = new FishingLine(12, 70000, 400, false, "SteelWire", 400000);
            FishingLine[18] = new FishingLine(12, 100000, 900, false, "SteelWire x200", 550000);
            FishingLine[19] = new FishingLine(14, 600, 500, true, "Devil Braid", 700000);
            FishingLine[20] = new FishingLine(14, 1000, 500, true, "Devil Braid Pro", 850000);
            FishingLine[21] = new FishingLine(15, 2000, 300, true, "Atlantic mini", 990999);
            FishingLine[22] = new FishingLine(15, 5500, 1500, true, "Atlantic", 1200999);
        }
    }
}
