/*
 * Plays the login, main menu and data tool scenes through Run commands. Each test checks screen
 * texts together with the saved objects behind them, such as Economy, PlayerPref,
 * PlayerPositionInfo and PrefRod. Tests start with Register or RegisterAdmin; RegisterAdmin also
 * unlocks the settings inputs that add rubles, dollars and experience. Saved state is read back by
 * making a new object and calling Load, as Wallet does, so each read sees what was last saved.
 * Errors collects standard error, where the game writes url and request lines, and ButtonWith
 * finds a list entry by its caption rather than by a fixed index.
 */
using System;
using System.IO;
using System.Linq;
using Inventory;
using MainMenu;
using MainMenu.Bank;
using PlayerCard;
using PlefsFishingItem;
using Player;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The jobs of the LogIn, main menu and data tool scenes (PLAYER.md jobs 1–10, 19, 20), each
    /// driven through the scenes as a user drives them.
    /// </summary>
    public class MenuJobsTests : PlayerTest
    {
        /// <summary>
        /// Main menu status text, read for player, rank, balance and reservoir.
        /// </summary>
        private const string Status = "MainMenu/InfoText";

        /// <summary>
        /// Registers and unlocks the admin panel in the settings with the invite code.
        /// </summary>
        private static void RegisterAdmin()
        {
            Register();
            // The invite field is in the settings panel, so the panel is opened first. After the
            // code is checked, the admin inputs used by "type Count…" and "click Add…" are shown.
            Run("click Open_Settings");
            Run("type Invite ADMIN_INVITE_CODE");
            Run("click Invite_Check");
        }

        private static Economy Wallet()
        {
            // The new Economy holds the stored balance only after Load. Each call returns a
            // separate snapshot, so a read made after a purchase sees the new balance.
            var economy = new Economy();
            economy.Load();
            return economy;
        }

        /// <summary>
        /// What the game writes to standard error while the action runs.
        /// </summary>
        private static string Errors(Action action)
        {
            var original = Console.Error;
            var errors = new StringWriter();
            Console.SetError(errors);
            try
            {
                action();
            }
            finally
            {
                // The original writer is restored even when the action throws. In that case the
                // exception propagates and the collected text is not returned.
                Console.SetError(original);
            }
            return errors.ToString();
        }

        /// <summary>
        /// The path of the child of PARENT whose caption (its "Text" child) is CAPTION.
        /// </summary>
        private static string ButtonWith(string parent, string caption)
        {
            // Walks the children by index and compares each child's "Text" caption. First throws
            // if no child has the caption.
            var transform = Game.Find(parent).transform;
            var index = Enumerable.Range(0, transform.childCount)
                .First(i => TextOf(parent + "/#" + i + "/Text") == caption);
            return parent + "/#" + index;
        }

        [Fact]
        public void Job01_RegisteredPlayerIsWelcomedByNameOnTheNextStart()
        {
            // A first start shows the registration panel. After Engine.Reset and a new Game.Start,
            // the saved name is greeted and the panel stays hidden.
            Assert.True(Game.Find("Panel_Registration").activeSelf);
            Register("Вася");

            Engine.Reset();
            Game.Start();

            Assert.Equal("Привет Вася", TextOf("Text_Welcom"));
            Assert.False(Game.Find("Panel_Registration").activeSelf);
        }

        [Fact]
        public void Job02_ScenesLeadToEachOther()
        {
            Register();
            Assert.NotNull(Game.Find("MainMenu"));
            Run("click Go_Fishing");
            Assert.NotNull(Game.Find("InfoFishText"));
            // From fishing, Button_Menu leads back to the main menu, and Go_DataCreate opens the
            // scene that has Clear. Back returns to the main menu.
            Run("click Button_Menu");
            Run("click Go_DataCreate");
            Assert.NotNull(Game.Find("Clear"));
            Run("click Back");
            Assert.NotNull(Game.Find("MainMenu"));

            Engine.Reset();
            Game.Start();
            // After a restart, a registered player reaches the main menu through Button_Play.
            Run("click Button_Play");
            Assert.NotNull(Game.Find("MainMenu"));
        }

        [Fact]
        public void Job03_StatusShowsThePlayerTheRankRisesAtTheThresholdAndATripCountsDown()
        {
            RegisterAdmin();
            Assert.Equal("Игрок: Вася\nРазряд: 1\nБаланс:\n    100 руб.\n    1 $\nВодоем: Волга", TextOf(Status));

            // Adding 100 experience through the admin panel raises the rank from 1 to 2.
            Run("type CountExp 100");
            Run("click AddExp");
            Run("wait 0.2");
            Assert.Contains("Разряд: 2", TextOf(Status));

            // A 100 s trip to Baikal, as the travel agency registers one (job 8); the menu counts it
            // down once a second from its start.
            new PlayerPositionInfo().GoToReservoir(2, true, 100);
            Run("scene LeaningScen");
            Run("wait 3");
            Assert.EndsWith("Водоем: Байкал", TextOf(Status));
            var position = new PlayerPositionInfo();
            position.Load();
            Assert.InRange(position.RemainingTimeStay, 95, 98);
        }

        [Fact]
        public void Job04_ShopListsEachTabShowsAnItemSellsItAndSaysWhyNot()
        {
            Register();
            Run("click Open_Shop");
            Run("wait 0.1");
            // The first rod costs 130 rubles against a balance of 100 and is refused. The premium
            // rod, at 900 $ against 1 $, is refused as well.
            Assert.Equal("Баланс: 100 руб 1 $", TextOf("Shop/InfoBalance"));
            Run("click Shop/Items/#0");
            Assert.Equal("Atlantic White Bear", TextOf("InfoRod_Panel/Name"));
            Assert.Equal("Выдерживает - 3000 грамм (3 кг.)\nТип: удочка.", TextOf("InfoRod_Panel/Info"));
            Assert.Equal("Цена : 130 руб. ", TextOf("InfoRod_Panel/Price"));
            Run("click Shop/InfoPanel/Buy");
            Assert.StartsWith("На балансе недостаточно средств (рублей)", TextOf("Shop/Error_Panel/ErrorText"));
            Run("click Shop/Error_Panel/Close");

            Run("click Open_PremiumShop");
            Run("wait 0.5");
            Run("click PremiumShop/Items/#0");
            Assert.Equal("Цена : 900 $ ", TextOf("PremiumShop/InfoPanel/InfoRod_Panel/Price"));
            Run("click PremiumShop/InfoPanel/Buy");
            Assert.StartsWith("На балансе недостаточно $", TextOf("PremiumShop/Error_Panel/ErrorText"));

            // Every rod slot but the last is taken: one purchase fits, the next finds no room.
            var rods = new PrefRod();
            rods.Load();
            for (var i = 1; i < rods.Rod.Length - 1; i++) rods.Rod[i] = new Struct.Rod(1);
            rods.Save();
            Run("click Shop/Tab_Spin");
            Run("wait 0.6");
            Run("click Shop/Items/#0");
            Run("click Shop/InfoPanel/Buy");
            rods.Load();
            // The spin rod, id 28, lands in the last slot and costs the 100 rubles held (100 → 0).
            // The second purchase then reports no room, not a lack of rubles.
            Assert.Equal(28, rods.Rod[^1].Id);
            Run("wait 1");
            Assert.Equal("Баланс: 0 руб 1 $", TextOf("Shop/InfoBalance"));
            Run("click Shop/InfoPanel/Buy");
            Assert.StartsWith("У вас не хватает места", TextOf("Shop/Error_Panel/ErrorText"));

            var tabs = new[]
            {
                ("Kot", "Old Reel"), ("FishingLine", "Strike-Wire"), ("Hook", "BaitHolder"), ("Lure", "Circl-5000"),
                ("Bait", "Хлеб"), ("BasicItem", "Лопата"), ("Food", "Хлеб")
            };
            foreach (var (tab, first) in tabs)
            {
                Run("click Shop/Tab_" + tab);
                Run("wait 0.1");
                Assert.Equal(first, TextOf("Shop/Items/#0/Name"));
            }

            // With no rubles left, premium bait, hook and line are paid in dollars alone.
            Wallet().AddGoldCoin(700);
            foreach (var tab in new[] { "Bait", "Hook", "FishingLine" })
            {
                Run("click PremiumShop/Tab_" + tab);
                Run("wait 0.1");
                Run("click PremiumShop/Items/#0");
                Run("click PremiumShop/InfoPanel/Buy");
            }
            Assert.Equal((0.0, 701.0 - 10 - 50 - 600), (Wallet().Rubles, Wallet().GoldCoin));
        }

        [Fact]
        public void Job05_BankExchangesDollarsWithinTheBalanceAndGivesFreeHelpOnce()
        {
            RegisterAdmin();
            // Adding 5 dollars to the starting 1 gives 6.
            Run("type CountEvr 5");
            Run("click AddDol");
            Run("click Open_Bank");
            // Bank_Main is child 2 of Bank/Panels until the exchange opens; after that
            // Bank_Exchange is child 2.
            Assert.Equal("Bank_Main", Game.Find("Bank/Panels/#2").name);
            Run("click Open_Exchange");
            Assert.Equal("Bank_Exchange", Game.Find("Bank/Panels/#2").name);

            Run("type InputDollars 7");
            // 7 dollars are quoted at 6671 rubles, 953 per dollar. The button is off because 7 is
            // more than the 6 held. Exchanging 3 gives 100 + 3 × 953 = 2959 rubles and leaves 3
            // dollars.
            Assert.Equal("6671 руб.", TextOf("ExchangeDollarsText"));
            Assert.Contains("[button off]", Run("show ExchangeDollarsButton"));
            Run("type InputDollars 3");
            Run("click ExchangeDollarsButton");
            Assert.Equal((2959.0, 3.0), (Wallet().Rubles, Wallet().GoldCoin));

            Run("click Bank_Exchange/Close");
            Run("click Open_Help");
            Run("wait 1");
            Assert.Equal("Можно получить", TextOf("FreeAssistanceTimeText"));
            // Taking the free help turns the text to недоступно and the button off. The save then
            // holds no permission and today's date.
            Run("click FreeAssistanceButton");
            Run("wait 1");
            Assert.Equal("недоступно", TextOf("FreeAssistanceTimeText"));
            Assert.Contains("[button off]", Run("show FreeAssistanceButton"));
            var help = new FreeAssistanceSave();
            help.Load();
            Assert.False(help.Permission);
            Assert.Equal(DateTime.Today, help.TimeReceiveAssistance.Date);

            // Reopened after spending down to 59 руб., the bank runs on the new balance.
            Run("click Bank_Help/Close");
            Run("click Bank_Main/Close");
            // Spending 2900 leaves 59 rubles. The reopened help panel then shows help as available
            // again, and exchanging 1 dollar gives 59 + 953 = 1012 rubles with 2 dollars left.
            Wallet().AddRubles(-2900);
            Run("click Open_Bank");
            Run("click Open_Help");
            Assert.Equal("Можно получить", TextOf("FreeAssistanceTimeText"));
            Run("click Bank_Help/Close");
            Run("click Open_Exchange");
            Run("type InputDollars 1");
            Run("click ExchangeDollarsButton");
            Assert.Equal((1012.0, 2.0), (Wallet().Rubles, Wallet().GoldCoin));
        }

        [Fact]
        public void Job06_MarketSellsCountingFishAllFishCheaplyAndOneKindInBulk()
        {
            Register();
            var tank = new FishTankSave();
            // Each of the three fish is sold through its own button.
            tank.AddFishInFishTank(3, true, 1, "Карась золотой", 2000, 1000, "Волга");
            tank.AddFishInFishTank(9, false, 1, "Уклейка", 1000, 110, "Волга");
            tank.AddFishInFishTank(48, false, 2, "Рак", 600, 190, "Волга");
            Run("click Open_Market");

            foreach (var (button, line) in new[]
                     { ("Sell_Expensive", "Карась золотой : 30"), ("Sell_9", "Уклейка : 10"), ("Sell_Cheap", "Рак : 50") })
            {
                Run("click " + button);
                Run("wait 0.1");
                Assert.Contains("ООО 'Русский Базар'", TextOf("CheckText"));
                Assert.Contains(line + " руб.", TextOf("CheckText"));
                // The total is the number after ": " in the expected line, so each receipt holds
                // one fish. The rubles end at 100 + 30 + 10 + 50 = 190, and every tank slot ends
                // with mass 0.
                Assert.Equal("Итого :" + line.Split(": ")[1] + " руб.", TextOf("CheckTotal"));
            }
            Assert.Equal(190.0, Wallet().Rubles);
            tank.Load();
            Assert.All(tank.FishTank, fish => Assert.Equal(0, fish.Mass));
        }

        [Fact]
        public void Job07_SettingsSaveSoundsOpenTheGroupAndUnlockTheAdminPanel()
        {
            Register();
            // The shop is seen once and closed, so its balance must refresh again when reopened.
            Run("click Open_Shop");
            Run("click Shop/Close");
            Run("click Open_Settings");
            // Music starts off. Turning it on and saving stores both music and sounds as on, and
            // closes the settings.
            Assert.Contains("Toggle_Music [off]", Run("show Settings"));
            Run("toggle Toggle_Music on");
            Run("click Save");
            var sounds = new PrefSounds();
            sounds.Load();
            Assert.True(sounds.Musik && sounds.Sounds);
            Assert.False(Game.Find("Settings").activeSelf);

            Run("click Open_Settings");
            Assert.Contains("open url: https://vk.com/example_fishing_group", Errors(() => Run("click Group")));
            // The admin panel is absent until the invite code is checked. The first addition
            // brings the rubles to 100 + 500 = 600.
            Assert.DoesNotContain("AdminPanel", Run("show Settings"));
            Run("type Invite ADMIN_INVITE_CODE");
            Run("click Invite_Check");
            Run("type CountRyb 500");
            Run("click AddRyb");
            Assert.Equal("Вы успешно добавили:500 руб", TextOf("AdminText"));
            // Bread bought in the reopened shop before each of the next two additions.
            Run("click Open_Shop");
            Run("click Shop/Tab_Bait");
            Run("wait 0.1");
            Run("click Shop/Items/#0");
            Run("click Shop/InfoPanel/Buy");
            Run("wait 1");
            // The bread costs 20 (600 → 580). Then come 5 dollars (1 → 6), a second bread (580 →
            // 560), 5 rubles (565) and 40 experience.
            Assert.Equal("Баланс: 580 руб 1 $", TextOf("Shop/InfoBalance"));
            Run("type CountEvr 5");
            Run("click AddDol");
            Run("click Shop/InfoPanel/Buy");
            Run("type CountRyb 5");
            Run("click AddRyb");
            Run("type CountExp 40");
            Run("click AddExp");
            Assert.Equal((565.0, 6.0), (Wallet().Rubles, Wallet().GoldCoin));
            var player = new PlayerPref();
            player.Load();
            Assert.True(player.IsAdmin);
            Assert.Equal(40, player.Experience);
        }

        [Fact]
        public void Job08_TravelPicksReservoirTransportAndDaysAndRegistersTheTrip()
        {
            Register();
            Run("click Open_Travel");
            Run("wait 0.1");
            Assert.Equal("Байкал", TextOf("Reservoirs/#1/Text"));
            // Reservoir entry 1 is Байкал. After it is picked, Next stays off until a transport is
            // chosen.
            Run("click Reservoirs/#1");
            Assert.Contains("Next [button off]", Run("show Permit"));
            Run("toggle ToogleTransport_Train on");
            Run("click Next");
            // The day count starts at 4: minus shows 3 and plus brings it back to 4.
            Run("click Day_Minus");
            Assert.Equal("3", TextOf("DaysCount"));
            Run("click Day_Plus");
            Run("click Next");
            // The train costs 6700 and the 4-day voucher 4000, so the total is 10700.
            Assert.Equal("Водоем: Байкал\nТранспорт: 6700 (Поезд)\nПутевка: 4000 р. (4 д.) ", TextOf("Result/InfoText"));
            Assert.Equal("Итог: 10700 руб.", TextOf("ResultText"));

            Run("click Registration");
            Run("wait 0.2");
            Assert.EndsWith("Водоем: Байкал", TextOf(Status));
            var position = new PlayerPositionInfo();
            position.Load();
            // The trip is saved as reservoir 2 with a voucher and 4 × 86400 = 345600 s of stay.
            Assert.Equal((2, true, 4 * 86400), (position.IdReservoir, position.IsVoucher, position.RemainingTimeStay));

            // A second trip in the same visit starts again at the transport step.
            Run("click Reservoirs/#0");
            // The train toggle stays on and Next is on, while the result panel is gone.
            var permit = Run("show Permit");
            Assert.Contains("ToogleTransport_Train [on]", permit);
            Assert.Contains("Next [button]", permit);
            Assert.DoesNotContain("Result", permit);
        }

        [Fact]
        public void Job09_GuideListsTheFishAndShowsOnesWeightsBaitsDepthAndPrice()
        {
            Register();
            Run("click Open_Guide");
            Run("wait 1.5");
            // After 1.5 s the guide holds 59 entries. Entry 1's text gives the counted and maximum
            // weights, the baits, the depth range and the price per 100 g.
            Assert.Equal(59, Game.Find("Fishs").transform.childCount);
            Run("click Fishs/#1");
            Assert.Equal("Карась серебряный", TextOf("InfoFish_Panel/Name"));
            var info = TextOf("InfoFish_Panel/Info");
            Assert.StartsWith("Вес: зачетный - 1000 грамм. максимальный - 2500 грамм.\nНа что ловить : ", info);
            Assert.Contains("Червь", info);
            Assert.EndsWith("Глубина обитания: от 620 до 4000 см.\nЦена на рынке ~ 15 за 100 грамм.", info);
        }

        [Fact]
        public void Job10_CardShowsTheProfileAndTheCatchRecords()
        {
            Register();
            var card = new PlayerCardSave();
            card.Load();
            // Card entries are edited directly: id 2 gets a 1500 g record and 3 catches, and ids
            // 21 and 40 get 5 catches each.
            card.FishTable[2].MaxMass = 1500;
            card.FishTable[2].CountFish = 3;
            card.FishTable[21].CountFish = 5;
            card.FishTable[40].CountFish = 5;
            card.Save();

            Run("click Open_Card");
            Assert.Equal("Псевдоним: Вася\nКарма: 0\nРазряд: 1\nОпыт: 0", TextOf("P_Basic_Info"));
            Assert.Equal("Поймано: 0 рыб\nСломанно удилищ: 0 шт.", TextOf("P_Add_Info"));
            // With ids 21 and 40 tied at 5 catches, the favourite shown is Плотва with sprite
            // 1021.
            Assert.Equal("Любимая рыба: \n Плотва (5 шт)", TextOf("P_Favorite_Fish"));
            Assert.Contains("<1021>", Run("show Fish_Sprite"));
            // Opening the records hides Profile, and row 1 shows entry 2's record and count.
            // Tab_Profile swaps the two panels back.
            Run("click Tab_Records");
            Run("wait 1.5");
            Assert.False(Game.Find("Profile").activeSelf);
            Assert.Equal(("Карась серебряный", "1500 грамм", "3 шт"),
                (TextOf("Rows/#1/Name"), TextOf("Rows/#1/MaxMass"), TextOf("Rows/#1/CountFish")));
            Run("click Tab_Profile");
            Assert.True(Game.Find("Profile").activeSelf);
            Assert.False(Game.Find("Records").activeSelf);
        }

        [Fact]
        public void Job19_DataToolBuildsAnIdListAndClearsIt()
        {
            Register();
            Run("click Go_DataCreate");
            Run("wait 0.1");
            foreach (var caption in new[] { "Хлеб", "Карась золотой", "Circl-5000" })
            {
                // Entries are found by caption and their ids are appended in click order, giving "
                // 1 , 3 , 1001 ,". Clear then empties the field.
                Run("click " + ButtonWith("Content", caption));
            }
            Assert.Equal(" 1 , 3 , 1001 ,", Game.Find("InputField").GetComponent<UnityEngine.UI.InputField>().text);
            Run("click Clear");
            Assert.Contains("[input \"\"]", Run("show InputField"));
        }

        [Fact]
        public void Job20_WelcomedStartSendsOneStatisticsRequest()
        {
            Register();
            // Restarting as a registered player has to write exactly one line that starts with
            // "request: ", and the captured text has to contain activ=+1.
            var errors = Errors(() =>
            {
                Engine.Reset();
                Game.Start();
                Run("wait 0.1");
            });
            Assert.Single(errors.Split('\n'), line => line.StartsWith("request: "));
            Assert.Contains("activ=+1", errors);
        }
    }
}
