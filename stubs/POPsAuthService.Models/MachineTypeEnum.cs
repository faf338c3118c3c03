// Stand-in for POPsAuthService.Models.MachineTypeEnum of the maker's licence service models: the kind of
// installation a licence is for. Only the members the code names.
namespace POPsAuthService.Models
{
    public enum MachineTypeEnum
    {
        Unknown = 0,
        POS = 1,
        BackOffice = 2,
        Master = 3,
        Middlware = 4
    }
}
