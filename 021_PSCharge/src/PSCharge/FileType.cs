// Stands in for the FileType enum of the PSCharge COM type library, which the interop file names but does not hold.
namespace PSCharge
{
    public enum FileType
    {
        TTYPE_INP,
        PCC320
    }
}
