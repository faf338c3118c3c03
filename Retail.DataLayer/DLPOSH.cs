using System.Collections.Generic;
using System.Data;
using Retail.DataAccess;
using Retail.Object;

namespace Retail.DataLayer
{
    /// <summary>The bills (PB_POSH) with their lines, payments, taxes and e-invoice row.</summary>
    public partial class DLPOSH : DLBase<POSH>
    {
        public DLPOSH()
        {
        }

        public DLPOSH(IAccessLayer accessLayer) : base(accessLayer)
        {
        }

        /// <summary>
        /// The command reading one bill (by its keys, or by its bill number when given) as seven
        /// tables: POSH, POSD, POSAC, POSTAX, POSH_EINVOICE, the bill's customer, the rental lines.
        /// Run it with GetDataSetProc, then FillData.
        /// </summary>
        public CommandParameter spView_POSH_Get(string store_CODE, string pos_CODE, string hDATE, string billType, string hNO, string billNumber)
        {
            CommandParameter cm = new CommandParameter("spView_POSH_Get");
            cm.AddParameter("@Store_CODE", store_CODE);
            cm.AddParameter("@POS_CODE", pos_CODE);
            cm.AddParameter("@HDATE", hDATE);
            cm.AddParameter("@BillType", billType);
            cm.AddParameter("@HNO", hNO);
            cm.AddParameter("@BillNumber", billNumber);
            return cm;
        }

        /// <summary>Saves the bill, then its lines, payments and taxes, each by its RowState.</summary>
        public void SaveData(POSH posh)
        {
            SaveEntities(posh, "POSH");
            SaveEntities(posh.POSDList, "POSD");
            SaveEntities(posh.POSACList, "POSAC");
            SaveEntities(posh.POSTAXList, "POSTAX");
        }

        /// <summary>
        /// The bill a run spView_POSH_Get read, with its rows merged in (a line without a rental
        /// row gets an empty one, as a scanned line has); null when none.
        /// </summary>
        public object FillData(CommandParameter commandParameter)
        {
            DataSet ds = commandParameter.DataSet;
            List<POSH> poshList = FillData(ds.Tables[0]);
            if (poshList.Count == 0)
            {
                return null;
            }
            POSH posh = poshList[0];
            posh.POSDList = FillList<POSD>(ds.Tables[1]);
            List<Item> items = FillList<Item>(ds.Tables[1]);
            List<Rental> rentals = FillList<Rental>(ds.Tables[6]);
            for (int i = 0; i < items.Count; i++)
            {
                posh.POSDList[i].Item = items[i];
                posh.POSDList[i].Rental = rentals.Find(r => r.SNO == posh.POSDList[i].SNO) ?? new Rental();
                posh.POSDList[i].serialItemTransaction = new SerialItemTransaction();
            }
            posh.POSACList = FillList<POSAC>(ds.Tables[2]);
            posh.POSTAXList = FillList<POSTAX>(ds.Tables[3]);
            List<POSH_EINVOICE> einvoice = FillList<POSH_EINVOICE>(ds.Tables[4]);
            if (einvoice.Count > 0)
            {
                posh.POSH_EINVOICE = einvoice[0];
            }
            List<Customer> customer = FillList<Customer>(ds.Tables[5]);
            if (customer.Count > 0)
            {
                posh.Customer = customer[0];
            }
            return posh;
        }
    }

    /// <summary>Bills as reported to an e-invoicing service (PB_POSH_EINVOICE).</summary>
    public class DLPOSH_EINVOICE : DLBase<POSH_EINVOICE>
    {
        public DLPOSH_EINVOICE()
        {
        }

        public DLPOSH_EINVOICE(IAccessLayer accessLayer) : base(accessLayer)
        {
        }

        /// <summary>At most top bills of a till not yet accepted by the service of the country code.</summary>
        public List<POSH_EINVOICE> GetNotSynced(string store_CODE, string pos_CODE, string country_CODE, int top)
        {
            CommandParameter cm = new CommandParameter("sp_PB_POSH_EINVOICE_GetNotSynced");
            cm.AddParameter("@Store_CODE", store_CODE);
            cm.AddParameter("@POS_CODE", pos_CODE);
            cm.AddParameter("@COUNTRY_CODE", country_CODE);
            cm.AddParameter("@Top", top);
            return GetList(cm);
        }

        public void SaveData(POSH_EINVOICE einvoice)
        {
            ExecuteSave(einvoice, "sp_PB_POSH_EINVOICE_Save", "sp_PB_POSH_EINVOICE_Save", "sp_PB_POSH_EINVOICE_Save", cm =>
            {
                cm.AddParameter("@Store_CODE", einvoice.Store_CODE);
                cm.AddParameter("@POS_CODE", einvoice.POS_CODE);
                cm.AddParameter("@HDATE", einvoice.HDATE);
                cm.AddParameter("@BillType", einvoice.BillType);
                cm.AddParameter("@HNO", einvoice.HNO);
                cm.AddParameter("@Status", einvoice.Status);
                cm.AddParameter("@ReportStatus", einvoice.ReportStatus);
                cm.AddParameter("@StatusChangedAt", einvoice.StatusChangedAt);
                cm.AddParameter("@IRN", einvoice.IRN);
                cm.AddParameter("@QR", einvoice.QR);
                cm.AddParameter("@Errors", einvoice.Errors);
            });
        }
    }
}
