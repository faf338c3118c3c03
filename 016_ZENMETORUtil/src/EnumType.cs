using System.Drawing;
using System.Windows.Forms;

namespace ZENMETOR.Util
{
    public enum BASICON
    {
        INFO,   // 정보
        MSG,    // 메시지
    }

    /// <summary>
    /// QTY through CUSTOMERINFO are numbered 0 to 5 implicitly and ETC is pinned to 9, so 6 to 8
    /// belong to no member.
    /// </summary>
    public enum BASQTY
    {
        QTY,    // 수량
        WEIGHT, // 무게
        PRICE,  // 가격
        PASSWORD,
        CHECK_NUM,
        CUSTOMERINFO,
        ETC = 9,    //명암관리
    }

    public enum ResultType
    {
        None,
        Success,
        Failed,
        Exception  //익셉션 발생
    }

    public enum DemoType
    {
        None,
        Retail,       //리테일
        Reseller,     //리셀러
    }

    /// <summary>
    /// None is last, so it is 4 and not 0. default(LoginPasswordType) and an unset field read as
    /// User.
    /// </summary>
    public enum LoginPasswordType
    {
        //계정구분 : 1 호출하는 곳에서 설정
        //CUG_1000 : 매니저 / CUG_2000 : 정사원 / CUG_3000 : 아르바이트 /
        //CUG_4000 : 운영진1 /  CUG_5000 : 운영진2 / CUG_6000 : 운영진3 / CUG_7000 : 파트너 / CUG_8000 : 오너 / CUG_9000 : 어드민
        User,
        Master,     //개발자용 비밀번호
        Reseller,   //리셀러용 비밀번호
        Owner,   //오너용 비밀번호
        None,
    }

    //메시지 박스 버튼(임시 메시지 클래스처리)
    public enum MsgBtn
    {
        /// <summary>
        /// Numbering starts at 1, so default(MsgBtn), which is 0, matches no member.
        /// </summary>
        OK = 1,	//	OK 버튼만 표시됩니다.
        YesNo = 2,	//	Yes 버튼 및 No 버튼만 표시됩니다.
        YesNoCancel = 3,	//	Yes 버튼, No 버튼 및 Cancel 버튼이 표시됩니다.
        OKCancel = 4,	//	OK 버튼 및 Cancel 버튼이 표시됩니다.
    }

    public enum ItmeType
    {
        None = 0,
        SubMenu = 1,
        Modifier = 2,
        OpenPrice = 3,
        TimePrice = 4,
        WeightPrice = 5,
    }

    //PSCharge.PCCCreditCardActionCode대체
    public enum PCCCreditCardActionCode
    {
        /// <summary>
        /// Values are explicit and have gaps (9–12, 15–30, 32–9998). Casting a number from a gap
        /// gives an unnamed value, not Unknown.
        /// </summary>
        Sale = 1,
        Credit = 2,
        VoidSale = 3,
        PreAuth = 4,
        PostAuth = 5,
        VoidCredit = 6,
        VoidPostAuth = 7,
        PrepayedVoid = 8,
        Gratuity = 13,
        SaleWithGratuity = 14,
        Settlement = 31,
        Unknown = 9999,
    }

    //가상키 유형정의
    public enum InputTextCodeType
    {
        /// <summary>
        /// Numbered implicitly from None = 0 to ChangePriceModifier = 6. New members belong at the
        /// end so existing numbers keep their meaning.
        /// </summary>
        None,
        OrderVoid,  //발주횟수기록
        ChangePrice, //가격 변경(전체)
        Discount,   //할인
        NoTax,      //면세
        SaleVoid,   //영수증 취소
        ChangePriceModifier  //가격 변경(해당 옵션만) -> OrderVoid를, ChangePrice를 대체함, 예전 프로그램들이 적용안되 데이터가 있을 수 있으므로 그대로 유지
    }

    //도움말화면 출력데이터 유형
    public enum E_HELP_GUBUN
    {
        PR,     //가격
        CT,     //분류
        MEM,    //멤버
        ST,     //재고
        ZIP,     //우편물
    }

    public enum E_HELP_BILL
    {
        ORDER,
        SAH23,
        PreviousOrder,
    }

    //버튼 이벤트 핸들러 선언
    public delegate void POSKButtonEventHandler(object sender, MouseEventArgs e);
    public delegate void POSKButton2EventHandler(object sender, object data);

    public delegate void LoadComboBoxCallback(ComboBox cb, string text);

    //Credit 결제단말기 Table 0ID 항목 'PRESENCE' 용
    public enum PresenceTYPE
    {
        /// <summary>
        /// True is 0, so default(PresenceTYPE), and an unset VANINFO.CardPresence, is True.
        /// </summary>
        True = 0,
        False = 1,
        Unknown = 2
    }
    //Credit 결제단말기 Table 0ID 항목 'TTYPE' 용
    public enum TRANTYPE
    {
        /// <summary>
        /// Sale is 0, so an unset Ttype in VANINFO or KVANINFO reads as Sale.
        /// </summary>
        Sale = 0,
        Void = 1,
        Return = 2,
        TipAdjustment = 3,
        Settlement = 4,
        PreAuth = 5,
        PostAuth = 6,
        VoidPostAuth = 7,
        PrepayedVoid = 8,
    }

    //Credit 결제단말기 Table 0ID 항목 'CARDUSE' 용
    public enum CardType
    {
        /// <summary>
        /// Manual is 0 and is what an unset VANINFO.CardUse holds.
        /// </summary>
        Manual = 0,
        Swipe = 1,
    }

    public struct KVANINFO
    {
        public TRANTYPE Ttype;           //거래구분
        public string Track2info;        //track2 정보     
        public string Cardno;            //카드번호 
        public string Expiredate;        //유효기간 
        public double Amount;            //주문승인금액
        public double Suppamount;        //봉사료           
        public double Tax;               //부가세
        public double Service;           //봉사료
        public string Installment;       //할부개월수
        public string Vancompany;        //밴 업체 Code
        public string apporval;          //주문승인번호
        public string appdate;           //주문승인일자
        /// <summary>
        /// A plain string here, unlike VANINFO.CardUse, which uses CardType.
        /// </summary>
        public string CardUse;
    }

    /// <summary>
    /// Value type. Assigning a VANINFO copies every field, so changes to the copy do not reach the
    /// original.
    /// </summary>
    public struct VANINFO
    {
        public TRANTYPE Ttype;           //거래구분
        public string Track2info;        //track2 정보     
        public string Cardno;            //카드번호 
        public string Expdate;           //유효기간 
        public double Amount;            //주문승인금액
        public string Name;              //카드주명
        public string InvNum;            //월,일,시,분-테이블명-담당자번호
        public string Zipcode;           //우편번호
        public string street;            //도로명주소       //2025-06-12
        public string cvc;               //카드보안번호     //2025-06-12
        public PresenceTYPE CardPresence;// P
        public CardType CardUse;         // M:Manual, S:Swip

        public string refNum;            //원거래시 승인번호
        public string Path;
        public string User;  //확장 DRAVEZA KOREA--------------

        public string Processor;         // Authorize.Net 에서만 사용
        public string MerchantNumber;    // Authorize.Net 에서만 사용
        public string LastValidDate;
        public int TimeOut;
        public string CardType;
        public string Force;
        public ForceType ForceTransaction;
        public bool VoiceAuth;
        public string AuthCode;

        
    }

    public enum ForceType
    {
        /// <summary>
        /// None is 0 and is what an unset VANINFO.ForceTransaction holds.
        /// </summary>
        None,
        EnhancedForce,
        ForceDuplicate,  //New notation, 2023-03-29 For New Authorize.Net Go Revolution Development

    }

    // 실시간 테이블현황 메모리 구조체
    public struct Table
    {
        //테이블정보
        public string Table_Name;    //테이블번호  or 국가명
        public string In_Time;       //입실시간    or 항공권
        public string Elapse_Time;   //경과시간    or 주의여권
        public string Menu_Name;     //읽는중상품  or 분실에어텔
        public string Order_Employee;//오더중사원  or 용기
        public string Customer;     //땡객명
        public string Amount;        //총비용
        public string STATE; //JIN
        public string LOCK;  //JIN
        
    }

    // BOSD(BASDesign)에서 작업하고 BASSET으로 테이블 정보 가져오기    [미리 셋팅된정보]
    public struct Table_BASD
    {
        /// <summary>
        /// Coordinates are short, limited to -32768..32767. Font fields are references, so copies
        /// of this struct share the same Font objects, and disposing one affects every copy.
        /// </summary>
        public short Table_Name_X;                      //테이블번호  or 국가명
        public short Table_Name_Y;
        public Font Table_Name_Font;
        public Color Table_Name_Color;
        public bool Table_Name_HIDE;

        public short In_Time_X;                         //입실시간    or 항공권
        public short In_Time_Y;
        public Font In_Time_Font;
        public Color In_Time_Color;
        public bool In_Time_HIDE;

        public short Elapse_Time_X;                     //경과시간    or 주의여권
        public short Elapse_Time_Y;
        public Font Elapse_Time_Font;
        public Color Elapse_Time_Color;
        public bool Elapse_Time_HIDE;

        public short Menu_Name_X;                       //읽는중상품  or 분실에어텔
        public short Menu_Name_Y;
        public Font Menu_Name_Font;
        public Color Menu_Name_Color;
        public bool Menu_Name_HIDE;

        public short Order_Employee_X;                  //오더중사원  or 용기
        public short Order_Employee_Y;
        public Font Order_Employee_Font;
        public Color Order_Employee_Color;
        public bool Order_Employee_HIDE;

        public short Customer_X;                       //땡객명
        public short Customer_Y;
        public Font Customer_Font;
        public Color Customer_Color;
        public bool Customer_HIDE;

        public short Amount_X;                          //총비용
        public short Amount_Y;
        public Font Amount_Font;
        public Color Amount_Color;
        public bool Amount_HIDE;

        public short LM_X;
        public short LM_Y;
        public Font LM_Font;
        public Color LM_Color;
        public bool LM_HIDE;

        public string PICTURE;
        public Ctl3d.Shapes SHAPE;
    }

    public struct Table_Info
    {
        public string TABCODE;// 테이블코드
        public string TABGCODE;// 그룹테이블코드
        public int MAXGUEST;// 최대인원
        public string SMOKING; // 흡연석여부
        public string WINDOW; // 창가석여부
        public string BOOTH; // 칸막이좌석여부
        public string PRIVACY; // 조용한자리
        public string MYORDER; // Web On Desk : 외래객 어플리케이션 및 웹에서 해당테이블 배정받았는지 여부
    }
}
