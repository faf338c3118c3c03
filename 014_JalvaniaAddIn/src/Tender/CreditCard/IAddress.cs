/*
 * Read-only postal address and name, with the country carried as an ISO code string.
 */
namespace Jalvania.AddIn.Tender.CreditCard
{
    public interface IAddress
    {
        string Address1 { get; }

        string Address2 { get; }

        string City { get; }

        string CountryIsoCode { get; }

        string Name { get; }

        string State { get; }

        string ZipCode { get; }
    }
}
