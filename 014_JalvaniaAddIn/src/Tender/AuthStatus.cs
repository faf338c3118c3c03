/*
 * Tender authorization states, numbered from 0 in declared order. The last two names are aliases
 * with equal values, so Enum.ToString may print either name.
 */
namespace Jalvania.AddIn.Tender
{
    public enum AuthStatus
    {
        NotAuthorized = 0,
        Open,
        Settled,
        Voided,
        AuthrozationFailure,
        SettlementFailure,
        SettlementFailureAll,
        Approved,
        PreAuthorized,

        // Names another version gives the same states.
        Authorized = Approved,
        AuthorityDeclined = AuthrozationFailure
    }
}
