/*
 * Tax codes TC01 to TC03, with underlying values 0 to 2.
 */
namespace VelveTro.MRA.Models.Enums
{
	public enum TaxCode
	{
		TC01,
		TC02,
		TC03
	}
}
