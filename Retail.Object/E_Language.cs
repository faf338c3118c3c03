namespace Retail.Object
{
    /// <summary>The country editions of the programs.</summary>
    public enum E_Language
    {
        English = 0,
        KO,
        Korea = KO,
        CHT,
        VN,
        SIAM,
        Poland,
    }
}
