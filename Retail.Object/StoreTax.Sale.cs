using System.Collections.Generic;
using Retail.Util;

namespace Retail.Object
{
    /// <summary>
    /// The taxes of a sale: a sales tax code (TaxSalesH) names the taxes (TaxSalesD) that apply,
    /// each at its rate in percent (Tax.Rate); the rates of a code add up.
    /// </summary>
    public partial class StoreTax
    {
        /// <summary>
        /// The net amount and tax of quantity at price under a sales tax code (and tax location,
        /// when given). taxAdd "1": the price is without tax, the tax comes on top; else the price
        /// holds the tax.
        /// </summary>
        public void GetTax(decimal quantity, decimal price, string taxSalesH_CODE, string taxLocation_CODE, ref decimal amount, ref decimal tax, string taxAdd)
        {
            decimal rate = GetRate(taxSalesH_CODE, taxLocation_CODE);
            decimal gross = quantity * price;
            if (taxAdd == "1")
            {
                amount = gross;
                tax = gross * rate / 100m;
            }
            else
            {
                amount = gross * 100m / (100m + rate);
                tax = gross - amount;
            }
        }

        /// <summary>
        /// The taxes of a bill: each item line that has a sales tax code and is not sold without
        /// tax gets a POSTAX row per tax of its code, on the line's (net) amount, and the sum as its
        /// Tax; other lines carry no tax.
        /// </summary>
        public void SetPOSHTax(POSH posh)
        {
            posh.POSTAXList.Clear();
            foreach (POSD posd in posh.POSDList)
            {
                if (posd.ItemKind != POSD.E_ItemKind.Item)
                {
                    continue;
                }
                decimal lineTax = 0m;
                if (!string.IsNullOrEmpty(posd.TaxSalesH_CODE) && posd.NoTAX != "1")
                {
                    decimal amount = ConvertUtil.Instance.ToDecimal(posd.Amount);
                    foreach (Tax t in GetTaxes(posd.TaxSalesH_CODE, string.Empty))
                    {
                        decimal tax = ConvertUtil.Instance.ToDecimal(ConvertUtil.Instance.RoundAmount(amount * ConvertUtil.Instance.ToDecimal(t.Rate) / 100m, LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1));
                        lineTax += tax;
                        posh.POSTAXList.Add(new POSTAX
                        {
                            Store_CODE = posh.Store_CODE,
                            POS_CODE = posh.POS_CODE,
                            HDATE = posh.HDATE,
                            BillType = posh.BillType,
                            HNO = posh.HNO,
                            SNO = posd.SNO,
                            Tax_Code = t.Tax_Code,
                            Rate = t.Rate,
                            Tax = ConvertUtil.Instance.ToString(tax),
                            RowState = E_RowState.Added,
                        });
                    }
                }
                posd.Tax = ConvertUtil.Instance.ToString(lineTax);
            }
        }

        private decimal GetRate(string taxSalesH_CODE, string taxLocation_CODE)
        {
            decimal rate = 0m;
            foreach (Tax t in GetTaxes(taxSalesH_CODE, taxLocation_CODE))
            {
                rate += ConvertUtil.Instance.ToDecimal(t.Rate);
            }
            return rate;
        }

        /// <summary>The taxes a sales tax code names (at the location, when one is given).</summary>
        private List<Tax> GetTaxes(string taxSalesH_CODE, string taxLocation_CODE)
        {
            List<Tax> list = new List<Tax>();
            TaxSalesH taxSalesH = TaxSalesHList.Find(h => h.TaxSalesH_CODE == taxSalesH_CODE);
            if (taxSalesH == null)
            {
                return list;
            }
            foreach (TaxSalesD d in taxSalesH.TaxSalesDList)
            {
                if (d.HIDE == "1" || (!string.IsNullOrEmpty(taxLocation_CODE) && !string.IsNullOrEmpty(d.TaxLocation_CODE) && d.TaxLocation_CODE != taxLocation_CODE))
                {
                    continue;
                }
                Tax tax = TaxList.Find(t => t.Tax_Code == d.Tax_Code);
                if (tax != null)
                {
                    list.Add(tax);
                }
            }
            return list;
        }
    }

    /// <summary>The employees picked on the till for the bill being made (sales people).</summary>
    public partial class LoginEmployee
    {
        /// <summary>The names of the employees picked for the bill; empty when none.</summary>
        public string EmployeeSelectName { get; set; } = string.Empty;

        public void ClearSelectedEmployee()
        {
            EmployeeSelectName = string.Empty;
        }
    }
}
