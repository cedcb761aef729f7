/*
 * Catalogue of Kot entries built by LoadBase into a 56-element array, filled by two helpers at
 * interleaved indices: 18 premium entries and 35 basic ones. Together they cover indices 1 to 53
 * exactly once; 0, 54 and 55 stay default structs with Price 0 and a null Name.
 */
namespace InfoBase.Items.Kot
{
    public class KotBase : IBase
    {
        /// <summary>
        /// Efficacy rises strictly with index across both sets, from 0.05 at 1 to 5.75 at 53; for
        /// example premium 27 at 0.975 sits between basic 26 at 0.95 and basic 28 at 1.0.
        /// </summary>
        public readonly Kot[] Kot = new Kot[56];

        public void LoadBase()
        {
            // The two helpers write disjoint indices, so swapping these calls gives the same
            // table.
            LoadPremiumKot();
            LoadBasikKot();
        }

        /// <summary>
        /// Prices in this set run from 200 to 11000, while the basic set runs from 75 to 351000;
        /// IsPremium is what separates the two.
        /// </summary>
        private void LoadPremiumKot()
        {
            Kot[2] = new Kot(200, true, "Salmon Pro-SP2", 0.1f, 100);
            Kot[5] = new Kot(320, true, "ICARUS 1309", 0.2f, 100);
            Kot[7] = new Kot(550, true, "DRACO FD 1704", 0.275f, 100);
            Kot[10] = new Kot(860, true, "Flueger Spin-100", 0.375f, 100);
            Kot[13] = new Kot(1000, true, "Marco-R5", 0.5f, 100);
            Kot[16] = new Kot(1450, true, "Marco-R9", 0.65f, 100);
            Kot[22] = new Kot(1965, true, "Blood Raven", 0.85f, 100);
            Kot[24] = new Kot(2400, true, "JSR-C200", 0.9f, 100);
            Kot[27] = new Kot(3120, true, "JSR-L200", 0.975f, 100);
            Kot[30] = new Kot(4015, true, "Meridian-600", 1.1f, 100);
            Kot[33] = new Kot(5120, true, "MGX Inshore", 1.4f, 100);
            Kot[36] = new Kot(5155, true, "Miada River-200", 1.7f, 100);
            Kot[39] = new Kot(6423, true, "Predator Ultimate", 2f, 100);
            Kot[42] = new Kot(7030, true, "Sea Monster s190", 2.35f, 100);
            Kot[45] = new Kot(8000, true, "Sevens Reel-400", 3f, 100);
            Kot[48] = new Kot(9100, true, "Sky Raven", 4f, 100);
            Kot[51] = new Kot(10500, true, "Squid Power-3000", 5.25f, 100);
            Kot[53] = new Kot(11000, true, "Syberia HD-5", 5.75f, 100);
        }

        /// <summary>
        /// Fills the 35 indices left free by LoadPremiumKot; every entry in both sets has Hp 100.
        /// </summary>
        private void LoadBasikKot()
        {
            Kot[1] = new Kot(75, false, "Old Reel", 0.05f, 100);
            Kot[3] = new Kot(300, false, "NUMAN 1400", 0.15f, 100);
            Kot[4] = new Kot(650, false, "DIONYSIA 1302", 0.175f, 100);
            Kot[6] = new Kot(980, false, "ACIS 1304", 0.225f, 100);
            Kot[8] = new Kot(1560, false, "REMUS 1312", 0.3f, 100);
            Kot[9] = new Kot(2140, false, "BaitFlex", 0.35f, 100);
            Kot[11] = new Kot(3100, false, "Flueger Spin-200", 0.4f, 100);
            Kot[12] = new Kot(3900, false, "Marco-R3", 0.45f, 100);
            Kot[14] = new Kot(5000, false, "Marco-R6", 0.55f, 100);
            Kot[15] = new Kot(5500, false, "Marco-R8", 0.6f, 100);
            Kot[17] = new Kot(6890, false, "Marco-R11", 0.7f, 100);
            Kot[18] = new Kot(7160, false, "Marco-R13", 0.75f, 100);
            Kot[19] = new Kot(7640, false, "Valkyrie V3", 0.775f, 100);
            Kot[20] = new Kot(8020, false, "Valkyrie V5", 0.8f, 100);
            Kot[21] = new Kot(9000, false, "Black Raven", 0.825f, 100);
            Kot[23] = new Kot(9945, false, "JSR-C100", 0.875f, 100);
            Kot[25] = new Kot(10999, false, "Flueger LProf-100", 0.925f, 100);
            Kot[26] = new Kot(17600, false, "Flueger LProf-200", 0.95f, 100);
            Kot[28] = new Kot(25985, false, "JSR-T100", 1f, 100);
            Kot[29] = new Kot(34000, false, "Meridian-400", 1.025f, 100);
            Kot[31] = new Kot(47830, false, "Meridian-800", 1.2f, 100);
            Kot[32] = new Kot(60500, false, "MGX Cruiser", 1.3f, 100);
            Kot[34] = new Kot(81765, false, "MGX SilverTrack", 1.5f, 100);
            Kot[35] = new Kot(99820, false, "Miada River-100", 1.6f, 100);
            Kot[37] = new Kot(119600, false, "Predator Classic", 1.8f, 100);
            Kot[38] = new Kot(130520, false, "Predator MonsterGear", 1.95f, 100);
            Kot[40] = new Kot(157420, false, "Salmon Pro-PW", 2.05f, 100);
            Kot[41] = new Kot(171520, false, "Sea Monster s180", 2.2f, 100);
            Kot[43] = new Kot(190500, false, "Sea Monster s200", 2.5f, 100);
            Kot[44] = new Kot(209620, false, "Sevens Reel-200", 2.75f, 100);
            Kot[46] = new Kot(222100, false, "Syberia HD-1", 3.5f, 100);
            Kot[47] = new Kot(253400, false, "Quest Platinum", 3.75f, 100);
            Kot[49] = new Kot(276555, false, "Squid Power-1000", 4.5f, 100);
            Kot[50] = new Kot(300200, false, "Squid Power-2000", 5f, 100);
            Kot[52] = new Kot(351000, false, "Syberia HD-4", 5.5f, 100);
        }
    }
}
