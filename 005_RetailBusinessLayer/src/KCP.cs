/*
 * Runs one card or cash-receipt payment or cancellation through the library behind DllUse, and
 * returns the outcome as a POSAC record in ReturnPOSAC. CreditCard first opens the library through
 * InitTranType and then writes request fields with SetData. It then runs TransKCP over the serial
 * link, reads response fields with GetData, and finally calls ReleaseLibrary. For cancellations it
 * first reads the stored POSAC rows of the earlier sale to recover the original approval number
 * and, for personal cash receipts, the customer ID. KCP_Connect and Settings keep serial and LAN
 * connection values in user-scoped application settings, and load and save all five together.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using Retail.DataAccess;
using Retail.DataLayer;
using Retail.Object;
using Retail.Object.Commons;
using Retail.Util;

namespace Retail.BusinessLayer {
    using Util = Retail.BusinessLayer.Korean.Util;
    /// <summary>
    /// Instance fields carry request state across the steps of CreditCard and also across calls on
    /// the same instance: CreditCard resets ReturnPOSAC at the start, but not CustInfo, AuthNo or
    /// SignYn.
    /// </summary>
    public class KCP_Cat {
        #region Initialize

        private string Inst = string.Empty;
        /// <summary>
        /// Customer ID with dashes removed, for example "12-34" becomes "1234"; it is sent as
        /// ms_data.
        /// </summary>
        private string CustInfo = string.Empty;
        private string OrgDate = string.Empty;
        /// <summary>
        /// Approval number of the original sale, taken from the stored POSAC rows during a
        /// cancellation and sent as app_no.
        /// </summary>
        private string AuthNo = string.Empty;
        private string OrgAmount = string.Empty;
        private string PointAuthNo = string.Empty;
        /// <summary>
        /// Sent as signopt. CreditCard sets it to "N" for CASH_PRI_AUTH, and nothing shown sets it
        /// back to "Y", so later calls on the same instance also send "N".
        /// </summary>
        private string SignYn = "Y";
        private string PrtYn = "Y";

        private KCP_Amount Amount;
        private KCP_Connect Connect;
        private TRAN_TYPE TRAN_KIND;
        private ETC_TYPE ETC_KIND;

        /// <summary>
        /// Selects the init codes when InitTranType is called with false; CreditCard always passes
        /// true.
        /// </summary>
        private enum ETC_TYPE {
            STORE_INFO, PREV_INFO, SIGN_INFO, REPRINT, TOTAL_SUM, SIGN_REQ, PIN_REQ
        }

        /// <summary>
        /// CreditCard casts its KIND integer straight to this enum, so declaration order is the
        /// caller's numbering: 0 is IC_AUTH, 1 is IC_CAN, and so on up to 9 for CASHIC_CAN.
        /// Reordering the members changes which transaction a given number selects.
        /// </summary>
        private enum TRAN_TYPE {
            IC_AUTH, IC_CAN, CASH_PRI_AUTH, CASH_PRI_CAN, CASH_BIZ_AUTH, CASH_BIZ_CAN, CASH_SELF_AUTH, CASH_SELF_CAN, CASHIC_AUTH,
            CASHIC_CAN
        }

        #endregion

        /// <summary>
        /// Result of the last CreditCard call. It stays null when a step stops early or throws, and
        /// when the response code is not "0000" for any kind other than CASH_PRI_CAN.
        /// </summary>
        public Retail.Object.POSAC ReturnPOSAC { get; set; }

        #region Event

        /// <summary>
        /// Inst is the installment count as text and hides the field of the same name inside this
        /// method; posh supplies the amounts, the customer IDs and the keys used to look up the
        /// original sale.
        /// </summary>
        public void CreditCard(Retail.Object.POSH posh, Int32 KIND, string Inst) {
            try {
                ReturnPOSAC = null;
                string strGubn = "";
                // For example, KIND 5 becomes CASH_BIZ_CAN. A number outside 0–9 still casts,
                // matches no branch in InitTranType, and so gets no library init, although
                // InitTranType still returns true.
                TRAN_KIND = (TRAN_TYPE)KIND;
                ETC_KIND = ETC_TYPE.STORE_INFO;

                // If the library cannot be opened, the method returns here and ReturnPOSAC stays
                // null.
                if (!InitTranType(true)) {
                    return;
                }

                // 금액, 할부 개월수 정보
                if (TRAN_KIND == TRAN_TYPE.IC_CAN || TRAN_KIND == TRAN_TYPE.CASH_PRI_CAN || TRAN_KIND == TRAN_TYPE.CASH_BIZ_CAN || TRAN_KIND == TRAN_TYPE.CASH_SELF_CAN || TRAN_KIND == TRAN_TYPE.CASHIC_CAN) {
                    // For cancellations only the total is sent here, and only when it is above
                    // zero; a zero total leaves tot_amt unset until the lookup below.
                    if (Retail.Util.ConvertUtil.Instance.ToDecimal(posh.Total) > 0) {
                        if (SetData("tot_amt", Retail.Util.ConvertUtil.Instance.ToDecimal(posh.Total).ToString()) < 0) {
                            return;
                        }
                    }
                } else {
                    if (Retail.Util.ConvertUtil.Instance.ToDecimal(posh.Total) > 0) {
                        if (SetData("tot_amt", Retail.Util.ConvertUtil.Instance.ToDecimal(posh.Total).ToString()) < 0) {
                            return;
                        }
                    }

                    // Approvals also send Tax as org_amt when it is positive.
                    if (Retail.Util.ConvertUtil.Instance.ToDecimal(posh.Tax) > 0) {
                        if (SetData("org_amt", Retail.Util.ConvertUtil.Instance.ToDecimal(posh.Tax).ToString()) < 0) {
                            return;
                        }
                    }
                }


                if (TRAN_KIND == TRAN_TYPE.IC_AUTH || TRAN_KIND == TRAN_TYPE.IC_CAN) {
                    // Installments apply only to IC kinds. The string is sent exactly as given
                    // when it converts above zero, so "3" sends ins_mon "3", and "0" sends
                    // nothing.
                    if (Retail.Util.ConvertUtil.Instance.ToDecimal(Inst) > 0) {
                        if (SetData("ins_mon", Inst) < 0) {
                            return;
                        }
                    }
                }

                #region CashIC
                // 건별
                posh.POSACList.ForEach(p => {
                    // When there are several payment rows, the last one's IDNo wins. An empty list
                    // keeps the CustInfo left by an earlier call.
                    this.CustInfo = p.IDNo.Replace("-", "");
                });


                // This chain picks the pass_wd value: "00" for CASH_PRI_AUTH and CASH_SELF_AUTH,
                // "10" for CASH_BIZ_AUTH, and "1" or "0" followed by CanGbn for the business and
                // self cancels. CASH_PRI_CAN is set below, and the IC and CASHIC kinds keep "".
                if (TRAN_KIND == TRAN_TYPE.CASH_PRI_AUTH) {
                    // PF100
                    if (CustInfo != string.Empty) {
                        if (SetData("tx_type", "10") < 0) { return; }
                        if (SetData("ms_data", CustInfo) < 0) { return; }//적립카드번호(후불식)

                    }
                    strGubn = "00";        // 승인
                    SignYn = "N";          // 개인 Cash IC는 서명 무조건 아니오
                } else if (TRAN_KIND == TRAN_TYPE.CASH_BIZ_AUTH) {
                    //PF110
                    if (CustInfo != string.Empty) {
                        if (SetData("tx_type", "10") < 0) { return; }
                        if (SetData("ms_data", CustInfo) < 0) { return; }//적립카드번호(후불식)
                    }
                    strGubn = "10";        // 승인
                } else if (TRAN_KIND == TRAN_TYPE.CASH_BIZ_CAN) {
                    //PF110
                    if (CustInfo != string.Empty) {
                        if (SetData("tx_type", "10") < 0) { return; }
                        if (SetData("ms_data", CustInfo) < 0) { return; }//적립카드번호(후불식)
                    }
                    // With CanGbn "2" this gives "12"; a null CanGbn gives just "1", since
                    // concatenation treats null as empty.
                    strGubn = "1" + CanGbn;  //취소
                } else if (TRAN_KIND == TRAN_TYPE.CASH_SELF_AUTH) {
                    //PF00
                    strGubn = "00";          // 승인

                    if (SetData("tx_type", "10") < 0) { return; } //거래구분
                    // Self-issued receipts send a fixed ms_data literal instead of CustInfo.
                    if (SetData("ms_data", "0100001234") < 0) { return; }//발급번호, 01+010-1234(자기5개월이하,휴대폰11)
                } else if (TRAN_KIND == TRAN_TYPE.CASH_SELF_CAN) {
                    // PF00
                    strGubn = "0" + CanGbn;  //취소

                    if (SetData("tx_type", "10") < 0) { return; } //거래구분
                    if (SetData("ms_data", "0100001234") < 0) { return; }//발급번호, 01+010-1234(자기5개월이하,휴대폰11)
                }

                // 개인소득공제(건별취소시 거래종류 추가)
                if (TRAN_KIND == TRAN_TYPE.CASH_PRI_CAN) {
                    // This is set after the chain because CASH_PRI_CAN has no branch in it.
                    strGubn = "01";
                }

                // pass_wd is written for every kind, including an empty value for the IC and
                // CASHIC kinds.
                if (SetData("pass_wd", strGubn) < 0) { return; }

                // --------------------------------
                // 카드사 정보
                // --------------------------------
                if (TRAN_KIND == TRAN_TYPE.IC_CAN || TRAN_KIND == TRAN_TYPE.CASH_PRI_CAN || TRAN_KIND == TRAN_TYPE.CASH_BIZ_CAN || TRAN_KIND == TRAN_TYPE.CASH_SELF_CAN || TRAN_KIND == TRAN_TYPE.CASHIC_CAN) {
                    // The original sale date is sent as otx_dt in yyMMdd form.
                    OrgDate = Retail.Util.ConvertUtil.Instance.ToDateTime(posh.SaleDate).ToString("yyMMdd");
                    // This total is sent again as tot_amt below, even when it is zero, replacing
                    // any value set earlier.
                    OrgAmount = Retail.Util.ConvertUtil.Instance.ToDecimal(posh.Total).ToString();

                    {

                        List<CommandParameter> ParameterInfo;

                        var dlpos2 = new Retail.DataLayer.DLPOSAC();

                        Retail.DataAccess.CommandParameter parameter;

                        if (TRAN_KIND == TRAN_TYPE.CASH_PRI_CAN) {
                            // Personal cash-receipt cancels look for the earlier PF100 row and
                            // every other cancel kind for PF102. The lookup is limited to the
                            // sale's store, POS, bill type, HDATE and LINK_ID, with "%" used for
                            // the two wildcard filters.
                            parameter = dlpos2.sp_POSAC_Get(posh.Store_CODE, posh.POS_CODE, posh.BillType, "%", "%", "PF100", posh.HDATE, posh.HDATE, posh.LINK_ID);
                        } else {
                            parameter = dlpos2.sp_POSAC_Get(posh.Store_CODE, posh.POS_CODE, posh.BillType, "%", "%", "PF102", posh.HDATE, posh.HDATE, posh.LINK_ID);
                        }

                        ParameterInfo = new List<CommandParameter>();
                        ParameterInfo.Add(parameter);

                        CDataLayerBase Lay = new CDataLayerBase();


                        // GetDataSetProc fills results into the parameter list passed by ref, and
                        // the entry for sp_PB_POSAC_Get is then picked out of it by CommandText.
                        Lay.GetDataSetProc(ref ParameterInfo);


                        parameter = ParameterInfo.Find(p => p.CommandText == "sp_PB_POSAC_Get");
                        List<POSAC> posacItems = dlpos2.FillData(parameter);


                        if (TRAN_KIND == TRAN_TYPE.CASH_PRI_CAN) {
                            // If several rows match, the last one's Appno wins. If none match,
                            // AuthNo keeps whatever an earlier call left in it.
                            posacItems.ForEach(p => {
                                if (p.PaymentType == "PF100") {
                                    AuthNo = p.Appno;
                                }
                            });

                            posacItems.ForEach(p => {
                                if (p.PaymentType == "PF100") {
                                    // The original sale's customer ID replaces the one taken from
                                    // posh, so the cancel carries the same ms_data as the approval
                                    // did.
                                    this.CustInfo = p.IDNo.Replace("-", "");
                                }
                            });
                        } else {
                            posacItems.ForEach(p => {
                                if (p.PaymentType == "PF102") {
                                    AuthNo = p.Appno;
                                }
                            });
                        }


                        if (TRAN_KIND == TRAN_TYPE.CASH_PRI_CAN) {
                            if (CustInfo != string.Empty) {
                                if (SetData("tx_type", "10") < 0) { return; }
                                if (SetData("ms_data", CustInfo) < 0) { return; }
                            }
                        }

                        // OrgAmount and OrgDate were both assigned just above, so tot_amt and
                        // otx_dt are always sent on cancels.
                        if (OrgAmount != string.Empty) {
                            if (SetData("tot_amt", OrgAmount) < 0) { return; }//총액
                        }

                        if (OrgDate != string.Empty) {
                            if (SetData("otx_dt", OrgDate) < 0) { return; }//원거래일자
                        }

                        if (AuthNo != string.Empty) {
                            if (SetData("app_no", AuthNo) < 0) { return; }//원거래 승인 번호
                        }

                        if (PointAuthNo != string.Empty) {
                            if (SetData("app_no_point", PointAuthNo) < 0) { return; }//원거래 승인 번호
                        }
                    }
                }
                #endregion

                #region Connect
                // --------------------------------
                // 접속정보 체크
                // --------------------------------
                Retail.Object.POSDevice posDeviceEntity = new DLPOSDevice().GetData(LoginPOS.Instance.StoreCode, LoginPOS.Instance.POSCode, "V00") as Retail.Object.POSDevice;

                // The baud rate comes from XML stored in the PortProperty field of the POS device
                // record with code "V00".
                Retail.Object.PortProperty portPropertyEntity = Retail.Util.ObjectUtil.Instance.ConvertXmlString(typeof(Retail.Object.PortProperty), posDeviceEntity.PortProperty) as Retail.Object.PortProperty;


                // Only the port number is sent, so "COM3" becomes "3", and "Com 4" becomes "4"
                // after trimming.
                if (SetData("con_info1", posDeviceEntity.Port.ToString().Replace("Com", "").Replace("COM", "").Trim()) < 0) { return; }
                if (SetData("con_info2", portPropertyEntity.BaudRate.ToString()) < 0) { return; }
                // Fixed printer code, automatic printing, and four blank print lines go with every
                // request.
                if (SetData("prt_cd", "1") < 0) { return; }
                if (SetData("prtopt", "0") < 0) { return; }//프린터 자동인쇄

                if (SetData("prtmsg1", "") < 0) { return; }//인쇄될 문구
                if (SetData("prtmsg2", "") < 0) { return; }//인쇄될 문구
                if (SetData("prtmsg3", "") < 0) { return; }//인쇄될 문구
                if (SetData("prtmsg4", "") < 0) { return; }//인쇄될 문구
                if (SetData("signopt", SignYn) < 0) { return; }//사인생략여부

                #endregion

                // 각Command 별 통신 수행 및 결과 표시
                if (TransKCP("SERIAL") < 0) {
                    // TransKCP releases the library itself for result codes other than -1 and -2
                    // that are below 1; a negative result ends the call here with ReturnPOSAC
                    // still null.
                    return;
                }

                #region Receive
                // "0000" in res_cd is the only response treated as success.
                if (GetData("res_cd") == "0000") {
                    // 전표
                    ReturnPOSAC = new POSAC();

                    if (TRAN_KIND == TRAN_TYPE.CASH_PRI_CAN) {
                        ReturnPOSAC.CardName = string.Empty;
                        ReturnPOSAC.CardCompanyNo = string.Empty;
                        ReturnPOSAC.CardTransactionID = "";
                        ReturnPOSAC.Appno = "";

                        ReturnPOSAC.AppDate = "";
                        // A successful personal cash-receipt cancel returns a blank record with
                        // AppType "2"; every other record built here uses "1".
                        ReturnPOSAC.AppType = "2";
                        ReturnPOSAC.ExpDate = "****";
                        ReturnPOSAC.IN_Name = string.Empty;
                        ReturnPOSAC.IN_CODE = string.Empty;
                        ReturnPOSAC.SignImage = string.Empty;
                        ReturnPOSAC.InMM = string.Empty;
                        ReturnPOSAC.CardSwipeMethod = string.Empty;
                    } else {
                        ReturnPOSAC.CardName = Retail.Util.ConvertUtil.Instance.ToString(GetData("cc_name"));
                        ReturnPOSAC.CardCompanyNo = Retail.Util.ConvertUtil.Instance.ToString(GetData("cc_cd"));
                        ReturnPOSAC.CardTransactionID = Retail.Util.ConvertUtil.Instance.ToString(GetData("mcht_no"));
                        ReturnPOSAC.Appno = Retail.Util.ConvertUtil.Instance.ToString(GetData("app_no"));

                        // tx_dt holds a two-digit year, so "20" is put in front before parsing,
                        // and the value is stored as yyyy-MM-dd HH:mm:ss.
                        ReturnPOSAC.AppDate = Retail.Util.ConvertUtil.Instance.ToDateTime("20" + Retail.Util.ConvertUtil.Instance.ToString(GetData("tx_dt"))).ToString("yyyy-MM-dd HH:mm:ss");
                        ReturnPOSAC.AppType = "1";
                        ReturnPOSAC.ExpDate = "****";
                        ReturnPOSAC.IN_Name = Retail.Util.ConvertUtil.Instance.ToString(GetData("ac_name"));
                        ReturnPOSAC.IN_CODE = Retail.Util.ConvertUtil.Instance.ToString(GetData("ac_code"));
                        ReturnPOSAC.SignImage = GetData("sign_img");
                        ReturnPOSAC.InMM = Retail.Util.ConvertUtil.Instance.ToString(GetData("ins_mon"));
                        ReturnPOSAC.CardSwipeMethod = "Swiped";
                    }

                    // Release comes only after every GetData read, because the response fields are
                    // read from the open library state.
                    ReleaseLibrary();
                } else {
                    // A failed personal cash-receipt cancel still returns a record, carrying the
                    // sign image and installment fields. Other failed kinds leave ReturnPOSAC
                    // null.
                    if (TRAN_KIND == TRAN_TYPE.CASH_PRI_CAN) {
                        ReturnPOSAC = new POSAC();

                        ReturnPOSAC.CardName = string.Empty;
                        ReturnPOSAC.CardCompanyNo = string.Empty;
                        ReturnPOSAC.CardTransactionID = "";
                        ReturnPOSAC.Appno = "";

                        ReturnPOSAC.AppDate = "";
                        ReturnPOSAC.AppType = "1";
                        ReturnPOSAC.ExpDate = "****";
                        ReturnPOSAC.IN_Name = string.Empty;
                        ReturnPOSAC.IN_CODE = string.Empty;
                        ReturnPOSAC.SignImage = GetData("sign_img");
                        ReturnPOSAC.InMM = Retail.Util.ConvertUtil.Instance.ToString(GetData("ins_mon"));
                        ReturnPOSAC.CardSwipeMethod = "Swiped";

                    }

                    // 전표
                    ReleaseLibrary();
                }
                #endregion
            } catch (Exception ex) {
                // Exceptions end the call with no rethrow and no ReleaseLibrary; ReturnPOSAC keeps
                // whatever it held when the exception happened.
                ex.ToString();
            }
        }
        #endregion

        #region Functions 

        /// <summary>
        /// Maps the transaction kind (isAuth true) or the extra kind (false) to a tr and proc pair
        /// for InitLibrary. Approvals use "0100" and cancellations use "0420", and each family has
        /// its own proc code. It returns false on a negative init result or an exception, and true
        /// otherwise.
        /// </summary>
        private bool InitTranType(bool isAuth) {
            try {
                if (isAuth) {
                    if (TRAN_KIND == TRAN_TYPE.IC_AUTH) {
                        if (InitLibrary("0100", "E00002") < 0) {
                            return false;
                        }
                    } else if (TRAN_KIND == TRAN_TYPE.IC_CAN) {
                        if (InitLibrary("0420", "E00002") < 0) {
                            return false;
                        }
                    } else if (TRAN_KIND == TRAN_TYPE.CASH_PRI_AUTH) {
                        if (InitLibrary("0100", "E00005") < 0) {
                            return false;
                        }
                    } else if (TRAN_KIND == TRAN_TYPE.CASH_PRI_CAN) {
                        if (InitLibrary("0420", "E00005") < 0) {
                            return false;
                        }
                    } else if (TRAN_KIND == TRAN_TYPE.CASH_BIZ_AUTH) {
                        if (InitLibrary("0100", "E00005") < 0) {
                            return false;
                        }
                    } else if (TRAN_KIND == TRAN_TYPE.CASH_BIZ_CAN) {
                        if (InitLibrary("0420", "E00005") < 0) {
                            return false;
                        }
                    } else if (TRAN_KIND == TRAN_TYPE.CASH_SELF_AUTH) {
                        if (InitLibrary("0100", "E00005") < 0) {
                            return false;
                        }
                    } else if (TRAN_KIND == TRAN_TYPE.CASH_SELF_CAN) {
                        if (InitLibrary("0420", "E00005") < 0) {
                            return false;
                        }
                    } else if (TRAN_KIND == TRAN_TYPE.CASHIC_AUTH) {
                        if (InitLibrary("0100", "E00003") < 0) {
                            return false;
                        }
                    } else if (TRAN_KIND == TRAN_TYPE.CASHIC_CAN) {
                        if (InitLibrary("0420", "E00003") < 0) {
                            return false;
                        }
                    }
                } else {
                    if (ETC_KIND == ETC_TYPE.STORE_INFO) {
                        if (InitLibrary("0100", "E00001") < 0) {
                            return false;
                        }
                    } else if (ETC_KIND == ETC_TYPE.PREV_INFO) {
                        if (InitLibrary("0100", "E00006") < 0) {
                            return false;
                        }
                    } else if (ETC_KIND == ETC_TYPE.SIGN_INFO) {
                        if (InitLibrary("0100", "E00007") < 0) {
                            return false;
                        }
                    } else if (ETC_KIND == ETC_TYPE.SIGN_REQ) {
                        if (InitLibrary("0100", "E00008") < 0) {
                            return false;
                        }
                    } else if (ETC_KIND == ETC_TYPE.PIN_REQ) {
                        if (InitLibrary("0100", "E00009") < 0) {
                            return false;
                        }
                    } else if (ETC_KIND == ETC_TYPE.TOTAL_SUM) {
                        if (InitLibrary("0100", "E00011") < 0) {
                            return false;
                        }
                    } else if (ETC_KIND == ETC_TYPE.REPRINT) {
                        if (InitLibrary("0100", "E00012") < 0) {
                            return false;
                        }
                    }
                }

                // A kind with no branch also reaches this line and returns true without any init.
                return true;
            } catch (System.Exception) {
                return false;
            }
        }

        #endregion

        #region "Frame/Library Function"

        /// <summary>
        /// Appended to pass_wd for CASH_BIZ_CAN and CASH_SELF_CAN; being protected, it can only be
        /// set by this class or a derived one.
        /// </summary>
        protected string CanGbn { get; set; }

        /// <summary>
        /// 초기화를 실행한다.
        /// </summary>
        /// <param name="tr">전문 구분자(0100 : 신용승인, 0420 : 신용취소)</param>
        /// <param name="proc">단말기 제어 구분자(E00002 - IC 신용승인, E00003 - ICCASH 신용승인, E00005 - CS 신용승인)</param>
        protected static Int32 InitLibrary(String tr, String proc) {
            // Returns the library's code, and callers treat any negative value as failure.
            return DllUse.KcpCatInitLibraryW(tr, proc);
        }

        /// <summary>
        /// 자원을 반환한다.
        /// </summary>
        protected static Int32 ReleaseLibrary() {
            return DllUse.KcpCatReleaseLibraryW();
        }

        /// <summary>
        /// 입력값을 설정한다.
        /// </summary>
        /// <param name="key">전문 항목 (예: "cardno")</param>
        /// <param name="value">전문 항목의 값 (예: 카드번호)</param>
        protected static Int32 SetData(String key, String value) {
            // Keys and values are encoded by different Util methods, the value with the
            // Korean-text variant.
            byte[] k = Util.ToByteArray(key);
            byte[] v = Util.ToByteArrayKor(value);

            Int32 rs = DllUse.KcpCatSetDataW(k, v);
            // The library is released for a result of 0 and for any result below -2. For -1 and -2
            // the code is returned without a release; CreditCard stops on any negative value but
            // goes on after 0.
            if (rs != -1 && rs != -2 && rs < 1) {
                ReleaseLibrary();
            }
            return rs;
        }

        /// <summary>
        /// 지정한 항목의 결과값을 취득한다.
        /// </summary>
        /// <param name="key">전문 항목 (예: "cardno")</param>
        protected static String GetData(String key) {
            byte[] k = Util.ToByteArray(key);
            // The value is read into a fixed 1024-byte buffer, and the NUL padding is stripped
            // after decoding.
            byte[] v = new byte[1024];

            Int32 rs = DllUse.KcpCatGetDataW(k, v);
            // -1 and -2 give an empty string while leaving the library open; any other negative
            // value releases it first. So an empty string can mean a blank field or a failure.
            if (rs == -1) {
                return "";
            } else if (rs == -2) {
                return "";
            } else if (rs < 0) {
                ReleaseLibrary();
                return "";
            }
            return Util.ToStringKor(v).Replace("\0", "");
        }

        /// <summary>
        /// KCP와 거래를 실행한다.
        /// </summary>
        /// <param name="mode">LAN : lan 모드로 접속, SERIAL : 시리얼포트 통신</param>
        protected static Int32 TransKCP(String mode) {
            Int32 rs = DllUse.KcpCatTransW(mode);
            // Same release rule as SetData.
            if (rs != -1 && rs != -2 && rs < 1) {
                ReleaseLibrary();
            }
            return rs;
        }

        #endregion

    }

    
    /// <summary>
    /// Holds serial and LAN connection values loaded from Settings. In LAN mode, reading Info1 or
    /// Info2 copies the LAN address and port into the returned values and saves all settings.
    /// </summary>
    public class KCP_Connect {
        #region MyRegion
        private static KCP_Connect m_KCP_Connect;

        #endregion

        private string MaskLanIp = string.Empty;
        private string LanPort = string.Empty;

        /// <summary>
        /// Returns sPort. When sMode is "LAN", it first runs GetInfo, which writes every setting
        /// back to storage.
        /// </summary>
        public string Info1 {
            get {
                if (this.sMode == "LAN") {
                    GetInfo();
                }

                return sPort;
            }
        }

        public string Info2 {
            get {
                if (this.sMode == "LAN") {
                    GetInfo();
                }

                return sBaud;
            }
        }

        string sPort = string.Empty;
        string PadPort = string.Empty;
        string sBaud = "";
        string sMode = "";

        public string Mode {
            get {
                return sMode;
            }
        }

        /// <summary>
        /// Loads the saved settings, then keeps the LAN IP and port as the values GetInfo will
        /// later copy back.
        /// </summary>
        public KCP_Connect() {
            LoadConfig();
            foreach (string s in SerialPort.GetPortNames()) {
            }

            MaskLanIp = this.saveLanIp;
            LanPort = this.saveLanPort;
        }

        /// <summary>
        /// Puts the LAN IP into both sPort and saveLanIp, and the LAN port into both sBaud and
        /// saveLanPort. It then saves all five settings, so the serial values and mode are written
        /// back unchanged as last loaded.
        /// </summary>
        public void GetInfo() {

            saveLanIp = sPort = MaskLanIp;
            saveLanPort = sBaud = LanPort;

            SaveConfig();

            return;
        }

        string saveSerPort = "";
        string saveSerBaud = "";
        string saveLanIp = "";
        string saveLanPort = "";
        string saveMode = "";

        /// <summary>
        /// Reload drops unsaved in-memory changes, so this reads the stored values.
        /// </summary>
        public void LoadConfig() {

            Settings.Default.Reload();
            saveSerPort = Settings.Default.SERIAL_PORT;
            saveSerBaud = Settings.Default.SERIAL_BAUD;
            saveLanIp = Settings.Default.LAN_IP;
            saveLanPort = Settings.Default.LAN_PORT;
            saveMode = Settings.Default.MODE;
        }

        /// <summary>
        /// All five values are written and saved together, so any field not loaded first would
        /// overwrite the stored value.
        /// </summary>
        public void SaveConfig() {

            Settings.Default.SERIAL_PORT = saveSerPort;
            Settings.Default.SERIAL_BAUD = saveSerBaud;
            Settings.Default.LAN_IP = saveLanIp;
            Settings.Default.LAN_PORT = saveLanPort;
            Settings.Default.MODE = saveMode;

            Settings.Default.Save();
        }
    }

    /// <summary>
    /// User-scoped string settings, each defaulting to "" and read through the base indexer with a
    /// cast to string.
    /// </summary>
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        /// <summary>
        /// One shared instance, wrapped by Synchronized, is reached through Default.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SERIAL_PORT {
            get {
                return ((string)(this["SERIAL_PORT"]));
            }
            set {
                this["SERIAL_PORT"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SERIAL_BAUD {
            get {
                return ((string)(this["SERIAL_BAUD"]));
            }
            set {
                this["SERIAL_BAUD"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LAN_IP {
            get {
                return ((string)(this["LAN_IP"]));
            }
            set {
                this["LAN_IP"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LAN_PORT {
            get {
                return ((string)(this["LAN_PORT"]));
            }
            set {
                this["LAN_PORT"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MODE {
            get {
                return ((string)(this["MODE"]));
            }
            set {
                this["MODE"] = value;
            }
        }
    }
}
