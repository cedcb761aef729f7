using System;
using Fish;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// Скрипт спавна меток дна  
/// </summary>
public class CreateBottom : MonoBehaviour
{
    //The deepest bottom
    [SerializeField] public int MaxBottom;
    //The shallowest bottom
    [SerializeField] public int MinBottom;
    //Id spawn place bottom
    [SerializeField] public int IdPlace;
    //main getgame object
    public GameObject BottomGameObject;
    //Сonst MaxHeight
    private float _parentHeight;
    //Сonst MaxWidth
    private float _parentWidth;
    //Сonst MaxBottom,MinBottom
    private static int _sMaxBottom;
    /// <summary>
    /// Static fields are shared by every CreateBottom instance, so two panels overwrite each
    /// other's range.
    /// </summary>
    private static int _sMinBottom;
    //Сonst line width,length
    private static float _countRows;
    /// <summary>
    /// These counts are fractional; the loops below compare ints against them, so a partial row or
    /// column still gets a block.
    /// </summary>
    private static float _countColumns;
    //Множитель случайного разброса глубины
    [Range(1, 10)]
    public int Filter;
    //Диапазон дна  
    private float _dole;
    //Колличество дна
    private static int _dno;

    //Очистка обьекта от обьекта
    public void ClearObjPanel()
    {
        // The child count is captured once and Destroy is deferred to frame end, so indices stay
        // valid while iterating.
        for (int i = gameObject.transform.childCount, j = 0; j < i; j++)
        {
            Destroy((gameObject.transform.GetChild(j)).gameObject);
        }
    }
    //Установление параметров обьекта
    private void SetHeightWidth()
    {
        //Ширина и высота родилелься
        _parentHeight = gameObject.GetComponent<RectTransform>().sizeDelta.y;
        _parentWidth = gameObject.GetComponent<RectTransform>().sizeDelta.x;
        Debug.Log($"{_parentHeight} ^ {_parentWidth}");
        //колличество строк и линий дна
        _countRows = _parentHeight / 30; //строки
        // Cell size is 30 units high and 76 wide, e.g. a 300x760 panel gives 10 rows and 10
        // columns.
        _countColumns = _parentWidth / 76; //линии
        //Значения MaxBottom и MinBottom для const
        _sMaxBottom = MaxBottom;
        _sMinBottom = MinBottom;
        //Дипозон дна на одну строку 
        _dole = (_sMaxBottom - _sMinBottom) / _countRows;
    }
    //Установка обьекта на экран и радомное значения глубины на определённом месте
    public void InstantiateBottom()
    {
        ClearObjPanel();

        // These logs run before SetHeightWidth, so they show values left from the previous call.
        Debug.Log($"" + _dole);
        Debug.Log($"" + _sMaxBottom);
        Debug.Log($"" + _sMinBottom);

        SetHeightWidth();
        Dno(IdPlace); //Максимальная глубина в заданной точке 

        for (int i = 0; i < _countRows; i++)
        {
            for (int j = 0; j < _countColumns; j++)
            {
                CreateCell(i, j);
            }
        }
    }
    //задаёт параметры и рандомного дна в каждом блоке
    private void CreateCell(int row, int column)
    {
        _dno = 0;
        // Recomputes the panel size on every cell because the two fields below are overwritten
        // with this cell's position.
        SetHeightWidth();
        //Получение сентра обьекта Panel
        _parentHeight = (_parentHeight / 2) - 30 * row;
        // Column spacing here is 70 while the column count uses 76, so blocks overlap slightly
        // less than the panel width.
        _parentWidth = (_parentWidth / 2) - 70 * column;

        var cell = Instantiate(BottomGameObject); //Создание блока
        //Выставление свойств обьекта
        cell.transform.SetParent(gameObject.transform);
        cell.transform.localScale = new Vector3(1, 1, 1);
        cell.transform.localPosition = new Vector3(_parentWidth, _parentHeight, 0);
        //Рандомное распределение глубины
        if (_sMaxBottom - (_dole * row) > MinBottom)
        {
            //Сужение бопазона дна
            _dno = Convert.ToInt16(_sMaxBottom - (_dole * row) - Random.Range(0, _dole * Filter));
        }
        else
        {
            //Добавление к бопозону дна 
            _dno = _dno < _sMinBottom
                ? Convert.ToInt16(_sMaxBottom + _dole * row /4  - Random.Range(0, _dole * Filter))
                : Convert.ToInt16(_sMaxBottom - _dole - Random.Range(0, _dole * Filter));
        }
        //Если дно меньше минимального бопазона 
        if (_dno < _sMinBottom)
        {
            //добавление ко дну 
            _dno += Convert.ToInt16(Random.Range(0, _dole * Filter));
        }
        //запись в Text обьекта
        cell.GetComponent<Text>().text = _dno.ToString();
    }
    //Получение наибольшей глбины(отладка)
    private void Dno(int idPlace)
    {
        var placesBase = new InfoBase.Items.Reservoirs.PlacesBase();
        var fishBase = new FishBase();

        placesBase.LoadBase();
        fishBase.LoadBase();

        var dno = 0;
        string fishname = string.Empty;

        // Throws if idPlace is outside the places table.
        int[] placefishs = placesBase.FishingPlace[idPlace].Fishs;
        //перебор рыб в определённом месте 
        foreach (int t in placefishs)
        {
            if (fishBase.Fish[t].Depth[1] >= dno)
            {
                dno = fishBase.Fish[t].Depth[1];
                fishname = fishBase.Fish[t].Name;
            }
        }
        Debug.Log($"Максимальная масса" + dno + " : " + "Имя рыбы" + fishname);
    }
}
