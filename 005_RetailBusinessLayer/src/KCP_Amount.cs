using System.Net.Http;
using System.Runtime.CompilerServices;
using Retail.DataLayer;
using Retail.Object;
using Newtonsoft.Json;
using Retail.BusinessLayer;

namespace Retail.BusinessLayer
{
    /// <summary>
    /// This holds the split of one payment amount as strings, and all callers share a single
    /// instance.
    /// </summary>
    public class KCP_Amount
    {
        private static KCP_Amount m_KCP_Amount;
        /// <summary>
        /// The instance is created on first access and then reused, so field values carry over
        /// between payments until they are overwritten.
        /// </summary>
        public static KCP_Amount Instance
        {
            get
            {
                if (m_KCP_Amount == null)
                {
                    m_KCP_Amount = new KCP_Amount();
                }
                return m_KCP_Amount;
            }
        }
        #region 1. 일반결제 관련 필드 (결제 관련 필드명은 모바일 결제창 연동규약서 참고)

        /// <summary>
        /// 현금영수증 봉사료 입력여부(Y/N)
        /// </summary>
        public string PosAmtYn { get; set; }

        /// <summary>
        /// 복합과세 여부(Y/N)
        /// </summary>
        public string CpxYn { get; set; }

        /// <summary>
        /// 전체결제금액. (결제금액=공급가액+세금+봉사료+면세금액)
        /// </summary>
        public string TotAmt { get; set; }

        /// <summary>
        /// 단위사업자(가맹점용 사업자번호)에서 결제하는 공급가액. (면세사업자는 부가세를 사용하지 않으므로 공급가액 필드를 사용하지 않습니다.)
        /// </summary>
        public string OrgAmt { get; set; }

        /// <summary>
        /// 단위사업자(가맹점용 사업자번호)에서 결제하는 면세금액. (복합과세가 아닌 경우는 사용하지 않습니다.)
        /// </summary>
        public string DutyAmt { get; set; }

        /// <summary>
        /// 단위사업자(가맹점용 사업자번호)에서 결제하는 부가세. (면세사업자는 부가세를 사용하지 않으므로 부가세 필드를 사용하지 않습니다.)
        /// </summary>
        public string TaxAmt { get; set; }

        /// <summary>
        /// 단위사업자(가맹점용 사업자번호)에서 결제하는 봉사료.(봉사료는 Data말미에 1원을 결제하여 검증에 사용합니다.예) 결제금액 5001원 (공급가 3000원 + 부가세 300원 + 면세금액 1700원 + 봉사료 1원)
        /// </summary>
        public string SvcAmt { get; set; }
        #endregion  /// 1. 일반결제 관련 필드
    }
}
