/*
 * Loads and saves option rows (BASD) through one DLBASD object and keeps the process-wide
 * VarObject.g_BasInfo cache in step with what was saved. GetData refreshes the cached header list
 * from the data layer. SaveData pushes every passed row as an update, copies the saved values onto
 * the matching cached rows, and then pushes a fixed set of twelve codes' names into LoginLanguage.
 * NewItem creates nothing.
 */
namespace Retail.BusinessLayer
{
    using System.Collections.Generic;

    using Retail.DataLayer;
    using Retail.Object;

    using Retail.Util;

    public class BLOption : IBizLayer
    {
        #region Private Variables

        private DLBASD m_DLBasD;

        #endregion

        #region Create and Destory

        public BLOption()
        {
            try
            {
                m_DLBasD = new DLBASD();
            }
            catch
            {
                throw;
            }
        }

        #endregion

        public object GetData()
        {
            try
            {
                // The result of DLBASD.GetData is cast to List<BASH> and replaces the global
                // header list, so the list returned below and the cached list are the same object.
                VarObject.g_BasInfo.m_BASHList = (List<BASH>)m_DLBasD.GetData();

                return VarObject.g_BasInfo.m_BASHList;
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
                // The caller must pass a List<BASD>; any other type makes this null and the loop
                // below throws NullReferenceException.
                List<BASD> listBasD = obj as List<BASD>;

                foreach (BASD basd in listBasD)
                {
                    // Every row is marked Modified, whatever state it had before, so the data
                    // layer handles the whole list as updates.
                    basd.RowState = E_RowState.Modified;
                }

                m_DLBasD.SaveData(listBasD);

                // 저장한 기초코드를 DB로 다시 가져오지 않고. 메모리에 씀
                foreach (BASD basd in listBasD)
                {
                    // GetBASD looks up the cached row by BAS_CODE, and the saved row's values are
                    // copied onto that cached object, so code already holding it sees the new
                    // values.
                    BASD basdTemp = VarObject.g_BasInfo.GetBASD(basd.BAS_CODE);

                    ObjectUtil.Instance.CopyObjectValue(basd, basdTemp);
                }

                // These lines run only after the copy loop, so each of the twelve codes gives
                // LoginLanguage its just-saved Name and Name_basd; GetBASD is called twice on each
                // line.
                LoginLanguage.Instance.SetValue(VarObject.g_BasInfo.GetBASD("A0111").Name, VarObject.g_BasInfo.GetBASD("A0111").Name_basd);
                LoginLanguage.Instance.SetValue(VarObject.g_BasInfo.GetBASD("A0112").Name, VarObject.g_BasInfo.GetBASD("A0112").Name_basd);
                LoginLanguage.Instance.SetValue(VarObject.g_BasInfo.GetBASD("A0113").Name, VarObject.g_BasInfo.GetBASD("A0113").Name_basd);
                LoginLanguage.Instance.SetValue(VarObject.g_BasInfo.GetBASD("A0183").Name, VarObject.g_BasInfo.GetBASD("A0183").Name_basd);
                LoginLanguage.Instance.SetValue(VarObject.g_BasInfo.GetBASD("A0184").Name, VarObject.g_BasInfo.GetBASD("A0184").Name_basd);
                LoginLanguage.Instance.SetValue(VarObject.g_BasInfo.GetBASD("A0185").Name, VarObject.g_BasInfo.GetBASD("A0185").Name_basd);
                LoginLanguage.Instance.SetValue(VarObject.g_BasInfo.GetBASD("A0186").Name, VarObject.g_BasInfo.GetBASD("A0186").Name_basd);
                LoginLanguage.Instance.SetValue(VarObject.g_BasInfo.GetBASD("A0187").Name, VarObject.g_BasInfo.GetBASD("A0187").Name_basd);
                LoginLanguage.Instance.SetValue(VarObject.g_BasInfo.GetBASD("A0188").Name, VarObject.g_BasInfo.GetBASD("A0188").Name_basd);
                LoginLanguage.Instance.SetValue(VarObject.g_BasInfo.GetBASD("A0189").Name, VarObject.g_BasInfo.GetBASD("A0189").Name_basd);
                LoginLanguage.Instance.SetValue(VarObject.g_BasInfo.GetBASD("A0190").Name, VarObject.g_BasInfo.GetBASD("A0190").Name_basd);
                LoginLanguage.Instance.SetValue(VarObject.g_BasInfo.GetBASD("A0191").Name, VarObject.g_BasInfo.GetBASD("A0191").Name_basd);
            }
            catch
            {
                throw;
            }
        }

        public object NewItem()
        {
            try
            {
                // Option rows are not created here; callers always get null.
                return null;
            }
            catch
            {
                throw;
            }
        }
    }
}
