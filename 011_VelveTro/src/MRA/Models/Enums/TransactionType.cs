/*
 * Transaction kinds B2B, B2G and B2C; the trailing comma adds nothing.
 */
namespace VelveTro.MRA.Models.Enums
{
	public enum TransactionType
	{
		B2B,
		B2G,
		B2C,
	}
}
