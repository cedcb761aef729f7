/*
 * Holds a fixed table of lure records keyed by slot number and answers name lookups against it.
 * The constructor leaves the table empty, so LoadBase must run before GetNameSpriteLure, which
 * otherwise reads null slots. LoadBase fills slots 1 to 178 with Lure records whose first argument
 * is 1000 plus the slot number. GetNameSpriteLure accepts either form of number, a plain slot or
 * the 1000-based value, and folds the latter back to its slot with a remainder.
 */
namespace InfoBase.Items.Lure
{
	  public class LureBase : IBase
	  {
		    /// <summary>
		    /// Sized 179 so that the highest filled slot, 178, is the last valid index; slot 0 is
		    /// never written and stays null. The field is readonly only as a reference, so callers
		    /// can still replace or clear single slots.
		    /// </summary>
		    public readonly Lure[] Lure = new Lure[179];
			
		    /// <summary>
		    /// Does no loading: the array exists but every slot is null until LoadBase is called.
		    /// </summary>
		    public LureBase(){}
		
			/// <summary>
			/// Assigns each slot directly rather than appending, so a second call builds fresh Lure
			/// objects in the same slots and drops the earlier ones. A lure added past slot 178
			/// needs the array size raised first, or the assignment throws
			/// IndexOutOfRangeException.
			/// </summary>
			public void LoadBase()
			{
				// The first argument always equals 1000 plus the slot index, e.g. slot 1 gets
				// 1001, and GetNameSpriteLure relies on that offset to map 1001 back to slot 1.
				// Only this entry passes 500 as the second argument; every later entry passes 555,
				// and all pass false.
				Lure[1] = new Lure(1001,500,false, "Circl-5000");
				Lure[2] = new Lure(1002,555,false, "Circl-5055");
				Lure[3] = new Lure(1003,555,false, "Circl-5100");
				Lure[4] = new Lure(1004,555,false, "Circl-5103");
				Lure[5] = new Lure(1005,555,false, "Circl-5105");
				Lure[6] = new Lure(1006,555,false, "Circl-5106");
				Lure[7] = new Lure(1007,555,false, "Circl-5107");
				Lure[8] = new Lure(1008,555,false, "Circl-5108");
				Lure[9] = new Lure(1009,555,false, "Circl-5109");
				Lure[10] = new Lure(1010,555,false, "Circl-5110");
				Lure[11] = new Lure(1011,555,false, "Circl-5111");
				Lure[12] = new Lure(1012,555,false, "Circl-5112");
				Lure[13] = new Lure(1013,555,false, "Circl-5113");
				Lure[14] = new Lure(1014,555,false, "Circl-5114");
				Lure[15] = new Lure(1015,555,false, "Circl-5115");
				Lure[16] = new Lure(1016,555,false, "Circl-5116");
				// From here the names switch from numbered suffixes to words, but slot and
				// first-argument numbering continue unbroken, which is all the lookup depends on.
				Lure[17] = new Lure(1017,555,false, "Circl-baklan");
				Lure[18] = new Lure(1018,555,false, "Circl-chaika");
				Lure[19] = new Lure(1019,555,false, "Circl-kaira");
				Lure[20] = new Lure(1020,555,false, "Circl-moryanka");
				Lure[21] = new Lure(1021,555,false, "Circl-orlan");
				Lure[22] = new Lure(1022,555,false, "Circl-pomornik");
				Lure[23] = new Lure(1023,555,false, "Circl-sapsan");
				Lure[24] = new Lure(1024,555,false, "Circl-tupik");
				Lure[25] = new Lure(1025,555,false, "Creatures-01");
				Lure[26] = new Lure(1026,555,false, "Creatures-02");
				Lure[27] = new Lure(1027,555,false, "Creatures-03");
				Lure[28] = new Lure(1028,555,false, "Creatures-04");
				Lure[29] = new Lure(1029,555,false, "Creatures-05");
				Lure[30] = new Lure(1030,555,false, "Creatures-06");
				Lure[31] = new Lure(1031,555,false, "Creatures-07");
				Lure[32] = new Lure(1032,555,false, "Creatures-08");
				Lure[33] = new Lure(1033,555,false, "Creatures-09");
				Lure[34] = new Lure(1034,555,false, "Creatures-10");
				Lure[35] = new Lure(1035,555,false, "Creatures-11");
				Lure[36] = new Lure(1036,555,false, "Creatures-12");
				Lure[37] = new Lure(1037,555,false, "Creatures-14");
				Lure[38] = new Lure(1038,555,false, "Creatures-15");
				Lure[39] = new Lure(1039,555,false, "Creatures-16");
				Lure[40] = new Lure(1040,555,false, "Creatures-17");
				Lure[41] = new Lure(1041,555,false, "Deep-100");
				Lure[42] = new Lure(1042,555,false, "Deep-101");
				Lure[43] = new Lure(1043,555,false, "Deep-102");
				Lure[44] = new Lure(1044,555,false, "Deep-103");
				Lure[45] = new Lure(1045,555,false, "Deep-104");
				Lure[46] = new Lure(1046,555,false, "Deep-105");
				Lure[47] = new Lure(1047,555,false, "Deep-106");
				Lure[48] = new Lure(1048,555,false, "Deep-107");
				Lure[49] = new Lure(1049,555,false, "Deep-108");
				Lure[50] = new Lure(1050,555,false, "Deep-109");
				Lure[51] = new Lure(1051,555,false, "Deep-110");
				Lure[52] = new Lure(1052,555,false, "Deep-111");
				Lure[53] = new Lure(1053,555,false, "Deep-112");
				Lure[54] = new Lure(1054,555,false, "Deep-113");
				Lure[55] = new Lure(1055,555,false, "Deep-114");
				Lure[56] = new Lure(1056,555,false, "Deep-115");
				Lure[57] = new Lure(1057,555,false, "Foam-Black");
				Lure[58] = new Lure(1058,555,false, "Foam-Blue");
				Lure[59] = new Lure(1059,555,false, "Foam-Brown");
				Lure[60] = new Lure(1060,555,false, "Foam-Green");
				Lure[61] = new Lure(1061,555,false, "Foam-Pink");
				Lure[62] = new Lure(1062,555,false, "Foam-Red");
				Lure[63] = new Lure(1063,555,false, "Foam-White");
				Lure[64] = new Lure(1064,555,false, "Foam-Yellow");
				Lure[65] = new Lure(1065,555,false, "hm-plug-1");
				Lure[66] = new Lure(1066,555,false, "hm-plug-2");
				Lure[67] = new Lure(1067,555,false, "hm-plug-3");
				Lure[68] = new Lure(1068,555,false, "hm-plug-4");
				Lure[69] = new Lure(1069,555,false, "hm-plug-5");
				Lure[70] = new Lure(1070,555,false, "hm-plug-6");
				Lure[71] = new Lure(1071,555,false, "Pilk-100");
				Lure[72] = new Lure(1072,555,false, "Pilk-101");
				Lure[73] = new Lure(1073,555,false, "Pilk-103");
				Lure[74] = new Lure(1074,555,false, "Pilk-104");
				Lure[75] = new Lure(1075,555,false, "Pilk-105");
				Lure[76] = new Lure(1076,555,false, "Pilk-106");
				Lure[77] = new Lure(1077,555,false, "Pilk-107");
				Lure[78] = new Lure(1078,555,false, "Pilk-108");
				Lure[79] = new Lure(1079,555,false, "Pilk-109");
				Lure[80] = new Lure(1080,555,false, "Pilk-110");
				Lure[81] = new Lure(1081,555,false, "Pilk-111");
				Lure[82] = new Lure(1082,555,false, "Pilk-112");
				Lure[83] = new Lure(1083,555,false, "Pilk-113");
				Lure[84] = new Lure(1084,555,false, "Pilk-114");
				Lure[85] = new Lure(1085,555,false, "Pilk-115");
				Lure[86] = new Lure(1086,555,false, "Pilk-116");
				Lure[87] = new Lure(1087,555,false, "Pilk-117");
				Lure[88] = new Lure(1088,555,false, "Pilk-118");
				// Slot 100 holds 1100, and 1100 % 1000 is 100, so the remainder rule still finds
				// this slot; only ids of 2000 and above wrap back into low slots, e.g. 2001 reads
				// slot 1.
				Lure[89] = new Lure(1089,555,false, "PopperPlug-1");
				Lure[90] = new Lure(1090,555,false, "PopperPlug-2");
				Lure[91] = new Lure(1091,555,false, "PopperPlug-3");
				Lure[92] = new Lure(1092,555,false, "PopperPlug-4");
				Lure[93] = new Lure(1093,555,false, "PopperPlug-5");
				Lure[94] = new Lure(1094,555,false, "Propeller-01");
				Lure[95] = new Lure(1095,555,false, "Propeller-02");
				Lure[96] = new Lure(1096,555,false, "Propeller-03");
				Lure[97] = new Lure(1097,555,false, "Propeller-04");
				Lure[98] = new Lure(1098,555,false, "Propeller-05");
				Lure[99] = new Lure(1099,555,false, "Propeller-06");
				Lure[100] = new Lure(1100,555,false, "Propeller-07");
				Lure[101] = new Lure(1101,555,false, "Propeller-08");
				Lure[102] = new Lure(1102,555,false, "Propeller-09");
				Lure[103] = new Lure(1103,555,false, "Propeller-10");
				Lure[104] = new Lure(1104,555,false, "Propeller-11");
				Lure[105] = new Lure(1105,555,false, "Propeller-12");
				Lure[106] = new Lure(1106,555,false, "Propeller-13");
				Lure[107] = new Lure(1107,555,false, "Propeller-14");
				Lure[108] = new Lure(1108,555,false, "Tvis-100");
				Lure[109] = new Lure(1109,555,false, "Tvis-101");
				Lure[110] = new Lure(1110,555,false, "Tvis-102");
				Lure[111] = new Lure(1111,555,false, "Tvis-103");
				Lure[112] = new Lure(1112,555,false, "Tvis-104");
				Lure[113] = new Lure(1113,555,false, "Tvis-105");
				Lure[114] = new Lure(1114,555,false, "Tvis-106");
				Lure[115] = new Lure(1115,555,false, "Tvis-107");
				Lure[116] = new Lure(1116,555,false, "Tvis-108");
				Lure[117] = new Lure(1117,555,false, "Tvis-119");
				Lure[118] = new Lure(1118,555,false, "Vib-6000");
				Lure[119] = new Lure(1119,555,false, "Vib-6002");
				Lure[120] = new Lure(1120,555,false, "Vib-6003");
				Lure[121] = new Lure(1121,555,false, "Vib-6004");
				Lure[122] = new Lure(1122,555,false, "Vib-6005");
				Lure[123] = new Lure(1123,555,false, "Vib-6006");
				Lure[124] = new Lure(1124,555,false, "Vib-6007");
				Lure[125] = new Lure(1125,555,false, "Vib-6008");
				Lure[126] = new Lure(1126,555,false, "Vib-6009");
				Lure[127] = new Lure(1127,555,false, "Vib-6010");
				Lure[128] = new Lure(1128,555,false, "Vib-6011");
				Lure[129] = new Lure(1129,555,false, "Vib-6012");
				Lure[130] = new Lure(1130,555,false, "Vib-6013");
				Lure[131] = new Lure(1131,555,false, "Vib-6014");
				Lure[132] = new Lure(1132,555,false, "Vib-6015");
				Lure[133] = new Lure(1133,555,false, "Vib-6016");
				Lure[134] = new Lure(1134,555,false, "Vib-bluecancer");
				Lure[135] = new Lure(1135,555,false, "Vib-crab");
				Lure[136] = new Lure(1136,555,false, "Vib-mussel");
				Lure[137] = new Lure(1137,555,false, "Vib-oyster");
				Lure[138] = new Lure(1138,555,false, "Vib-pearl");
				Lure[139] = new Lure(1139,555,false, "Vib-rapan");
				Lure[140] = new Lure(1140,555,false, "Vob-3000");
				Lure[141] = new Lure(1141,555,false, "Vob-3001");
				Lure[142] = new Lure(1142,555,false, "Vob-3002");
				Lure[143] = new Lure(1143,555,false, "Vob-3003");
				Lure[144] = new Lure(1144,555,false, "Vob-3004");
				Lure[145] = new Lure(1145,555,false, "Vob-3005");
				Lure[146] = new Lure(1146,555,false, "Vob-3006");
				Lure[147] = new Lure(1147,555,false, "Vob-3007");
				Lure[148] = new Lure(1148,555,false, "Vob-3008");
				Lure[149] = new Lure(1149,555,false, "Vob-3009");
				Lure[150] = new Lure(1150,555,false, "Vob-3010");
				Lure[151] = new Lure(1151,555,false, "Vob-3011");
				Lure[152] = new Lure(1152,555,false, "Vob-3012");
				Lure[153] = new Lure(1153,555,false, "Vob-3013");
				Lure[154] = new Lure(1154,555,false, "Vob-3014");
				Lure[155] = new Lure(1155,555,false, "Vob-3015");
				Lure[156] = new Lure(1156,555,false, "Waterplane-1");
				Lure[157] = new Lure(1157,555,false, "Waterplane-2");
				Lure[158] = new Lure(1158,555,false, "Waterplane-3");
				Lure[159] = new Lure(1159,555,false, "Waterplane-4");
				Lure[160] = new Lure(1160,555,false, "Waterplane-5");
				Lure[161] = new Lure(1161,555,false, "X-Tail-01");
				Lure[162] = new Lure(1162,555,false, "X-Tail-02");
				Lure[163] = new Lure(1163,555,false, "X-Tail-03");
				Lure[164] = new Lure(1164,555,false, "X-Tail-04");
				Lure[165] = new Lure(1165,555,false, "X-Tail-05");
				Lure[166] = new Lure(1166,555,false, "X-Tail-06");
				Lure[167] = new Lure(1167,555,false, "X-Tail-07");
				Lure[168] = new Lure(1168,555,false, "X-Tail-08");
				Lure[169] = new Lure(1169,555,false, "X-Tail-09");
				Lure[170] = new Lure(1170,555,false, "X-Tail-10");
				Lure[171] = new Lure(1171,555,false, "X-Tail-11");
				Lure[172] = new Lure(1172,555,false, "X-Tail-12");
				Lure[173] = new Lure(1173,555,false, "X-Tail-13");
				Lure[174] = new Lure(1174,555,false, "X-Tail-14");
				Lure[175] = new Lure(1175,555,false, "X-Tail-15");
				Lure[176] = new Lure(1176,555,false, "X-Tail-16");
				Lure[177] = new Lure(1177,555,false, "X-Tail-17");
				// Slot 178 with first argument 1178 is the last entry and the last index the
				// 179-slot array allows.
				Lure[178] = new Lure(1178,555,false, "X-Tail-18");
			}
			/// <summary>
			/// Returns the Name of the Lure in the slot derived from id: ids up to 999 are used as
			/// the slot directly, ids of 1000 and above are reduced modulo 1000, so both 25 and
			/// 1025 return "Creatures-01".
			/// </summary>
			public string GetNameSpriteLure(int id)
			{
				// An id of 0, 1000 or 2000 lands on slot 0 and throws NullReferenceException on
				// .Name; ids 179 to 999, any negative id, and 1179 to 1999 after the remainder
				// throw IndexOutOfRangeException. Before LoadBase every in-range slot throws
				// NullReferenceException.
				return id > 999 ? Lure[id%1000].Name : Lure[id].Name;
			}
	  }
}
