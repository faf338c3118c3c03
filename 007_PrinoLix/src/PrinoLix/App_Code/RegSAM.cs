/*
 * Bit flags for Windows registry access rights, combinable with bitwise OR.
 */
namespace PrinoLix.App_Code
{
	public enum RegSAM
	{
		QueryValue = 0x0001,
		SetValue = 0x0002,
		CreateSubKey = 0x0004,
		EnumerateSubKeys = 0x0008,
		Notify = 0x0010,
		CreateLink = 0x0020,
		WOW64_32Key = 0x0200,
		WOW64_64Key = 0x0100,
		/// <summary>
		/// Both WOW64 view bits together.
		/// </summary>
		WOW64_Res = 0x0300,
		Read = 0x00020019,
		Write = 0x00020006,
		/// <summary>
		/// Same value as Read.
		/// </summary>
		Execute = 0x00020019,
		AllAccess = 0x000F003F
	}
}
