/*
 * Declares an internal class with nothing but an empty public constructor.
 */
using Retail.DataLayer;
using Retail.Util;

namespace DorriZo
{
    class clsConfig
    {
        public clsConfig()
        {
        }
    }
}
