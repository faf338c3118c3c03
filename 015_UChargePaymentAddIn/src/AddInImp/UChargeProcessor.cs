using System;
using System.Windows.Forms;

using Jalvania.AddIn.Hardware;
using Jalvania.AddIn.Tender;
using Jalvania.AddIn.Tender.CreditCard;

namespace UChargePaymentAddIn.AddInImp
{
    /// <summary>
    /// The card add-in the host loads: authorizations and settlements go through their screens,
    /// voids and adjustments straight to the UCharge R2 processor logic.
    /// </summary>
    public class UChargeProcessor : ICreditCardProcessor
    {
        private static readonly Guid processorGuid = new Guid("6C1B2B8E-3F5A-4E0B-9B8F-2D7A4C1E5F30");

        private IProcessorLogic processorLogic;

        /// <summary>
        /// Approved authorizations since the last successful settlement.
        /// </summary>
        private int batchSize;

        /// <summary>
        /// The logic reads its settings when first needed, so Configure works before they exist.
        /// </summary>
        private IProcessorLogic ProcessorLogic
        {
            get
            {
                if (processorLogic == null) processorLogic = new UChargeR2ProcessorLogic();
                return processorLogic;
            }
        }

        /// <summary>
        /// The card is read through the host's MSR parser, not by the add-in itself.
        /// </summary>
        public bool DirectDeviceControl
        {
            get { return false; }
        }

        public IMSRParser MSRDevice { get; set; }

        public IPinPadDevice PinPadDevice { get; set; }

        public string MerchantID { get; set; }

        public Guid ProcessorGuid
        {
            get { return processorGuid; }
        }

        public int GetBatchSize()
        {
            return batchSize;
        }

        public ICCResponse Authorize(IAuthRequest ccRequest)
        {
            using (FrmAuthorize frm = new FrmAuthorize(ccRequest, ProcessorLogic))
            {
                frm.MSRParser = MSRDevice;
                frm.ShowDialog();
                if (frm.Response != null && frm.Response.AuthrizationResult) batchSize++;
                // Closed without a payment (nothing sent, or the gateway not reached): not authorized.
                return frm.Response ?? new UChargeAuthResponse();
            }
        }

        public ICCResponse Adjustment(IAuthRequest ccRequest)
        {
            return ProcessorLogic.DoAdjustment(ccRequest);
        }

        public IVoidResponse Void(IAuthResponse authResponse)
        {
            return ProcessorLogic.DoVoid(authResponse);
        }

        public ISettleResponse Settle(ISettleRequest settleRequest)
        {
            using (FrmSettle frm = new FrmSettle(settleRequest, ProcessorLogic))
            {
                if (frm.ShowDialog() == DialogResult.OK) batchSize = 0;
                return frm.Reponse;
            }
        }

        public void Configure()
        {
            using (frmConfiguration frm = new frmConfiguration())
            {
                if (frm.ShowDialog() == DialogResult.OK) processorLogic = null;
            }
        }
    }
}
