namespace Jalvania.AddIn.Tender
{
    /// <summary>
    /// Unknown is 0, so a default value means the settlement state is not yet known.
    /// </summary>
    public enum SettleStatus
    {
        Unknown = 0,
        Open,
        Settled,
        Failed,
        Duplicated,
        Outstanding,

        // Names another version gives the same states.
        Success = Settled,
        SettlementSucceeded = Settled,
        SettleFailed = Failed
    }
}
