/*
 * Checks what the fish tank's actions take and make and how its slots fill, plus two shop
 * purchases. Fish are put into the tank through FishTankSave. The tank's actions are then called
 * on a FishTankMenu built in the Fishing scene, each with the slot index it works on and each
 * returning a message. Results are read back from the save stores, where a fish that was used up
 * shows as a slot whose mass has become 0.
 */
using System;
using System.Linq;
using FishTank;
using Inventory;
using MainMenu.Shop;
using Player;
using PlefsFishingItem;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The rules of the fish tank (its slots and what each action takes and makes) and of the shop
    /// results the job tests leave out.
    /// </summary>
    public class TankAndShopRulesTests : PlayerTest
    {
        /// <summary>
        /// Index of the bait slot that counts fish made into live bait.
        /// </summary>
        private const int LiveBait = 9;

        /// <summary>
        /// The fish tank's menu as the Fishing scene's tank uses it, with the scene's sound object.
        /// </summary>
        private static FishTankMenu TankMenu()
        {
            // The menu needs the scene's Sound object, so the Fishing scene is loaded before the
            // menu is built.
            Run("scene Fishing");
            return new FishTankMenu(Game.Find("Sound"));
        }

        private static void Catch(params (int Id, int Mass)[] fish)
        {
            // Each fish takes the next free slot in the order given, and the tank actions below
            // address the fish by that slot index.
            var tank = new FishTankSave();
            foreach (var (id, mass) in fish)
            {
                tank.AddFishInFishTank(id, false, 1, "Рыба " + id, mass, 100, "Волга");
            }
        }

        [Theory]
        [InlineData("bait", 200, 600, 0)]
        [InlineData("dry", 50, 350, 9)]
        [InlineData("fry", 250, 1700, 10)]
        [InlineData("smoke", 300, 2000, 11)]
        public void TankActionTakesOnlyFishWithinItsMassBounds(string action, int min, int max, int food)
        {
            Register();
            var menu = TankMenu();
            // Each action takes a slot index and returns the message shown to the player.
            Func<int, string> act = action switch
            {
                "bait" => menu.CreateBait,
                "dry" => menu.ToDyFish,
                "fry" => menu.ToFryFish,
                _ => menu.ToSmokeFish
            };
            // Slots 0 to 3 get masses just below, at, at and just above the bounds. For drying
            // these are 49, 50, 350 and 351.
            Catch((21, min - 1), (21, min), (21, max), (21, max + 1));

            var messages = Enumerable.Range(0, 4).Select(act).ToList();

            // The bounds are inclusive: slots 1 and 2 are used up, while slots 0 and 3 keep their
            // fish.
            Assert.Equal(new[] { min - 1, 0, 0, max + 1 }, Read<FishTankSave>().FishTank.Take(4).Select(f => f.Mass));
            Assert.StartsWith("Рыба должна быть не меньше", messages[0]);
            Assert.StartsWith("Рыба должна быть не больше", messages[3]);
            // The two fish taken make two of the product: live bait counted in bait slot 9, or
            // items of type 1 with the action's id in the first two item slots.
            var made = food == 0
                ? Read<PrefBait>().Bait[LiveBait].CountBait
                : Read<PrefItems>().Item.Take(2).Count(item => (item.TypeId, item.Id) == (1, food));
            Assert.Equal(2, made);
        }

        [Fact]
        public void OnlyCruciansPerchAndRoachMakeLiveBait()
        {
            Register();
            var menu = TankMenu();
            // Ids 2, 3, 4 and 21 are accepted, while id 5 is refused and stays in slot 4.
            Catch((2, 300), (3, 300), (4, 300), (21, 300), (5, 300));

            var messages = Enumerable.Range(0, 5).Select(menu.CreateBait).ToList();

            Assert.All(messages.Take(4), m => Assert.Equal("Наживка успешно приготовлена.", m));
            Assert.Equal("Из данной рыбы нельзя приготовить наживку.", messages[4]);
            Assert.Equal(4, Read<PrefBait>().Bait[LiveBait].CountBait);
            Assert.Equal(5, Read<FishTankSave>().FishTank[4].Id);
        }

        [Fact]
        public void CatchGoesToTheFirstFreeSlotAndAFullTankTakesNone()
        {
            Register();
            var menu = TankMenu();
            Catch((21, 300), (4, 500), (2, 700));
            // Freeing slot 1 leaves a gap before the still empty slot 3.
            menu.ReleaseFish(1);
            var tank = new FishTankSave();

            Assert.True(tank.AddFishInFishTank(9, false, 1, "Уклейка", 100, 110, "Волга"));
            // The new fish fills the gap at slot 1, not slot 3.
            Assert.Equal(new[] { 21, 9, 2, 0 }, Read<FishTankSave>().FishTank.Take(4).Select(f => f.Id));

            // 97 more fish fill slots 3 to 99, so all 100 slots are taken, the next add returns
            // false and nothing is saved for it.
            Catch(Enumerable.Repeat((21, 300), 97).ToArray());
            Assert.False(tank.AddFishInFishTank(48, false, 1, "Рак", 100, 190, "Волга"));
            Assert.DoesNotContain(Read<FishTankSave>().FishTank, f => f.Id == 48 || f.Mass == 0);
        }

        [Fact]
        public void OwnedBasicItemIsNotSoldAgain()
        {
            Register();
            // Marks the basic item at index 1 as owned in the save. The extra 5000 rubles mean
            // lack of money cannot be why the sale does not go through.
            Change<PrefItems>(s => s.BasicItem[1] = true);
            Read<Economy>().AddRubles(5000);
            Run("click Open_Shop");
            Run("click Shop/Tab_BasicItem");
            Run("wait 0.1");
            Run("click Shop/Items/#0");
            Assert.Equal("Лопата", TextOf("Shop/InfoPanel/Info_Panel/Name"));

            // BuyItem returns 6 here, and the balance stays at 100 + 5000.
            Assert.Equal(6, Game.Find("Shop").GetComponent<ShowcaseBasikItem>().BuyItem());
            Assert.Equal(5100.0, Read<Economy>().Rubles);
        }

        [Fact]
        public void BoughtBaitIsAddedToTheStock()
        {
            Register();
            Run("click Open_Shop");
            Run("click Shop/Tab_Bait");
            Run("wait 0.1");
            Run("click Shop/Items/#0");
            // Buys the first bait listed through the info panel.
            Run("click Shop/InfoPanel/Buy");
            // 30 pieces of bread at the start and a pack of 25 for 20 rubles.
            Assert.Equal(55, Read<PrefBait>().Bait[1].CountBait);
            Assert.Equal(80.0, Read<Economy>().Rubles);
        }
    }
}
