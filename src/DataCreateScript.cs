/*
 * Builds a button list from the fish, bait and lure tables and lets the user collect the ids of
 * chosen entries as text. Start loads each table, then makes one button per entry from one prefab
 * under one parent. Each button's click appends that entry's Id to _finishstring, which
 * FixedUpdate copies into the input field, and Clear empties it.
 */
using InfoBase.Items;
using InfoBase.Items.Bait;
using InfoBase.Items.Lure;
using UnityEngine;
using UnityEngine.UI;
using Fish;

/// <summary>
/// скрипт для загрузки данных
/// </summary>
public class DataCreateScript : MonoBehaviour
{
    //поля вывода строки
    public InputField inputt;
    //префаб кнопки
    public GameObject PrefBaitButtom;
    //парент кнопки
    public GameObject ParentBaitButtom;
    //строка вывода индексов
    public string _finishstring;
    //базы данных
    private readonly FishBase _fishBase = new FishBase();
    private readonly BaitBase _baitBase = new BaitBase();
    private readonly LureBase _lureBase = new LureBase(); 


    /// <summary>
    /// Loads the bait, fish and lure tables and makes a button for each entry.
    /// </summary>
    private void Start()
    {
        //загрузка данных
        _fishBase.LoadBase();
        // The tables must be loaded before the button loops, because each loop reads an array
        // Length and each click handler indexes into these arrays.
        _baitBase.LoadBase();
        _lureBase.LoadBase();
        LoadButtonBait();
        LoadButtonFish();
        LoadButtonSpoon();
    }

    private void FixedUpdate()
    {
        // The field is rewritten on every physics step, so any text typed into it is replaced by
        // _finishstring on the next step.
        inputt.text = _finishstring; //вывод строки в поле
    }

    private void LoadButtonBait()
    {
        // Starts at index 1, so the bait entry at index 0 gets no button, while the fish and lure
        // loops start at 0.
        for (var i = 1; i < _baitBase.Bait.Length; i++)
        {
            CreateButtonBait(i);
        }
    }

    private void LoadButtonFish()
    {
        for (var i = 0; i < _fishBase.Fish.Length; i++)
        {
            CreateButtonFish(i);
        }
    }

    private void LoadButtonSpoon()
    {
        for (var i = 0; i < _lureBase.Lure.Length; i++)
        {
            CreateButtonSpoon(i);
        }
    }

    //создание кнопок с слушателями
    private void CreateButtonBait(int id)
    {
        var go = Instantiate(PrefBaitButtom);
        go.transform.SetParent(ParentBaitButtom.transform);
        go.GetComponent<RectTransform>().localScale = new Vector2(1, 1);
        // The lambda reads _baitBase.Bait[id].Id at click time, so the appended value is the
        // entry's Id field, not its array index.
        go.GetComponent<Button>().onClick.AddListener(() => { BaitListener(_baitBase.Bait[id].Id); });
        var text = go.transform.Find("Text").gameObject;
        text.GetComponent<Text>().text = _baitBase.Bait[id].Name;
    }

    private void CreateButtonFish(int id)
    {
        var go = Instantiate(PrefBaitButtom);
        go.transform.SetParent(ParentBaitButtom.transform);
        go.GetComponent<RectTransform>().localScale = new Vector2(1, 1);
        go.GetComponent<Button>().onClick.AddListener(() => { BaitListener(_fishBase.Fish[id].Id); });
        var text = go.transform.Find("Text").gameObject;
        text.GetComponent<Text>().text = _fishBase.Fish[id].Name;
    }

    private void CreateButtonSpoon(int id)
    {
        var go = Instantiate(PrefBaitButtom);
        go.transform.SetParent(ParentBaitButtom.transform);
        go.GetComponent<RectTransform>().localScale = new Vector2(1, 1);
        go.GetComponent<Button>().onClick.AddListener(() => { BaitListener(_lureBase.Lure[id].Id); });
        var text = go.transform.Find("Text").gameObject;
        text.GetComponent<Text>().text = _lureBase.Lure[id].Name;
    }

    //слушатель кнопки при нажании вывоит строку с id выбранного предмета
    private void BaitListener(int id)
    {
        // Starting from empty, clicks on ids 3 then 5 give " 3 , 5 ,".
        _finishstring = _finishstring + " " + id + " ,";
    }

    //очистка строки
    public void Clear() 
    {
        // The next FixedUpdate then shows an empty field.
        _finishstring = string.Empty;
    }
}
