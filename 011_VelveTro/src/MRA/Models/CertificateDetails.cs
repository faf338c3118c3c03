namespace VelveTro.MRA.Models
{
    /// <summary>
    /// Certificate details an IMRAServiceProvider saves and hands back; no caller reads its fields yet.
    /// </summary>
    public class CertificateDetails
    {
    }
}
