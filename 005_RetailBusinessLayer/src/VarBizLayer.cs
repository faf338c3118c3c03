
/*
 * One shared static BLBASE instance, created before VarBizLayer is first used.
 */
namespace Retail.BusinessLayer
{
    public class VarBizLayer
    {
        public static BLBASE g_BasCode = new BLBASE();
    }
}
