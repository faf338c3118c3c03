/*
 * Item nature as G or S; the trailing comma adds no member.
 */
namespace VelveTro.MRA.Models.Enums
{
	public enum ItemNature
	{
		G,
		S,
	}
}
