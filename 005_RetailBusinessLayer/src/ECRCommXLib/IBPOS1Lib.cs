#pragma warning disable 1591

namespace ECRCommXLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeIdentifier, Guid("D7286B6D-C803-46B8-8A34-655BC2ED9C81")]
    [ComImport]
    public interface IBPOS1Lib
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void CommOpen(byte bPort, int lBaudRate);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void CommClose();
       
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void Purchase(uint ulAmount, uint ulAddAmount, byte bMerchIdx);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        void Confirm();
        
        /// <summary>
        /// Polled by BLIngenico: 2 keeps it waiting and 1 sends it to LastErrorCode.
        /// </summary>
        [DispId(12)]
        byte LastResult { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }
        [DispId(13)]
        byte LastErrorCode { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] get; }
       
        [DispId(17)]
        uint ResponseCode { [MethodImpl(MethodImplOptions.InternalCall), DispId(17)] get; }
        /// <summary>
        /// Marshalled from a BSTR; callers trim it and remove NUL characters.
        /// </summary>
        [DispId(18)]
        string PAN { [DispId(18), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }        
     
        [DispId(22)]
        string AuthCode { [DispId(22), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
     
        [DispId(45), MethodImpl(MethodImplOptions.InternalCall)]        
        void ReqCurrReceipt();
    }
}

#pragma warning restore 1591
