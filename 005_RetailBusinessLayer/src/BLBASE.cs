/*
 * Manages basis code headers (BASH), their detail (BASD) rows and their BASF rows. Each save goes
 * to the matching data-layer object first, and the change is then mirrored in memory. Headers are
 * cached in the shared VarObject.g_BasInfo.m_BASHList, and details and BASF rows are cached in
 * each header's own m_ListBasD and m_ListBasF. Details that are saved without a header look their
 * header up by code in that shared cache. Each save records the row state before calling the data
 * layer and uses the recorded state to decide whether to add, replace or remove the cached item.
 * The NewItem methods only build objects marked Insert; nothing is written until a save.
 */
using System;
using Retail.Object;
using Retail.DataLayer;
using System.Collections.Generic;
using Retail.Util;

namespace Retail.BusinessLayer
{
    /// <summary>
    /// 기준코드(Basis Code) Manager
    /// </summary>
    public class BLBASE : IBizLayer
    {
        private DLBASH m_DLBASH;
        private DLBASD m_DLBASD;
        private DLBASF m_DLBASF;


        /// <summary>
        /// A failure while creating the data-layer objects is shown through UMessageBox instead of
        /// being thrown. The instance still exists, any field not yet assigned stays null, and
        /// later calls that use that field fail.
        /// </summary>
        public BLBASE()
        {
            try
            {
                m_DLBASH = new DLBASH();
                m_DLBASD = new DLBASD();
                m_DLBASF = new DLBASF();
            }
            catch (Exception ex)
            {
                UMessageBox.NotifyErrorStatus(ex);
            }
        }

        public object GetData()
        {
            try
            {
                // Clear empties the list instance held before the reload, so a caller still
                // holding that earlier reference sees it empty; the field is then pointed at the
                // new list from the data layer.
                VarObject.g_BasInfo.m_BASHList.Clear();

                VarObject.g_BasInfo.m_BASHList = (List<BASH>)m_DLBASH.GetData();

                return VarObject.g_BasInfo.m_BASHList;
            }
            catch { throw; }
        }

        public void SaveData(object obj)
        {
            try
            {
                // `as` gives null for anything that is not a BASH, and the next line then throws
                // NullReferenceException, which the catch rethrows.
                Retail.Object.BASH basH = obj as Retail.Object.BASH;

                basH.RowStateCompare = basH.RowState; // 모델에서는 순간이라 RowState하고  lower충돌non로 다른걸 쓰네

                // The save runs before any cache change, so if it throws, the shared header list
                // is left untouched.
                m_DLBASH.SaveData(obj);

                // The cache follows the recorded state: Insert appends to the shared header list,
                // Delete removes the same object by the list's equality check, and Modified leaves
                // the list as it is.
                switch (basH.RowStateCompare)
                {
                    case Retail.Object.E_RowState.Insert:
                        VarObject.g_BasInfo.m_BASHList.Add(basH);
                        break;
                    case Retail.Object.E_RowState.Delete:
                        VarObject.g_BasInfo.m_BASHList.Remove(basH);
                        break;
                    case Retail.Object.E_RowState.Modified:
                        break;
                }
            }
            catch { throw; }
        }

        /// <summary>
        /// 기준코드. 상세 데이터 저장
        /// </summary>
        /// <param name="bash"></param>
        /// <param name="basd"></param>
        public void SaveData(BASH bash, BASD basd)
        {
            try
            {
                basd.RowStateCompare = basd.RowState; // 모델에서는 순간이라 RowState하고  lower충돌non로 다른걸 쓰네

                m_DLBASD.SaveData(basd);

                // This overload caches the detail on the header object the caller passes in,
                // rather than looking the header up by BASH_CODE as the other detail overloads do.
                switch (basd.RowStateCompare)
                {
                    case E_RowState.Insert:
                        bash.m_ListBasD.Add(basd);
                        break;
                    case E_RowState.Delete:
                        bash.m_ListBasD.Remove(basd);
                        break;
                    case E_RowState.Modified:
                        break;
                }
                // After each successful detail save, a new BLSplash runs Load_InitData; this step
                // is skipped when the save or the cache update throws.
                BLSplash BL_Splash = new BLSplash();
                BL_Splash.Load_InitData();
            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// 기준코드 상세내역 일괄 업로드를 위한 오버로드 함수
        /// </summary>
        /// <param name="basdlist"></param>
        public void SaveData(List<BASD> basdlist) 
        {
            try
            {
                // Every item's state is recorded before the batch save, so the loop below sees the
                // state each detail was sent with.
                basdlist.ForEach(p => p.RowStateCompare = p.RowState);
                m_DLBASD.SaveData(basdlist);

                foreach (BASD item in basdlist)
                {
                    // Each item's header is looked up in the global cache by BASH_CODE; an item
                    // whose header is not cached is saved but not mirrored.
                    BASH bash = VarObject.g_BasInfo.GetBASH(item.BASH_CODE);
                    if (bash == null) continue;

                    switch (item.RowStateCompare)
                    {
                        case E_RowState.Insert:
                            bash.m_ListBasD.Add(item);
                            break;
                        case E_RowState.Modified:
                            // A modified detail replaces the cached one with the same BAS_CODE at
                            // the same position, keeping list order. For example, with cached
                            // codes [01, 02, 03] and a modified 02, index 1 is removed and the new
                            // object is inserted at index 1.
                            int d = bash.m_ListBasD.FindIndex(p => p.BAS_CODE == item.BAS_CODE);
                            if (d < 0) continue;

                            bash.m_ListBasD.RemoveAt(d);
                            bash.m_ListBasD.Insert(d, item);
                            break;
                        // Delete and any other state land here and move to the next item, so
                        // deleted details stay in the header's cached list; continue inside this
                        // switch advances the foreach.
                        default:
                            continue;
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        public void SaveData(BASD basd)
        {
            try
            {
                basd.RowStateCompare = basd.RowState; // 모델에서는 순간이라 RowState하고  lower충돌non로 다른걸 쓰네
                m_DLBASD.SaveData(basd);
             
                // The header is found by BASH_CODE in the global cache, and a missing header ends
                // the method after the save has already happened.
                BASH bash = VarObject.g_BasInfo.GetBASH(basd.BASH_CODE);
                if (bash == null) return;    

                // There is no Delete case here, so a deleted detail is saved but left in its
                // header's cached list; a Modified detail whose BAS_CODE is not cached returns
                // without change.
                switch (basd.RowStateCompare)
                {
                    case E_RowState.Insert:
                        bash.m_ListBasD.Add(basd);
                        break;
                    case E_RowState.Modified:
                        int index = bash.m_ListBasD.FindIndex(p => p.BAS_CODE == basd.BAS_CODE);
                        if (index < 0) return;

                        bash.m_ListBasD.RemoveAt(index);
                        bash.m_ListBasD.Insert(index, basd);

                        break;
                }
            }
            catch
            {
                throw;
            }
            finally
            {               
            }
        }


        public void SaveData(BASH bash, BASF basf)
        {
            try
            {
                // The state is kept in a local rather than in RowStateCompare, and it chooses the
                // change to the header's m_ListBasF after the save.
                E_RowState irowstate = basf.RowState;

                m_DLBASF.SaveData(basf);

                switch (irowstate)
                {
                    case E_RowState.Insert:
                        bash.m_ListBasF.Add(basf);
                        break;
                    case E_RowState.Delete:
                        bash.m_ListBasF.Remove(basf);
                        break;
                    case E_RowState.Modified:
                        break;
                }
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
                // The new header is only marked Insert; the first SaveData call with it inserts it
                // and adds it to the shared header list.
                BASH bash = new BASH();
                bash.RowState = E_RowState.Insert;

                return bash;
            }
            catch { throw; }
        }

        public object NewItemBASF(BASH bash)
        {
            try
            {
                // The BASF row takes its BASH_CODE from the given header, so a null header throws
                // here.
                BASF BasF = new BASF() { BASH_CODE = bash.BASH_CODE };
                BasF.RowState = E_RowState.Insert;

                return BasF;
            }
            catch { throw; }
        }

        public object NewItemBASD(BASH bash)
        {
            try
            {
                // The detail is tied to the header only by BASH_CODE, and it joins the header's
                // m_ListBasD when it is saved as Insert.
                BASD basd = new BASD() { BASH_CODE = bash.BASH_CODE };
                basd.RowState = E_RowState.Insert;

                return basd;
            }
            catch { throw; }
        }
    }
}
