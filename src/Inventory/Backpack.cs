/*
 * Drives an inventory screen: it fills a list panel with one button per owned item, shows the
 * clicked item's details on an info panel, and applies food when Action_Button is called. Start
 * loads four item databases, then a coroutine reads the saved item slots and spawns buttons at
 * most one per frame. A three-option dropdown clears the list and restarts loading with a filter.
 * Each button's click handler records the selection in static fields, which Action_Button and
 * UseFood later read. Using food empties its saved slot, saves, and removes its button.
 */
using System.Collections;
using System.Collections.Generic;
using Items;
using InfoBase.Items.BasicItems;
using InfoBase.Items.Food;
using InfoBase.Items.Chest;
using InfoBase.Items.Potion;
using Organism;
using Sound;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;

namespace Inventory
{
	public class Backpack : MonoBehaviour
	{

		/// <summary>
		/// Holds the saved slots. BasicItem's index doubles as an index into _bItemBase.Item. Each
		/// Item entry carries an Id into a type-specific database and a TypeId (1 food, 2 chest, 3
		/// potion, as dispatched by CreateItemsButtom); Item(0,0) marks an empty slot.
		/// </summary>
		private readonly PrefItems _prefItems = new PrefItems();

		/// <summary>
		/// Start fills each database, and button creation and the info panels index them directly,
		/// so they must be loaded before any button exists.
		/// </summary>
		private readonly BItemBase _bItemBase = new BItemBase();
		private readonly FoodBase _foodBase = new FoodBase();
		private readonly ChestBase _chestBase = new ChestBase();
		private readonly PotionBase _potionBase = new PotionBase();

		public GameObject GeneralGm;		
		public SpriteAtlas ItemAtlas;
		public SpriteAtlas FoodAtlas;
		public SpriteAtlas ChestAtlas;
		public SpriteAtlas PotionAtlas;
		public GameObject ItemPref;
		public GameObject ItemList;
		public GameObject AudioSource;
		public GameObject InfoParent;

		/// <summary>
		/// These fields are static, so the selection is shared by every Backpack instance.
		/// _activItem is the slot index in _prefItems.Item, _activItemId the database index (set
		/// only by food buttons), and _item the button to destroy after use. Type starts at 0,
		/// which matches no case in Action_Button.
		/// </summary>
		private static int _activItemType;
		private static int _activItem;
		private static int _activItemId;
		private static GameObject _item;
		private static GameObject _dropDown;

		/// <summary>
		/// Start
		/// </summary>
		private void Start()
		{
			_bItemBase.LoadBase();
			_foodBase.LoadItems();
			_chestBase.LoadBase();
			_potionBase.LoadBase();

			// StartCoroutine runs the first step at once, creating the first button, which works
			// because the four databases were loaded just above.
			StartCoroutine(LoadBasicItem(true));

			_dropDown = gameObject.transform.Find("Dropdown").gameObject;
			List<Dropdown.OptionData> options = new List<Dropdown.OptionData>();
			_dropDown.GetComponent<Dropdown>().onValueChanged.AddListener(CheckDropDown);
			// Options are appended in this order so that their indices 0, 1 and 2 match the cases
			// in CheckDropDown. AddOptions appends, so options already on the Dropdown would shift
			// these indices.
			options.Add(new Dropdown.OptionData("Все предметы"));
			options.Add(new Dropdown.OptionData("Продукты"));
			options.Add(new Dropdown.OptionData("Вещи"));
			_dropDown.GetComponent<Dropdown>().AddOptions(options);

		}

		public void CheckDropDown(int value)
		{
			// Stopping every coroutine first, including a LoadItem chained by LoadBasicItem, keeps
			// an unfinished load from adding buttons after the list is cleared. A value outside 0
			// to 2 stops loading without clearing or reloading.
			StopAllCoroutines();
			switch (value)
			{
				// All items: basic items first, then the saved items through LoadItem.
				case 0:
					{
						ClearObjPanel();
						StartCoroutine(LoadBasicItem(true));
						break;
					}
				case 1:
					{
						ClearObjPanel();
						StartCoroutine(LoadFood());
						break;
					}
				// Basic items only; saved items are not loaded.
				case 2:
					{
						ClearObjPanel();
						StartCoroutine(LoadBasicItem(false));
						break;
					}
			}
		}

		public void ClearObjPanel()
		{
			// Destroy takes effect only at the end of the frame, so children stay in place during
			// the loop and index i reaches each of them.
			var count = ItemList.transform.childCount;
			for (var i = 0; i < count; i++)
			{
				Destroy(ItemList.transform.GetChild(i).gameObject);
			}
		}
		/// <summary>
		/// Загрузка базовых предметов
		/// </summary>
		/// <returns></returns>
		private IEnumerator LoadBasicItem(bool withItems)
		{
			// Reloads the saved slots on every call, so the list reflects the last Save, for
			// example after UseFood cleared a slot. A yield never resumes before the next frame,
			// so buttons appear at most one per frame.
			_prefItems.Load();
			for (var i = 0; i < _prefItems.BasicItem.Length; i++)
			{
				var item = _prefItems.BasicItem[i];
				// Entries that test false get no button. The index i, not the entry, is passed on
				// and used as the database index.
				if (!item) continue;
				CreatBasicItemButton(i);
				yield return new WaitForSeconds(0.002f);
			}
			if (withItems)
			{
				// This runs as a separate coroutine on this component, so the dropdown's
				// StopAllCoroutines halts it too.
				StartCoroutine(LoadItem());
			}
			
		}
		/// <summary>
		/// Загрузить не базовые предметы
		/// </summary>
		/// <returns></returns>
		private IEnumerator LoadItem()
		{
			_prefItems.Load();
			for (var i = 0; i < _prefItems.Item.Length; i++)
			{
				var item = _prefItems.Item[i];
				// Id 0 marks an empty slot, as written by UseFood. The wait sits inside the check,
				// so empty slots cost no frame.
				if (item.Id != 0)
				{
					CreateItemsButtom(item.Id, item.TypeId, i);
					yield return new WaitForSeconds(0.01f);
				}
			}
		}
		/// <summary>
		/// Загрузить еду
		/// </summary>
		/// <returns></returns>
		private IEnumerator LoadFood()
		{
			_prefItems.Load();
			for (var i = 0; i < _prefItems.Item.Length; i++)
			{
				var item = _prefItems.Item[i];
				// Only type 1 passes, and a cleared slot has type 0, so it is skipped. Unlike
				// LoadItem, the wait runs for every slot, so finishing always takes one wait per
				// slot.
				if (item.TypeId == 1)
				{
					CreatFoodButton(item.Id, item.TypeId, i);
				}
				yield return new WaitForSeconds(0.01f);
			}
		}
		/// <summary>
		/// Создание кнопки основных предметов
		/// </summary>
		/// <param name="id"></param>
		private void CreatBasicItemButton(int id)
		{
			var item = ButtomItem();
			var img = item.transform.Find("Image").gameObject;
			img.GetComponent<Image>().sprite = ItemAtlas.GetSprite(_bItemBase.Item[id].SpriteName);

			// The click shows details and hides the action button but leaves the static selection
			// unchanged.
			item.GetComponent<Button>().onClick.AddListener(delegate
			{
				SetInfoOnPanel(id);
			});
		}
		/// <summary>
		/// Создает кнопку предмета
		/// </summary>
		/// <param name="id"></param>
		private void CreateItemsButtom(int id, int type, int countId)
		{
			// type picks the database and button kind, and a type other than 1, 2 or 3 produces no
			// button. id indexes that database; countId is the slot in _prefItems.Item.
			switch (type)
			{
				case 1:
					CreatFoodButton(id, type, countId);
					break;
				case 2:
					CreatChestButton(id, type, countId);
					break;
				case 3:
					CreatPotionButton(id, type, countId);
					break;
			}
		}

		public void Action_Button()
		{
			switch (_activItemType)
			{
				// Only a selected type 1 entry has an effect.
				case 1:
					UseFood();
					break;
				case 2:
					{
						break;
					}
				case 3:
					{

						break;
					}
			}
		}
		/// <summary>
		/// Покормиться или попить
		/// </summary>
		private void UseFood()
		{
			var organWork = GeneralGm.GetComponent<OrganismWork>();
			// The food database is reloaded before reading, and the selected entry's hunger,
			// thirst and alcohol values go to OrganismWork.
			_foodBase.LoadItems();
			Debug.Log(_foodBase.Food[_activItemId].Hunger);
			organWork.UseFood(_foodBase.Food[_activItemId].Hunger, _foodBase.Food[_activItemId].Thirst, _foodBase.Food[_activItemId].Alcohol);
			// With hunger 30 and thirst 10 the food voice plays. With hunger 10 and thirst 10 the
			// tie goes to the drink voice.
			if (_foodBase.Food[_activItemId].Hunger > _foodBase.Food[_activItemId].Thirst)
			{
				AudioSource.GetComponent<AudioUi>().PlayUseFoodVoice();
			}
			else
			{
				AudioSource.GetComponent<AudioUi>().PlayUseDrinkVoice();
			}

			Debug.Log(_prefItems.Item[_activItem].Id);
			// Clearing the slot to Id 0 and TypeId 0 and saving makes later loads skip it. The
			// static selection still points at this slot.
			_prefItems.Item[_activItem] = new Item(0,0);
			_prefItems.Save();
			Debug.Log(_prefItems.Item[_activItem].Id);

			// The button is destroyed, and the panel switches to basic item 1, which also hides
			// the action button.
			Destroy(_item);
			SetInfoOnPanel(1);
		}
		/// <summary>
		/// Создает Еду
		/// </summary>
		/// <param name="id"></param>
		/// <param name="type"></param>
		/// <param name="countId"></param>
		private void CreatFoodButton(int id, int type, int countId)
		{
			var item = ButtomItem();
			var img = item.transform.Find("Image").gameObject;
			img.GetComponent<Image>().sprite = FoodAtlas.GetSprite(_foodBase.Food[id].SpriteName);

			// The closure captures id, type, countId and this button, so each button restores its
			// own selection on click. Only food buttons store _activItemId, which UseFood reads.
			item.GetComponent<Button>().onClick.AddListener(delegate
			{
				SetInfoFoodOnPanel(id);
				AudioSource.GetComponent<AudioUi>().PlayClickVoice();
				_activItemType = type;
				_activItem = countId;
				_activItemId = id;
				_item = item;
				
			});

		}
		/// <summary>
		/// Создает сундучок
		/// </summary>
		/// <param name="id"></param>
		/// <param name="type"></param>
		/// <param name="countId"></param>
		private void CreatChestButton(int id, int type, int countId)
		{
			var item = ButtomItem();
			var img = item.transform.Find("Image").gameObject;
			// The sprite name is built from the chest's Id; Id 3 gives "chest_3".
			img.GetComponent<Image>().sprite = ChestAtlas.GetSprite("chest_" + _chestBase.Chest[id].Id);

			item.GetComponent<Button>().onClick.AddListener(delegate
			{
				SetInfoChestOnPanel(id);
				AudioSource.GetComponent<AudioUi>().PlayClickVoice();
				_activItemType = type;
				_activItem = countId;
				_item = item;
			});
		}
		/// <summary>
		/// Создает зелья
		/// </summary>
		/// <param name="id"></param>
		/// <param name="type"></param>
		/// <param name="countId"></param>
		private void CreatPotionButton(int id, int type, int countId)
		{
			var item = ButtomItem();
			var img = item.transform.Find("Image").gameObject;
			// The list icon is chosen by the potion's TypeId, while SetInfoPotionOnPanel picks its
			// image by Id.
			img.GetComponent<Image>().sprite = PotionAtlas.GetSprite("potion_" + _potionBase.Potion[id].TypeId);

			item.GetComponent<Button>().onClick.AddListener(delegate
			{
				SetInfoPotionOnPanel(id);
				AudioSource.GetComponent<AudioUi>().PlayClickVoice();
				_activItemType = type;
				_activItem = countId;
				_item = item;
			});
		}
		/// <summary>
		/// создает обьект кнопки
		/// </summary>
		/// <returns></returns>
		private GameObject ButtomItem()
		{
			var item = Instantiate(ItemPref);
			// SetParent keeps the world transform by default, which can alter the local scale
			// under a scaled UI parent. Resetting it gives every button unit scale in the list.
			item.transform.SetParent(ItemList.transform);
			item.transform.localScale = new Vector3(1f, 1f, 1f);
			return item;
		}

		/// <summary>
		/// Инфа на панели обычного предмета
		/// </summary>
		/// <param name="id"></param>
		private void SetInfoOnPanel(int id)
		{
			// Panel parts are looked up by child name on every call, and "Button" is searched
			// under this object rather than InfoParent. Renaming any of them in the scene breaks
			// all four info methods.
			var iName = InfoParent.transform.Find("Name").gameObject;
			var iImage =InfoParent.transform.Find("Image").gameObject;
			var iInfo = InfoParent.transform.Find("Info").gameObject;
			var button = gameObject.transform.Find("Button").gameObject;

			var info = _bItemBase.Item[id];

			iName.GetComponent<Text>().text = info.Name;
			iImage.GetComponent<Image>().sprite = ItemAtlas.GetSprite(info.SpriteName);
			iInfo.GetComponent<Text>().text = info.Description;
			// Basic items have no action, so the action button is hidden.
			button.SetActive(false);
		}
		/// <summary>
		/// Инфа на панели еды
		/// </summary>
		/// <param name="id"></param>
		private void SetInfoFoodOnPanel(int id)
		{
			var iName = InfoParent.transform.Find("Name").gameObject;
			var iImage = InfoParent.transform.Find("Image").gameObject;
			var iInfo = InfoParent.transform.Find("Info").gameObject;
			var button = gameObject.transform.Find("Button").gameObject;

			var info = _foodBase.Food[id];

			iName.GetComponent<Text>().text = info.Name;
			iImage.GetComponent<Image>().sprite = FoodAtlas.GetSprite(info.SpriteName);
			// Hunger comes first, then thirst, each on its own line. Alcohol is not shown, though
			// UseFood applies it.
			var s = "Добавляет:\n " + info.Hunger + " ед. к голоду\n " + info.Thirst + " ед. к жажде";
			iInfo.GetComponent<Text>().text = s;
			var text = button.transform.Find("Text").gameObject;
			// The label is set on each selection, so it replaces whatever text the previous item
			// type left.
			text.GetComponent<Text>().text = "Применить";
			button.SetActive(true);
		}
		/// <summary>
		/// Инфа на панели сундучков
		/// </summary>
		/// <param name="id"></param>
		private void SetInfoChestOnPanel(int id)
		{
			var iName = InfoParent.transform.Find("Name").gameObject;
			var iImage = InfoParent.transform.Find("Image").gameObject;
			var iInfo = InfoParent.transform.Find("Info").gameObject;
			var button = gameObject.transform.Find("Button").gameObject;

			var info = _chestBase.Chest[id];

			iName.GetComponent<Text>().text = info.Name;
			iImage.GetComponent<Image>().sprite = ChestAtlas.GetSprite("chest_" + info.Id);
			// ListItem is shown as it is stored.
			iInfo.GetComponent<Text>().text = info.ListItem;
			var text = button.transform.Find("Text").gameObject;
			text.GetComponent<Text>().text = "Открыть";
			button.SetActive(true);
		}
		/// <summary>
		/// Инфа на панели зелий
		/// </summary>
		/// <param name="id"></param>
		private void SetInfoPotionOnPanel(int id)
		{
			var iName = InfoParent.transform.Find("Name").gameObject;
			var iImage = InfoParent.transform.Find("Image").gameObject;
			var iInfo = InfoParent.transform.Find("Info").gameObject;
			var button = gameObject.transform.Find("Button").gameObject;

			var info = _potionBase.Potion[id];

			iName.GetComponent<Text>().text = info.Name;
			iImage.GetComponent<Image>().sprite = PotionAtlas.GetSprite("potion_" + info.Id);
			iInfo.GetComponent<Text>().text = info.Info;
			var text = button.transform.Find("Text").gameObject;
			text.GetComponent<Text>().text = "Выпить";
			button.SetActive(true);
		}
	}
}
