/*
 * Refresh flag held as TRUE or FALSE members instead of a bool.
 */
namespace VelveTro.MRA.Models.Enums
{
	public enum RefreshToken
	{
		TRUE,
		FALSE
	}
}
