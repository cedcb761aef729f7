using UnityEngine;


/// <summary>
/// класс экономики
/// </summary>
public class Economy : SaveData
{
    private double _goldCoin;
    public double GoldCoin
    {
        get
        {
            return _goldCoin;
        }
    }
    public void AddGoldCoin(double value)
    {
        _goldCoin += value;
        // Every change writes to PlayerPrefs immediately.
        Save();
    }

    private double _rubles;
    public double Rubles
    {
        get { return _rubles; }
    }
    public void AddRubles(double value)
    {
        _rubles += value;
        Save();
    }
    [System.Serializable]
    private class SaveEconomy
    {
        [SerializeField]
        public double GoldCoin;
        [SerializeField]
        public double Rubles;
    }
    /// <summary>
    /// обмен валют
    /// </summary>
    /// <param name="count">колличество конвертируемых валют</param>
    /// <param name="course">курс обмена</param>
    public void ExchangeCurrency(int count, int course)
    {
        AddRubles(count * course);
        // No balance check; gold can go negative, e.g. count 5 with 1 gold leaves -4.
        AddGoldCoin(-1 * count);
    }
    /// <summary>
    /// класс заготовка 
    /// </summary>
    private SaveEconomy _sv = new SaveEconomy();

    /// <summary>
    /// метод сохранения данных
    /// </summary>
    public override void Save()
    {
        _sv.GoldCoin = _goldCoin;
        _sv.Rubles = _rubles;
        PlayerPrefs.SetString("economyy", JsonUtility.ToJson(_sv));
    }
    /// <summary>
    /// метод сзагрузки данных
    /// </summary>
    public override void Load()
    {
        // With no stored key the string is empty, and the result must not be relied on; FirstSave
        // should run before the first Load.
        _sv = JsonUtility.FromJson<SaveEconomy>(PlayerPrefs.GetString("economyy"));
        _goldCoin = _sv.GoldCoin;
        _rubles = _sv.Rubles;
    }
    /// <summary>
    /// первоначальная запись данных в файл Save
    /// </summary>
    public override void FirstSave()
    {
        // Writes only the save object; the live balances keep their current values until Load.
        _sv.GoldCoin = 1;
        _sv.Rubles = 100;
        PlayerPrefs.SetString("economyy", JsonUtility.ToJson(_sv));
    }
}
