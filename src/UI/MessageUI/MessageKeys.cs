namespace UI.MessageUI
{
    /// <summary>
    /// Purchase results a showcase returns to Shop.CheckConsequencesPurchase.
    /// </summary>
    public enum KeyMessage
    {
        EmptySpace = 1,
        NotForTheMoney = 2,
        NotForTheGoldCoin = 3,
        Action = 5
    }

    /// <summary>
    /// Rod types of the catalogue: 2 is the float rod, the rest are spinning rods.
    /// </summary>
    public enum PicType
    {
        Udochka = 2
    }

    /// <summary>
    /// Transport of a trip: the index of its price; Dont is no transport.
    /// </summary>
    public enum TripVariant
    {
        Car = 0,
        Train = 1,
        Airplane = 2,
        Dont = 3
    }
}
