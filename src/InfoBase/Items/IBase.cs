namespace InfoBase.Items
{
    /// <summary>
    /// A catalogue of the game's data, filled by LoadBase.
    /// </summary>
    public interface IBase
    {
        void LoadBase();
    }
}
