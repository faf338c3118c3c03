/*
 * Builds a POS report by running sp_PB_POSReceiptReport_GetAll for the logged-in store and POS and
 * reading its result tables one after another. Load_ReceiptReportData drives the sequence: each
 * Load_ step reads the table at m_TableIndex and then calls GotoNextTable, so the call order must
 * match the table order. That order is validation, header, cash flow, sales summary, drawer-open
 * count, three payment tables, department sales, hourly sales and the sales total, eleven tables
 * in all. The final totals reuse the header's opening and closing totals and the signed cash-flow
 * amounts, and everything accumulates in the public ReceiptReport.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Retail.Util;
using Retail.Object;
using Retail.DataAccess;
using Retail.DataLayer;
namespace Retail.BusinessLayer
{
    public class BLReceiptReport
    {
        /// <summary>
        /// Result set of the last Load_ReceiptReportData call; its tables are read by position,
        /// never by name.
        /// </summary>
        private DataSet m_DataSet { get; set; }
        private DataTable m_DataTable { get; set; }
        /// <summary>
        /// Cursor into m_DataSet.Tables: -1 until a load starts, set to 0 by Load_ReceiptReportData
        /// and advanced only by GotoNextTable.
        /// </summary>
        private int m_TableIndex = -1;

        public BLReceiptReport()
        {
            try
            {
                // Each instance starts with its own report object, which Load_ReceiptReportData
                // clears and refills on every call.
                this.ReceiptReport = new ReceiptReport();
            }
            catch
            {
                throw;
            }
        }
        public ReceiptReport ReceiptReport { get; set; }
        /// <summary>
        /// Returns false when the first table has an empty HDATE, leaving the report cleared;
        /// returns true after every section is filled. The date strings and processtype go to the
        /// procedure unchanged, and exceptions from the query or any section reach the caller
        /// through the rethrowing catch blocks.
        /// </summary>
        public bool Load_ReceiptReportData(string beginhdate, string endhdate, string processtype)
        {
            try
            {
                // Runs before the query because the Load_ steps below only add to the report's
                // lists and never remove earlier entries.
                this.ReceiptReport.Clear();
                CommandParameter cmdprogetposreceiptreportall = new CommandParameter("sp_PB_POSReceiptReport_GetAll");
                cmdprogetposreceiptreportall.AddParameter("@Store_CODE", LoginPOS.Instance.StoreCode);
                cmdprogetposreceiptreportall.AddParameter("@POS_CODE", LoginPOS.Instance.POSCode);
                cmdprogetposreceiptreportall.AddParameter("@BHDATE", beginhdate);
                cmdprogetposreceiptreportall.AddParameter("@EHDATE", endhdate);
                cmdprogetposreceiptreportall.AddParameter("@ProcessType", processtype);
                // Runs on the POS access layer, whereas the parameterless BLReceiptPrintSetting
                // constructor uses the backoffice one.
                this.m_DataSet = VarDataLayer.AccessPOS.GetProc(ref cmdprogetposreceiptreportall);
                // Restarts the cursor at the first table of this result set.
                this.m_TableIndex = 0;
                if (!this.Load_ReportValidate())
                {
                    return false;
                }
                // These calls follow the procedure's table order; reordering them would make each
                // step read another section's table.
                this.Load_ReportHeader();
                this.Load_ReportCashFlow();
                this.Load_ReportSales();
                this.Load_ReportCashDrawOpenCount();
                this.Load_ReportPayments();
                this.Load_ReportDepartmentSales();
                this.Load_ReportHourlySales();
                this.Load_ReceiptReport();
            }
            catch
            {
                throw;
            }
            return true;
        }

        /// <summary>
        /// Precondition: table 0 has at least one row, because Rows[0] is read directly. Only an
        /// HDATE that converts to an empty string fails validation, and the cursor advances only on
        /// success.
        /// </summary>
        private bool Load_ReportValidate()
        {
            try
            {
                DataRow datarow = this.m_DataSet.Tables[this.m_TableIndex].Rows[0];
                if (ConvertUtil.Instance.ToString(datarow["HDATE"]).Equals(""))
                {
                    return false;
                }
                this.GotoNextTable();
            }
            catch
            {
                throw;
            }
            return true;
        }
        /// <summary>
        /// Adds one ReportHeader per row of the header table. The opening and closing totals sum
        /// the already rounded SaleReadyAmount and CasherCashTotal values and round the sum again.
        /// For example, rows with 100 and 50.5 give an opening total of 150.5 before the final
        /// rounding.
        /// </summary>
        private void Load_ReportHeader()
        {
            try
            {
                decimal totalopenings = 0;
                decimal totalclosings = 0;
                foreach (DataRow datarow in this.m_DataSet.Tables[this.m_TableIndex].Rows)
                {
                    ReportHeader reportheader = new ReportHeader()
                    {
                        POSName = ConvertUtil.Instance.ToString(datarow["POSName"]),
                        StartDate = DateUtil.Instance.ToDateTime(datarow["StartTime"]).ToShortDateString(),
                        StartTime = DateUtil.Instance.ToDateTime(datarow["StartTime"]).ToLongTimeString(),
                        Batch = ConvertUtil.Instance.ToString(datarow["BatchNumber"], "1"),
                        BatchStatus = ConvertUtil.Instance.ToString(datarow["BatchStatus"]),
                        ProcessType = ConvertUtil.Instance.ToString(datarow["ProcessType"]),
                        SaleReadyAmount = ConvertUtil.Instance.RoundAmount(datarow["SaleReadyAmount"], LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1),
                        CashierCashTotal = ConvertUtil.Instance.RoundAmount(datarow["CasherCashTotal"], LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1),
                    };
                    // An empty EndTime is not parsed; both end date and end time show "n/a".
                    if (datarow["EndTime"].ToString().Length.Equals(0))
                    {
                        reportheader.EndDate = "n/a";
                        reportheader.EndTime = "n/a";
                    }
                    else
                    {
                        reportheader.EndDate = DateUtil.Instance.ToDateTime(datarow["EndTime"]).ToShortDateString();
                        reportheader.EndTime = DateUtil.Instance.ToDateTime(datarow["EndTime"]).ToLongTimeString();
                    }
                    totalopenings += ConvertUtil.Instance.ToDecimal(reportheader.SaleReadyAmount);
                    totalclosings += ConvertUtil.Instance.ToDecimal(reportheader.CashierCashTotal);
                    this.ReceiptReport.ReportHeaderList.Add(reportheader);
                }
                this.ReceiptReport.OpeningTotal = ConvertUtil.Instance.RoundAmount(totalopenings, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                this.ReceiptReport.ClosingTotal = ConvertUtil.Instance.RoundAmount(totalclosings, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                this.GotoNextTable();
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Credit rows (DCSection exactly "C", compared case-sensitively) are negated, so a C row
        /// of 50 is stored as -50. Load_ReceiptReport later sums these signed amounts into
        /// CashFlowTotal.
        /// </summary>
        private void Load_ReportCashFlow()
        {
            try
            {
                foreach (DataRow datarow in this.m_DataSet.Tables[this.m_TableIndex].Rows)
                {
                    ReportCashFlow report = new ReportCashFlow()
                    {
                        ACCOUNT_CODE = ConvertUtil.Instance.ToString(datarow["ACCOUNT_CODE"]),
                        AccountName = LoginLanguage.Instance.GetValue(ConvertUtil.Instance.ToString(datarow["AccountName"])),
                        DCSection = ConvertUtil.Instance.ToString(datarow["DCSection"]),
                        Count = ConvertUtil.Instance.ToString(datarow["TransactionCount"])
                    };
                    decimal amount = ConvertUtil.Instance.ToDecimal(datarow["Amount"]);
                    if (string.Compare(report.DCSection, "C", false) == 0)
                    {
                        amount *= decimal.MinusOne;
                    }
                    report.Amount = ConvertUtil.Instance.RoundAmount(amount, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                    this.ReceiptReport.ReportCashFlowList.Add(report);
                }
                this.GotoNextTable();
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Reads only the first row of the sales summary table, so that table needs at least one
        /// row. Every money column is rounded with the system's decimal count and rounding type,
        /// while CustomerCount stays as text.
        /// </summary>
        private void Load_ReportSales()
        {
            try
            {
                DataRow datarow = this.m_DataSet.Tables[this.m_TableIndex].Rows[0];
                this.ReceiptReport.ReportSales.TenderAmount = ConvertUtil.Instance.RoundAmount(datarow["TenderAmount"], LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                this.ReceiptReport.ReportSales.ItemAmount = ConvertUtil.Instance.RoundAmount(datarow["ItemAmount"], LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                this.ReceiptReport.ReportSales.ReturnItemAmount = ConvertUtil.Instance.RoundAmount(datarow["ReturnItemAmount"], LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                this.ReceiptReport.ReportSales.ChangeAmount = ConvertUtil.Instance.RoundAmount(datarow["ChangeAmount"], LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                this.ReceiptReport.ReportSales.DiscountAmount = ConvertUtil.Instance.RoundAmount(datarow["DiscountAmount"], LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                this.ReceiptReport.ReportSales.CustomerCount = ConvertUtil.Instance.ToString(datarow["CustomerCount"]);
                this.ReceiptReport.ReportSales.Tax = ConvertUtil.Instance.RoundAmount(datarow["Tax"], LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                this.ReceiptReport.ReportSales.ShipAmount = ConvertUtil.Instance.RoundAmount(datarow["ShipAmount"], LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                this.ReceiptReport.ReportSales.DEPOSIT = ConvertUtil.Instance.RoundAmount(datarow["DEPOSIT"], LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                this.ReceiptReport.ReportSales.CreditAmount = ConvertUtil.Instance.RoundAmount(datarow["CreditAmount"], LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                this.ReceiptReport.ReportSales.ItemCost = ConvertUtil.Instance.RoundAmount(datarow["ItemCost"], LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                this.ReceiptReport.ReportSales.CommissionAmount = ConvertUtil.Instance.RoundAmount(datarow["CommissionAmount"], LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                this.ReceiptReport.ReportSales.VoucherAmount = ConvertUtil.Instance.RoundAmount(datarow["VoucherAmount"], LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                this.ReceiptReport.ReportSales.ReturnVoucherAmount = ConvertUtil.Instance.RoundAmount(datarow["ReturnVoucherAmount"], LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                this.GotoNextTable();
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Takes one value from the first row of its own table, so that table must hold a row even
        /// when the count is zero.
        /// </summary>
        private void Load_ReportCashDrawOpenCount()
        {
            try
            {
                DataRow datarow = this.m_DataSet.Tables[this.m_TableIndex].Rows[0];
                this.ReceiptReport.CashDrawOpenCount = ConvertUtil.Instance.ToString(datarow["CashDrawOpenCount"]);
                this.GotoNextTable();
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Consumes three consecutive tables whose rows line up by position. Pass 0 records each
        /// row's name and amount in templist1. Pass 1 adds its amount to the entry at the same
        /// position and copies its count into templist2 marked "Count". Pass 2 subtracts its amount
        /// and marks the result Over, Short or Even. Example: 100, then 20, then 115 gives 5 and
        /// "Over".
        /// </summary>
        private void Load_ReportPayments()
        {
            try
            {
                List<ReportPayments> templist1 = new List<ReportPayments>();
                List<ReportPayments> templist2 = new List<ReportPayments>();
                // Passes 1 and 2 index templist1 by row position, so their tables need the same
                // payment order and no more rows than the first table.
                for (int i = 0; i < 3; i++)
                {
                    int listindex = 0;
                    foreach (DataRow datarow in this.m_DataSet.Tables[this.m_TableIndex].Rows)
                    {
                        ReportPayments reportpayments = new ReportPayments()
                        {
                            PaymentType = ConvertUtil.Instance.ToString(datarow["BAS_CODE"]),
                            Name = LoginLanguage.Instance.GetValue(ConvertUtil.Instance.ToString(datarow["Name"])),
                            SaleAmount = ConvertUtil.Instance.RoundAmount(datarow["SaleAmount"], LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1),
                            SaleCount = ConvertUtil.Instance.ToString(datarow["SaleCount"], "0"),
                            Status = ConvertUtil.Instance.ToString(datarow["Status"])
                        };
                        switch (i)
                        {
                            case 0:
                                templist1.Add(new ReportPayments()
                                {
                                    Name = reportpayments.Name,
                                    SaleAmount = reportpayments.SaleAmount
                                });
                                break;
                            case 1:
                                decimal temptotal1 = ConvertUtil.Instance.ToDecimal(templist1[listindex].SaleAmount) + ConvertUtil.Instance.ToDecimal(reportpayments.SaleAmount);
                                templist1[listindex++].SaleAmount = ConvertUtil.Instance.RoundAmount(temptotal1, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                                templist2.Add(new ReportPayments()
                                {
                                    Name = reportpayments.Name,
                                    SaleAmount = reportpayments.SaleCount,
                                    Status = "Count"
                                });
                                break;
                            case 2:
                                decimal temptotal2 = ConvertUtil.Instance.ToDecimal(templist1[listindex].SaleAmount) - ConvertUtil.Instance.ToDecimal(reportpayments.SaleAmount);
                                templist1[listindex].SaleAmount = ConvertUtil.Instance.RoundAmount(temptotal2, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                                if (temptotal2 > 0)
                                {
                                    templist1[listindex].Status = "Over";
                                }
                                else if (temptotal2 < 0)
                                {
                                    templist1[listindex].Status = "Short";
                                }
                                else
                                {
                                    templist1[listindex].Status = "Even";
                                }
                                listindex++;
                                break;
                        }
                        // Every raw row from all three tables is listed too, with each table
                        // followed by a blank entry from GetNewObject.
                        this.ReceiptReport.ReportPaymentsList.Add(reportpayments);
                    }
                    this.ReceiptReport.ReportPaymentsList.Add(ReportPayments.GetNewObject());
                    this.GotoNextTable();
                }
                // After the raw rows come the combined per-payment results, then a blank
                // separator, then the counts taken from the second table.
                templist1.ForEach(P =>
                {
                    this.ReceiptReport.ReportPaymentsList.Add(P);
                });
                this.ReceiptReport.ReportPaymentsList.Add(ReportPayments.GetNewObject());
                templist2.ForEach(P =>
                {
                    this.ReceiptReport.ReportPaymentsList.Add(P);
                });
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Adds one entry per row in table order; SaleWeight gets a percent sign, so 12.5 becomes
        /// "12.5%", with "0" passed as the fallback.
        /// </summary>
        private void Load_ReportDepartmentSales()
        {
            try
            {
                foreach (DataRow datarow in this.m_DataSet.Tables[this.m_TableIndex].Rows)
                {
                    this.ReceiptReport.ReportDepartmentSalesList.Add(new ReportDepartmentSales()
                    {
                        SaleAmount = ConvertUtil.Instance.RoundAmount(datarow["SaleAmount"], LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1),
                        SaleCount = ConvertUtil.Instance.ToString(datarow["SaleCount"]),
                        LargeCategorizedItem = ConvertUtil.Instance.ToString(datarow["CategoryItemName"]),
                        SaleWeight = string.Format("{0}%", ConvertUtil.Instance.ToString(datarow["SaleWeight"], "0"))
                    });
                }
                this.GotoNextTable();
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Always yields 24 rows for hours 1 to 24, formatted as "H:00:00". Query rows are taken in
        /// order and matched against the current hour by string comparison. They must therefore be
        /// ascending, with Hour values from "1" to "24", because a row that does not match stays
        /// pending and holds back the rows after it. Example: rows for hours 9 and 13 fill
        /// "9:00:00" and "13:00:00" from data; the other 22 hours get a zero amount, count "0" and
        /// "0%".
        /// </summary>
        private void Load_ReportHourlySales()
        {
            try
            {
                List<ReportHourlySales> templist = new List<ReportHourlySales>();
                foreach (DataRow datarow in this.m_DataSet.Tables[this.m_TableIndex].Rows)
                {
                    templist.Add(new ReportHourlySales()
                    {
                        SaleAmount = ConvertUtil.Instance.RoundAmount(datarow["SaleAmount"], LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1),
                        SaleCount = ConvertUtil.Instance.ToString(datarow["SaleCount"]),
                        Hour = ConvertUtil.Instance.ToString(datarow["Hour"]),
                        SaleWeight = string.Format("{0}%", ConvertUtil.Instance.ToString(datarow["SaleWeight"], "0"))
                    });
                }
                int index = 0;
                for (int i = 1; i <= 24; i++)
                {
                    // templist.Count > index stops at the end of the query rows, so once all are
                    // used every remaining hour gets a zero row.
                    if (templist.Count > index && templist[index].Hour.Equals(i.ToString()))
                    {
                        templist[index].Hour = string.Format("{0}:00:00", templist[index].Hour);
                        this.ReceiptReport.ReportHourlySalesList.Add(templist[index++]);
                    }
                    else
                    {
                        this.ReceiptReport.ReportHourlySalesList.Add(new ReportHourlySales()
                        {
                            SaleAmount = ConvertUtil.Instance.RoundAmount("0", LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1),
                            SaleCount = "0",
                            Hour = string.Format("{0}:00:00", i),
                            SaleWeight = "0%"
                        });
                    }
                }

                this.GotoNextTable();
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Computes the final totals. SalesTotal is the table's SalesTotal plus the header
        /// OpeningTotal. CashFlowTotal is the sum of the signed cash-flow amounts plus
        /// ClosingTotal, and DiffAmount is CashFlowTotal minus SalesTotal. Example: opening 200 and
        /// sales 1000 give 1200; cash flows +30 and -50 with closing 1180 give 1160; the difference
        /// is -40. It therefore has to run after Load_ReportHeader and Load_ReportCashFlow.
        /// </summary>
        private void Load_ReceiptReport()
        {
            try
            {
                // The report date and time come from the local clock at load time, not from the
                // data.
                this.ReceiptReport.ReportDate = System.DateTime.Now.ToShortDateString();
                this.ReceiptReport.ReportTime = System.DateTime.Now.ToLongTimeString();
                DataRow datarow = this.m_DataSet.Tables[this.m_TableIndex].Rows[0];
                decimal salesTotal = ConvertUtil.Instance.ToDecimal(datarow["SalesTotal"]) + ConvertUtil.Instance.ToDecimal(this.ReceiptReport.OpeningTotal);
                this.ReceiptReport.SalesTotal = ConvertUtil.Instance.RoundAmount(salesTotal, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                this.GotoNextTable();
                decimal cashFlowTotal = 0;
                this.ReceiptReport.ReportCashFlowList.ForEach(P =>
                {
                    cashFlowTotal += ConvertUtil.Instance.ToDecimal(P.Amount);
                });
                cashFlowTotal += ConvertUtil.Instance.ToDecimal(this.ReceiptReport.ClosingTotal);
                this.ReceiptReport.CashFlowTotal = ConvertUtil.Instance.RoundAmount(cashFlowTotal, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
                decimal diffAmount = ConvertUtil.Instance.ToDecimal(this.ReceiptReport.CashFlowTotal) - ConvertUtil.Instance.ToDecimal(this.ReceiptReport.SalesTotal);
                this.ReceiptReport.DiffAmount = ConvertUtil.Instance.RoundAmount(diffAmount, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Moves the cursor forward. Past the last table it still increments but leaves m_DataTable
        /// unchanged, and a later Tables[m_TableIndex] read in a Load_ step would throw.
        /// </summary>
        private void GotoNextTable()
        {
            try
            {
                this.m_TableIndex++;
                if (this.m_DataSet.Tables.Count <= this.m_TableIndex)
                {
                    return;
                }
                else
                {
                    this.m_DataTable = this.m_DataSet.Tables[this.m_TableIndex];
                }
            }
            catch
            {
                throw;
            }
        }

    }
}
