namespace Retail.Object.EntityEnums
{
    /// <summary>Where a bill stands with an e-invoicing service (POSH_EINVOICE.ReportStatus).</summary>
    public enum ReportStatus
    {
        Sended = 1,
        Declined = 2,
    }
}
