using System;
using System.Linq;
using System.Text.RegularExpressions;
using Fish;
using Inventory;
using PlefsFishingItem;
using Xunit;
using Random = UnityEngine.Random;

namespace Tests
{
    /// <summary>
    /// The rules of the catch (GetFish) and of the gear (wear, broken line, deleted rod, the tackle
    /// case's hook and bait panels) that the fishing jobs rest on.
    /// </summary>
    public class CatchRulesTests : PlayerTest
    {
        private const int Bread = 1, Worm = 2, Mollusc = 26, Tomato = 29;

        private static GetFish At(int place)
        {
            var fish = new GetFish();
            fish.LoadFishDataBase(1, place);
            return fish;
        }

        private static void GoFishing()
        {
            Run("scene Fishing");
            Run("wait 0.3");
        }

        /// <summary>
        /// Puts the rod into play as slot 0 and casts it at Сосновый бор into the first cell whose
        /// depth (cm) fits.
        /// </summary>
        private static void Cast(Struct.Rod rod, Func<int, bool> depth)
        {
            Change<PrefRod>(s => s.Rod[0] = rod);
            GoFishing();
            Run("click Button_Case");
            Run("click Panel_Rod/Btn_Play");
            Run("click ContentLoc/#0");
            Random.InitState(0);
            Run("click Button_Depth");
            var cell = Regex.Matches(Run("show ParentBottom"), "Cell\\(Clone\\) \"(\\d+)\" @(\\d+),(\\d+)")
                .First(m => depth(int.Parse(m.Groups[1].Value)));
            Run("tap " + cell.Groups[2] + " " + cell.Groups[3]);
        }

        /// <summary>
        /// The starting rod with its reel, line, hook and a mollusc, cast at Сосновый бор under 5 m,
        /// where only the 20–150 kg bullhead (fish 58) takes a mollusc; struck when the float goes
        /// down. A fish over 2 kg is not landed at the bottom, so the fight goes on.
        /// </summary>
        private static void HookHeavyFish()
        {
            Change<PrefBait>(s => s.Bait[Mollusc] = new Struct.Bait(Mollusc, 10));
            Cast(new Struct.Rod(1, 2, "Acamedic 255", 3000, 500, 7, 100f, 1, 1, 100, 1, Mollusc), depth => depth < 500);
            for (var i = 0; i < 120 && !Run("show Float").Contains("float_down"); i++) Run("wait 0.5");
            Run("click Button_Strike");
            Run("wait 0.3");
        }

        [Fact]
        public void BaitCatchIsAPlaceFishLivingAtTheDepthThatTakesTheBait()
        {
            // Сосновый бор at 25 m with bread: silver crucian, rudd and rotan; the place's other fish
            // live shallower or deeper, or refuse bread.
            var fish = At(1);
            Random.InitState(0);
            var caught = Enumerable.Range(0, 200).Select(_ =>
            {
                fish.CatchFishBait(2500, Bread);
                return fish.GetCaughtFish().Id;
            }).ToList();
            Assert.Equal(new[] { 2, 27, 40 }, caught.Distinct().OrderBy(id => id));
        }

        [Theory]
        [InlineData(1, false, Tomato, 44, 8)] // Вьюн, the only fish of Сосновый бор taking tomatoes
        [InlineData(4, true, 1013, 18, 10)] // Щука, the only fish of Утес Ивана Сомова taking lure 13
        public void LastFishOfThePlaceListBites(int place, bool lure, int baitOrLure, int last, int bitesAfter)
        {
            var fish = At(place);
            if (lure) fish.CatchFishLure(baitOrLure);
            else fish.CatchFishBait(5000, baitOrLure);
            Assert.Equal(last, fish.GetCaughtFish().Id);
            Assert.Equal(bitesAfter, fish.GetSecond());
        }

        [Theory]
        [InlineData(1, true)]
        [InlineData(0, false)]
        public void GoodLuckCatchIsHeavierThanTheCountingMass(int seed, bool lucky)
        {
            // Вьюн: 20 to 120 g, a lucky one up to 300 g; it counts only past 120 g.
            var fish = At(1);
            Random.InitState(seed);
            fish.CatchFishBait(5000, Tomato);
            var caught = fish.GetCaughtFish();
            Assert.Equal(120, caught.EstimatedMass);
            Assert.Equal(lucky, caught.Type);
            Assert.Equal(lucky, caught.Mass > caught.EstimatedMass);
            Assert.InRange(caught.Mass, 20, 300);
        }

        [Theory]
        [InlineData(false, Tomato)] // at 5 m, above the Вьюн
        [InlineData(true, 1013)] // no fish of Сосновый бор takes lure 13
        public void NothingBitingGivesTheLongWait(bool lure, int baitOrLure)
        {
            var fish = At(1);
            fish.CatchFishBait(5000, Tomato);
            if (lure) fish.CatchFishLure(baitOrLure);
            else fish.CatchFishBait(500, baitOrLure);
            Assert.Null(fish.GetCaughtFish().Name);
            Assert.Equal(10000, fish.GetSecond());
        }

        [Fact]
        public void PlacesFourAndSevenCanBeFished()
        {
            Register();
            foreach (var place in new[] { 4, 7 })
            {
                GoFishing();
                Run("click ContentLoc/#" + (place - 1));
                Run("click Button_Depth");
                Assert.Contains("Cell(Clone)", Run("show ParentBottom"));
                var fish = At(place);
                fish.CatchFishBait(5000, Worm);
                Assert.NotNull(fish.GetCaughtFish().Name);
            }
        }

        [Fact]
        public void RodHeldAtFullPowerBreaksAndItsReelGoesBack()
        {
            // Over 900 the rod loses 8 of its 500 HP each 0.1 s: it breaks after about 6.3 s.
            Register();
            HookHeavyFish();
            Run("click Rod_Down");
            Run("wait 5");
            Assert.Equal(1, Read<PrefRod>().Rod[0].Id);
            Run("wait 2.5");
            Assert.Equal(0, Read<PrefRod>().Rod[0].Id);
            Assert.Contains("<rod_broken>", Run("show Rod"));
            Assert.Equal(new[] { 7, 7 }, Read<PrefKot>().Kot.Where(k => k.Id != 0).Select(k => k.Id));
        }

        [Fact]
        public void ReelHeldAtFullTensionBreaksItAndTheLine()
        {
            // Over 900 the reel loses 2 of its 100 HP each 0.1 s: it breaks after about 5 s, taking
            // 10 m of line, the hook and the bait with it.
            Register();
            HookHeavyFish();
            Run("click Reel_Down");
            Run("wait 4");
            Assert.Equal(7, Read<PrefRod>().Rod[0].Kot);
            Run("wait 2");
            var rod = Read<PrefRod>().Rod[0];
            Assert.Equal((0, 0f, 90, 0, 0), (rod.Kot, rod.KotHp, rod.FishingLineMeters, rod.Hook, rod.Bait));
            // The fight is over: no net can land the fish.
            Assert.Equal(string.Empty, Run("show FishingPanel"));
        }

        [Fact]
        public void FeederCatchIsRecordedWithItsBait()
        {
            // A spinning rod with hook 3 and bread is a feeder: the fight starts at the bite.
            Register();
            Cast(new Struct.Rod(28, 1, "Achilles 228", 4000, 1000, 7, 100f, 1, 1, 100, 3, Bread),
                depth => depth > 2100 && depth < 3000);
            for (var i = 0; i < 120 && Run("show FishingPanel") == string.Empty; i++) Run("wait 0.5");
            Run("click Rod_Down");
            Run("click Reel_Down");
            for (var i = 0; i < 100 && Read<FishTankSave>().FishTank[0].Mass == 0; i++)
            {
                Run("wait 0.1");
                Run("click Button_Net");
            }

            Assert.Equal(Bread, Read<FishTankSave>().FishTank[0].Bait);
        }

        [Theory]
        [InlineData(11, 1, 1)] // 10 m are lost
        [InlineData(10, 0, 0)] // the whole line is lost
        public void BrokenLineLosesTenMetresOrTheWholeLine(int metres, int left, int line)
        {
            Register();
            var rods = Read<PrefRod>();
            rods.Rod[0] = new Struct.Rod(1, 2, "Acamedic 255", 3000, 500, 7, 100f, 1, 1, metres, 1, Bread);
            rods.TakeAwayFishingLine(0);
            var rod = Read<PrefRod>().Rod[0];
            Assert.Equal((line, line, left), (rod.FishingLine, rod.FishingLineType, rod.FishingLineMeters));
            Assert.Equal((7, 0, 0), (rod.Kot, rod.Hook, rod.Bait));
        }

        [Theory]
        [InlineData(3, new[] { 1, 3 }, new int[0])] // a hook goes back to the hooks
        [InlineData(1005, new[] { 1 }, new[] { 1005 })] // a lure goes back to the lures
        public void DeletedRodsPartsGoBackToTheInventories(int hookOrLure, int[] hooks, int[] lures)
        {
            Register();
            var rods = Read<PrefRod>();
            rods.Rod[1] = new Struct.Rod(28, 1, "Achilles 228", 4000, 1000, 1, 60f, 1, 1, 70, hookOrLure, 0);
            var deleting = rods.ClearDeletRod(1);
            while (deleting.MoveNext())
            {
            }

            Assert.Equal(0, Read<PrefRod>().Rod[1].Id);
            var kot = Read<PrefKot>().Kot[1];
            Assert.Equal((1, 60f), (kot.Id, kot.Hp));
            var line = Read<PrefFishingLine>().FishingLine[1];
            Assert.Equal((1, 1, 70), (line.Id, line.Type, line.FishingLineMeters));
            Assert.Equal(hooks, Read<PrefHook>().Hook.Where(h => h.Id != 0).Select(h => h.Id));
            Assert.Equal(lures, Read<PrefLure>().Lure.Where(l => l.Id != 0).Select(l => l.Id));

            // With no free reel slot the reel is lost, but the line and the hook or lure still go back.
            Change<PrefKot>(s => Array.Fill(s.Kot, new Struct.Kot(7, 100f)));
            rods.Rod[1] = new Struct.Rod(28, 1, "Achilles 228", 4000, 1000, 1, 60f, 1, 1, 70, hookOrLure, 0);
            deleting = rods.ClearDeletRod(1);
            while (deleting.MoveNext())
            {
            }

            Assert.Equal(2, Read<PrefFishingLine>().FishingLine.Count(l => l.FishingLineMeters == 70));
            Assert.Equal(2, Read<PrefHook>().Hook.Count(h => h.Id == hookOrLure) + Read<PrefLure>().Lure.Count(l => l.Id == hookOrLure));
        }

        [Fact]
        public void RefittedLureKeepsItsRodCode()
        {
            // A spinning rod, and lure 7 as it comes back from a rod: 1007.
            Register();
            Change<PrefRod>(s => s.Rod[0] = new Struct.Rod(28, 1, "Achilles 228", 4000, 1000, 0, 0f, 0, 0, 0, 0, 0));
            Change<PrefLure>(s => s.Lure[0] = new Struct.Lure(1007));
            GoFishing();
            Run("click Button_Case");
            Run("click Tab_Hook");
            Run("click HookContent/#1");
            Run("click Panel_Hook/Fit");
            Assert.Equal(1007, Read<PrefRod>().Rod[0].Hook);
        }

        [Fact]
        public void LureInTheTackleListShowsAndActsAsALure()
        {
            // Hook slot 0 holds the starting BaitHolder; lure slot 0 gets Circl-5105.
            Register();
            Change<PrefLure>(s => s.Lure[0] = new Struct.Lure(5));
            GoFishing();
            Run("click Button_Case");
            Run("click Tab_Hook");
            Assert.Equal("Circl-5105", TextOf("HookList/Name"));

            // The float rod takes the hook; the rebuilt list then selects the lure, which it refuses.
            Run("click HookContent/#0");
            Run("click Panel_Hook/Fit");
            Assert.Equal("Circl-5105", TextOf("HookList/Name"));
            Run("click Panel_Hook/Fit");
            Assert.Equal(1, Read<PrefRod>().Rod[0].Hook);
            Run("click Panel_Hook/Discard");
            Assert.All(Read<PrefLure>().Lure, l => Assert.Equal(0, l.Id));
        }

        [Fact]
        public void DiscardedBaitLeavesTheBaitStore()
        {
            Register();
            GoFishing();
            Run("click Button_Case");
            Run("click Tab_Bait");
            Run("click Panel_Bait/Discard");
            Assert.Equal(0, Read<PrefBait>().Bait[Bread].CountBait);
        }
    }
}
