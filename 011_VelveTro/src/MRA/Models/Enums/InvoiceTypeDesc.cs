/*
 * Five invoice type codes, valued 0 to 4 in declared order.
 */
namespace VelveTro.MRA.Models.Enums
{
	public enum InvoiceTypeDesc
	{
		STD,
		PRF,
		TRN,
		CRN,
		DRN
	}
}
