/*
 * Persists the basic-item flags and item array as one JSON string under the PlayerPrefs key
 * "itemss"; Load replaces both public arrays with the deserialized ones and Save writes the
 * current ones back.
 */
using UnityEngine;
using Items;

public class PrefItems : SaveData
{
	private class SaveItems
	{
		public bool[] BasicItems = new bool[6];
		public Item[] Item = new Item[200];
	}

	public bool[] BasicItem = new bool[6];
	public Item[] Item = new Item[200];
	private SaveItems _saveItems = new SaveItems();
	
	public PrefItems(){}

	public override void Load()
	{
		_saveItems = JsonUtility.FromJson<SaveItems>(PlayerPrefs.GetString("itemss"));
		BasicItem = _saveItems.BasicItems;
		Item = _saveItems.Item;
	}
	public override void Save()
	{
		_saveItems.BasicItems = BasicItem;
		_saveItems.Item = Item;
		PlayerPrefs.SetString("itemss", JsonUtility.ToJson(_saveItems));
	}
	/// <summary>
	/// Writes _saveItems as first built, without copying BasicItem or Item into it.
	/// </summary>
	public override void FirstSave()
	{
		PlayerPrefs.SetString("itemss", JsonUtility.ToJson(_saveItems));
	}
}
