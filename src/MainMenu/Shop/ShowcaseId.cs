namespace MainMenu.Shop
{
    /// <summary>
    /// The showcase a shop tab opens: the case Shop.BuyItem sends the purchase to.
    /// </summary>
    public enum ShowcaseId
    {
        Rod = 1,
        Reel = 3,
        FishingLine = 4,
        Hook = 5,
        Lure = 6,
        Bait = 7,
        BasicItem = 8,
        Food = 9
    }
}
