// Stands in for the CommMethod enum of the PSCharge COM type library, which the interop file does not hold.
namespace PSCharge
{
    public enum CommMethod
    {
        PC320MOD
    }
}
