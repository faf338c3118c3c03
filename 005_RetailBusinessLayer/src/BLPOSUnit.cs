using System;
using System.Collections.Generic;
using Retail.DataLayer;
using Retail.Object;
using Retail.Util;

namespace Retail.BusinessLayer
{
    /// <summary>
    /// Till units. Insert and update are mirrored in POSUnitList; delete is refused.
    /// </summary>
    public class BLPOSUnit : IBizLayer
    {
        #region Field Define
        private DLPOSUnit m_DLPOSUnit;
        #endregion

        #region Property
        public List<POSUnit> POSUnitList { get; private set; }
        #endregion

        #region Create Instance
        public BLPOSUnit()
        {
            try
            {
                this.m_DLPOSUnit = new DLPOSUnit();

                this.POSUnitList = new List<POSUnit>();

            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Public Function
        public object GetData()
        {
            try
            {
                    this.POSUnitList = (List<POSUnit>)this.m_DLPOSUnit.GetData();

                return POSUnitList;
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
                POSUnit item = (POSUnit)obj;

                // Keeps the requested state for the list update after the save.
                item.RowStateCompare = item.RowState;
                // Always writes to the back-office database.
                this.m_DLPOSUnit.SaveData(item, VarDataLayer.AccessBackoffice);

                switch (item.RowStateCompare)
                {
                    case E_RowState.Insert:
                        this.POSUnitList.Add(item);

                        break;

                    case E_RowState.Update:
                        // Units are matched by store and POS code, and the saved values are copied
                        // into the cached object so other references to it see the change.
                        POSUnit findObject = this.POSUnitList.Find(delegate (POSUnit p) { return p.Store_CODE == item.Store_CODE && p.POS_CODE == item.POS_CODE; });

                        if (findObject != null)
                        {
                            ObjectUtil.Instance.DeepCopyObjectValue(item, findObject);
                        }
                        break;

                    case E_RowState.Delete:
                        // Throws after the data layer save has already run, so a delete reaches
                        // the data layer before this error.
                        throw new JalvaNiaException("삭제처리는 할수 없습니다. 삭제처리시 로직변경요망!");
                }
            }
            catch
            {
                throw;
            }
        }

        public object NewItem()
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
