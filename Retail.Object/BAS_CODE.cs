namespace Retail.Object
{
    /// <summary>Codes of the base codes (PB_BASD.BAS_CODE) the programs read by name.</summary>
    public static class BAS_CODE
    {
        /// <summary>This installation's customer code (Field20).</summary>
        public const string Customer = "A0197";
        /// <summary>The mail server the programs send through: Field1 host, Field2 port, Field3 user,
        /// Field4 password, Field5 sender address, Field6 SSL ('1').</summary>
        public const string SMTP = "A0199";
    }
}
