namespace Retail.Object
{
    /// <summary>How a card was read; its name is what PB_POSAC.CardSwipeMethod holds.</summary>
    public enum E_EntryMethod
    {
        Swiped,
        Manual,
    }
}
