/*
 * Handles card payments through a plug-in ICreditCardProcessor whose assembly path and class name
 * come from device configuration. Open reads them, calls base.Open, and creates the processor from
 * the resulting ClassType. Payment turns the outstanding or entered amount into a signed
 * transaction type and sends a positive amount to Authorize. It converts an approved response into
 * a POSAC with the sign restored. Cancel voids credit payments through the processor and refunds
 * debit payments by calling Payment with a negative amount. CheckVANObject always returns true
 * here, so Payment and Cancel need Open to have created the processor first.
 */
using System;
using Jalvania.AddIn;
using Jalvania.AddIn.Tender;
using Jalvania.AddIn.Tender.CreditCard;
using Retail.Object;
using Retail.Util;

namespace Retail.BusinessLayer
{
    public class BLVANUCharge : VANBase
    {
        #region Private properties
        /// <summary>
        /// Set by Open and cleared by Close. It stays null until Open finds both a configuration
        /// row and a ClassType.
        /// </summary>
        private ICreditCardProcessor CreditCardProcessor { get; set; }
        #endregion

        #region Constructors
        public BLVANUCharge(POSDevice posdevice)
            : base(posdevice)
        {
        }
        #endregion

        #region Properties
        public override bool State { get; protected set; }
        #endregion

        #region Methods
        public override void Open()
        {
            try
            {
                // Reopening closes the previous processor first.
                if (this.CreditCardProcessor != null)
                {
                    this.Close();
                }
                var basd = VarObject.g_BasInfo.GetBASD(this.POSDevice.ModelCode);

                // No configuration for this device model: returns without a processor, and State
                // is left as it was.
                if (basd == null)
                    return;

                // Field1 is a file name relative to the application folder and Field2 is the class
                // name. For example, AppPath C:\Pos with Field1 X.dll gives C:\Pos\X.dll.
                this.DllPath = string.Format("{0}\\{1}", LoginSystem.Instance.AppPath, basd.Field1);
                this.ClassName = basd.Field2;

                base.Open();

                // If no type was resolved, the method returns without a processor and State is
                // left as it was.
                if (this.ClassType == null)
                    return;

                // Uses the type's public parameterless constructor. A type that does not implement
                // ICreditCardProcessor fails the cast with InvalidCastException.
                this.CreditCardProcessor = (ICreditCardProcessor)Activator.CreateInstance(this.ClassType);
                // State becomes true only here, after a processor exists.
                this.State = true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Every exception is swallowed, so Close and Dispose never throw.
        /// </summary>
        public override void Close()
        {
            try
            {
                base.Close();
                this.CreditCardProcessor = null;
            }
            catch
            {
            }
        }

        public override void Dispose()
        {
            try
            {
                this.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 결제
        /// </summary>
        /// <param name="totalamount">총 금액</param>
        /// <param name="tenderamount">기지불금액</param>
        /// <param name="inputamount">입력금액</param>
        public override POSAC Payment(decimal totalamount, decimal tenderamount, string inputamount)
        {
            try
            {
                if (this.CheckVANObject() == false)
                    return null;

                // The entered amount replaces the outstanding one only when it is nonzero and not
                // larger. With 70 outstanding, input 50 gives 50, while input 80 or 0 keeps 70.
                decimal amt = ConvertUtil.Instance.ToDecimal(inputamount);
                decimal amount = totalamount - tenderamount;
                if ((amt.Equals(decimal.Zero) == false) && amt <= amount)
                {
                    amount = amt;
                }

                // Any ProcessType other than Credit or Debit keeps CreditAuth. A negative amount
                // picks the reversing type: Credit with -20 gives CreditVoid, and Debit with -20
                // gives DebitReturn.
                CCTransactionType transtype = CCTransactionType.CreditAuth;
                if (this.ProcessType == E_ProcessType.Credit)
                {
                    if (amount < 0)
                    {
                        transtype = CCTransactionType.CreditVoid;
                    }
                    else
                    {
                        transtype = CCTransactionType.CreditAuth;
                    }
                }
                else if (this.ProcessType == E_ProcessType.Debit)
                {
                    if (amount < 0)
                    {
                        transtype = CCTransactionType.DebitReturn;
                    }
                    else
                    {
                        transtype = CCTransactionType.DebitSale;
                    }
                }


                //Get Request
                IAuthRequest request = this.GetRequest(amount, transtype, new Address());

                //get Response
                transtype = request.PaymentData.TransactionType;
                // The type was read back from the request just before this call, so
                // AddResponseInPOSACList restores the sign for the same type that was sent.
                ICCResponse response = this.CreditCardProcessor.Authorize(request);

                // Returns null when the processor did not approve the transaction.
                return this.AddResponseInPOSACList(response, transtype);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Rebuilds the original authorization from the stored POSAC. CardSwipeMethod is compared
        /// with the same E_EntryMethod text that AddResponseInPOSACList writes, and a null
        /// CardSwipeMethod throws NullReferenceException.
        /// </summary>
        public override bool Cancel(POSAC posac)
        {
            try
            {
                if (this.CheckVANObject() == false)
                    return false;

                IAuthResponse result = new AuthResponse()
                {
                    RefNum = posac.CardTransactionID,
                    AuthorizedAmount = ConvertUtil.Instance.ToDecimal(posac.AppAmount),
                    ApprovalCode = posac.Appno,
                    Swiped = posac.CardSwipeMethod.Equals(E_EntryMethod.Swiped.ToString())
                };

                if (this.ProcessType == E_ProcessType.Credit)
                {
                    // An unsuccessful void falls through to the final return false.
                    if (this.CreditCardProcessor.Void(result).VoidSuccessful)
                        return true;
                }
                else
                {
                    // A debit cancel runs as a new negative payment. The amount is forced negative
                    // so Payment picks DebitReturn; it succeeds only when that refund is approved,
                    // that is when Payment returns a POSAC.
                    var appamt = posac.AppAmount;
                    if (ConvertUtil.Instance.ToDecimal(posac.AppAmount) >= 0)
                    {
                        appamt = "-" + appamt;
                    }
                    // totalamount becomes minus the authorized amount and tenderamount is 0. A
                    // stored 50 therefore starts as -50, and the DebitReturn path in GetRequest
                    // flips it back to 50 for the request.
                    posac = this.Payment((decimal)-1 * result.AuthorizedAmount, 0, "-" + appamt);
                    return posac != null;
                }
            }
            catch
            {
                throw;
            }

            return false;
        }

        /// <summary>
        /// Returns null; this adapter exposes no named approval calls.
        /// </summary>
        public override object Approval(E_ApprovalType approvaltype, string[] approvalparams)
        {
            try
            {
                return null;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region 내부 함수

        /// <summary>
        /// VAN 객체 확인
        /// </summary>
        protected override bool CheckVANObject()
        {
            // Always true, so Payment and Cancel rely on Open having created the processor.
            try
            {
                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// MSR 설정
        /// </summary>
        private void SetMSRTrackInfo()
        {
            try
            {
                // Reads this store and POS's MSR settings and copies track separators into a new
                // MSRParser. Each of String1 to String3 configures one track only when it splits
                // into at least four parts and the first part converts to true. Parts 1 to 3
                // become FS, ES and SS, e.g. [True, a, b, c] gives Track1FS a, Track1ES b,
                // Track1SS c. Tracks that fail the test are not set by this method.
                var posdevice = (POSDevice)new DataLayer.DLPOSDevice().GetData(LoginPOS.Instance.StoreCode, LoginPOS.Instance.POSCode, POSDevice.UnitCodeSettingType.MSR.Value);
                var msr = new Jalvania.AddIn.Hardware.CustomerInputDevice.MSRParser();

                var subparams = posdevice.String1.Split(LoginSystem.Instance.SpliterChar);
                if (subparams.Length > 3 && ConvertUtil.Instance.ToBoolean(subparams[0]) == true)
                {
                    msr.Track1FS = subparams[1];
                    msr.Track1ES = subparams[2];
                    msr.Track1SS = subparams[3];
                }

                subparams = posdevice.String2.Split(LoginSystem.Instance.SpliterChar);
                if (subparams.Length > 3 && ConvertUtil.Instance.ToBoolean(subparams[0]) == true)
                {
                    msr.Track2FS = subparams[1];
                    msr.Track2ES = subparams[2];
                    msr.Track2SS = subparams[3];
                }

                subparams = posdevice.String3.Split(LoginSystem.Instance.SpliterChar);
                if (subparams.Length > 3 && ConvertUtil.Instance.ToBoolean(subparams[0]) == true)
                {
                    msr.Track3FS = subparams[1];
                    msr.Track3ES = subparams[2];
                    msr.Track3SS = subparams[3];
                }

                // Needs a processor created by Open. The new parser replaces any MSRDevice already
                // set.
                this.CreditCardProcessor.MSRDevice = msr;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Get Request
        /// </summary>
        /// <param name="amount"></param>
        /// <param name="transtype"></param>
        /// <param name="address"></param>
        /// <returns></returns>
        private IAuthRequest GetRequest(decimal amount, CCTransactionType transtype, IAddress address)
        {
            try
            {
                // Request amounts are sent as positive values, so a -20 void or return becomes 20.
                decimal tenderamount = amount;
                if (transtype == CCTransactionType.CreditVoid ||
                    transtype == CCTransactionType.DebitVoid ||
                    transtype == CCTransactionType.DebitReturn)
                {
                    //취소나 리턴인 경우에는 -1;
                    tenderamount = amount * -1;
                }

                CCPaymentData paymentdata = new CCPaymentData()
                {
                    TransactionType = transtype,
                    TenderAmount = tenderamount,
                    PreApprovalCode = string.Empty,
                    TrackData = (this.CreditCardProcessor.DirectDeviceControl == true) ? "TrackData... 무시할것임" : "TrackData... 쓸것임"
                };

                return new AuthRequest()
                {
                    Address = address,
                    PaymentData = paymentdata
                };
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// POSAC 설정
        /// </summary>
        /// <param name="response"></param>
        /// <param name="transtype"></param>
        /// <returns></returns>
        private POSAC AddResponseInPOSACList(ICCResponse response, CCTransactionType transtype)
        {
            try
            {
                // Undoes the sign flip from GetRequest, so an authorized 20 on a return is
                // recorded as -20.
                decimal paymentamount = response.AuthorizedAmount;
                if (transtype == CCTransactionType.CreditVoid ||
                    transtype == CCTransactionType.DebitVoid ||
                    transtype == CCTransactionType.DebitReturn)
                {
                    //취소나 리턴인 경우에는 -1;
                    paymentamount = response.AuthorizedAmount * -1;
                }
                // Any status other than Approved returns null, and no POSAC is built.
                if (response.AuthorizationStatus != AuthStatus.Approved)
                {
                    return null;
                }

                string paymentType = "";
                // Any other ProcessType leaves paymentType empty, and that empty value is also
                // passed to PaymentToAccount.
                if (this.ProcessType == E_ProcessType.Credit)
                {
                    paymentType = POSAC.UnitCodePaymentType.CreditCard.Value;
                }
                else if (this.ProcessType == E_ProcessType.Debit)
                {
                    paymentType = POSAC.UnitCodePaymentType.DebitCard.Value;
                }

                // PayAmount, AppAmount and CurrencyAmount all get the same rounded signed amount,
                // and TerminalID comes from the processor's MerchantID. The POSAC is only
                // returned; the caller decides where it goes.
                POSAC posac = new POSAC()
                {
                    PaymentType = paymentType,
                    ACCOUNT_CODE = LoginPOS.Instance.PaymentToAccount(paymentType),
                    PayAmount = ConvertUtil.Instance.RoundAmount(paymentamount, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1),
                    AppAmount = ConvertUtil.Instance.RoundAmount(paymentamount, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1),
                    CurrencyBAS = LoginSystem.Instance.DefaultCurrencyBAS,
                    CurrencyAmount = ConvertUtil.Instance.RoundAmount(paymentamount, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1),
                    ApplyCurrencyRate = ConvertUtil.Instance.RoundAmount(LoginSystem.Instance.DefaultCurrencyRate, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1),
                    CardTransactionID = response.RefNum,
                    IDNo = response.AccountData,
                    CardName = response.CardType,
                    Appno = response.ApprovalCode,
                    AppType = "1",
                    ExpDate = response.ExpDate,
                    CardCustomerName = response.CardMember,
                    TerminalID = this.CreditCardProcessor.MerchantID
                };

                // Stored as E_EntryMethod text so that Cancel can compare it back to set Swiped.
                posac.CardSwipeMethod = response.Swiped == true ? E_EntryMethod.Swiped.ToString() : E_EntryMethod.Manual.ToString();
                posac.RowState = E_RowState.Inserted;

                return posac;
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
