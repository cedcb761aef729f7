/*
 * Checks the rules the game's saves keep. Each test starts from a freshly registered player and
 * reads stores back from the PlayerPrefs file through Read, so every assertion sees what was
 * written to the file rather than what an object still holds. The tests drive the game through its
 * scenes with Run commands, or by calling store methods and setters directly and then re-reading
 * the store. Setters for the player's numbers add to the saved value, so expected results are the
 * starting value plus every assignment.
 */
using System;
using System.Linq;
using Inventory;
using MainMenu;
using MainMenu.Bank;
using Organism;
using PlayerCard;
using PlefsFishingItem;
using Trap;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The rules of the saves, the money and the profile: first saves, adding setters, ranks,
    /// vouchers, the exchange and the free help.
    /// </summary>
    public class ProfileRulesTests : PlayerTest
    {
        [Fact]
        public void ProfileStoresReadBackTheirFirstSave()
        {
            Register("Петя");
            // Registration writes every store's first save, so these reads show what a new player
            // starts with.
            var player = Read<PlayerPref>();
            Assert.Equal(("Петя", 1, 0, 0, true, false), (player.Name, player.Discharge, player.Experience,
                player.CatchFish, player.IsLog, player.IsAdmin));
            var economy = Read<Economy>();
            Assert.Equal((100.0, 1.0), (economy.Rubles, economy.GoldCoin));
            var position = Read<PlayerPositionInfo>();
            Assert.Equal((1, false, 1), (position.IdReservoir, position.IsVoucher, position.RemainingTimeStay));
            var organism = Read<OrganismSave>();
            Assert.Equal((60, 80, 0), (organism.CountHunger, organism.CountThirst, organism.CountAlcohol));
            Assert.Empty(Read<SaveTask>().Tasks);
            Assert.True(Read<FreeAssistanceSave>().Permission);
            var sounds = Read<PrefSounds>();
            Assert.Equal((false, true), (sounds.Musik, sounds.Sounds));
            Assert.All(Read<PlayerCardSave>().FishTable, row => Assert.Equal(0, row.CountFish));
        }

        [Fact]
        public void InventoryStoresReadBackTheirFirstSave()
        {
            Register();
            var rods = Read<PrefRod>().Rod;
            // A sum of 0 over Kot, FishingLine, Hook and Bait means the starting rod has none of
            // these parts attached.
            Assert.Equal((1, 2, "Acamedic 255", 3000, 500f, 0), (rods[0].Id, rods[0].Type, rods[0].Name, rods[0].MaxMass,
                rods[0].RodHp, rods[0].Kot + rods[0].FishingLine + rods[0].Hook + rods[0].Bait));
            var kots = Read<PrefKot>().Kot;
            Assert.Equal((7, 100f), (kots[0].Id, kots[0].Hp));
            var line = Read<PrefFishingLine>().FishingLine;
            Assert.Equal((1, 1, 100), (line[0].Id, line[0].Type, line[0].FishingLineMeters));
            var hooks = Read<PrefHook>().Hook;
            Assert.Equal(1, hooks[0].Id);
            var bait = Read<PrefBait>().Bait;
            // Bait slot 1 holds the starting stock of 30, which is why bait slots are counted by
            // CountBait below rather than by Id.
            Assert.Equal((1, 30), (bait[1].Id, bait[1].CountBait));
            // One occupied slot in each parts store except lures, which start empty.
            Assert.Equal(new[] { 1, 1, 1, 1, 0, 1 }, new[]
            {
                rods.Count(r => r.Id != 0), kots.Count(k => k.Id != 0), line.Count(l => l.Id != 0),
                hooks.Count(h => h.Id != 0), Read<PrefLure>().Lure.Count(l => l.Id != 0),
                bait.Count(b => b.CountBait != 0)
            });
            var tank = Read<FishTankSave>().FishTank;
            // The tank has 100 slots, and a slot whose mass is 0 counts as empty.
            Assert.Equal((100, 0), (tank.Length, tank.Count(fish => fish.Mass != 0)));
            var items = Read<PrefItems>();
            // Six basic item flags, none set, and 200 item slots, all empty.
            Assert.Equal((6, 200, 0), (items.BasicItem.Length, items.Item.Length, items.Item.Count(item => item.Id != 0)));
            Assert.DoesNotContain(true, items.BasicItem);
        }

        [Fact]
        public void ProfileNumbersAddUpAndFlagsAreReplaced()
        {
            Register();
            var player = Read<PlayerPref>();
            // Each setter adds to the saved value, so the passes with 2 and 3 add 5. Discharge
            // starts at 1 and ends at 6, and the others start at 0 and end at 5.
            foreach (var value in new[] { 2, 3 })
            {
                player.Karma = value;
                player.Discharge = value;
                player.Experience = value;
                player.CatchFish = value;
                player.ReleasedFish = value;
                player.BrokenRods = value;
            }
            // IsAdmin is replaced rather than added to, so the last assignment is the one saved.
            player.IsAdmin = true;
            player.IsAdmin = false;

            player = Read<PlayerPref>();
            Assert.Equal((5, 6, 5, 5, 5, 5, false), (player.Karma, player.Discharge, player.Experience, player.CatchFish,
                player.ReleasedFish, player.BrokenRods, player.IsAdmin));
        }

        [Theory]
        [InlineData(4, 600, 5)] // rank 5 needs 600
        [InlineData(4, 601, 5)] // experience past the threshold raises the rank too
        [InlineData(15, 10000, 15)] // the table ends at rank 15
        public void RankRisesAtTheNextRanksThreshold(int rank, int experience, int expected)
        {
            Register();
            var player = Read<PlayerPref>();
            // Discharge adds, so assigning rank - 1 onto the starting 1 yields the wanted rank.
            // For the first row, 1 + 3 = 4.
            player.Discharge = rank - 1;
            player.Experience = experience;
            // The wait lets the main menu pick up the new experience and raise the rank before its
            // text and the save are checked.
            Run("wait 0.3");
            Assert.Contains("Разряд: " + expected + "\n", TextOf("MainMenu/InfoText"));
            Assert.Equal(expected, Read<PlayerPref>().Discharge);
        }

        [Theory]
        [InlineData(1, false, 1 + 600)] // the reservoir the player is at: time is added
        [InlineData(2, true, 600)] // another reservoir: all is replaced
        public void VoucherTimeAddsUpOnlyForTheSameReservoir(int reservoir, bool voucher, int time)
        {
            Register();
            // The player starts at reservoir 1 with no voucher and a stay time of 1. Going to
            // reservoir 1 again adds 600 to make 601 and keeps the voucher flag false, while going
            // to reservoir 2 replaces all three values.
            Read<PlayerPositionInfo>().GoToReservoir(reservoir, true, 600);
            var position = Read<PlayerPositionInfo>();
            Assert.Equal((reservoir, voucher, time), (position.IdReservoir, position.IsVoucher, position.RemainingTimeStay));
        }

        [Fact]
        public void WholeDollarBalanceCanBeExchangedButNoMore()
        {
            Register();
            Run("click Open_Bank");
            Run("click Open_Exchange");
            Run("type InputDollars 1");
            // Exchanging the whole starting balance of 1 gold coin gives 953 rubles and leaves 0
            // coins.
            Run("click ExchangeDollarsButton");
            var economy = Read<Economy>();
            Assert.Equal((100.0 + 953, 0.0), (economy.Rubles, economy.GoldCoin));
            // With 0 coins left, asking to exchange 1 more turns the exchange button off.
            Run("type InputDollars 1");
            Assert.Contains("[button off]", Run("show ExchangeDollarsButton"));
        }

        [Fact]
        public void FreeHelpComesBackWhileRublesAreUnderAHundred()
        {
            Register();
            // This brings the balance to 50, so the help is taken while under 100. One second
            // later its text and button show it available again.
            Read<Economy>().AddRubles(-50);
            Run("click Open_Bank");
            Run("click Open_Help");
            Run("click FreeAssistanceButton");
            Run("wait 1");
            Assert.Equal("Можно получить", TextOf("FreeAssistanceTimeText"));
            Assert.Contains("FreeAssistanceButton [button]", Run("show FreeAssistanceButton"));
        }
    }
}
