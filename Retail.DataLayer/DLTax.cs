/*
 * Reads and saves sales tax codes with their detail rows, taxes with their tax sheets, and tax
 * locations with their aliases. Reads fill flat lists from procedure result sets, then the Merge
 * overloads hang child rows onto the parents whose codes match, through MergeList. Saves keep the
 * parent's RowState before ExecuteSave and use it to decide whether child rows are written. One
 * Save procedure serves both insert and update, and a separate Delete procedure removes.
 */
using System.Collections.Generic;
using Retail.DataAccess;
using Retail.Object;

namespace Retail.DataLayer
{
    public partial class DLTaxSalesH : DLBase<TaxSalesH>
    {
        public void Merge(List<TaxSalesH> taxSalesHList, List<TaxSalesD> taxSalesDList)
        {
            MergeList(taxSalesHList, taxSalesDList, (h, d) => h.TaxSalesH_CODE == d.TaxSalesH_CODE, h => h.TaxSalesDList);
        }

        /// <summary>
        /// The sales tax codes with their details, the details with their taxes and locations,
        /// from one procedure call (four tables: headers, details, locations, taxes).
        /// </summary>
        public void GetData(ref List<TaxSalesH> taxSalesHList, ref List<TaxLocation> taxLocationList, ref List<Tax> taxList)
        {
            CommandParameter cm = new CommandParameter("sp_PB_TaxSales_Get");
            // The tables are read by position, so the procedure's result sets must keep that
            // order; each DL class converts only its own table.
            System.Data.DataSet ds = GetDataSetProc(ref cm);
            DLTaxSalesD dlTaxSalesD = new DLTaxSalesD();
            taxSalesHList = FillData(ds.Tables[0]);
            List<TaxSalesD> taxSalesDList = dlTaxSalesD.FillData(ds.Tables[1]);
            taxLocationList = new DLTaxLocation().FillData(ds.Tables[2]);
            taxList = new DLTax().FillData(ds.Tables[3]);
            // Details get their taxes and locations, matched by Tax_Code and TaxLocation_CODE,
            // before the details are attached to the headers.
            dlTaxSalesD.Merge(taxSalesDList, taxList);
            dlTaxSalesD.Merge(taxSalesDList, taxLocationList);
            Merge(taxSalesHList, taxSalesDList);
        }

        /// <summary>Saves a sales tax code and, unless it is deleted, its detail rows.</summary>
        public void SaveData(TaxSalesH taxSalesH)
        {
            // The state is kept before ExecuteSave runs, and both the parameter lambda and the
            // detail step go by this kept value.
            E_RowState rowState = taxSalesH.RowState;
            ExecuteSave(taxSalesH, "sp_PB_TaxSalesH_Save", "sp_PB_TaxSalesH_Save", "sp_PB_TaxSalesH_Delete", cm =>
            {
                cm.AddParameter("@TaxSalesH_CODE", taxSalesH.TaxSalesH_CODE);
                // A delete sends only the code; inserts and updates, which share
                // sp_PB_TaxSalesH_Save, also send Name and TaxAdd.
                if (rowState != E_RowState.Deleted)
                {
                    cm.AddParameter("@Name", taxSalesH.Name);
                    cm.AddParameter("@TaxAdd", taxSalesH.TaxAdd);
                }
            });
            if (rowState == E_RowState.Deleted)
            {
                return;
            }
            foreach (TaxSalesD taxSalesD in taxSalesH.TaxSalesDList)
            {
                // Each detail goes through ExecuteSave as its own row, under the header's code
                // rather than any code the detail holds.
                ExecuteSave(taxSalesD, "sp_PB_TaxSalesD_Save", "sp_PB_TaxSalesD_Save", "sp_PB_TaxSalesD_Delete", cm =>
                {
                    cm.AddParameter("@TaxSalesH_CODE", taxSalesH.TaxSalesH_CODE);
                    cm.AddParameter("@Tax_Code", taxSalesD.Tax_Code);
                    cm.AddParameter("@TaxLocation_CODE", taxSalesD.TaxLocation_CODE);
                });
            }
        }
    }

    public class DLTaxSalesD : DLBase<TaxSalesD>
    {
        public void Merge(List<TaxSalesD> taxSalesDList, List<Tax> taxList)
        {
            MergeList(taxSalesDList, taxList, (d, t) => d.Tax_Code == t.Tax_Code, d => d.TaxList);
        }

        public void Merge(List<TaxSalesD> taxSalesDList, List<TaxLocation> taxLocationList)
        {
            MergeList(taxSalesDList, taxLocationList, (d, l) => d.TaxLocation_CODE == l.TaxLocation_CODE, d => d.TaxLocationList);
        }
    }

    public class DLTax : DLBase<Tax>
    {
        public void Merge(List<Tax> taxList, List<TaxSheet> taxSheetList)
        {
            MergeList(taxList, taxSheetList, (t, s) => t.Tax_Code == s.Tax_Code, t => t.TaxSheetList);
        }

        /// <summary>Every tax, with its brackets.</summary>
        public object GetData()
        {
            // The % pattern is passed through as the tax code, so it selects every tax.
            return GetData("%");
        }

        /// <summary>The taxes whose code matches the pattern, with their tax sheets.</summary>
        public object GetData(string taxCode)
        {
            CommandParameter cm = new CommandParameter("sp_PB_Tax_Get");
            cm.AddParameter("@Tax_Code", taxCode);
            System.Data.DataSet ds = GetDataSetProc(ref cm);
            List<Tax> taxList = FillData(ds.Tables[0]);
            Merge(taxList, new DLTaxSheet().FillData(ds.Tables[1]));
            return taxList;
        }

        /// <summary>Saves a tax and, unless it is deleted, replaces its tax sheet.</summary>
        public void SaveData(Tax tax)
        {
            E_RowState rowState = tax.RowState;
            ExecuteSave(tax, "sp_PB_Tax_Save", "sp_PB_Tax_Save", "sp_PB_Tax_Delete", cm =>
            {
                cm.AddParameter("@Tax_Code", tax.Tax_Code);
                if (rowState != E_RowState.Deleted)
                {
                    cm.AddParameter("@Name", tax.Name);
                    cm.AddParameter("@TaxType", tax.TaxType);
                    cm.AddParameter("@Rate", tax.Rate);
                }
            });
            // Only a tax in a state other than Deleted, None or Unchanged, such as Added or
            // Modified, gets its sheets written.
            if (rowState == E_RowState.Deleted || rowState == E_RowState.None || rowState == E_RowState.Unchanged)
            {
                return;
            }
            // Every sheet in the list is sent, whatever its own state, with one ExecProc call each
            // carrying the tax's code, the bracket and the sales tax.
            foreach (TaxSheet taxSheet in tax.TaxSheetList)
            {
                CommandParameter cm = new CommandParameter("sp_PB_TaxSheet_Save");
                cm.AddParameter("@Tax_Code", tax.Tax_Code);
                cm.AddParameter("@UpperBracket", taxSheet.UpperBracket);
                cm.AddParameter("@SalesTax", taxSheet.SalesTax);
                AccessLayer.ExecProc(ref cm);
            }
        }
    }

    public class DLTaxSheet : DLBase<TaxSheet>
    {
    }

    public class DLTaxLocation : DLBase<TaxLocation>
    {
        /// <summary>The tax locations with their other names.</summary>
        public object GetData()
        {
            List<TaxLocation> taxLocationList = GetList("sp_PB_TaxLocation_Get");
            // Aliases come from a second procedure call and are merged onto their locations by
            // TaxLocation_CODE.
            Merge(taxLocationList, FillList<TaxLocationAlias>(GetDataTableProc(NewCommand("sp_PB_TaxLocationAlias_Get"))));
            return taxLocationList;
        }

        /// <summary>Saves the tax location, then its other names, each by its RowState.</summary>
        public void SaveData(TaxLocation taxLocation)
        {
            SaveEntities(taxLocation, "TaxLocation");
            // Each alias takes the location's code after the location is saved, so the aliases
            // carry the code the location holds at that point.
            taxLocation.TaxLocationAliasList.ForEach(a => a.TaxLocation_CODE = taxLocation.TaxLocation_CODE);
            SaveEntities(taxLocation.TaxLocationAliasList, "TaxLocationAlias");
            // Aliases left in state None after the save are dropped from the list.
            taxLocation.TaxLocationAliasList.RemoveAll(p => p.RowState == E_RowState.None);
        }

        public void Merge(List<TaxLocation> taxLocationList, List<TaxLocationAlias> taxLocationAliasList)
        {
            MergeList(taxLocationList, taxLocationAliasList, (l, a) => l.TaxLocation_CODE == a.TaxLocation_CODE, l => l.TaxLocationAliasList);
        }
    }

    public class DLTaxLocationAlias : DLBase<TaxLocationAlias>
    {
    }
}
