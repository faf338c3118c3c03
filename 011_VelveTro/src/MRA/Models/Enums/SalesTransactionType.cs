/*
 * Five payment methods, CASH through CREDIT, valued 0 to 4 in order.
 */
namespace VelveTro.MRA.Models.Enums
{
	public enum SalesTransactionType
	{
		CASH,
		BNKTRANSFER,
		CHEQUE,
		CARD,
		CREDIT
	}
}
