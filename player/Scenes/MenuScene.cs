/*
 * Builds the main menu in code. Build first sets the static state the helpers read: the shared
 * audio object, the canvas, the button column and a reset button counter. It then makes each
 * window through Window, which also adds that window's button to the column, so the call order in
 * Build is the top-to-bottom button order. Each window's scripts are added to its objects and
 * wired by assigning their fields. The two scene buttons come last, under the window buttons.
 */
using MainMenu;
using MainMenu.Bank;
using MainMenu.Shop;
using MainMenu.Traveling;
using MainMenu.Viki;
using PlayerCard;
using Sound;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Player
{
    /// <summary>
    /// The main menu (LeaningScen): the player's status, a column of buttons that open the windows
    /// (shop, premium shop, bank, fish market, settings, travel, fish guide, player card) and lead to
    /// the other scenes. Every window but the status starts closed, so its scripts Start when opened.
    /// </summary>
    internal static class MenuScene
    {
        /// <summary>
        /// Root of the scene. Every window is its child, so Build must set it before any helper
        /// runs.
        /// </summary>
        private static GameObject _canvas;
        /// <summary>
        /// The button column that MenuButton fills.
        /// </summary>
        private static GameObject _menu;
        /// <summary>
        /// Object holding the AudioSource and AudioUi. The shops and the guide get this GameObject
        /// itself as their AudioSource.
        /// </summary>
        private static GameObject _audio;
        /// <summary>
        /// Number of column buttons placed so far. MenuButton uses it for the next button's height
        /// and then increments it.
        /// </summary>
        private static int _buttons;

        public static void Build()
        {
            _audio = new GameObject("AudioSource");
            _audio.AddComponent<AudioSource>();
            // AudioUi gets 15 placeholder clips, named ui_0 to ui_14.
            _audio.AddComponent<AudioUi>().Audio = Ui.Clips("ui", 15);

            _canvas = Ui.Canvas("Canvas");
            // The counter is static and keeps its value between builds, so without this reset a
            // rebuilt menu would continue its column below the old positions.
            _buttons = 0;
            var status = Ui.Obj("MainMenu", _canvas, -700f, 400f, 500f, 240f);
            // The class shares its namespace's name, so it is written fully qualified.
            status.AddComponent<MainMenu.MainMenu>().InfoText = Ui.Label("InfoText", status, "", 0f, 0f, 500f, 240f);
            // Left-hand column, 700 high and centred at y -100 inside the canvas.
            _menu = Ui.Obj("Menu", _canvas, -760f, -100f, 240f, 700f);

            // Column order: Shop (y 320), PremiumShop (250), Bank, Market, Settings, Travel, Guide
            // and Card (320 - 70*7 = -170). The third argument here is the premium flag.
            ShopWindow("Shop", "Магазин", false);
            ShopWindow("PremiumShop", "Премиум магазин", true);
            BankWindow();
            MarketWindow();
            SettingsWindow();
            TravelWindow();
            GuideWindow();
            CardWindow();

            // GoScene sits on the canvas itself. Its two buttons come after the eight window
            // buttons: Go_Fishing at 320 - 70*8 = -240 and Go_DataCreate at -310.
            var goScene = _canvas.AddComponent<GoScene>();
            MenuButton("Go_Fishing", "На рыбалку", () => goScene.goScene("Fishing"));
            MenuButton("Go_DataCreate", "Данные", () => goScene.goScene("DataCreate"));
        }

        /// <summary>
        /// A button of the menu column, placed under the ones before it.
        /// </summary>
        private static void MenuButton(string name, string caption, UnityAction onClick) =>
            Ui.Btn(name, _menu, caption, onClick, 0f, 320f - 70f * _buttons++, 220f, 50f);

        /// <summary>
        /// A closed window with a title and a Close button, and the menu button that opens it.
        /// </summary>
        private static GameObject Window(string name, string caption, bool closeButton = true, UnityAction onOpen = null)
        {
            // Created inactive at x 200, 1400 by 900, to the right of the status panel and the
            // column.
            var window = Ui.Obj(name, _canvas, 200f, 0f, 1400f, 900f, false);
            window.AddComponent<Image>();
            Ui.Label("Title", window, caption, -400f, 420f, 500f, 40f);
            // BankWindow passes false, because its stacked panels carry their own Close buttons.
            if (closeButton) Ui.Btn("Close", window, "Закрыть", () => window.SetActive(false), 600f, 420f, 160f, 40f);
            // The lambda captures window and onOpen. onOpen runs after SetActive(true), so it acts
            // on an active window, and it runs on every opening, not only the first.
            MenuButton("Open_" + name, caption, () =>
            {
                window.SetActive(true);
                onOpen?.Invoke();
            });
            return window;
        }

        /// <summary>
        /// A prefab (a button, when it holds a picture) with the named texts its script fills in.
        /// </summary>
        private static GameObject Prefab(string name, float w, float h, params string[] texts)
        {
            // A parentless root object, not under the canvas, so it does not appear in the menu.
            var go = Ui.Obj(name, null, 0f, 0f, w, h);
            go.AddComponent<Image>();
            // Only an "Image" in first place makes the prefab clickable. An empty texts array
            // throws here.
            if (texts[0] == "Image") go.AddComponent<Button>();
            // i counts the picture too, so labels that follow one start a slot to the right. For
            // Item (w 700: Image, Name, Info, Price), Name is at -350 + 100 + 140 = -110, Info at
            // 30 and Price at 170, with the picture at -310.
            for (var i = 0; i < texts.Length; i++)
            {
                if (texts[i] == "Image") Ui.Picture("Image", go, -w / 2 + 40f, 0f);
                else Ui.Label(texts[i], go, "", -w / 2 + 100f + 140f * i, 0f, 140f, h);
            }
            return Ui.Prefab(go);
        }

        /// <summary>
        /// A panel of item details: picture, name, info, description and, when asked, price.
        /// </summary>
        private static void Details(string name, GameObject parent, bool price)
        {
            // The child names are the ones the showcase scripts fill in.
            var panel = Ui.Obj(name, parent, 0f, 40f, 500f, 600f);
            Ui.Picture("Image", panel, 0f, 230f, 120f, 120f);
            Ui.Label("Name", panel, "", 0f, 140f, 480f, 40f);
            Ui.Label("Info", panel, "", 0f, 60f, 480f, 100f);
            Ui.Label("Info_Type", panel, "", 0f, -80f, 480f, 160f);
            // The shops pass true. The fish guide passes false, as its entries have no price.
            if (price) Ui.Label("Price", panel, "", 0f, -190f, 480f, 40f);
        }

        /// <summary>
        /// A closed panel for an item's details, with a Close button and, when given, more buttons.
        /// </summary>
        private static GameObject DetailsWindow(GameObject window)
        {
            // Starts inactive, at the right half of the window. The caller adds any buttons beyond
            // Close, as ShopWindow does with Buy.
            var info = Ui.Obj("InfoPanel", window, 400f, -40f, 520f, 760f, false);
            // Hides only the details panel and leaves the window open.
            Ui.Btn("Close", info, "Закрыть", () => info.SetActive(false), 0f, -340f, 160f, 40f);
            return info;
        }

        /// <summary>
        /// The shop: Shop and its eight showcases on one object, sharing the item list, the prefab
        /// and the details panel; one tab button per Show method.
        /// </summary>
        private static void ShopWindow(string name, string caption, bool premium)
        {
            var window = Window(name, caption);
            var shop = window.AddComponent<Shop>();
            // All eight showcases sit on the window object itself, next to Shop.
            var showcases = new MonoBehaviour[]
            {
                window.AddComponent<ShowcaseRod>(), window.AddComponent<ShowcaseKot>(),
                window.AddComponent<ShowcaseFishingLine>(), window.AddComponent<ShowcaseHook>(),
                window.AddComponent<ShowcaseLure>(), window.AddComponent<ShowcaseBait>(),
                window.AddComponent<ShowcaseBasikItem>(), window.AddComponent<ShowcaseFood>()
            };
            // Nine tabs for eight showcases: Rod and Spin are separate Show methods.
            var tabs = new (string Name, string Caption, UnityAction Show)[]
            {
                ("Tab_Rod", "Удочки", shop.ShowRod), ("Tab_Spin", "Спиннинги", shop.ShowSpin),
                ("Tab_Kot", "Катушки", shop.ShowKot), ("Tab_FishingLine", "Леска", shop.ShowFishingLine),
                ("Tab_Hook", "Крючки", shop.ShowHook), ("Tab_Lure", "Блесны", shop.ShowLure),
                ("Tab_Bait", "Наживка", shop.ShowBait), ("Tab_BasicItem", "Снаряжение", shop.ShowBasicItem),
                ("Tab_Food", "Еда", shop.ShowFood)
            };
            for (var i = 0; i < tabs.Length; i++)
            {
                // Tabs run from x -600 to -600 + 150*8 = 600. Each is 140 wide, so the last ends
                // at 670, inside the 1400-wide window.
                Ui.Btn(tabs[i].Name, window, tabs[i].Caption, tabs[i].Show, -600f + 150f * i, 340f, 140f, 40f);
            }
            Ui.Label("InfoBalance", window, "", 100f, 420f, 400f, 40f);
            // One container shared by every showcase of this window.
            var content = Ui.Obj("Items", window, -300f, -40f, 760f, 760f);
            var info = DetailsWindow(window);
            // Both detail panels sit at the same spot inside info.
            Details("InfoRod_Panel", info, true);
            Details("Info_Panel", info, true);
            Ui.Btn("Buy", info, "Купить", shop.BuyItem, 0f, -280f, 160f, 40f);
            // The only setting that differs between the two shop windows.
            shop.IsPremiumShop = premium;
            shop.AudioSource = _audio;
            shop.Content = content;
            // The error text child is named "ErrorText", not the default "Text".
            shop.ErrorPanel = Ui.ErrorPanel("Error_Panel", window, "ErrorText");
            var item = Prefab("Item", 700f, 80f, "Image", "Name", "Info", "Price");
            // Each shop window gets its own atlas, shared by its eight showcases.
            var atlas = Ui.Atlas();
            // The showcase classes share no shown type declaring these fields, so they are set
            // through dynamic. A missing or mistyped member fails only at run time, with a
            // RuntimeBinderException.
            foreach (dynamic showcase in showcases)
            {
                showcase.PrefabItem = item;
                showcase.AudioSource = _audio;
                showcase.ContentItems = content;
                showcase.InfoPanel = info;
                showcase.ItemAtlas = atlas;
            }
        }

        /// <summary>
        /// The bank: three stacked panels (menu, exchange, free help); the one last among its
        /// siblings is on top, the menu at first. Each panel's Close goes back, or shuts the bank
        /// from the first.
        /// </summary>
        private static void BankWindow()
        {
            // No window-level Close button; each panel's own Close handles it.
            var window = Window("Bank", "Банк", false);
            var bank = window.AddComponent<Bank>();
            var exchange = window.AddComponent<ExchangeCurrency>();
            // Container for the three full-size panels, all created active and overlapping.
            var panels = Ui.Obj("Panels", window, 0f, -40f, 1200f, 760f);
            var captions = new[] { "Bank_Main", "Bank_Exchange", "Bank_Help" };
            // Sized from captions, so indices 0 to 2 follow its order: menu, exchange, help.
            bank.Panels = new GameObject[captions.Length];
            for (var i = 0; i < captions.Length; i++)
            {
                bank.Panels[i] = Ui.Obj(captions[i], panels, 0f, 0f, 1200f, 760f);
                bank.Panels[i].AddComponent<Image>();
                // Every Close calls the same ClosePanel. Only the caption differs: "Закрыть" on
                // the menu, "Назад" on the others.
                Ui.Btn("Close", bank.Panels[i], i == 0 ? "Закрыть" : "Назад", bank.ClosePanel, 500f, 340f, 160f, 40f);
            }
            // Created in the order Main, Exchange, Help, which would leave Help last. This moves
            // Main to the end, so it starts on top.
            bank.Panels[0].transform.SetAsLastSibling();
            // Indices 1 and 2 match the order of captions.
            Ui.Btn("Open_Exchange", bank.Panels[0], "Обмен валюты", () => bank.OpenPanel(1), 0f, 60f, 300f, 50f);
            Ui.Btn("Open_Help", bank.Panels[0], "Бесплатная помощь", () => bank.OpenPanel(2), 0f, -20f, 300f, 50f);
            // Fixed text; nothing here links it to the exchange script.
            Ui.Label("Course", bank.Panels[1], "Курс: 1 $ = 953 руб.", 0f, 200f);
            exchange.InputDollars = Ui.Field("InputDollars", bank.Panels[1], 0f, 120f);
            exchange.ExchangeDollarsText = Ui.Label("ExchangeDollarsText", bank.Panels[1], "", 0f, 60f);
            exchange.ExchangeDollarsButton = Ui.Btn("ExchangeDollarsButton", bank.Panels[1], "Обменять",
                exchange.ExchangeCurrencyClick, 0f, -20f);
            exchange.FreeAssistanceTimeText = Ui.Label("FreeAssistanceTimeText", bank.Panels[2], "", 0f, 60f);
            exchange.FreeAssistanceButton = Ui.Btn("FreeAssistanceButton", bank.Panels[2], "Получить помощь",
                exchange.GetFreeAssistance, 0f, -20f);
        }

        /// <summary>
        /// The fish market: the receipt and its total, and one button per way of selling.
        /// </summary>
        private static void MarketWindow()
        {
            var window = Window("Market", "Рыбный рынок");
            var market = window.AddComponent<MarketScript>();
            // Index 0 is the receipt body and index 1 its total.
            market.CheckText = new[]
            {
                Ui.Label("CheckText", window, "", 250f, 40f, 700f, 640f),
                Ui.Label("CheckTotal", window, "", 250f, -330f, 700f, 40f)
            };
            Ui.Btn("Sell_Expensive", window, "Продать зачетную рыбу", market.SellExpensive, -450f, 300f, 380f, 50f);
            Ui.Btn("Sell_Cheap", window, "Продать всю рыбу дешево", market.SellСheap, -450f, 230f, 380f, 50f);
            // Pairs of fish id and the name shown on its button.
            var bulk = new[] { (3, "карась золотой"), (48, "рак"), (50, "угорь"), (9, "уклейка") };
            for (var i = 0; i < bulk.Length; i++)
            {
                // The loop variable is shared across iterations. A lambda reading bulk[i] would
                // see i = 4 when clicked and index past the array, so the id is copied into a
                // per-iteration local. For example, the third button sells id 50.
                var id = bulk[i].Item1;
                // Buttons stack from y 140 down by 70: 140, 70, 0, -70.
                Ui.Btn("Sell_" + id, window, "Оптом: " + bulk[i].Item2, () => market.SellOneType(id), -450f,
                    140f - 70f * i, 380f, 50f);
            }
        }

        /// <summary>
        /// Settings: the sound toggles, the group link, the invite code and the admin panel it
        /// unlocks.
        /// </summary>
        private static void SettingsWindow()
        {
            var window = Window("Settings", "Настройки");
            var setting = window.AddComponent<Setting>();
            // Index 0 is music and index 1 is sounds.
            setting.Toggles = new[] { Ui.Check("Toggle_Music", window, -400f, 300f), Ui.Check("Toggle_Sounds", window, -400f, 240f) };
            // Each caption is a child of its toggle, placed 180 to its right.
            Ui.Label("Label", setting.Toggles[0].gameObject, "Музыка", 180f, 0f);
            Ui.Label("Label", setting.Toggles[1].gameObject, "Звуки", 180f, 0f);
            Ui.Btn("Save", window, "Сохранить", setting.SaveInfoSounds, -400f, 160f);
            Ui.Btn("Group", window, "Группа ВКонтакте", setting.goVK, -400f, 80f);
            setting.Invite = Ui.Field("Invite", window, -400f, -20f);
            Ui.Btn("Invite_Check", window, "Ввести код", setting.cheakInvite, -400f, -80f);

            // Starts inactive, in the right half of the settings window.
            setting.AdminPanel = Ui.Obj("AdminPanel", window, 300f, 0f, 600f, 600f, false);
            var admin = setting.AdminPanel.AddComponent<AdminPanel>();
            admin.CountRyb = Ui.Field("CountRyb", setting.AdminPanel, -120f, 200f);
            admin.CountEvr = Ui.Field("CountEvr", setting.AdminPanel, -120f, 120f);
            admin.CountExp = Ui.Field("CountExp", setting.AdminPanel, -120f, 40f);
            Ui.Btn("AddRyb", setting.AdminPanel, "+ руб.", admin.AddRyb, 160f, 200f, 140f, 40f);
            Ui.Btn("AddDol", setting.AdminPanel, "+ $", admin.AddDol, 160f, 120f, 140f, 40f);
            Ui.Btn("AddExp", setting.AdminPanel, "+ опыт", admin.AddExp, 160f, 40f, 140f, 40f);
            admin.Text = Ui.Label("AdminText", setting.AdminPanel, "", 0f, -60f, 580f, 40f);
        }

        /// <summary>
        /// Travel: a button per reservoir, each opening the trip permit with its three steps
        /// (transport, days, summary).
        /// </summary>
        private static void TravelWindow()
        {
            var window = Window("Travel", "Путешествия");
            var reservoirs = window.AddComponent<CreateButtonReservoirs>();
            reservoirs.Content = Ui.Obj("Reservoirs", window, -450f, 0f, 400f, 700f);
            // A null parent keeps the template out of the canvas, and a null onClick adds no
            // listener. The prefab is the button's GameObject.
            reservoirs.ReserdoirButton = Ui.Prefab(Ui.Btn("Reservoir", null, "Водоем", null, 0f, 0f, 380f, 50f).gameObject);

            // Starts inactive. Reservoirs opens it through RegistrationPermitPanel.
            var permitPanel = Ui.Obj("Permit", window, 250f, -40f, 800f, 760f, false);
            permitPanel.AddComponent<Image>();
            reservoirs.RegistrationPermitPanel = permitPanel;
            var permit = permitPanel.AddComponent<RegistrationPermit>();
            // Three overlapping steps at the same spot; only Transport starts active.
            permit.RegPanels = new[]
            {
                Ui.Obj("Transport", permitPanel, 0f, 60f, 760f, 500f),
                Ui.Obj("Days", permitPanel, 0f, 60f, 760f, 500f, false),
                Ui.Obj("Result", permitPanel, 0f, 60f, 760f, 500f, false)
            };
            var transport = permit.RegPanels[0];
            // Every vehicle toggle joins this group, so selecting one turns the others off.
            permit.TransportToggleGroup = transport.AddComponent<ToggleGroup>();
            var vehicles = new[] { ("Car", "Машина"), ("Train", "Поезд"), ("Airplan", "Самолет") };
            for (var i = 0; i < vehicles.Length; i++)
            {
                // Toggles at y 150, 70 and -10, each with its caption 180 to the right.
                var toggle = Ui.Check("ToogleTransport_" + vehicles[i].Item1, transport, -200f, 150f - 80f * i,
                    permit.TransportToggleGroup);
                Ui.Label("Label", toggle.gameObject, vehicles[i].Item2, 180f, 0f);
            }
            var days = permit.RegPanels[1];
            Ui.Label("Title", days, "Дней на водоеме:", 0f, 150f);
            permit.DaysCount = Ui.Label("DaysCount", days, "", 0f, 80f, 100f, 40f);
            // Both buttons call the same AddDay, with -1 or +1.
            Ui.Btn("Day_Minus", days, "-", () => permit.AddDay(-1), -120f, 80f, 60f, 40f);
            Ui.Btn("Day_Plus", days, "+", () => permit.AddDay(1), 120f, 80f, 60f, 40f);
            var result = permit.RegPanels[2];
            permit.InfoText = Ui.Label("InfoText", result, "", 0f, 120f, 700f, 160f);
            permit.ResultText = Ui.Label("ResultText", result, "", 0f, 0f, 700f, 40f);
            Ui.Btn("Registration", result, "Оформить путевку", permit.Registration, 0f, -80f, 300f, 50f);
            // The Next button is on the permit panel, not on a step, so it stays visible across
            // all three steps.
            permit.NextButton = Ui.Btn("Next", permitPanel, "Далее", permit.ActiounNextBtm, 200f, -300f);
            // Hides the whole permit but leaves the travel window open.
            Ui.Btn("Close", permitPanel, "Закрыть", () => permitPanel.SetActive(false), -200f, -300f);
        }

        /// <summary>
        /// The fish guide: a button per fish, each opening its details.
        /// </summary>
        private static void GuideWindow()
        {
            var window = Window("Guide", "Справочник рыб");
            var guide = window.AddComponent<ShowcaseFishs>();
            guide.AudioSource = _audio;
            // The guide gets its own atlas, separate from the shops' atlases.
            guide.ItemAtlas = Ui.Atlas();
            guide.ContentItems = Ui.Obj("Fishs", window, -300f, -40f, 760f, 760f);
            // The Image comes first, so each row is a button, with Name at -350 + 100 + 140 =
            // -110.
            guide.PrefabItem = Prefab("Fish", 700f, 80f, "Image", "Name");
            guide.InfoPanel = DetailsWindow(window);
            // No price label for fish entries.
            Details("InfoFish_Panel", guide.InfoPanel, false);
        }

        /// <summary>
        /// The player card: the profile and the records table, one shown at a time. Opening the card
        /// refreshes the profile.
        /// </summary>
        private static void CardWindow()
        {
            // Declared before Window so the open lambda can capture it. It is assigned below,
            // before any click can happen, so ReloadInfo always finds the component.
            PlayerInfoCard info = null;
            var window = Window("Card", "Карточка игрока", true, () => info.ReloadInfo());
            // The profile starts active; the records start inactive.
            var profile = Ui.Obj("Profile", window, 0f, -40f, 1200f, 700f);
            info = profile.AddComponent<PlayerInfoCard>();
            info.FishsAtlas = Ui.Atlas();
            Ui.Label("P_Basic_Info", profile, "", -300f, 200f, 500f, 160f);
            Ui.Label("P_Favorite_Fish", profile, "", -300f, 0f, 500f, 80f);
            Ui.Picture("Fish_Sprite", profile, 100f, 0f, 120f, 120f);
            Ui.Label("P_Add_Info", profile, "", -300f, -150f, 500f, 80f);

            var records = Ui.Obj("Records", window, 0f, -40f, 1200f, 700f, false);
            var table = records.AddComponent<TableRecords>();
            table.Content = Ui.Obj("Rows", records, 0f, 0f, 1000f, 680f);
            // No "Image" in the texts, so rows are plain objects without a Button: Name at -350,
            // MaxMass at -210, CountFish at -70.
            table.TablInfoFish = Prefab("Row", 900f, 40f, "Name", "MaxMass", "CountFish");

            var panels = window.AddComponent<OpenPanel>();
            // Indices 0 and 1 are the ones the two tabs pass to PanelOpen.
            panels.Panels = new[] { profile, records };
            Ui.Btn("Tab_Profile", window, "Профиль", () => panels.PanelOpen(0), -500f, 340f);
            Ui.Btn("Tab_Records", window, "Рекорды", () => panels.PanelOpen(1), -280f, 340f);
        }
    }
}
