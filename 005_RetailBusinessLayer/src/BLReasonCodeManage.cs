/*
 * Keeps a cache of reason codes. GetData fills it for one code group, SaveData updates it after
 * saving, and GetCodeGroupt filters it.
 */
using System.Collections.Generic;
using Retail.DataLayer;
using Retail.Object;

namespace Retail.BusinessLayer
{
	public class BLReasonCodeManage
	{
		private DLReasonCodeManage m_DLReasonCodeManage;  	
        private List<ReasonCodeManage> m_ReasonCodeManageList;
		public BLReasonCodeManage()
		{
			try
			{
				m_DLReasonCodeManage = new DLReasonCodeManage();
				m_ReasonCodeManageList = new List<ReasonCodeManage>();
			}
			catch
			{
				throw;
			}
		}

        public List<ReasonCodeManage> GetData(string codegroup)
		{
			try
			{	
                // Replaces the whole cache, so codes loaded earlier for another group are dropped.
                m_ReasonCodeManageList = m_DLReasonCodeManage.GetData(codegroup);
				return m_ReasonCodeManageList;
			}
			catch
			{
				throw;
			}
		}

		public void SaveData(object obj)
		{
			try
			{
                List<ReasonCodeManage> list = (List<ReasonCodeManage>)obj;
				m_DLReasonCodeManage.SaveData(obj);

                // Each saved entry replaces any cached entry with the same ReasonCode, whatever
                // its group, or is appended. Looping over a copy keeps the loop working even if
                // the caller passes the cache list itself.
                new List<ReasonCodeManage>(list).ForEach(delegate(ReasonCodeManage reasonCodeManage)
				{
					m_ReasonCodeManageList.RemoveAll(delegate(ReasonCodeManage p) { return p.ReasonCode == reasonCodeManage.ReasonCode; });
					m_ReasonCodeManageList.Add(reasonCodeManage);
				});

			}
			catch
			{
				throw;
			}
        }

        public List<ReasonCodeManage> GetCodeGroupt(string codegroup)
        {
            try
            {
                // Reads only the cache, so it returns an empty list until GetData or SaveData has
                // filled it.
                return m_ReasonCodeManageList.FindAll(delegate (ReasonCodeManage p) { return p.CodeGroup == codegroup; });
            }
            catch
            {
                throw;
            }
        }
    }
}
