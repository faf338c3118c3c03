/*
 * COM interop declarations for talking to an external charge component. The enums and the two
 * structs give the codes and error records that cross the COM boundary, using sequential layout
 * and BSTR strings. _AuthReport and _Batch are imported dual interfaces whose methods are called
 * on a COM object obtained elsewhere.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace PSCharge{

/// <summary>
/// Members take implicit values counting up from 0, so NORUN is 0 and RUNOK is 3; inserting or
/// reordering members changes the numbers the COM side sees.
/// </summary>
[Guid("2A9B1675-9152-4F5D-815A-A6CB0F02449B")]
public enum SysStat
{
	NORUN,
	Batchinp,
	BAKUP,
	RUNOK
}

[Guid("742603B8-C81E-4B45-9E33-0EBC6A2AB078")]
public enum Status
{
	PROC,
	BTOUT,
	RTOUT,
	RECL
}

[Guid("68E4F425-BE88-44CA-811C-B4729CD9335D")]
public enum RespErrType
{
	RESP_ERR_CLR,
	RESP_ERR_FILE_NOTFOUND,
	RESP_ERR_FILE_INVALID,
	RESP_ERR_FILE_OPENFAIL,
	RESP_ERR_FILE_WRITEFAIL,
	RESP_ERR_XML_LOAD_INCPLT,
	RESP_ERR_INVALID_USER,
	RESP_ERR_INVALID_ACTION,
	RESP_ERR_INVALID_RESPTYPE,
	RESP_ERR_GENERAL_ERROR
}

/// <summary>
/// Sequential layout with Pack=4 fixes the field order and alignment the unmanaged side expects, so
/// fields must not be reordered or retyped.
/// </summary>
[StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=4), Guid("3411A765-5F1F-4759-8E1B-E0242C4B995D")]
public struct RespError
{
    public RespErrType Type;
    /// <summary>
    /// Each string crosses as a BSTR, so a null managed string becomes a null BSTR pointer.
    /// </summary>
    [MarshalAs(UnmanagedType.BStr)]
	public string Reason;
    [MarshalAs(UnmanagedType.BStr)]
	public string Line;
    [MarshalAs(UnmanagedType.BStr)]
	public string Source;
}

[Guid("C977F007-D4A9-4857-855D-4FA09320B795")]
public enum RespFileType
{
	TTYPE_CLR,
	TTYPE_OUT,
	TTYPE_OUX
}

[Guid("5ED393B1-5C1D-40A9-BF54-18068486E488")]
public enum ServicesType
{
	MICR,
	COD,
	DL,
	DI,
	SPS,
	ECA
}

[Guid("55680D3D-813F-41E0-B450-0E4A84E9DD9F")]
public enum TRespType
{
	TRESP_CLR,
	TRESP_INP,
	/// <summary>
	/// The explicit 3 leaves value 2 without a member; TRESP_CLR is 0 and TRESP_INP is 1.
	/// </summary>
	TRESP_XML = 3
}

/// <summary>
/// Ordinals 0 to 8 match RespErrType member for member; RespErrType also has RESP_ERR_GENERAL_ERROR
/// at 9, which this enum has no counterpart for.
/// </summary>
[Guid("B5A66D96-E3D5-4BD9-9F63-268B8BE1B4EB")]
public enum TranErrType
{
	TRAN_ERR_CLR,
	TRAN_ERR_FILE_NOTFOUND,
	TRAN_ERR_FILE_INVALID,
	TRAN_ERR_FILE_OPENFAIL,
	TRAN_ERR_FILE_WRITEFAIL,
	TRAN_ERR_XML_LOAD_INCPLT,
	TRAN_ERR_INVALID_USER,
	TRAN_ERR_INVALID_ACTION,
	TRAN_ERR_INVALID_RESPTYPE
}

[StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=4), Guid("C7E55031-251B-4C37-9D6C-AA46810CAB95")]
public struct TranError
{
    public TranErrType Type;
    [MarshalAs(UnmanagedType.BStr)]
	public string Reason;
    [MarshalAs(UnmanagedType.BStr)]
	public string Line;
    [MarshalAs(UnmanagedType.BStr)]
	public string Source;
}

[Guid("7391FB84-DCA6-4C66-8810-156123ED5496")]
public enum TxnMethodType
{
	TM_FILE,
	TM_COM,
	TM_GUI,
	TM_DLL_IP
}

/// <summary>
/// A ComImport interface with no InterfaceType attribute is treated as dual, so early-bound calls
/// go through vtable slots in declaration order, while the DispIds are used only for late-bound
/// IDispatch calls; keep the order and ids matching the server.
/// </summary>
[ComImport, Guid("BEFE6E16-E397-40C5-9214-FC111FCE4C82"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
public interface _AuthReport
{
    [DispId(1610809347)]
    int GetIndex();
    [DispId(1610809348)]
    short GetReportCount();
    [DispId(1610809349)]
    short GetReportRecord([In, Out] ref short Record);
    [DispId(1610809350)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetReportCard();
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(1610809351)]
    string GetReportItem();
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(1610809352)]
    string GetReportIssuer();
    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    [DispId(1610809353)]
    string GetReportExpDate();
    [DispId(1610809354)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetReportTransType();
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(1610809355)]
    string GetReportAmount();
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(1610809356)]
    string GetReportTransNumber();
    [DispId(1610809357)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetReportAppCode();
}

[ComImport, Guid("E9B5849D-F7E8-48A0-AB32-9CFD8563B17E"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
public interface _Batch
{
    [DispId(1610809382)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object DeleteUserFiles();
    [DispId(1610809384)]
    bool PccSysExists();
    [DispId(1610809389)]
    void Clear();
    [DispId(1610809392)]
    void Refresh();
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(1610809393)]
    string GetResult();
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(1610809394)]
    string GetXMLResponse();
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(1610809395)]
    string GetErrorDesc();
    [DispId(1610809396)]
    int GetErrorCode();
    [DispId(1610809397)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object Send([In, Out, Optional, DefaultParameterValue(PSCharge.FileType.TTYPE_INP)] ref PSCharge.FileType FileType);
    [DispId(1610809398)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetItemCount();
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(1610809399)]
    string GetBatches();
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(1610809400)]
    string GetBalance();
    [DispId(1610809401)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetStatus();
    /// <summary>
    /// A bool on a COM interface is marshaled by default as VARIANT_BOOL.
    /// </summary>
    [DispId(1610809402)]
    bool GetProcessed();
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(1610809403)]
    string GetBatchNumber();
    /// <summary>
    /// Record is optional and by reference, so the callee may read it and write a value back.
    /// </summary>
    [DispId(1610809404)]
    bool GetAccepted([In, Out, Optional] ref short Record);
    [DispId(1610809405)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetSettleNumber();
    [return: MarshalAs(UnmanagedType.Struct)]
    [DispId(1610809406)]
    object GetSettleAmount();
    [DispId(1610809407)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object GetSystemInfo([In, Out] ref short Index);
    [DispId(1610809408)]
    short GetNumberIndexs();
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(1610809410)]
    string GetMerchantInfo();
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(1610809411)]
    string GetRespCode();
    [return: MarshalAs(UnmanagedType.BStr)]
    [DispId(1610809413)]
    string GetFileExt();
}

}
