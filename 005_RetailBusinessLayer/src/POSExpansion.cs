/*
 * Base class for optional POS extensions; subclasses override only the hooks they need. By default
 * it reports an empty group code, does nothing on save or after payment, allows every item and
 * rejects button actions.
 */
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;
using System.Collections.Generic;
namespace Retail.BusinessLayer
{
    public abstract class POSExpansion
    {
        protected IPOSMainBiz IPOSMainBiz { get; set; }
        public virtual string GroupCode
        {
            get
            {
                return "";
            }
        }
        public virtual void SavePOSH(List<Retail.DataAccess.CommandParameter> commandlist, POSH posh)
        {
        }
        /// <summary>
        /// Unless a subclass overrides this, any function button sent here throws a localized
        /// error.
        /// </summary>
        public virtual void ActionOnFunction(POSButton posbutton)
        {
            try
            {
                throw new JalvaNiaException(LoginLanguage.Instance.GetValue("5593"));
            }
            catch
            {
                throw;
            }
        }
        public virtual bool CheckItemBeforeAdd(POSD posd)
        {
            return true;
        }
        public virtual void ProcessAfterPayment(POSH posh)
        {
        }
    }
}
