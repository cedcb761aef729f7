using UnityEngine;

/// <summary>
/// Which reservoir the player is at, whether a voucher is active, and the minutes left, saved under
/// "savepos".
/// </summary>
public class PlayerPositionInfo : SaveData
{
    private const string SaveName = "savepos";
    
    /// <summary>
    /// Has no Serializable attribute. Its public fields are still the only ones JsonUtility can
    /// write.
    /// </summary>
    private class SaveInfo
    {
        public int IdReservoir;
        public bool IsVoucher;
        public int RemainingTimeStay;
    }

    private SaveInfo _sv = new SaveInfo();
    
    #region Variables

    private int _idReservoir;
    private bool _isVoucher;
    private int _remainingTimeStay;
    #endregion

    /// <summary>
    /// Чтобы записать путёвку необходимо использовать метод ниже, <br/>
    /// idVaucher - Значение путёвки (1,2,3 или 4) <br/>
    /// isVoucher - Значение тразвалить путёвку (True) <br/>
    /// time - Время в минутах (примерно сутки (1440 минут) 
    /// </summary>
    public void GoToReservoir(int idReservoir, bool isVoucher, int time)
    {
        // Going back to the same reservoir adds the new time to what remains and keeps the voucher
        // flag. Changing reservoir replaces all three values.
        if (idReservoir == _idReservoir)
        {
            _remainingTimeStay += time;
        }
        else
        {
            _idReservoir = idReservoir;
            _isVoucher = isVoucher;
            _remainingTimeStay = time;
        }
        
        Save();
    }

    #region Get/Set 

    /// <summary>
    /// Получить ид водоёма или записать новый
    /// </summary>
    public int IdReservoir
    {
        get => _idReservoir;
        set
        {
            _idReservoir = value;
            Save();
        }
    }
    /// <summary>
    /// Получить путёвка активированна или записать новое значение
    /// </summary>
    public bool IsVoucher
    {
        get => _isVoucher;
        set
        {
            _isVoucher = value;
            Save();
        }
    }
    /// <summary>
    /// Получить время пребывания игрока на водоёме
    /// </summary>
    public int RemainingTimeStay
    {
        get => _remainingTimeStay;
        set
        {
            // Adds rather than replaces: pass a negative value to use up time.
            _remainingTimeStay += value;
            Save();
        }
    }
    
    #endregion

    #region Save-Load

    public override void Load()
    {
        _sv = JsonUtility.FromJson<SaveInfo>(PlayerPrefs.GetString(SaveName));
        _idReservoir = _sv.IdReservoir;
        _isVoucher = _sv.IsVoucher;
        _remainingTimeStay = _sv.RemainingTimeStay;
    }

    public override void Save()
    {
        _sv.IdReservoir = _idReservoir;
        _sv.IsVoucher = _isVoucher;
        _sv.RemainingTimeStay = _remainingTimeStay;
        PlayerPrefs.SetString(SaveName, JsonUtility.ToJson(_sv));
    }

    public override void FirstSave()
    {
        _sv.IdReservoir = 1;
        _sv.IsVoucher = false;
        // Starts at reservoir 1 with 1 minute of stay and no voucher.
        _sv.RemainingTimeStay = 1;
        PlayerPrefs.SetString(SaveName, JsonUtility.ToJson(_sv));
    }
    
    #endregion
}
