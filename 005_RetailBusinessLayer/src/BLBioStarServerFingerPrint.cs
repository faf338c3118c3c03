/*
 * Adapts a BioStarService to the FingerPrintBase contract for one POS device. Scanning, one-to-one
 * verification and duplicate search are each forwarded to the service, passing the device's TermID
 * where the call takes one. The service's DTOs are then reshaped into the application's
 * FingerPrint, bool or tuple results. Open does nothing, and Close and Dispose discard errors, so
 * the instance holds no connection state beyond the service it was given or built.
 */
using System;
using System.Collections.Generic;
using System.Security.AccessControl;
using System.Threading;
using System.Threading.Tasks;
using VelveTro.BioStar.API;
using Retail.Object;

namespace Retail.BusinessLayer
{
    public class BLBioStarServerFingerPrint: FingerPrintBase
    {
        /// <summary>
        /// Shared by every operation; it is set once in a constructor and never replaced.
        /// </summary>
        private BioStarService m_BioStarService;
        public BLBioStarServerFingerPrint(POSDevice posdevice):base(posdevice)
        {
            try
            {
                // The service is built from the device record's String2, String3 and IPAddr
                // fields, in that order.
                m_BioStarService = new BioStarService(posdevice.String2, posdevice.String3, posdevice.IPAddr);

            }
            catch (Exception ex) { throw; }
        }

        /// <summary>
        /// Takes an already built service instead of building one from the device fields; posdevice
        /// still goes to the base, which supplies POSDevice.TermID for the calls below.
        /// </summary>
        public BLBioStarServerFingerPrint(POSDevice posdevice, BioStarService bioStarService) : base(posdevice)
        {
            try
            {
                m_BioStarService = bioStarService;
            }
            catch (Exception ex) { throw; }
        }




        public override bool State { get; protected set; }



        #region  Overrides
        /// <summary>
        /// Nothing is opened here; each operation calls the service directly when it runs.
        /// </summary>
        public override void Open()
        {

        }
        public override void Close()
        {
            try
            {
                base.Close();
            }
            catch
            { }
        }
        /// <summary>
        /// Dispose only calls Close and discards any exception from it, so disposal never throws.
        /// </summary>
        public override void Dispose()
        {
            try
            {
                Close();
            }
            catch
            { }
        }


        public override async Task<FingerPrint> ScanFingerPrint(int enroll_quality, bool raw_image = false, CancellationToken? cancellationToken = null)
        {
            try
            {
                VelveTro.BioStar.DTOs.BS_FingerprintTemplate template = await m_BioStarService.ScanFingerprint(POSDevice.TermID, enroll_quality, raw_image, cancellationToken);

                // A null template from the service becomes a null FingerPrint rather than an
                // exception, so callers must check for null.
                if (template == null)
                    return null;

                // Only the first quality slot is filled, taken from the template's enroll_quality.
                return new FingerPrint
                {
                    Quality0 = template.enroll_quality,
                    template0 = template.template0,
                    template1 = template.template1,
                    template_image0 = template.template_image0,
                    template_image1 = template.template_image1,
                    raw_image0=template.raw_image0,
                    raw_image1=template.raw_image1
                };
            }
            catch (Exception ex) { throw; }
        }

        public override async Task<bool> IsSameFingerPrint(string finger0x64, string finger1x64, string security_level, CancellationToken? cancellationToken = null)
        {
            try
            {
                var response = await m_BioStarService.VerifyFingerPrint(POSDevice.TermID, finger0x64, finger1x64, security_level, cancellationToken);
                // True only when the device result is exactly true; a missing response,
                // DeviceResponse or result all give false.
                return response?.DeviceResponse?.result == true;
            }
            catch (Exception ex) { throw; }
        }

        public override async Task<(bool anyDuplicateExist, List<string> duplicatedCustomerCodes)> VerifyDuplicateFingerprint(string finger0x64, CancellationToken? cancellationToken = null)
        {
            try
            {
                var response = await m_BioStarService.VerifyDuplicateFingerprint(finger0x64, cancellationToken);
                // Only an explicit true result means no duplicate; false, or any missing part of
                // the response, is reported as a duplicate.
                bool anyDuplicateExist = response?.DeviceResponse?.result != true;
                List<string> duplicatedCustomerCodes = new List<string>();

                // Each matching user becomes one "ID:…, Name:…" string; a missing collection
                // yields an empty list.
                foreach (var user in response?.UserCollection?.Rows ?? new List<VelveTro.BioStar.DTOs.BS_User>())
                    duplicatedCustomerCodes.Add($"ID:{user.user_id} , Name:{user.name}");

                return (anyDuplicateExist, duplicatedCustomerCodes);
            }
            catch (VelveTro.BioStar.Exceptions.BS_InvalidResponseException BSEx)
            {
                // An invalid-response error carrying code 1201 is turned into "no duplicates" with
                // an empty list; any other code is rethrown.
                if (BSEx.Response.Code == "1201")
                    return (false, new List<string>());
                else throw;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        #endregion  Overrides
    }
}
