/*
 * Holds one item record with code, price, weight, tare, package and label fields, laid out
 * sequentially with Pack=1 for marshalling.
 */
#pragma warning disable 1591

namespace uDefine
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Pack=1 removes alignment padding, so, for example, the short Reserved1 starts at the byte
    /// right after the byte Reserved.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct PLU
    {
        public string Name;
        public int LFCode;
        public string Code;
        public int BarCode;
        public int UnitPrice;
        public int WeightUnit;
        public int Deptment;
        public double Tare;
        public int ShlefTime;
        public int PackageType;
        public double PackageWeight;
        public int Tolerance;
        public int Message1;
        public byte Reserved;
        public short Reserved1;
        public byte Message2;
        public byte Reserved2;
        public byte MultiLabel;
        public byte Rebate;
        public int Account;
    }
}

#pragma warning restore 1591
