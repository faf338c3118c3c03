/*
 * Defines a record marshaled field by field in declared order with no padding (Pack = 1), so its
 * unmanaged byte layout stays fixed.
 */
using System;
using System.Runtime.InteropServices;

namespace uDefine
{
    /// <summary>
    /// 这是秤上的数据,是固定了大小的
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct ScaleAccount
    {
        public Int32 UserID;
        /// <summary>
        /// Marshaled inline as a 37-byte ANSI buffer that includes the terminating null, so at most
        /// 36 characters fit.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 37)]
        public String Name;
        public int LFCode;
        public double UnitPrice;
        public Int32 WeightUnit;
        public double TotalPrice;
        public double Weight;
        public DateTime SaleTime;
        public Int32 Rebate;
        public DateTime OnlineTime;
        public int Quantity;
     } 
}
