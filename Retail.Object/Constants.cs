namespace Retail.Object
{
    public static class Constants
    {
        /// <summary>
        /// The programs of the suite whose settings files LoginSystem reads.
        /// </summary>
        public enum ServerName
        {
            BackOffice,
            POS,
        }
    }
}
