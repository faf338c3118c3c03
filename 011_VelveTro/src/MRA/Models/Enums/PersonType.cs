/*
 * Person type as VATR or NVTR, the same names BuyerType starts with.
 */
namespace VelveTro.MRA.Models.Enums
{
	public enum PersonType
	{
		VATR,
		NVTR,
	}
}
