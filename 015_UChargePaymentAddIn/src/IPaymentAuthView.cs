using Jalvania.AddIn.Tender.CreditCard;
using Jalvania.AddIn.Hardware;
using UChargePaymentAddIn.AddInImp;

namespace UChargePaymentAddIn
{
    /**
     * @brief 刷卡请求界面接口
     */
    public interface IPaymentAuthView
    {
        /// <summary>
        /// Processor used by DoAuthorization; must be assigned before an authorization is sent.
        /// </summary>
        IProcessorLogic ProcessorLogic { get; set; }

        /// <summary>
        /// 获取响应对象
        /// </summary>
        ICCResponse Response { get; }

        /// <summary>
        /// 获取被修改的授权响应对象
        /// </summary>
        IAuthResponse PrevAuthResponseInfo { get; }

        /// <summary>
        /// 获取冲正响应对象
        /// </summary>
        IVoidResponse VoidResponse { get; }

        /// <summary>
        /// 请求对象
        /// </summary>
        IAuthRequest AuthRequest { get; set; }

        /// <summary>
        /// MSR设备
        /// </summary>
        IMSRParser MSRParser { get; set; }

        /// <summary>
        /// 刷卡标志
        /// </summary>
        bool IsSwiped { get; }

        /// <summary>
        /// 向处理器发送授权请求
        /// </summary>
        /// <param name="request">授权请求对象</param>
        /// <returns>授权返回</returns>
        ICCResponse DoAuthorization(IAuthRequest request);
    }

    /// <summary>
    /// Flat record of one card payment as shown to the cashier; amounts are double, not decimal, so
    /// sums may carry rounding error.
    /// </summary>
    public struct PAYINFO
    {
        /// <summary>
        /// The balance fields are held independently; nothing here keeps the original balance, paid
        /// amount and balance after payment in agreement.
        /// </summary>
        public double dorgbal;     //原始余额
        public double dpayed;      //已付金额
        public double dafterbal;        //付款后余额
        public double dchange;     //找零
        public double dsupply;     //抬头
        public string strcardno;      //卡号
        public string strcardexpdate; //有效期
        public string strcpname;      //持卡人
        public string strcodeCP;      //授权号
        public string strcardname;    //卡别
        public string strcompanyno;   //签购单号
        public string strappno;       //批准号
        public string strTroutID;     //交易序号
        public string strappdate;     //交易日期
        public string strcustomercode;//客户号
        public double dpayedvat;      //已付增值税
        public double dpayedsvr;      //已付服务费
        public string strinst;        //分期
        public string signpath;       //签名文件
        public string strmemo;        //备注
        /// <summary>
        /// Set once the card has been read by the reader, as opposed to keyed entry.
        /// </summary>
        public bool Swiped;  //已经刷卡
        public bool Notax;   //不收增值税
        public bool Reprint; //补印
        public bool TipAdjust;    //小费调整
        public string CustomerName;   //CustomerName
        public string CashBillType1;  //现金类型
        public string CashBillType2;  //现金类型
    }
}
