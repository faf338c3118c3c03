/*
 * Business-layer subclass of POSExpansion; it adds nothing beyond a parameterless constructor.
 */
using Retail.DataLayer;
using Retail.Object;
using Retail.Util;

namespace Retail.BusinessLayer
{
    public class BLPOSExpansion : POSExpansion
    {
        public BLPOSExpansion() { }
    }
}
