/*
 * Builds a fixed in-memory table of 77 rod entries kept in one public array. LoadBase fills it by
 * calling four private loaders, each writing its own set of indices; together they assign every
 * slot from 0 to 76 exactly once, so their call order does not change the result. The second
 * constructor argument is 2 in the two rod loaders and 1 in the two spin loaders. The third is
 * false in the two simple loaders and true in the two premium ones. Until LoadBase runs, every
 * slot is null.
 */
namespace InfoBase.Items.Rod
{
	/// <summary>
	/// Entries are identified only by their array index. Two entries share the name "Syzdal
	/// Legend-c30" (slots 24 and 45), so the name cannot serve as a key.
	/// </summary>
	public class RodBase : IBase
	{
		/// <summary>
		/// The field is readonly but its elements are not: any holder of this object can replace
		/// entries. The length of 77 must stay above the highest index written, 76, or the loaders
		/// throw IndexOutOfRangeException.
		/// </summary>
		public readonly Rod[] Rod = new Rod[77];

		/// <summary>
		/// Construction only allocates the array; callers must call LoadBase before reading
		/// entries, or they get null.
		/// </summary>
		public RodBase()
		{
		}

		/// <summary>
		/// Rod - стоимость, тип(0 - бонка, 1 - спининг, 2 - фидерная удочка), доступность в магазине, название, максимальная дистанция заброса, максимальный вес удочки
		/// </summary>
		public void LoadBase()
		{
			// The four loaders write 20, 8, 26 and 23 entries, adding up to the array length of
			// 77.
			LoadSimpleRod();
			LoadSimpleSpin();
			LoadPremiumRod();
			LoadPremiumSpin();
		}
		/// <summary>
		/// Writes slot 0 and the rod entries with third argument false: slots 0 to 13 in a row,
		/// then the odd slots 15 to 25. The even slots 14 to 26 and slot 27 are left to
		/// LoadPremiumRod.
		/// </summary>
		private void LoadSimpleRod()
		{
			// Slot 0 has every number zero and an empty name; it is the only entry whose last
			// argument is not 1000.
			Rod[0] = new Rod(0, 0, false, string.Empty, 0, 0);
			// Within this loader both the first and the fifth arguments rise with the index, the
			// fifth from 3000 here to 564000 at slot 25.
			Rod[1] = new Rod(130, 2, false, "Atlantic White Bear", 3000, 1000);
			Rod[2] = new Rod(560, 2, false, "John Silver-Trophy C", 5000, 1000);
			Rod[3] = new Rod(1400, 2, false, "Atlantic Carp-fider", 9000, 1000);
			Rod[4] = new Rod(5600, 2, false, "Adventure rod-carp", 15000, 1000);
			Rod[5] = new Rod(17200, 2, false, "Atlantic Smart", 26000, 1000);
			Rod[6] = new Rod(19600, 2, false, "Crystal LE", 35000, 1000);
			Rod[7] = new Rod(42000, 2, false, "Banana Strike-c", 42000, 1000);
			Rod[8] = new Rod(92000, 2, false, "Comet 753", 50000, 1000);
			Rod[9] = new Rod(110000, 2, false, "Daytona B1", 69000, 1000);
			Rod[10] = new Rod(240000, 2, false, "Daytona B2", 81000, 1000);
			Rod[11] = new Rod(360000, 2, false, "Freeman 856", 95000, 1000);
			Rod[12] = new Rod(665000, 2, false, "Haven Creek-3000", 120000, 1000);
			Rod[13] = new Rod(850000, 2, false, "Helios Bolognese 860", 164000, 1000);
			Rod[15] = new Rod(1025000, 2, false, "John Silver-CarpKiller", 223000, 1000);
			Rod[17] = new Rod(2650000, 2, false, "Mirage 851", 273000, 1000);
			Rod[19] = new Rod(4200000, 2, false, "Phantom 852", 360000, 1000);
			Rod[21] = new Rod(5200000, 2, false, "Quest Winners-5", 402000, 1000);
			Rod[23] = new Rod(6010000, 2, false, "Vesta 276", 480000, 1000);
			Rod[25] = new Rod(9600000, 2, false, "Sprut-200", 564000, 1000);
		}

		/// <summary>
		/// Writes the 26 spin entries with third argument false into the slots from 28 to 73 that
		/// LoadPremiumSpin leaves free. The gaps are irregular (32 and 33 are both here, 34 is
		/// not), so adding an entry means checking both spin loaders for a free index.
		/// </summary>
		private void LoadSimpleSpin()
		{
			// As in LoadSimpleRod, the first argument (100 up to 26320000) and the fifth (4000 up
			// to 860000) rise with the index within this loader.
			Rod[28] = new Rod(100, 1, false, "Achilles 228", 4000, 1000);
			Rod[30] = new Rod(600, 1, false, "Adventure rod-pike", 6000, 1000);
			Rod[32] = new Rod(2990, 1, false, "Atlant 254", 11000, 1000);
			Rod[33] = new Rod(3500, 1, false, "Barracuda B400", 12000, 1000);
			Rod[35] = new Rod(7000, 1, false, "Barracuda B700", 19000, 1000);
			Rod[37] = new Rod(15000, 1, false, "Black Eagle Luxe", 33000, 1000);
			Rod[38] = new Rod(21500, 1, false, "Black Fish-700", 35000, 1000);
			Rod[39] = new Rod(31000, 1, false, "Black Fish-800", 38000, 1000);
			Rod[41] = new Rod(46000, 1, false, "Black Fish-1100", 52000, 1000);
			Rod[42] = new Rod(80000, 1, false, "Achilles 130", 61000, 1000);
			Rod[44] = new Rod(190000, 1, false, "Syzdal Legend-c10", 83000, 1000);
			Rod[47] = new Rod(460000, 1, false, "Syzdal Legend-s20", 125000, 1000);
			Rod[49] = new Rod(652000, 1, false, "John Silver-ShellMaster", 136000, 1000);
			Rod[50] = new Rod(760000, 1, false, "shark-s", 150000, 1000);
			Rod[52] = new Rod(1300000, 1, false, "PowerStick Icebolt", 215000, 1000);
			Rod[53] = new Rod(2000000, 1, false, "shark-c", 285000, 1000);
			Rod[55] = new Rod(4200000, 1, false, "Tarpon-2000", 372000, 1000);
			Rod[57] = new Rod(6320000, 1, false, "SuperFisher-700", 476000, 1000);
			Rod[59] = new Rod(7000000, 1, false, "Silver Fish C-Expert", 501000, 1000);
			Rod[60] = new Rod(8760000, 1, false, "Silver Fish C-Beginner", 512000, 1000);
			Rod[62] = new Rod(11500000, 1, false, "Scout Spin-Easy", 586000, 1000);
			Rod[63] = new Rod(13500000, 1, false, "Sea Devil-S1000", 600000, 1000);
			Rod[66] = new Rod(17050000, 1, false, "Sevens Ice", 680000, 1000);
			Rod[68] = new Rod(20010000, 1, false, "Sevens White", 750000, 1000);
			Rod[71] = new Rod(23560000, 1, false, "Sworldfish black", 846000, 1000);
			Rod[73] = new Rod(26320000, 1, false, "Syzdal Legend-s10", 860000, 1000);
		}

		/// <summary>
		/// Takes the even slots 14 to 26 plus slot 27, interleaving with LoadSimpleRod. Its first
		/// arguments run from 900 to 7500, while the neighbouring simple rods reach 850000 at slot
		/// 13. Sorting all rods by the first argument therefore does not follow index order.
		/// </summary>
		private void LoadPremiumRod()
		{
			Rod[14] = new Rod(900, 2, true, "Hermes Fiber Glass 651", 190000, 1000);
			Rod[16] = new Rod(1700, 2, true, "Legend", 250000, 1000);
			Rod[18] = new Rod(2200, 2, true, "Oyster Speed", 305000, 1000);
			Rod[20] = new Rod(2750, 2, true, "PowerStick Compact", 382000, 1000);
			Rod[22] = new Rod(3800, 2, true, "Silver Carp", 443000, 1000);
			Rod[24] = new Rod(4300, 2, true, "Syzdal Legend-c30", 501000, 1000);
			Rod[26] = new Rod(6100, 2, true, "Yellow SuperCarp", 800000, 1000);
			// Slot 27's fifth argument, 560000, is lower than slot 26's 800000, so here the fifth
			// argument does not grow with the index.
			Rod[27] = new Rod(7500, 2, true, "wf-c", 560000, 1000);
		}

		/// <summary>
		/// Takes the remaining spin slots between 29 and 76, including the last three, 74 to 76.
		/// Its first argument runs from 300 to 30000.
		/// </summary>
		private void LoadPremiumSpin()
		{
			Rod[29] = new Rod(300, 1, true, "ADS", 5000, 1000);
			Rod[31] = new Rod(350, 1, true, "Assistance 257", 9000, 1000);
			Rod[34] = new Rod(420, 1, true, "Barracuda B500", 15000, 1000);
			Rod[36] = new Rod(480, 1, true, "Barracuda B800", 23000, 1000);
			Rod[40] = new Rod(750, 1, true, "Black Fish-900", 42000, 1000);
			Rod[43] = new Rod(1010, 1, true, "Achilles 250", 74000, 1000);
			Rod[45] = new Rod(1250, 1, true, "Syzdal Legend-c30", 96000, 1000);
			Rod[46] = new Rod(1500, 1, true, "Syzdal PRO-s100", 105000, 1000);
			// Slot 48's fifth argument, 42000, drops below slot 46's 105000, and slots 70 and 72
			// both have 850000. Neither index order nor this argument gives a strict ranking.
			Rod[48] = new Rod(1790, 1, true, "plasma-c", 42000, 1000);
			Rod[51] = new Rod(2010, 1, true, "Scout Spin-Master", 186000, 1000);
			Rod[54] = new Rod(2600, 1, true, "Sey-Pearl peak", 320000, 1000);
			Rod[56] = new Rod(3050, 1, true, "Sey-Pearl carp", 400000, 1000);
			Rod[58] = new Rod(3500, 1, true, "PowerStick Magma", 492000, 1000);
			Rod[61] = new Rod(3650, 1, true, "Scout Carp-Platinum", 555000, 1000);
			Rod[64] = new Rod(3990, 1, true, "Sevens Bronze", 615000, 1000);
			Rod[65] = new Rod(4300, 1, true, "Sevens Gold", 640000, 1000);
			Rod[67] = new Rod(4500, 1, true, "Sevens Platinum", 700000, 1000);
			Rod[69] = new Rod(4990, 1, true, "Sprut-300", 796000, 1000);
			Rod[70] = new Rod(5550, 1, true, "SuperFisher-950", 850000, 1000);
			Rod[72] = new Rod(6850, 1, true, "Sworldfish red", 850000, 1000);
			Rod[74] = new Rod(7500, 1, true, "Titanium", 910000, 1000);
			Rod[75] = new Rod(9000, 1, true, "Tuna Hunter 110", 1000000, 1000);
			Rod[76] = new Rod(30000, 1, true, "Tuna Hunter 120", 1380000, 1000);
		}
		/// <summary>
		/// Fills all 77 slots in one pass with the same indices, names, second, fifth and sixth
		/// arguments as the four loaders combined. For every slot the premium loaders write, it
		/// passes a different first argument (slot 14: 980100 instead of 900). Slots 29, 34, 45, 65
		/// and 70 get false as the third argument instead of true. Calling it after LoadBase would
		/// replace every entry with these values.
		/// </summary>
		private void LoadBaseF()
		{
			// Slot 0 matches LoadSimpleRod's all-zero entry with an empty name.
			Rod[0] = new Rod(0, 0, false, string.Empty, 0, 0);
			Rod[1] = new Rod(130, 2, false, "Atlantic White Bear", 3000, 1000);
			Rod[2] = new Rod(560, 2, false, "John Silver-Trophy C", 5000, 1000);
			Rod[3] = new Rod(1400, 2, false, "Atlantic Carp-fider", 9000, 1000);
			Rod[4] = new Rod(5600, 2, false, "Adventure rod-carp", 15000, 1000);
			Rod[5] = new Rod(17200, 2, false, "Atlantic Smart", 26000, 1000);
			Rod[6] = new Rod(19600, 2, false, "Crystal LE", 35000, 1000);
			Rod[7] = new Rod(42000, 2, false, "Banana Strike-c", 42000, 1000);
			Rod[8] = new Rod(92000, 2, false, "Comet 753", 50000, 1000);
			Rod[9] = new Rod(110000, 2, false, "Daytona B1", 69000, 1000);
			Rod[10] = new Rod(240000, 2, false, "Daytona B2", 81000, 1000);
			Rod[11] = new Rod(360000, 2, false, "Freeman 856", 95000, 1000);
			Rod[12] = new Rod(665000, 2, false, "Haven Creek-3000", 120000, 1000);
			Rod[13] = new Rod(850000, 2, false, "Helios Bolognese 860", 164000, 1000);
			Rod[14] = new Rod(980100, 2, true, "Hermes Fiber Glass 651", 190000, 1000);
			Rod[15] = new Rod(1025000, 2, false, "John Silver-CarpKiller", 223000, 1000);
			Rod[16] = new Rod(1860000, 2, true, "Legend", 250000, 1000);
			Rod[17] = new Rod(2650000, 2, false, "Mirage 851", 273000, 1000);
			Rod[18] = new Rod(3600000, 2, true, "Oyster Speed", 305000, 1000);
			Rod[19] = new Rod(4200000, 2, false, "Phantom 852", 360000, 1000);
			Rod[20] = new Rod(4830000, 2, true, "PowerStick Compact", 382000, 1000);
			Rod[21] = new Rod(5200000, 2, false, "Quest Winners-5", 402000, 1000);
			Rod[22] = new Rod(5600000, 2, true, "Silver Carp", 443000, 1000);
			Rod[23] = new Rod(6010000, 2, false, "Vesta 276", 480000, 1000);
			Rod[24] = new Rod(6320000, 2, true, "Syzdal Legend-c30", 501000, 1000);
			Rod[25] = new Rod(9600000, 2, false, "Sprut-200", 564000, 1000);
			Rod[26] = new Rod(10000, 2, true, "Yellow SuperCarp", 800000, 1000);
			Rod[27] = new Rod(80, 2, true, "wf-c", 560000, 1000);
			// From here the spin slots 28 to 76 follow. Slots written by LoadSimpleSpin keep the
			// same first argument as there, for example slot 32 with 2990.
			Rod[28] = new Rod(100, 1, false, "Achilles 228", 4000, 1000);
			Rod[29] = new Rod(450, 1, false, "ADS", 5000, 1000);
			Rod[30] = new Rod(600, 1, false, "Adventure rod-pike", 6000, 1000);
			Rod[31] = new Rod(1100, 1, true, "Assistance 257", 9000, 1000);
			Rod[32] = new Rod(2990, 1, false, "Atlant 254", 11000, 1000);
			Rod[33] = new Rod(3500, 1, false, "Barracuda B400", 12000, 1000);
			Rod[34] = new Rod(5500, 1, false, "Barracuda B500", 15000, 1000);
			Rod[35] = new Rod(7000, 1, false, "Barracuda B700", 19000, 1000);
			Rod[36] = new Rod(11500, 1, true, "Barracuda B800", 23000, 1000);
			Rod[37] = new Rod(15000, 1, false, "Black Eagle Luxe", 33000, 1000);
			Rod[38] = new Rod(21500, 1, false, "Black Fish-700", 35000, 1000);
			Rod[39] = new Rod(31000, 1, false, "Black Fish-800", 38000, 1000);
			Rod[40] = new Rod(38000, 1, true, "Black Fish-900", 42000, 1000);
			Rod[41] = new Rod(46000, 1, false, "Black Fish-1100", 52000, 1000);
			Rod[42] = new Rod(80000, 1, false, "Achilles 130", 61000, 1000);
			Rod[43] = new Rod(102000, 1, true, "Achilles 250", 74000, 1000);
			Rod[44] = new Rod(190000, 1, false, "Syzdal Legend-c10", 83000, 1000);
			Rod[45] = new Rod(260120, 1, false, "Syzdal Legend-c30", 96000, 1000);
			Rod[46] = new Rod(320000, 1, true, "Syzdal PRO-s100", 105000, 1000);
			Rod[47] = new Rod(460000, 1, false, "Syzdal Legend-s20", 125000, 1000);
			Rod[48] = new Rod(530000, 1, true, "plasma-c", 42000, 1000);
			Rod[49] = new Rod(652000, 1, false, "John Silver-ShellMaster", 136000, 1000);
			Rod[50] = new Rod(760000, 1, false, "shark-s", 150000, 1000);
			Rod[51] = new Rod(960000, 1, true, "Scout Spin-Master", 186000, 1000);
			Rod[52] = new Rod(1300000, 1, false, "PowerStick Icebolt", 215000, 1000);
			Rod[53] = new Rod(2000000, 1, false, "shark-c", 285000, 1000);
			Rod[54] = new Rod(3208000, 1, true, "Sey-Pearl peak", 320000, 1000);
			Rod[55] = new Rod(4200000, 1, false, "Tarpon-2000", 372000, 1000);
			Rod[56] = new Rod(5000000, 1, true, "Sey-Pearl carp", 400000, 1000);
			Rod[57] = new Rod(6320000, 1, false, "SuperFisher-700", 476000, 1000);
			Rod[58] = new Rod(6820000, 1, true, "PowerStick Magma", 492000, 1000);
			Rod[59] = new Rod(7000000, 1, false, "Silver Fish C-Expert", 501000, 1000);
			Rod[60] = new Rod(8760000, 1, false, "Silver Fish C-Beginner", 512000, 1000);
			Rod[61] = new Rod(9500000, 1, true, "Scout Carp-Platinum", 555000, 1000);
			Rod[62] = new Rod(11500000, 1, false, "Scout Spin-Easy", 586000, 1000);
			Rod[63] = new Rod(13500000, 1, false, "Sea Devil-S1000", 600000, 1000);
			Rod[64] = new Rod(14000000, 1, true, "Sevens Bronze", 615000, 1000);
			Rod[65] = new Rod(15200000, 1, false, "Sevens Gold", 640000, 1000);
			Rod[66] = new Rod(17050000, 1, false, "Sevens Ice", 680000, 1000);
			Rod[67] = new Rod(18000000, 1, true, "Sevens Platinum", 700000, 1000);
			Rod[68] = new Rod(20010000, 1, false, "Sevens White", 750000, 1000);
			Rod[69] = new Rod(21360000, 1, true, "Sprut-300", 796000, 1000);
			Rod[70] = new Rod(23000000, 1, false, "SuperFisher-950", 850000, 1000);
			Rod[71] = new Rod(23560000, 1, false, "Sworldfish black", 846000, 1000);
			Rod[72] = new Rod(25000000, 1, true, "Sworldfish red", 850000, 1000);
			Rod[73] = new Rod(26320000, 1, false, "Syzdal Legend-s10", 860000, 1000);
			Rod[74] = new Rod(28500000, 1, true, "Titanium", 910000, 1000);
			Rod[75] = new Rod(30000000, 1, true, "Tuna Hunter 110", 1000000, 1000);
			Rod[76] = new Rod(48200000, 1, true, "Tuna Hunter 120", 1380000, 1000);
		}
	}
}
