/*
 * Card module adapter that works entirely through reflection, with the same flow as the PAX
 * adapter. Approval first invokes Set_Open_Param with three "000" values, then calls the method
 * named after an E_ApprovalType value on VANObject, using ClassType. Cancel builds a positional
 * argument array from a stored POSAC and picks PAX_d_connect for Debit or PAX_connect otherwise.
 * It treats a Hashtable whose Res_Code is "0000" as success. Open only sets State, and Payment
 * returns null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Retail.Object;
using Retail.DataLayer;
using System.Data;
using Retail.Util;
using System.Reflection;

namespace Retail.BusinessLayer
{
    public class BLVANRenravelVan : VANBase
    {
        #region Constructors
        /// <summary>
        /// BLVANRenravelVan 생성자
        /// </summary>
        public BLVANRenravelVan(POSDevice posdevice)
            : base(posdevice)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Set to true by Open; nothing in this class sets it back to false.
        /// </summary>
        public override bool State { get; protected set; }
        #endregion

        #region Methods
        /// <summary>
        /// Loads nothing; State becomes true whether or not VANObject is set.
        /// </summary>
        public override void Open()
        {
            try
            {
                State = true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Every exception is swallowed, so Close never throws.
        /// </summary>
        public override void Close()
        {
            try
            {
                base.Close();
                this.VANObject = null;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Delegates to Close; the extra catch keeps Dispose from throwing as well.
        /// </summary>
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
        /// Returns null on every call.
        /// </summary>
        public override POSAC Payment(decimal totalamount, decimal tenderamount, string inputamount)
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

        /// <summary>
        /// Failure paths: a null result, including the one Approval returns when CheckVANObject
        /// fails, and any Res_Code other than "0000" both show an error box under language key 2724
        /// and return false. The message falls back from Res_Msg to err_msg to empty. A
        /// non-Hashtable result fails the cast with InvalidCastException.
        /// </summary>
        public override bool Cancel(POSAC posac)
        {
            try
            {
                var approvalType = (this.ProcessType == E_ProcessType.Debit ? E_ApprovalType.PAX_d_connect : E_ApprovalType.PAX_connect);
                var rtnDic = (Hashtable)this.Approval(approvalType, this.GetParamForCancel(posac));

                if (rtnDic == null || ConvertUtil.Instance.ToString(rtnDic["Res_Code"]) != "0000")
                {
                    string returnMsg = (rtnDic == null ? "" : ConvertUtil.Instance.ToString(rtnDic["Res_Msg"]));
                    if (returnMsg == "" && rtnDic != null)
                        returnMsg = ConvertUtil.Instance.ToString(rtnDic["err_msg"]);
                    POSMessageBox.Shows(returnMsg, LoginLanguage.Instance.GetValue("2724"), POSMessageBox.E_MessageType.Error);
                    return false;
                }
                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns null when CheckVANObject fails. Otherwise it returns whatever the invoked method
        /// returns.
        /// </summary>
        public override object Approval(E_ApprovalType approvaltype, string[] approvalparams)
        {
            try
            {
                if (this.CheckVANObject() == false)
                    return null;

                // Runs before every approval call, and its return value is discarded.
                this.Check_Open_Version();

                // InvokeMember finds the method by the enum value's name and passes approvalparams
                // as its arguments. A missing name or a wrong argument count surfaces as a
                // reflection exception.
                return this.ClassType.InvokeMember(approvaltype.ToString()
                                                                        , BindingFlags.InvokeMethod
                                                                        , null
                                                                        , this.VANObject
                                                                        , approvalparams);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Methods-Inner
        /// <summary>
        /// Shows the error message and returns false when the base check fails or no VANObject is
        /// set.
        /// </summary>
        protected override bool CheckVANObject()
        {
            try
            {
                if (base.CheckVANObject() == false
                    || this.VANObject == null)
                {
                    this.ShowErrorMessage();
                    return false;
                }
                return true;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// BLVANRenravelVan 클래스
        /// </summary>
        private object VANObject
        {
            // Nothing in this class assigns a value other than null; Close clears it.
            get;
            set;
        }
        #endregion
        #region Internal-Func


        /// <summary>
        /// 오픈 파라미터 설정
        /// </summary>
        /// <returns></returns>
        private string Check_Open_Version()
        {
            try
            {
                var mainparams = new string[3] { "000", "000", "000"};
                // Called with three "000" strings. The result is cast to string, so a non-string
                // return throws.
                return (string)this.ClassType.InvokeMember(E_ApprovalType.Set_Open_Param.ToString()
                                                                        , BindingFlags.InvokeMethod
                                                                        , null
                                                                        , this.VANObject
                                                                        , mainparams);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 승인취소시 파라미터 리턴
        /// </summary>
        /// <param name="posac"></param>
        /// <returns></returns>
        private string[] GetParamForCancel(POSAC posac)
        {
            try
            {
                // Reformats the stored AppDate and removes any spaces from the result.
                var sDate = DateUtil.Instance.GetFormatString(DateUtil.Instance.ToDateTime(posac.AppDate), DateUtil.DateTimeFormat.Date_Type5);
                sDate = sDate.Replace(" ", "");
                // Commas and minus signs are removed, so "-2,500" is sent as "2500".
                var amount = posac.PayAmount.Replace(",", "").Replace("-", "");

                //reqType 01	승인요청
                //                02	취소요청
                //                03	부분취소요청
                //                04	BC부분취소
                //                05	BC Offline요청및조회
                //                Trackii	Swiped , Manual
                //                IntFlag	S
                //                CardNo	카드번호
                //                ExpDate	만료일
                //                install	할부기간
                //                Amount	거래금액
                //                TaxAmt	부가세
                //                SvcCharge	봉사료
                //                AuthNo	원승인번호
                //                OrdDate	원거래일자 (YYYYMMDD)

                var listParam = new List<string>();
                // Credit layout, 10 entries: "02", "S", card number, ExpDate, InMM, amount, "0",
                // "0", Appno, date.
                listParam.Add("02"); 
                listParam.Add("S");
                listParam.Add(posac.CardFullNumber);
                listParam.Add(posac.ExpDate);
                listParam.Add(posac.InMM);
                listParam.Add(amount); 
                listParam.Add("0");
                listParam.Add("0");
                listParam.Add(posac.Appno);
                listParam.Add(sDate);

                // Debit trace: index 0 becomes "04", index 1 becomes CardSwipeMethod, and then
                // RemoveAt(3) drops ExpDate. That leaves 9 entries: "04", swipe method, card
                // number, InMM, amount, "0", "0", Appno, date.
                if (this.ProcessType == E_ProcessType.Debit)
                {
                    //1	승인요청(02)
                    //2	취소요청(04)
                    listParam.RemoveAt(0);
                    listParam.Insert(0, "04");
                    //3	Trackii(IC-C=Chip방식 S=Swiped M=Manual I=IC FallBack)
                    listParam.RemoveAt(1);
                    listParam.Insert(1, posac.CardSwipeMethod);
                    //4	IntFlag - Blank
                    listParam.RemoveAt(3);
                }

                // The array's order is the argument order the invoked method receives.
                return listParam.ToArray();
            }
            catch
            {
                throw;
            }
        }

        #endregion
    }
}
