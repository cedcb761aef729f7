 /// <summary>
/// Базовый класс для сохранения и загрузки данных
/// </summary>
public abstract class SaveData 
{
    //Загрузить данные
    public abstract void Load();
    //Сохранить данные
    public abstract void Save();
    //перзиписать файл Save
    public abstract void FirstSave();
}
