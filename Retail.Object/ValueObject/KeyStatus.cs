namespace Retail.Object
{
    /// <summary>
    /// State of the product key as the licence check stores it (kept as its number).
    /// </summary>
    public enum KeyStatus
    {
        NotRegister = 0,
        Demo = 1,
        Active = 2,
        Released = 3,
        ExpiredDemo = 4,
        ExpiredFull = 5,
        IncompleteRegistration = 6,
    }
}
