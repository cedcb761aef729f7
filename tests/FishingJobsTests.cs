/*
 * Drives the Fishing scene through text commands passed to Run and checks both what the screen
 * shows and what the saved preference objects hold afterwards. Each test registers a new player
 * and may seed owned items or backpack food through Change. It then enters the scene with
 * GoFishing, and enters it again whenever such a change has to show up there. Helpers turn "show"
 * output into data: Cells parses the depth grid, ScreenY reads a vertical screen position and
 * Count counts regex matches. ChoosePlace seeds Unity's random generator just before the depth
 * grid is requested, so a given seed gives the same cells on every run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Inventory;
using MainMenu;
using Organism;
using PlayerCard;
using PlefsFishingItem;
using Xunit;
using Random = UnityEngine.Random;

namespace Tests
{
    /// <summary>
    /// Jobs 11 to 18 of PLAYER.md, played in the Fishing scene as a user does.
    /// </summary>
    public class FishingJobsTests : PlayerTest
    {
        /// <summary>
        /// Screen y (px) below which the float is under -4.1 world units, where the net reaches it.
        /// </summary>
        private const int NetY = 90;

        /// <summary>
        /// Loads the scene and waits 0.3 s before the next command. Tests call it a second time
        /// after Own, so that the scene is loaded again while the new item is owned.
        /// </summary>
        private static void GoFishing()
        {
            Run("scene Fishing");
            Run("wait 0.3");
        }

        /// <summary>
        /// Chooses the first place (Сосновый бор) and gets its depth cells.
        /// </summary>
        private static void ChoosePlace(int seed)
        {
            // The seed is set after the place is picked and just before Button_Depth is pressed.
            // If the cells come from UnityEngine.Random, a test using the same seed sees the same
            // depths and positions on every run.
            Run("click ContentLoc/#0");
            Random.InitState(seed);
            Run("click Button_Depth");
        }

        /// <summary>
        /// The depth cells as the user sees them: depth and screen position.
        /// </summary>
        private static List<(int Depth, string At)> Cells() =>
            Regex.Matches(Run("show ParentBottom"), "Cell\\(Clone\\) \"(\\d+)\" @(\\d+,\\d+)")
                .Select(m => (int.Parse(m.Groups[1].Value), m.Groups[2].Value.Replace(',', ' '))).ToList();

        private static int ScreenY(string path) =>
            int.Parse(Regex.Match(Run("show " + path), "@-?\\d+,(-?\\d+)").Groups[1].Value);

        /// <summary>
        /// NAME is a regex pattern, not plain text, which is why callers escape parentheses as in
        /// "Item\\(Clone\\)". The result is the number of matches anywhere in the show output of
        /// PATH.
        /// </summary>
        private static int Count(string path, string name) => Regex.Matches(Run("show " + path), name).Count;

        /// <summary>
        /// What the shop does on a purchase: a basic item (1 shovel, 3 echo sounder) is owned.
        /// </summary>
        private static void Own(int basicItem) => Change<PrefItems>(items => items.BasicItem[basicItem] = true);

        /// <summary>
        /// What the food shop does: the food goes into the first empty backpack slot.
        /// </summary>
        private static void Buy(int food) =>
            Change<PrefItems>(items => items.Item[Array.FindIndex(items.Item, i => i.Id == 0)] = new Items.Item(1, food));

        [Fact]
        public void TackleCaseListsFitsTakesOffDiscardsRepairsAndSellsRods()
        {
            Register();
            GoFishing();
            Run("click Button_Case");
            // A new player's case opens on the starter rod, Acamedic 255 with the rod_1 image,
            // listed at 3 kg.
            Assert.Equal("Acamedic 255", TextOf("RodName"));
            Assert.Contains("<rod_1>", Run("show RodImage"));
            Run("click Tab_Rod");
            Assert.Equal("Acamedic 255", TextOf("RodContent/#0/Name"));
            Assert.Equal("3 кг.", TextOf("RodContent/#0/Mass"));
            Run("click RodContent/#0");
            Run("click Panel_Rod/Btn_Play");
            // Playing a rod that has no reel fitted is refused, and the error text names the reel
            // (катушку).
            Assert.Contains("укомплектованно не полностью", TextOf("CaseError/Text"));
            Assert.Contains("катушку", TextOf("CaseError/Text"));

            Run("click Tab_Kot");
            Run("click Panel_Kot/Fit");
            Assert.Equal("DRACO FD 1704", TextOf("KotInfo/Name"));
            // Fitting stores reel id 7 on the first rod. Taking the reel off leaves the slot
            // showing Пусто and puts id 7 into the first reel storage slot, so the reel goes back
            // to storage.
            Assert.Equal(7, Read<PrefRod>().Rod[0].Kot);
            Run("click KotInfo/Button");
            Assert.Equal("Пусто", TextOf("KotInfo/Name"));
            Assert.Equal(7, Read<PrefKot>().Kot[0].Id);

            Run("click Tab_Line");
            Assert.Equal("Strike-Wire", TextOf("LineList/Name"));
            Run("click Panel_Line/Discard");
            // Discarding the line leaves every saved line slot at id 0.
            Assert.All(Read<PrefFishingLine>().FishingLine, l => Assert.Equal(0, l.Id));

            Run("click Panel_Rod/Btn_Repair");
            Assert.StartsWith("Ремонтировать за 80 руб?", TextOf("InfoActionRodPanel/Text"));
            // The balance is read before confirming, so the check after the repair proves that
            // exactly the quoted 80 rubles were taken and that the rod's hp lands in 600..840.
            var rubles = Read<Economy>().Rubles;
            // The same Sell button of InfoActionRodPanel confirms the repair here and the sale
            // below.
            Run("click InfoActionRodPanel/Sell");
            Assert.InRange(Read<PrefRod>().Rod[0].RodHp, 600f, 840f);
            Assert.Equal(rubles - 80, Read<Economy>().Rubles);

            Run("click Panel_Rod/Btn_Sell");
            Assert.Equal("Продать удилище за 32 руб?", TextOf("InfoActionRodPanel/Text"));
            Run("click InfoActionRodPanel/Sell");
            Run("wait 0.1");
            // The sale adds the quoted 32 to what was left after the repair: balance − 80 + 32.
            // The rod slot then holds id 0 and the list has no rod buttons.
            Assert.Equal(rubles - 80 + 32, Read<Economy>().Rubles);
            Assert.Equal(0, Read<PrefRod>().Rod[0].Id);
            Assert.Equal(0, Count("RodContent", "RodButton"));

            // Listed again, the first of two rods is selected, and deleting it takes its own button.
            Change<PrefRod>(s =>
            {
                // Both rods are written straight into storage. Tab_Rod then lists them again and
                // the first becomes the shown rod. Btn_Delete has to remove only that rod's
                // button, which leaves Achilles 228 at index 0.
                s.Rod[0] = new Struct.Rod(1, 2, "Acamedic 255", 3000, 500, 0, 0f, 0, 0, 0, 0, 0);
                s.Rod[1] = new Struct.Rod(28, 1, "Achilles 228", 4000, 1000, 0, 0f, 0, 0, 0, 0, 0);
            });
            Run("click Tab_Rod");
            Run("wait 0.2");
            Assert.Equal("Acamedic 255", TextOf("RodName"));
            Run("click Panel_Rod/Btn_Delete");
            Assert.Equal(1, Count("RodContent", "RodButton"));
            Assert.Equal("Achilles 228", TextOf("RodContent/#0/Name"));
        }

        [Fact]
        public void FloatRodCatchGoesToTankCardAndCatchText()
        {
            Register();
            GoFishing();
            Run("click Button_Case");
            // Fits a reel, line, hook and bait in that order with each tab's Fit button. Only the
            // hook tab needs its first entry clicked before Fit.
            foreach (var kind in new[] { "Kot", "Line", "Hook", "Bait" })
            {
                Run("click Tab_" + kind);
                if (kind == "Hook") Run("click HookContent/#0");
                Run("click Panel_" + kind + "/Fit");
            }
            Assert.Equal("Хлеб", TextOf("BaitInfo/Name"));
            Run("click Panel_Rod/Btn_Play");
            Assert.Equal("30 шт.", TextOf("BaitCount"));
            // Seed 12 fixes the depth grid, so a cell deeper than 2100 and shallower than 3000 cm
            // can be picked.
            ChoosePlace(12);
            // Bread at 2100..3000 cm of Сосновый бор: crucian, rudd or rotan, all light fish.
            var cell = Cells().First(c => c.Depth > 2100 && c.Depth < 3000);
            Run("tap " + cell.At);

            // Polls at most 120 times at 0.5 s, about 60 s, until the Float object shows the
            // float_down sprite. Only then is Button_Strike pressed.
            for (var i = 0; i < 120 && !Run("show Float").Contains("float_down"); i++) Run("wait 0.5");
            Run("click Button_Strike");
            Run("wait 0.6");
            Assert.Contains("RodPower", Run("show FishingPanel"));
            Run("click Rod_Down");
            Run("click Reel_Down");
            // After lowering the rod and reeling in, polls at most 100 × 0.1 s until the float
            // ("Pop") is at or above NetY on screen, the point where the net reaches it.
            for (var i = 0; i < 100 && ScreenY("Pop") > NetY; i++) Run("wait 0.1");
            Run("click Button_Net");

            // The landed fish is the first tank entry. Its catch text, the player's catch count,
            // the card's count for that fish id and the bait count (30 → 29) all have to agree on
            // this one catch.
            var fish = Read<FishTankSave>().FishTank[0];
            Assert.True(fish.Mass > 0);
            Assert.Equal(fish.Name + "\n" + fish.Mass + " грамм", TextOf("InfoFishText"));
            Assert.Equal(1, Read<PlayerPref>().CatchFish);
            Assert.Equal(1, Read<PlayerCardSave>().FishTable[fish.Id].CountFish);
            Assert.Equal(29, Read<PrefBait>().Bait[1].CountBait);
            Assert.Equal("29 шт.", TextOf("BaitCount"));
            Run("click Button_Tank");
            Assert.StartsWith("Рыб: 1 шт", TextOf("TankInfo"));
            Assert.Equal(fish.Name, TextOf("TankContent/#0/NameFish"));
        }

        [Fact]
        public void EchoSounderShowsTheTappedDepthOnlyWhenOwned()
        {
            Register();
            GoFishing();
            // Without basic item 3 (the echo sounder) the Sounder object shows nothing.
            Assert.Equal(string.Empty, Run("show Sounder"));
            Own(3);
            GoFishing();
            ChoosePlace(13);
            // With seed 13, cell 40 is a fixed cell. The sounder has to print exactly that cell's
            // depth followed by " см.".
            var cell = Cells()[40];
            Run("tap " + cell.At);
            Assert.Equal(cell.Depth + " см.", TextOf("SounderDepth"));
        }

        [Fact]
        public void ShovelDigsWorms()
        {
            Register();
            GoFishing();
            // Without basic item 1 (the shovel) there is no dig button.
            Assert.Equal(string.Empty, Run("show Button_Dig"));
            Own(1);
            GoFishing();
            Run("click Button_Case");
            Run("click Tab_Bait");
            // The bait is discarded first. After digging, Bait[1] is therefore 0 while the dug
            // worms in Bait[2] number 1 to 9.
            Run("click Panel_Bait/Discard");
            Run("click Button_Dig");
            Run("wait 2");
            // Two seconds in, the slider value has to start with a digit from 1 to 9, so a value
            // of 0 fails. After 30 more seconds the panel is gone.
            Assert.Matches("Slider \\[slider [1-9][0-9]*/100\\]", Run("show DiggingWormPanel"));
            Run("wait 30");
            Assert.Equal(string.Empty, Run("show DiggingWormPanel"));
            Assert.InRange(Read<PrefBait>().Bait[2].CountBait, 1, 9);
            Assert.Equal(0, Read<PrefBait>().Bait[1].CountBait);
        }

        [Fact]
        public void NeedsFallWithTimeAndDrinkRestoresThem()
        {
            Register();
            Buy(3);
            GoFishing();
            // The player starts at 60 % hunger and 80 % thirst. Using food 3 moves them to 55 and
            // 95 and sets alcohol to 10 of 100.
            Assert.Equal("60 %", TextOf("HungerInfo"));
            Assert.Equal("80 %", TextOf("ThirstInfo"));
            Run("click Button_Backpack");
            Run("wait 0.1");
            Run("click BackpackContent/#0");
            Run("click Backpack/Button");
            Assert.Equal("55 %", TextOf("HungerInfo"));
            Assert.Equal("95 %", TextOf("ThirstInfo"));
            Assert.Contains("Alcohol [slider 10/100]", Run("show Alcohol"));
            // Twenty seconds later each value has dropped: hunger 55 → 54, thirst 95 → 93, alcohol
            // 10 → 9. The saved OrganismSave holds the same three numbers.
            Run("wait 20");
            Assert.Equal("54 %", TextOf("HungerInfo"));
            Assert.Equal("93 %", TextOf("ThirstInfo"));
            var organism = Read<OrganismSave>();
            Assert.Equal((54, 93, 9), (organism.CountHunger, organism.CountThirst, organism.CountAlcohol));
        }

        [Fact]
        public void BackpackListsFiltersShowsAndUsesFood()
        {
            Register();
            // Owning basic item 1 and buying food 2 puts two entries in the backpack: the shovel
            // and the milk.
            Own(1);
            Buy(2);
            GoFishing();
            Run("click Button_Backpack");
            Run("wait 0.1");
            Assert.Contains("<Item_Shovel>", Run("show BackpackContent"));
            Assert.Contains("<milk>", Run("show BackpackContent"));
            // Filter option 2 leaves only the shovel, and its info panel has no use button. Option
            // 1 leaves only the milk, which can be used.
            Run("choose Dropdown 2");
            Assert.Equal(1, Count("BackpackContent", "Item\\(Clone\\)"));
            Run("click BackpackContent/#0");
            Assert.Equal("Лопата", TextOf("ItemInfo/Name"));
            Assert.Equal(string.Empty, Run("show Backpack/Button"));
            Run("choose Dropdown 1");
            Assert.Equal(1, Count("BackpackContent", "<milk>"));
            Assert.DoesNotContain("<Item_Shovel>", Run("show BackpackContent"));
            Run("click BackpackContent/#0");
            Assert.Equal("Молоко", TextOf("ItemInfo/Name"));
            Assert.Contains("25 ед. к жажде", TextOf("ItemInfo/Info"));
            Run("click Backpack/Button");
            // Using the milk removes its entry, so the list is empty and every saved slot is back
            // to id 0.
            Assert.Equal(0, Count("BackpackContent", "Item\\(Clone\\)"));
            Assert.All(Read<PrefItems>().Item, i => Assert.Equal(0, i.Id));
        }

        [Fact]
        public void FishTankMakesBaitFriesAndReleasesAKind()
        {
            Register();
            var tank = new FishTankSave();
            // The tank holds three fish: roach 300 g, perch 1200 g and roach 450 g, 1950 g in all.
            // The header shows this as 1 кг, so the weight is cut down to whole kilograms.
            tank.AddFishInFishTank(21, false, 1, "Плотва", 300, 420, "Волга");
            tank.AddFishInFishTank(4, true, 1, "Окунь", 1200, 1000, "Волга");
            tank.AddFishInFishTank(21, false, 1, "Плотва", 450, 420, "Волга");
            GoFishing();
            Run("click Button_Tank");
            Assert.Equal("Рыб: 3 шт  | Общий вес: 1 кг", TextOf("TankInfo"));
            Run("click TankContent/#0");
            Assert.Equal("Плотва", TextOf("Name_Fish"));
            Assert.Contains("Вес : 300", TextOf("Info_Fish"));
            // Making bait from the first fish adds one to Bait[9] and takes that fish out of the
            // tank. That is why the next header counts 2 fish, with 1650 g still shown as 1 кг.
            Run("click MakeBait");
            Assert.Equal("Наживка успешно приготовлена.", TextOf("TankMessage/Text"));
            Assert.Equal(1, Read<PrefBait>().Bait[9].CountBait);
            // With every backpack slot filled, Fry fails with the no-room message and no slot
            // changes.
            Change<PrefItems>(items => Array.Fill(items.Item, new Items.Item(1, 2)));
            Run("click TankContent/#0");
            Run("click Fry");
            Assert.StartsWith("Нету свободного места в рюкзаке!", TextOf("TankMessage/Text"));
            Assert.Equal("Рыб: 2 шт  | Общий вес: 1 кг", TextOf("TankInfo"));
            Assert.All(Read<PrefItems>().Item, i => Assert.Equal(2, i.Id));
            // Once all slots are emptied, Fry works: item id 10 goes into the first slot and one
            // fish is left. The header now shows 0 кг, so that fish weighs under 1000 g.
            Change<PrefItems>(items => Array.Fill(items.Item, new Items.Item(0, 0)));
            Run("click TankContent/#0");
            Run("click Fry");
            Assert.Equal(10, Read<PrefItems>().Item[0].Id);
            Assert.Equal("Рыб: 1 шт  | Общий вес: 0 кг", TextOf("TankInfo"));
            Run("click TankContent/#0");
            Run("click ReleaseKind");
            Assert.Equal("Рыб: 0 шт  | Общий вес: 0 кг", TextOf("TankInfo"));
        }

        [Fact]
        public void SoundsPlayOnlyWhileSoundIsOn()
        {
            Register();
            // The game writes each sound as a "sound:" line to standard error. A StringWriter
            // collects those lines, and the original stream is restored in finally even when an
            // assertion throws.
            var error = Console.Error;
            var heard = new StringWriter();
            Console.SetError(heard);
            try
            {
                GoFishing();
                Run("click ContentLoc/#0");
                Assert.Contains("sound: ui_3", heard.ToString());
                Assert.Contains("sound: ui_2", heard.ToString());
                // Sounds are turned off in the saved preferences and the collected text is
                // cleared. The scene is then loaded again, and after that no line may contain
                // "sound:".
                var sounds = Read<PrefSounds>();
                sounds.Sounds = false;
                sounds.Save();
                heard.GetStringBuilder().Clear();
                GoFishing();
                Run("click ContentLoc/#0");
                Run("click Button_Case");
                Assert.DoesNotContain("sound:", heard.ToString());
            }
            finally
            {
                Console.SetError(error);
            }
        }
    }
}
