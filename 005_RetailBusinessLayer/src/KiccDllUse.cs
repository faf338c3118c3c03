using System.Runtime.InteropServices;

namespace Retail.BusinessLayer {
    /// <summary>
    /// P/Invoke declarations for the second terminal's native library; strings are passed as ANSI,
    /// and byte[] arguments are output buffers the caller must size large enough.
    /// </summary>
    public class KiccDllUse {
        /// <summary>
        /// 단말기와의 통신을 위해서 사용하는 함수 로드한다.
        /// </summary>
        /// <param name="pPort">COMPORT 번호</param>
        /// <param name="pBaud">통신속도 (1200, 2400, 4800, 9600, 14400, 19200, 28800, 38400, 57600, 115200, 230400, 460800, 921600)</param>
        /// <param name="pErrMsg">결과 메시지</param>
        /// <returns>result 0이면 성공, 0이상이면 오류</returns>
        [DllImport("KiccPos.dll", CharSet = CharSet.Ansi)]
        public static extern int KLoad(int pPort, int pBaud, byte[] pErrMsg);

        /// <summary>
        /// 단말기와의 통신을 위해서 사용하는 함수를 Unload한다.
        /// </summary>
        [DllImport("KiccPos.dll", CharSet = CharSet.Ansi)]
        public static extern void KUnLoad();

        /// <summary>
        /// 프로그램을 RESET하여 프로그램Version부터 다시 하고 싶을 때 사용하는 함수
        /// </summary>
        /// <returns>result 0이면 성공, 0이상이면 오류</returns>
        [DllImport("KiccPos.dll", CharSet = CharSet.Ansi)]
        public static extern int KReqReset();

        /// <summary>
        /// Sign Pad에서 서명을 받아 오등 함수 
        /// </summary>
        /// <param name="TID">단말기 식별번호(난수화의 키값)</param>
        /// <param name="Amount">매출금액,색상</param>
        /// <param name="pX">x 좌표</param>
        /// <param name="pY">Y 좌표</param>
        /// <param name="TopMsg">Top에 표시될 메시지</param>
        /// <param name="CurrCD">통화종류 (Currency Type)</param>
        /// <param name="DispMsg">Sign Pad에 표시될 메시지</param>
        /// <param name="ErrMsg">Return Message</param>
        /// <returns>result 0이면 성공, 0이상이면 오류</returns>
        [DllImport("KiccPos.dll", CharSet = CharSet.Ansi)]
        public static extern int KReqSign(string TID, int Amount, int pX, int pY, string TopMsg, string CurrCD, string DispMsg, byte[] ErrMsg);

        /// <summary>
        /// Sign Pad에서 서명을 받아오는 함수
        /// </summary>
        /// <param name="TID">단말기 식별번호(난수화의 키 값)</param>
        /// <param name="Amount">매출금액</param>
        /// <param name="pX">x 좌표</param>
        /// <param name="pY">Y 좌표</param>
        /// <param name="TopMsg">Top에 표시될 메시지</param>
        /// <param name="CurrCD">통화종류 (Currency Type)</param>
        /// <param name="DispMsg">Sign Pad에 표시될 메시지</param>
        /// <param name="ErrMsg">Return Message</param>
        /// <returns>result 0이면 성공, 0이상이면 오류</returns>
        [DllImport("KiccPos.dll", CharSet = CharSet.Ansi)]
        public static extern int KReqSignA(string TID, int Amount, int pX, int pY, string TopMsg, string CurrCD, string DispMsg, byte[] ErrMsg);

        /// <summary>
        /// Signpad에서 저장한 파일을 Bitmap 파일로 저장하는 함수
        /// </summary>
        /// <param name="FName">파일명 : 파일의 경로 포함 (NULL이면, C:\Data\Sing.Bmp로 default로 저장한다.)</param>
        /// <param name="BmpType">BMP파일의 포멧으로 사용, 현재는 JCT_BMP_16만 처리(ini의 윈도우버전체크 참조)</param>
        /// <param name="ErrMsg">화면 표시용 g전역 변수</param>
        /// <returns>result 0이면 성공, 0이상이면 오류</returns>
        [DllImport("KiccPos.dll", CharSet = CharSet.Ansi)]
        public static extern int KSaveToBmp(string FName, int BmpType, byte[] ErrMsg);

        /// <summary>
        /// 요청커맨드 - 공통  
        /// </summary>
        /// <param name="CMD">커맨드명 : ex) CMD_REQ_SOCHK</param>
        /// <param name="GCD">그룹코드 : ex) GCD_TERM</param>
        /// <param name="JCD">업무코드 : ex) JCD_SOCHK</param>
        /// <param name="SendData">전송데이터 : Hex Array Delimiter " " ex) "1E 02 02 00 01 00 "</param>
        /// <param name="ErrMsg">화면표시용 전역변수</param>
        /// <returns>result 0이면 성공, 0이상이면 오류</returns>
        [DllImport("KiccPos.dll", CharSet = CharSet.Ansi)]
        public static extern int KReqCmd(int CMD, int GCD, int JCD, string SendData, byte[] ErrMsg);

        /// <summary>
        /// 단말의 이벤트 발생 상태를 체크해서 입력 데이터 확인
        /// <br/>WaitType (0:Never 종료, 1:Enter+Esc, 2:Esc종료)
        /// </summary>
        /// <param name="CMD">커맨드명 : 커맨드매너저 KeyMap참조 ex) CMD_DWN_TERM_INFO</param>
        /// <param name="RcvData">수신데이터</param>
        /// <param name="WaitTime">대기 시간 Milisecond단위로 (35초 -> 35000)</param>
        /// <param name="WaitType">대기 시간 종료 유무 (MC100:Enter는 계속 입력, Esc 종료, MC200:Enter/Esc 종료, MC300:Never 종료)</param>
        /// <param name="DispMsg">대기 화면에 표시할 메시지</param>
        /// <param name="ErrMsg">화면표시용 전역변수</param>
        /// <returns>result 0이면 성공, 0이상이면 오류</returns>
        [DllImport("KiccPos.dll", CharSet = CharSet.Ansi)]
        public static extern int KWaitCmd(int CMD, byte[] RcvData, int WaitTime, int WaitType, string DispMsg, byte[] ErrMsg);

        /// <summary>
        /// 가맹점 정보 다운로드
        /// </summary>
        /// <param name="Busino">사업자번호</param>
        /// <param name="Areano">행정단위</param>
        /// <param name="TID">키보드 해킹 방지를 위한 Transaction ID</param>
        /// <param name="AgentCd">대리점코드</param>
        /// <param name="Telno">대리점 전화번호</param>
        /// <param name="ErrMsg">화면 표시용 전역변수</param>
        /// <returns>result 0이면 성공, 0이상이면 오류</returns>
        [DllImport("KiccPos.dll", CharSet = CharSet.Ansi)]
        public static extern int KDownShopInfo(string Busino, string Areano, string TID, string AgentCd, string Telno, int WaitType, byte[] ErrMsg, string KiccIP, int KiccPort);

        /// <summary>
        /// BMP에서 추출하 데이터를 Buffer에 저장하는 함수
        /// </summary>
        /// <param name="Sign">Bmp데이터 [3000]</param>
        /// <returns>5007(READ_ZERODATA), 0은 성공, 그 외는 오류</returns>
        [DllImport("KiccPos.dll", CharSet = CharSet.Ansi)]
        public static extern int KGetSign(byte[] Sign);

        /// <summary>
        /// Signpad에서 Emv 경로정보를 추출하여 Buffer에 저장
        /// </summary>
        /// <param name="Emv">EMV경로 정보</param>
        /// <returns>5008(READ_ZERODATA), 0은 성공, 그 외는 오류</returns>
        [DllImport("KiccPos.dll", CharSet = CharSet.Ansi)]
        public static extern int KGetEmv(byte[] Emv);

        /// <summary>
        /// 승인요청전문을 생성하여 요청서버로 요청한다.
        /// </summary>
        /// <param name="ReqType">승인요청 타입</param>
        /// <param name="ReqMsg">승인요청 전문</param>
        /// <param name="ReqMsgLen">승인요청시 전문의 길이</param>
        /// <param name="Sign">TC519에서 추출한 BMP파일</param>
        /// <param name="Emv">Signpad에서 Emv 경로정보를 추출하여 생성</param>
        /// <param name="ResType">승인응답 타입</param>
        /// <param name="ResMsg">승인응답 전문</param>
        /// <param name="ErrMsg">화면 표시용 전역변수</param>
        /// <param name="KiccIP">승인 서버 IP정보</param>
        /// <param name="KiccPort">승인 서버 port정보</param>
        /// <param name="Secure">Secure 여부(0:응답시간 단축, 1:Secure)</param>
        /// <returns>result 0이면 성공, 0이상이면 오류</returns>
        [DllImport("KiccPos.dll", CharSet = CharSet.Ansi)]
        public static extern int KApproval(int ReqType, string ReqMsg, int ReqMsgLen, string Sign, string Emv, int ResType, byte[] ResMsg, byte[] ErrMsg, string KiccIP, int KiccPort, int Secure, string RID, string trno);

        /// <summary>
        /// 취소 정보
        /// </summary>
        /// <returns>result 0이면 성공, 0이상이면 오류</returns>
        [DllImport("KiccPos.dll", CharSet = CharSet.Ansi)]
        public static extern int KGetTRNO(string RID, byte[] trno);

        /// <summary>
        /// 승인취소 내역 : Securepad, Keypad, Signpad, Vcat전용
        /// </summary>
        /// <param name="ErrMsg">화면 표시용 전역변수</param>
        /// <param name="KiccIP">승인 서버 IP정보</param>
        /// <param name="KiccPort">승인 서버 port정보</param>
        /// <param name="Secure">Secure 여부(0:응답시간 단축, 1:Secure)</param>
        /// <returns>result 0이면 성공, 0이상이면 오류</returns>
        [DllImport("KiccPos.dll", CharSet = CharSet.Ansi)]
        public static extern int KRollBackA(byte[] ErrMsg, string KiccIP, int KiccPort, int Secure, string RID, string trno);

        /// <summary>
        /// 카드번호 추출 함수
        /// </summary>
        /// <param name="RCARD">카드번호를 buffer에 저장된다.</param>
        [DllImport("KiccPos.dll", CharSet = CharSet.Ansi)]
        public static extern int KGetCardNo(byte[] RCARD);

        /// <summary>
        /// HexBuffer저장한 승인번호를 추출하는 함수
        /// </summary>
        /// <param name="RCASH">승인번호를 buffer에 저장된다.</param>
        [DllImport("KiccPos.dll", CharSet = CharSet.Ansi)]
        public static extern int KGetCashNo(byte[] RCASH);

        /// <summary>
        /// 이벤트 발생시에 커맨드값과 RData를 표시함.
        /// </summary>
        /// <param name="RData">이벤트 발생시점의 RawData</param>
        /// <param name="RHexData">이벤트 발생시점의 HexToAsciiData</param>
        [DllImport("KiccPos.dll", CharSet = CharSet.Ansi)]
        public static extern int KGetEvent(ref int CMD, ref int GCD, ref int JCD, ref int RCD, byte[] RData, byte[] RHexData);
    }
}
