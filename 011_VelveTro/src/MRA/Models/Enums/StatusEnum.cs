/*
 * Two outcome members: SUCCESS is 0 and ERROR is 1.
 */
namespace VelveTro.MRA.Models.Enums
{
	public enum StatusEnum
	{
		SUCCESS,
		ERROR
	}
}
