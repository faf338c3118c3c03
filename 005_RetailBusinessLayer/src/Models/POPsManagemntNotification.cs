/*
 * Enumerates notification kinds with fixed integer values. Each member is tagged with a
 * MethodAttribute Name string, which can only be reached through reflection on the enum field.
 */
using System;

namespace Retail.BusinessLayer.Models
{
    public class POPsManagemntNotification
    {
        /// <summary>
        /// Because the values 0 to 5 are explicit, reordering the member declarations keeps each
        /// member's number.
        /// </summary>
        public enum POPsManagemntNotificationType
        {
            [Method(Name = "sw_sales")]
            Tender = 0,
            [Method(Name = "sw_cashierin")]
            CashierIn = 1,
            [Method(Name = "sw_cashierout")]
            CashierOut = 2,
            [Method(Name = "sw_cancelledorder")]
            CancelledOrder = 3,
            [Method(Name = "sw_unautorized")]
            UnAuthorized = 4,
            [Method(Name = "sw_systemdatechanged")]
            PCTimeChanged = 5,
        }

        public class MethodAttribute : Attribute
        {
            public string Name { get; set; }
        }
    }
}
