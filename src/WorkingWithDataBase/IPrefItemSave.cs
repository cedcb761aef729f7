namespace WorkingWithDataBase
{
    /// <summary>
    /// A store of fishing items saved in PlayerPrefs.
    /// </summary>
    public interface IPrefItemSave
    {
        void Load();
        void Save();
        void FirstSave();
    }
}
