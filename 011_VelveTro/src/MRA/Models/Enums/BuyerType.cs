/*
 * Buyer categories VATR, NVTR and EXMP, valued 0 to 2.
 */
namespace VelveTro.MRA.Models.Enums
{
	public enum BuyerType
	{
		VATR,
		NVTR,
		EXMP
	}
}
