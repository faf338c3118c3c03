/*
 * Contract for a store of MRA settings: it saves and reads login details, a token with optional
 * expiry and key, and certificate details, plus Reset.
 */
using VelveTro.MRA.Models;
using System;

namespace VelveTro.MRA.Common
{
    public interface IMRAServiceProvider
    {
        void Reset();
        string[] GetTokenDetails();
        CertificateDetails GetCertificateDetails();
        string[] GetMRADetails();
        void SaveMRADetails(string mraId, string username, string password, string areaCode);
        void SaveAuthenticationDetails(string token, DateTime? tokenExpiryDate, string mraKey);
        void SaveCertificateDetails(CertificateDetails certDetails);
    }
}
