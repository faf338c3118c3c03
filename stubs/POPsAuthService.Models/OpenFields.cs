// Stand-in for POPsAuthService.Models.OpenFields of the maker's licence service models: which registration
// fields may be edited. WPF_REGFORM looks its public fields up by the controls' Tag names; no control of the
// form carries a Tag, so only the constructor is used.
namespace POPsAuthService.Models
{
    public class OpenFields
    {
        public OpenFields(bool open)
        {
        }
    }
}
