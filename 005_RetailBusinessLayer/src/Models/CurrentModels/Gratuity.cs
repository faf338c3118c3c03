/*
 * Holds data only: the submission carries three lists at different grains, namely per-employee tip
 * totals, per-check payment rows, and per-employee payment and tip records, with no link between
 * them but the shared employee name string.
 */
using System.Collections.Generic;

namespace Retail.BusinessLayer.Models.CurrentModels
{
    public class Gratuity
    {

        /// <summary>
        /// All three lists start out null because none is initialized.
        /// </summary>
        public class GratuityReportSubmission
        {
            public List<BasicGratuity> BasicGratuityList { get; set; }
            public List<EmployeeGratuityDetails> EmployeeGratuityDetailsList { get; set; }

            public List<EmployeeGratuityRecord> EmployeeGratuityRecordList { get; set; }
        }

        public class BasicGratuity
        {
            public string EmployeeName { get; set; }
            public decimal TipAmount { get; set; }
        }
        public class EmployeeGratuityDetails
        {
            public string CheckNumber { get; set; }
            public string EmployeeName { get; set; }
            public string TicketNumber { get; set; }
            public decimal PaymentAmount { get; set; }
            public decimal TipAmount { get; set; }
            /// <summary>
            /// Both timestamps are strings, so their format is whatever the producer writes; no
            /// type here enforces one.
            /// </summary>
            public string DateTime { get; set; }
            public string CreationDate { get; set; }
        }

        public class EmployeeGratuityRecord
        {
            public string EmployeeName { get; set; }
            
            public decimal PaymentAmount { get; set; }
            
            public decimal TipAmount { get; set; }
            
        }

    }
}
