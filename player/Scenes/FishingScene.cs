/*
 * Builds the whole fishing scene from code on one canvas and connects it to the game's scripts by
 * filling their fields and adding button listeners. Build first makes a shared sound object and a
 * zero-size General object carrying the fishing, rod, echo sounder and body scripts; then each
 * helper appends its own group of canvas children, so the order of calls in Build is the sibling
 * order. The sound object and General are handed to several helpers. ParentBottom is shared
 * between the map, which fills it with a place's bottom panels, and the measure button, which asks
 * those panels for their cells. Templates for list entries are built with no parent and turned
 * into prefabs with Ui.Prefab.
 */
using System.Collections.Generic;
using FishingCase;
using Inventory;
using Organism;
using Sound;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Acholot = Fishing.Acholot;
using ControlRod = Fishing.ControlRod;
using DiggingWorm = Fishing.DiggingWorm;
using FishingScript = Fishing.Fishing;
using ShouCatchFishText = Fishing.ShouCatchFishText;
using SiteSelection = Fishing.SiteSelection;
using TankScript = FishTank.FishTank;

namespace Player
{
    /// <summary>
    /// The fishing scene: the place map, the water with the depth cells of the chosen place, the
    /// rod and its controls, the tackle case, the backpack, the fish tank, the body's needs and the
    /// sounds. The canvas children are in drawing order: what lies under the depth cells comes
    /// before the water, so a tap on a cell finds the cell first and then the water's button.
    /// </summary>
    internal static class FishingScene
    {
        /// <summary>
        /// Shallowest and deepest bottom (cm) of the Volga places 1..7, from the depths of the
        /// fish each place holds.
        /// </summary>
        private static readonly int[,] PlaceDepths =
        {
            { 100, 4500 }, { 100, 4000 }, { 100, 3500 }, { 300, 7000 }, { 500, 9000 }, { 200, 6000 }, { 300, 8000 }
        };

        /// <summary>
        /// Helpers run in this order because each appends canvas children; Map comes last, so its
        /// full-screen SiteSelection panel is the final child, above everything built before it.
        /// </summary>
        public static void Build()
        {
            // Made before the canvas because its object is passed on to Controls, FishingCase,
            // Backpack, Tank and Map.
            var sound = Sounds();
            new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0f, 0f, -10f);
            var canvas = Ui.Canvas("Canvas");
            var goScene = canvas.AddComponent<GoScene>();
            // The first canvas child, so every later child is drawn over it; its Image is also
            // handed to SiteSelection in Map.
            var background = Ui.Picture("Background", canvas, 0f, 0f, 1920f, 1080f);

            // Zero-size holder of the game scripts; Map, FishingCase and Backpack receive this
            // object to reach them.
            var general = Ui.Obj("General", canvas, 0f, 0f, 0f, 0f);
            general.AddComponent<FishingScript>();
            var rod = general.AddComponent<ControlRod>();
            var sounder = general.AddComponent<Acholot>();
            var organism = general.AddComponent<OrganismWork>();
            // The catch message is a child of General and starts inactive.
            var catchText = Ui.Label("InfoFishText", general, "", 0f, -154f, 400f, 80f).gameObject;
            catchText.AddComponent<ShouCatchFishText>();
            catchText.SetActive(false);

            rod.Rod = Ui.Picture("Rod", canvas, -1113f, -195f, 60f, 300f).gameObject;
            // Pop is the float rig's parent at y 1000; rod.Pop keeps it at index 0, the line at 1
            // and the float at 2, and the line and float start hidden.
            var pop = Ui.Obj("Pop", canvas, 0f, 1000f, 0f, 0f);
            rod.Pop = new[] { pop, Ui.Picture("Line", pop, 0f, -30f, 6f, 60f).gameObject, Ui.Picture("Float", pop, 0f, 0f, 20f, 40f).gameObject };
            rod.Pop[1].SetActive(false);
            rod.Pop[2].SetActive(false);

            var water = Ui.Obj("Water", canvas, 0f, 0f, 1920f, 1080f);
            // The whole water area is one Button whose click throws the tackle.
            water.AddComponent<Button>().onClick.AddListener(general.GetComponent<FishingScript>().ThrowTackle);
            water.AddComponent<GridLayoutGroup>();
            // ParentBottom is a child of Water, so Tap's walk up from a depth cell reaches Water's
            // Button and a tap on a cell throws the tackle.
            var parentBottom = Ui.Obj("ParentBottom", water, 0f, 0f, 0f, 0f);

            // The top line's Text goes to SiteSelection in Map.
            var topText = Ui.Label("TopText", canvas, "", 0f, 510f, 900f);
            Body(canvas, organism, sounder);
            Controls(canvas, rod, water, sound);
            // parentBottom is captured, so a press works on whatever bottom panels the map has put
            // there by then.
            Ui.Btn("Button_Depth", canvas, "Промерить дно", () => MeasureBottom(parentBottom), 0f, -500f);
            Ui.Btn("Button_Menu", canvas, "В меню", () => goScene.goScene("LeaningScen"), 840f, -500f);
            Digging(canvas);
            FishingCase(canvas, general, sound);
            Backpack(canvas, general, sound);
            Tank(canvas, sound);
            // Map receives the same parentBottom, background and topText made above.
            Map(canvas, general, sound, parentBottom, background, topText);
        }

        /// <summary>
        /// The sound object: one clip per index the three players' methods use.
        /// </summary>
        private static GameObject Sounds()
        {
            var sound = new GameObject("Sound");
            // The AudioSource and all three players sit on this one object, which the panels
            // receive as their AudioSource.
            sound.AddComponent<AudioSource>();
            sound.AddComponent<AudioUi>().Audio = Ui.Clips("ui", 15);
            sound.AddComponent<FishingSounds>().Audio = Ui.Clips("fishing", 7);
            sound.AddComponent<VoiceRod>().Audio = Ui.Clips("rod", 11);
            return sound;
        }

        /// <summary>
        /// Hunger, thirst and alcohol at the top right; the echo sounder's panel at the top left.
        /// </summary>
        private static void Body(GameObject canvas, OrganismWork organism, Acholot sounder)
        {
            // The three bars stack 35 units apart at y 510, 475 and 440; only hunger and thirst
            // get a text label beside them.
            organism.Hunger = Ui.Bar("Hunger", canvas, 100f, 560f, 510f);
            organism.HungerInfo = Ui.Label("HungerInfo", canvas, "", 830f, 510f, 150f);
            organism.Thirst = Ui.Bar("Thirst", canvas, 100f, 560f, 475f);
            organism.ThirstInfo = Ui.Label("ThirstInfo", canvas, "", 830f, 475f, 150f);
            organism.Alcohol = Ui.Bar("Alcohol", canvas, 100f, 560f, 440f);
            // The echo sounder panel gets an Image background and a depth label as its only child.
            sounder.Panel = Ui.Obj("Sounder", canvas, -560f, 490f, 240f, 60f);
            sounder.Panel.AddComponent<Image>();
            sounder.Bottom = Ui.Label("SounderDepth", sounder.Panel, "", 0f, 0f, 220f);
        }

        /// <summary>
        /// ControlRod's fields: the bait in use, the fight panel with the rod and reel pairs, the
        /// net and the cut line, the strike and put-away buttons, the spinning retrieve pair.
        /// </summary>
        private static void Controls(GameObject canvas, ControlRod rod, GameObject water, GameObject sound)
        {
            // rod.Bottom is the Water object itself, not ParentBottom.
            rod.Bottom = water;
            rod.AudioSource = sound;
            rod.ImageBait = Ui.Picture("BaitImage", canvas, -910f, 500f, 50f, 50f);
            rod.InfoBait = Ui.Label("BaitCount", canvas, "", -790f, 500f, 150f);
            rod.BaitSpriteAtlas = Ui.Atlas();
            // Four atlases, one per RodAnimation entry.
            rod.RodAnimation = new[] { Ui.Atlas(), Ui.Atlas(), Ui.Atlas(), Ui.Atlas() };
            rod.DefoltRodSprite = Ui.Blank("rod");
            rod.BrokenRodSprite = Ui.Blank("rod_broken");
            rod.PopSprite = new[] { Ui.Blank("float_idle"), Ui.Blank("float_twitch"), Ui.Blank("float_down") };

            // Created with false like the windows whose buttons later call SetActive(true);
            // ControlRod holds it as FishingPanel.
            var fight = Ui.Obj("FishingPanel", canvas, -760f, -100f, 380f, 500f, false);
            rod.FishingPanel = fight;
            // Rod power and line tension bars sit 40 units apart at the top of the fight panel.
            rod.RodPower = Ui.Bar("RodPower", fight, 1000f, 0f, 200f);
            rod.LineTension = Ui.Bar("LineTension", fight, 1000f, 0f, 160f);
            // Each pull button is at x -95 and its release partner at +95, both 180 wide.
            Ui.Btn("Rod_Down", fight, "Тянуть удилище", rod.DownRod, -95f, 100f, 180f);
            Ui.Btn("Rod_Up", fight, "Отпустить удилище", rod.UpRod, 95f, 100f, 180f);
            Ui.Btn("Reel_Down", fight, "Крутить катушку", rod.DownCoil, -95f, 40f, 180f);
            Ui.Btn("Reel_Up", fight, "Отпустить катушку", rod.UpCoil, 95f, 40f, 180f);
            Ui.Btn("Button_Net", fight, "Подсак", rod.Podsak, 0f, -20f);
            Ui.Btn("Button_Cut", fight, "Обрезать леску", rod.TakeAwayFishingLine, 0f, -80f);

            // The spinning retrieve pair has its own panel, created with false like the fight
            // panel.
            rod.BtmSpinProvod = Ui.Obj("Spinning", canvas, -760f, -380f, 380f, 50f, false);
            Ui.Btn("Spin_Down", rod.BtmSpinProvod, "Подматывать", rod.DownSpoon, -95f, 0f, 180f);
            Ui.Btn("Spin_Up", rod.BtmSpinProvod, "Стоп", rod.UpSpoon, 95f, 0f, 180f);
            // Strike and put-away are hidden right after creation; ControlRod keeps them as
            // BtmPodsak and BtmDelRod.
            rod.BtmPodsak = Ui.Btn("Button_Strike", canvas, "Подсечь", rod.Podsek, 420f, -500f).gameObject;
            rod.BtmPodsak.SetActive(false);
            rod.BtmDelRod = Ui.Btn("Button_PutAway", canvas, "Убрать удочку", rod.DeleteRod, 210f, -500f).gameObject;
            rod.BtmDelRod.SetActive(false);
            rod.ErrorPanel = Ui.ErrorPanel("ErrorPanel", canvas);
        }

        /// <summary>
        /// The bottom panels of the chosen place (moved under ParentBottom by SiteSelection) fill
        /// themselves with depth cells.
        /// </summary>
        private static void MeasureBottom(GameObject parentBottom)
        {
            // Children returns a copy of the child list, so objects added or removed by
            // InstantiateBottom do not change what this loop visits.
            foreach (var panel in Children(parentBottom))
            {
                panel.GetComponent<CreateBottom>()?.InstantiateBottom();
            }
        }

        /// <summary>
        /// The dig button carries DiggingWorm, which hides it when no shovel is owned.
        /// </summary>
        private static void Digging(GameObject canvas)
        {
            var panel = Ui.Obj("DiggingWormPanel", canvas, 0f, 300f, 400f, 80f, false);
            panel.AddComponent<Image>();
            Ui.Label("Title", panel, "Копаем червей…", 0f, 20f);
            Ui.Bar("Slider", panel, 100f, 0f, -15f);
            // Made with no listener because the listener needs DiggingWorm, which is added to this
            // button's own object first.
            var dig = Ui.Btn("Button_Dig", canvas, "Копать червей", null, -210f, -500f);
            var digging = dig.gameObject.AddComponent<DiggingWorm>();
            digging.DiggingWormPanel = panel;
            dig.onClick.AddListener(digging.StartDiggingWorm);
        }

        /// <summary>
        /// The map: one button per place of the reservoir (built by SiteSelection), the seven Volga
        /// bottom prefabs, the background and the top line.
        /// </summary>
        private static void Map(GameObject canvas, GameObject general, GameObject sound, GameObject parentBottom,
            Image background, Text topText)
        {
            // Full-screen panel with an Image; as the canvas's last child it covers the rest of
            // the scene.
            var map = Ui.Obj("SiteSelection", canvas, 0f, 0f, 1920f, 1080f);
            map.AddComponent<Image>();
            var site = map.AddComponent<SiteSelection>();
            Ui.Label("Title", map, "Выберите место ловли", 0f, 470f, 600f);
            // The place buttons go into ContentLoc, which lays them out with a GridLayoutGroup.
            site.ContentLoc = Ui.Obj("ContentLoc", map, 0f, -20f, 1100f, 600f);
            site.ContentLoc.AddComponent<GridLayoutGroup>();
            // Place template: a 500 by 277 button with a Name label, built with no parent and kept
            // as a prefab.
            var place = Ui.Btn("Place", null, "", null, 0f, 0f, 500f, 277f).gameObject;
            Ui.Label("Name", place, "", 0f, -110f, 480f);
            site.ButtonLocPrefab = Ui.Prefab(place);
            site.ParentBottom = parentBottom;
            site.GeneralGameObject = general;
            site.AudioSource = sound;
            site.Background = background;
            site.TopText = topText;
            site.VolgaBackgrounds = Ui.Atlas();
            // All seven bottoms share this one cell template.
            var cell = Ui.Prefab(Ui.Label("Cell", null, "", 0f, 0f, 66f, 28f).gameObject);
            site.VolgaBotoms = new GameObject[7];
            // One prefab per PlaceDepths row; e.g. i = 3 gives Volga_4 with a Bottom_4 child whose
            // CreateBottom has IdPlace 4 and depths 300 to 7000.
            for (var i = 0; i < 7; i++)
            {
                var prefab = Ui.Obj("Volga_" + (i + 1), null, 0f, 0f, 1368f, 300f);
                var bottom = Ui.Obj("Bottom_" + (i + 1), prefab, 0f, 0f, 1368f, 300f).AddComponent<CreateBottom>();
                bottom.IdPlace = i + 1;
                bottom.MinBottom = PlaceDepths[i, 0];
                bottom.MaxBottom = PlaceDepths[i, 1];
                bottom.Filter = 2;
                bottom.BottomGameObject = cell;
                site.VolgaBotoms[i] = Ui.Prefab(prefab);
            }
        }

        /// <summary>
        /// The tackle case: FishingCaseWindow and its four item panels on one object; the rod list,
        /// the rod's panel with its fitted parts, one panel per kind of part, the action question.
        /// </summary>
        private static void FishingCase(GameObject canvas, GameObject general, GameObject sound)
        {
            // Created with false; Button_Case shows it and plays the case's open sound.
            var window = Ui.Obj("FishingCase", canvas, 0f, 0f, 1700f, 950f, false);
            window.AddComponent<Image>();
            // FishingCaseWindow and the four item-panel scripts share this object.
            var box = window.AddComponent<FishingCaseWindow>();
            var kot = window.AddComponent<InfoPanelKot>();
            var line = window.AddComponent<InfoPanelFishingLine>();
            var hook = window.AddComponent<InfoPanelHookOrSpoon>();
            var bait = window.AddComponent<InfoPanelBait>();
            Ui.Btn("Button_Case", canvas, "Рыболовный кейс", () =>
            {
                window.SetActive(true);
                sound.GetComponent<AudioUi>().PlayOpenFishingCaseVoice();
            }, -840f, -500f);

            box.FishingCase = window;
            box.Fishing = general;
            box.AudioSource = sound;
            box.ButtonRodContent = Ui.Obj("RodContent", window, -620f, -40f, 400f, 820f);
            var rodButton = Ui.Btn("RodButton", null, "", null, 0f, 0f, 380f, 90f).gameObject;
            Ui.Label("Name", rodButton, "", 40f, 20f, 280f);
            Ui.Label("Mass", rodButton, "", 40f, -20f, 280f);
            Ui.Picture("Image", rodButton, -150f, 0f, 70f, 70f);
            box.ButtonRodPref = Ui.Prefab(rodButton);
            box.TypeRod = new[] { Ui.Blank("spinning"), Ui.Blank("float_rod") };
            box.RodAtlas = Ui.Atlas();
            // Chained assignment gives the case window and the item panel the same atlas object.
            box.KotAtlas = kot.SpriteAtlas = Ui.Atlas();
            box.FlAtlas = line.SpriteAtlas = Ui.Atlas();
            box.HookAtlas = Ui.Atlas();
            box.LureAtlas = Ui.Atlas();
            // The hook panel gets both atlases: hooks at index 0, lures at 1.
            hook.SpriteAtlas = new[] { box.HookAtlas, box.LureAtlas };
            box.BaitAtlas = bait.SpriteAtlas = Ui.Atlas();

            var panels = Ui.Obj("Panels", window, 230f, -40f, 1150f, 820f);
            var rodPanel = Ui.Obj("Panel_Rod", panels, 0f, 0f, 1150f, 820f);
            rodPanel.AddComponent<Image>();
            box.RodName = Ui.Label("RodName", rodPanel, "", 0f, 370f, 500f);
            box.RodImage = Ui.Picture("RodImage", rodPanel, -450f, 340f, 120f, 60f);
            box.RodHp = Ui.Bar("RodHp", rodPanel, 500f, 0f, 330f);
            // Part rows are 120 units apart (230, 110, -10, -130); each row's button takes off its
            // part through that kind's CleanItem.
            box.KotInfo = Part("KotInfo", rodPanel, 230f, () => kot.CleanItem(), box);
            box.FlInfo = Part("FlInfo", rodPanel, 110f, () => line.CleanItem(), box);
            box.HookInfo = Part("HookInfo", rodPanel, -10f, () => hook.CleanItem(), box);
            box.BaitInfo = Part("BaitInfo", rodPanel, -130f, () => bait.CleanItem(), box);
            Ui.Btn("Btn_Play", rodPanel, "Достать удочку", box.AddRodOnBackground, -420f, -340f);
            // Sell and Repair pass 1 and 2 to SetInfoActionRod instead of acting; Delete calls
            // DeletRod at once.
            Ui.Btn("Btn_Sell", rodPanel, "Продать", () => box.SetInfoActionRod(1), -140f, -340f);
            Ui.Btn("Btn_Repair", rodPanel, "Ремонт", () => box.SetInfoActionRod(2), 140f, -340f);
            Ui.Btn("Btn_Delete", rodPanel, "Выбросить", box.DeletRod, 420f, -340f);

            // One item-button template is shared by all four item panels.
            var itemButton = Ui.Prefab(Ui.Btn("ItemButton", null, "", null, 0f, 0f, 380f, 50f).gameObject);
            var error = Ui.ErrorPanel("CaseError", window);
            // Only the reel and line panels get the details (two info lines and a slider); only
            // the hook panel has listsItself set.
            var kotPanel = ItemPanel("Kot", panels, "Image_Kot", true, kot, box, false, itemButton, sound, error);
            var linePanel = ItemPanel("Line", panels, "Image_Fl", true, line, box, false, itemButton, sound, error);
            var hookPanel = ItemPanel("Hook", panels, "Image_Hook", false, hook, box, true, itemButton, sound, error);
            var baitPanel = ItemPanel("Bait", panels, "Image_Bait", false, bait, box, false, itemButton, sound, error);
            // InfoPanels follows the tab index: 0 rod, 1 reel, 2 line, 3 hook, 4 bait.
            box.InfoPanels = new[] { rodPanel, kotPanel, linePanel, hookPanel, baitPanel };

            var tabs = new[] { "Удочки", "Катушки", "Леска", "Крючки и блёсны", "Наживка" };
            // items[0] is null because tab 0 builds the rod list through the window instead.
            var items = new IPanelItem[] { null, kot, line, hook, bait };
            box.InfoButton = new Image[tabs.Length];
            for (var i = 0; i < tabs.Length; i++)
            {
                // Copied per iteration, since every lambda capturing i would see its final value
                // 5, past the end of both arrays.
                var index = i;
                // Tabs are 230 apart from x -640, so the fifth sits at 280.
                var tab = Ui.Btn("Tab_" + new[] { "Rod", "Kot", "Line", "Hook", "Bait" }[i], window, tabs[i], () =>
                {
                    box.OpenInfoPanels(index);
                    if (index == 0) box.InitializeRod();
                    else items[index].StartInitializeItem();
                }, -640f + 230f * i, 430f, 220f);
                // Each tab's Image is stored in InfoButton at the tab's own index.
                box.InfoButton[i] = tab.GetComponent<Image>();
            }

            var action = Ui.Obj("InfoActionRodPanel", window, 0f, 0f, 800f, 300f, false);
            action.AddComponent<Image>();
            Ui.Label("Text", action, "", 0f, 50f, 700f, 150f);
            // The confirm button has an empty caption; it performs the action chosen through
            // SetInfoActionRod and then closes the question.
            Ui.Btn("Sell", action, "", () =>
            {
                box.GoActionRod();
                action.SetActive(false);
            }, -120f, -100f);
            Ui.Btn("Cancel", action, "Отмена", () => action.SetActive(false), 120f, -100f);
            box.InfoActionRodPanel = action;
            // Moves the case's error panel after the panels and the question made since it was
            // created, so it draws over them; the Close button added next still follows it.
            error.transform.SetAsLastSibling();
            box.ErrorPanel = error;
            Ui.Btn("Close", window, "Закрыть", () => window.SetActive(false), 780f, 430f, 120f);
        }

        /// <summary>
        /// A part fitted on the rod: picture, name, details and the button that takes it off.
        /// </summary>
        private static GameObject Part(string name, GameObject parent, float y, UnityAction clean,
            FishingCaseWindow box)
        {
            // Each part row is 1000 by 110 at the given y.
            var part = Ui.Obj(name, parent, 0f, y, 1000f, 110f);
            Ui.Picture("Image", part, -440f, 0f, 90f, 90f);
            Ui.Label("Name", part, "", -150f, 25f, 500f);
            Ui.Label("Info", part, "", -150f, -25f, 500f, 60f);
            Ui.Btn("Button", part, "Снять", () =>
            {
                clean();
                box.UpdateInfo();
            }, 400f, 0f);
            return part;
        }

        /// <summary>
        /// One kind of part: the owned items (ListContent), the chosen one (PanelList), fit and
        /// discard. After each the rod's panel is refreshed, and after discarding the list too
        /// (the hook panel rebuilds its list itself).
        /// </summary>
        private static GameObject ItemPanel(string kind, GameObject panels, string image, bool details, IPanelItem item,
            FishingCaseWindow box, bool listsItself, GameObject itemButton, GameObject sound, GameObject error)
        {
            var panel = Ui.Obj("Panel_" + kind, panels, 0f, 0f, 1150f, 820f);
            panel.AddComponent<Image>();
            // dynamic binds these member names on the item's runtime type, so every item script
            // needs ListContent, PanelList, ButtonPref, AudioSource and ErrorPanel; a missing one
            // fails only when this runs.
            dynamic fields = item;
            fields.ListContent = Ui.Obj(kind + "Content", panel, -350f, 0f, 400f, 760f);
            var list = Ui.Obj(kind + "List", panel, 250f, 100f, 600f, 500f);
            fields.PanelList = list;
            fields.ButtonPref = itemButton;
            fields.AudioSource = sound;
            fields.ErrorPanel = error;
            // The picture's name differs per kind, e.g. Image_Kot for the reel panel.
            Ui.Picture(image, list, 0f, 180f, 120f, 120f);
            Ui.Label("Name", list, "", 0f, 80f, 560f);
            if (details)
            {
                Ui.Label("Info", list, "", 0f, 30f, 560f);
                Ui.Label("Info_Two", list, "", 0f, -10f, 560f);
                Ui.Bar("Slider", list, 100f, 0f, -50f);
            }

            Ui.Btn("Fit", panel, "Установить", () =>
            {
                item.SetItemOnRod();
                box.UpdateInfo();
            }, 120f, -340f);
            Ui.Btn("Discard", panel, "Выбросить", () =>
            {
                item.RemoveItem();
                if (!listsItself) item.StartInitializeItem();
                box.UpdateInfo();
            }, 380f, -340f);
            return panel;
        }

        /// <summary>
        /// The backpack: Backpack reads its "Dropdown" and "Button" children, the item list, the
        /// item's info panel and the general object's OrganismWork.
        /// </summary>
        private static void Backpack(GameObject canvas, GameObject general, GameObject sound)
        {
            var window = Ui.Obj("Backpack", canvas, 0f, 0f, 1400f, 900f, false);
            window.AddComponent<Image>();
            var backpack = window.AddComponent<Backpack>();
            Ui.Btn("Button_Backpack", canvas, "Рюкзак", () =>
            {
                window.SetActive(true);
                sound.GetComponent<AudioUi>().PlayOpenInventoryVoice();
            }, -630f, -500f);
            Ui.Obj("Dropdown", window, -400f, 380f, 300f, 40f).AddComponent<Dropdown>();
            backpack.ItemList = Ui.Obj("BackpackContent", window, -300f, -40f, 700f, 720f);
            backpack.InfoParent = Ui.Obj("ItemInfo", window, 380f, 100f, 560f, 500f);
            Ui.Label("Name", backpack.InfoParent, "", 0f, 200f, 500f);
            Ui.Picture("Image", backpack.InfoParent, 0f, 90f, 120f, 120f);
            Ui.Label("Info", backpack.InfoParent, "", 0f, -60f, 500f, 150f);
            // The apply button starts hidden.
            Ui.Btn("Button", window, "Применить", backpack.Action_Button, 380f, -300f).gameObject.SetActive(false);
            Ui.Btn("Close", window, "Закрыть", () => window.SetActive(false), 580f, 400f, 120f);
            // Item template: a 120 square button holding a 100 square picture, kept as a prefab.
            var item = Ui.Btn("Item", null, "", null, 0f, 0f, 120f, 120f).gameObject;
            Ui.Picture("Image", item, 0f, 0f, 100f, 100f);
            backpack.ItemPref = Ui.Prefab(item);
            backpack.GeneralGm = general;
            backpack.AudioSource = sound;
            backpack.ItemAtlas = Ui.Atlas();
            backpack.FoodAtlas = Ui.Atlas();
            backpack.ChestAtlas = Ui.Atlas();
            backpack.PotionAtlas = Ui.Atlas();
        }

        /// <summary>
        /// The fish tank: the catch list with count and mass, a fish's details with the actions
        /// on it, release all, and the panel that tells an action's result.
        /// </summary>
        private static void Tank(GameObject canvas, GameObject sound)
        {
            // Created with false; Button_Tank shows it and calls LoadFishTank.
            var window = Ui.Obj("FishTank", canvas, 0f, 0f, 1400f, 900f, false);
            window.AddComponent<Image>();
            var tank = window.AddComponent<TankScript>();
            Ui.Btn("Button_Tank", canvas, "Садок", () =>
            {
                window.SetActive(true);
                tank.LoadFishTank();
            }, -420f, -500f);
            tank.AudioSource = sound;
            tank.FishsAtlas = Ui.Atlas();
            tank.MassAndCountText = Ui.Label("TankInfo", window, "", -200f, 400f, 800f);
            tank.ParentFishBtm = Ui.Obj("TankContent", window, -350f, -40f, 600f, 720f);
            // Fish entry template with picture, name and info labels, kept as PrefFishBtm.
            var fish = Ui.Btn("FishButton", null, "", null, 0f, 0f, 560f, 60f).gameObject;
            Ui.Picture("ImageFish", fish, -240f, 0f, 50f, 50f);
            Ui.Label("NameFish", fish, "", -60f, 0f, 260f);
            Ui.Label("Info", fish, "", 170f, 0f, 200f);
            tank.PrefFishBtm = Ui.Prefab(fish);

            // The fish details start hidden.
            var info = Ui.Obj("InfoFish", window, 350f, -40f, 600f, 760f, false);
            info.AddComponent<Image>();
            tank.InfoFish = info;
            Ui.Picture("Image_Fish", info, 0f, 300f, 160f, 100f);
            Ui.Label("Name_Fish", info, "", 0f, 220f, 500f);
            Ui.Label("Info_Fish", info, "", 0f, 100f, 560f, 180f);
            var actions = new (string Name, string Caption, UnityAction Act)[]
            {
                ("Release", "Выпустить", tank.ReleaseFish), ("ReleaseKind", "Выпустить этот вид", tank.ReleaseFishOneType),
                ("MakeBait", "Сделать наживку", tank.CreateBait), ("Dry", "Засушить", tank.ToDyFish),
                ("Fry", "Пожарить", tank.ToFryFish), ("Smoke", "Закоптить", tank.ToSmokeFish)
            };
            // Column by i % 2 and row by i / 2: i = 3 (Dry) sits at x 140, y -120; i = 4 (Fry) at
            // x -140, y -180.
            for (var i = 0; i < actions.Length; i++)
            {
                Ui.Btn(actions[i].Name, info, actions[i].Caption, actions[i].Act, i % 2 == 0 ? -140f : 140f,
                    -60f - 60f * (i / 2), 260f);
            }

            Ui.Btn("ReleaseAll", window, "Выпустить всех", tank.ReleaseAllFish, 350f, 400f, 260f);
            Ui.Btn("Close", window, "Закрыть", () => window.SetActive(false), 600f, 400f, 120f);
            // Made last among the window's children, so it is drawn over the list and the details.
            tank.ActionPanel = Ui.ErrorPanel("TankMessage", window);
        }

        /// <summary>
        /// Copies the direct children into a new list, so callers can change the hierarchy while
        /// iterating.
        /// </summary>
        private static IEnumerable<GameObject> Children(GameObject parent)
        {
            var children = new List<GameObject>();
            for (var i = 0; i < parent.transform.childCount; i++)
            {
                children.Add(parent.transform.GetChild(i).gameObject);
            }

            return children;
        }
    }
}
