/*
 * Implements IBizLayer only to refuse it: every member throws NotSupportedException.
 */
using System;

namespace Retail.BusinessLayer
{
    public class BLSerialItemTransaction : IBizLayer
    {
        #region IBizLayer 成员

        public object GetData()
        {
            throw new NotSupportedException();
        }

        public void SaveData(object obj)
        {
            throw new NotSupportedException();
        }

        public object NewItem()
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
