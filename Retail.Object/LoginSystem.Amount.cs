namespace Retail.Object
{
    public partial class LoginSystem
    {
        /// <summary>Decimal places amounts are rounded and shown to.</summary>
        public int AmountPointCount { get; set; } = 2;

        /// <summary>How amounts are rounded (ConvertUtil.RoundAmount): 0 half away from zero, 1 up, 2 down.</summary>
        public int RountType1 { get; set; }
    }
}
