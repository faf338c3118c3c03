using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Retail.Object
{
    /// <summary>
    /// A fingerprint reader: scans a print, compares two prints and looks for customers already
    /// holding a print. BLBioStarServerFingerPrint reaches the readers through a BioStar server.
    /// </summary>
    public abstract class FingerPrintBase : IDisposable
    {
        protected FingerPrintBase(POSDevice posdevice)
        {
            this.POSDevice = posdevice;
        }

        /// <summary>The device row of this reader (TermID is the reader's id on the server).</summary>
        public POSDevice POSDevice { get; protected set; }

        public abstract bool State { get; protected set; }

        public abstract void Open();

        public virtual void Close()
        {
            this.State = false;
        }

        public virtual void Dispose()
        {
            this.Close();
        }

        public abstract Task<FingerPrint> ScanFingerPrint(int enroll_quality, bool raw_image = false, CancellationToken? cancellationToken = null);

        public abstract Task<bool> IsSameFingerPrint(string finger0x64, string finger1x64, string security_level, CancellationToken? cancellationToken = null);

        public abstract Task<(bool anyDuplicateExist, List<string> duplicatedCustomerCodes)> VerifyDuplicateFingerprint(string finger0x64, CancellationToken? cancellationToken = null);
    }
}
