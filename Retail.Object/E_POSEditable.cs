namespace Retail.Object
{
    /// <summary>Whether the POS screen editor may change a control.</summary>
    public enum E_POSEditable
    {
        Immutability,
    }
}
