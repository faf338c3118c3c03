namespace VelveTro.MRA.Models
{
    /// <summary>
    /// Certificate details an IMRAServiceProvider saves and hands back.
    /// </summary>
    public class CertificateDetails
    {
        /// <summary>
        /// The MRA service's RSA public key (as RSA.ToXmlString gives it); the token payload is encrypted with it.
        /// </summary>
        public string PublicKey { get; set; }
    }
}
