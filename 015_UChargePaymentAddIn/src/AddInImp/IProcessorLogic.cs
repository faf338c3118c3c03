using Jalvania.AddIn.Tender.CreditCard;
using Jalvania.AddIn.Hardware;

namespace UChargePaymentAddIn.AddInImp
{
    /// <summary>
    /// Processor operations behind the authorization screen: authorize, void, adjust and settle,
    /// each returning a response object rather than throwing a status.
    /// </summary>
    public interface IProcessorLogic
    {
        /// <summary>
        /// 结算
        /// </summary>
        /// <param name="request">结算请求</param>
        /// <returns></returns>
        ISettleResponse DoSettlement(ISettleRequest request);

        /// <summary>
        /// 授权（预授权）
        /// </summary>
        /// <param name="ccRequest"></param>
        /// <param name="reqAuthAmount">请求授权金额</param>
        /// <param name="msrData">磁条数据</param>
        /// <param name="cardNumber">卡号</param>
        /// <param name="expDate">有效期</param>
        /// <param name="zipcode">邮政编码</param>
        /// <param name="street">街道</param>
        /// <param name="cvvPresent">是否有cvv磁条数据</param>
        /// <param name="cvvData">cvv磁条数据</param>
        /// <param name="customerCode">customerCode/RefNum</param>
        /// <param name="avsOnly"></param>
        /// <param name="isCommercialCard">是否商务卡</param>
        /// <param name="forceDuplicate">bypass duplicate check</param>
        /// <returns></returns>
        ICCResponse DoAuthorize(IAuthRequest ccRequest, decimal reqAuthAmount,
                                IMSRDeviceData msrData, string cardNumber, string expDate,
                                string zipcode, string street, bool cvvPresent, string cvvData, string customerCode, bool avsOnly, bool isCommercialCard, bool forceDuplicate);

        /// <summary>
        /// 冲正
        /// </summary>
        /// <param name="request"></param>
        IVoidResponse DoVoid(IAuthResponse request);

        /// <summary>
        /// 调整
        /// </summary>
        /// <param name="request"></param>
        ICCResponse DoAdjustment(IAuthRequest request);
    }
}
