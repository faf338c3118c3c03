// Stands in for the scale maker's driver (rtscale): connecting to a scale by its setting name and
// reading the weight of the item on it. No scale is attached here: connecting fails (-1), so the
// till asks for the weight instead.
namespace uDefine
{
    public static class rtsdrv
    {
        /// <summary>Connects to the scale of the setting in the configuration file; below 0 when it cannot.</summary>
        public static int rtscaleConnectEx(string host, string configFile, string scaleName)
        {
            return -1;
        }

        /// <summary>The weight on the scale; below 0 when it cannot be read.</summary>
        public static int rtscaleGetPluWeight(ref double weight)
        {
            return -1;
        }

        public static int rtscaleDisConnectEx(string scaleName)
        {
            return 0;
        }
    }
}
