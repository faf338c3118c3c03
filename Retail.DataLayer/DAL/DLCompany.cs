/*
 * Reads and writes the single company record and its owner. GetData builds a Company from the
 * first row of sp_PB_Company_Get's first table and attaches the first row of its second table as
 * the owner Customer. SaveData writes both back through one call to sp_PB_Company_Save.
 */
using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;
using Retail.Object;

namespace Retail.DataLayer.DAL
{
    /// <summary>The company row (PB_Company) and its owner (PB_Customer).</summary>
    public class DLCompany : DLBase<Company>
    {
        /// <summary>The company with its owner; a new Company when the table is empty.</summary>
        public object GetData()
        {
            CommandParameter cm = new CommandParameter("sp_PB_Company_Get");
            DataSet ds = GetDataSetProc(ref cm);
            List<Company> list = FillData(ds.Tables[0]);
            // Only the first row is used; with no rows the caller still gets an empty Company to
            // fill in and save.
            Company company = list.Count > 0 ? list[0] : new Company();
            // The owner table is optional; when it is missing or empty, Customer keeps whatever
            // the new or filled Company already held.
            if (ds.Tables.Count > 1)
            {
                List<Customer> owners = FillList<Customer>(ds.Tables[1]);
                if (owners.Count > 0)
                {
                    company.Customer = owners[0];
                }
            }
            return company;
        }

        public void SaveData(Company company)
        {
            // ExecuteSave runs nothing for None or Unchanged, so those states are raised to
            // Modified; a company just read and left Unchanged is therefore still written.
            if (company.RowState == E_RowState.None || company.RowState == E_RowState.Unchanged)
            {
                company.RowState = E_RowState.Modified;
            }
            // All three states map to the one save procedure with the same parameters, so every
            // call runs it; afterwards the company is Unchanged, or None if it was Deleted.
            ExecuteSave(company, "sp_PB_Company_Save", "sp_PB_Company_Save", "sp_PB_Company_Save", cm =>
            {
                cm.AddParameter("@BusinessName", company.BusinessName);
                cm.AddParameter("@BusinessPhone", company.BusinessPhone);
                cm.AddParameter("@Street", company.Street);
                cm.AddParameter("@City", company.City);
                cm.AddParameter("@State", company.State);
                cm.AddParameter("@ZipCode", company.ZipCode);
                cm.AddParameter("@Country", company.Country);
                cm.AddParameter("@ContactPhone", company.ContactPhone);
                cm.AddParameter("@ContactEmail", company.ContactEmail);
                cm.AddParameter("@AgentReseller", company.AgentReseller);
                cm.AddParameter("@AgentName", company.AgentName);
                cm.AddParameter("@AgentPhone", company.AgentPhone);
                cm.AddParameter("@AgentEmail", company.AgentEmail);
                // The owner columns are read from company.Customer, which must be set before
                // saving.
                cm.AddParameter("@OwnerTaxID", company.Customer.TaxID);
                cm.AddParameter("@OwnerType", company.Customer.Type);
                cm.AddParameter("@OwnerName", company.Customer.Name);
                cm.AddParameter("@OwnerFirstName", company.Customer.FirstName);
                cm.AddParameter("@OwnerMiddleName", company.Customer.MiddleName);
                cm.AddParameter("@OwnerLastName", company.Customer.LastName);
            });
        }
    }
}
