using System;
using Microsoft.Win32;
using System.Globalization;
using EncryptionUtil;

namespace Utilities
{
	public static class RegistryManager
	{
		/// <summary>
		/// Set Registry to store application activation state
		/// </summary>
		/// <param name="strType">Type of registry set: "trial" for a trial, otherwise activated</param>
		/// <param name="strRC">Registration Code</param>
		/// <param name="strProcessName">Process Name</param>
		/// <param name="strSN">Serial Number</param>
		/// <param name="strAC">AC of Registration</param>
		/// <param name="strED">Expiry Date of Application</param>
		/// <param name="strGUID">GUID of User registration login</param>
		/// <param name="strET">Edition Type</param>
		/// <returns>true: if the registry was set, false: not</returns>
		public static bool SetRegistry(string strType, string strRC, string strProcessName, string strSN = null, string strAC = null, string strED = null, string strGUID = null, string strET = null)
		{
			// The activated record lives under the process name, while the trial record lives
			// under "system" plus the process name, so the two never share a key.
			string strRegParent = @"HKEY_CLASSES_ROOT\" + strProcessName;
			string strRegKey = "system" + strProcessName;
			string strRegParent_componay_keypath = @"HKEY_CLASSES_ROOT\" + strRegKey;

			string returnStr = String.Empty;
			try
			{
				// Any value other than "trial", in any letter case, is treated as activation. A
				// null strType throws and yields false.
				if (strType.ToLower() == "trial")
				{
					// check process name is not empty
					if (!string.IsNullOrEmpty(strProcessName))
					{
						// check registry already exist or not
						if (Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(strRegKey) == null)
						{
							// write registry to computer registry since not exist
							DateTime cdate = DateTime.Now;
							// The trial ends 30 days from the first run, stored as a
							// two-digit-year invariant date, for example 03/15/25.
							cdate = cdate.AddDays(30);
							CultureInfo cultureInfo = System.Globalization.CultureInfo.InvariantCulture;
							string exttype = cdate.ToString("MM/dd/yy", cultureInfo);
							if (!string.IsNullOrEmpty(strRC))
							{
								// IV is passed by reference to every encryption call in this
								// block.
								string IV = string.Empty;
								Registry.SetValue(strRegParent_componay_keypath, "HWID", strRC);
								Registry.SetValue(strRegParent_componay_keypath, "GUID", Encryption.EncryptRandomVector(strGUID, Encryption.SoftActKey, ref IV));
								Registry.SetValue(strRegParent_componay_keypath, "sysflag", Encryption.EncryptRandomVector(exttype, Encryption.SoftActKey, ref IV));
								Registry.SetValue(strRegParent_componay_keypath, "ET", Encryption.EncryptRandomVector(strET, Encryption.SoftActKey, ref IV));
								return true;
							}
							else
							{
								// registration information not correct please double check info
								return false;
							}
						}
						else
						{
							// An existing trial key is left untouched, so running again does not
							// restart the 30 days.
							return true;
						}
					}
					else
					{
						// process name not specified
						return false;
					}
				}
				else
				{
					// check process name is not empty
					if (!string.IsNullOrEmpty(strProcessName))
					{
						// delete existing folder for the record
						if (Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(strRegKey) != null)
						{
							// Activation removes the trial key so that no trial record remains
							// beside the activated one.
							Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree(strRegKey);
						}

						// write registry to computer registry
						string IV = string.Empty;
						// Writing under HKEY_CLASSES_ROOT needs administrator rights; without them
						// the call throws and the method returns false.
						Registry.SetValue(strRegParent, "SN", Encryption.EncryptRandomVector(strSN, Encryption.SoftActKey, ref IV));
						Registry.SetValue(strRegParent, "HWID", strRC);
						Registry.SetValue(strRegParent, "AC", Encryption.EncryptRandomVector(strAC, Encryption.SoftActKey, ref IV));
						Registry.SetValue(strRegParent, "ED", Encryption.EncryptRandomVector(strED, Encryption.SoftActKey, ref IV));
						Registry.SetValue(strRegParent, "GUID", Encryption.EncryptRandomVector(strGUID, Encryption.SoftActKey, ref IV));
						Registry.SetValue(strRegParent, "ET", Encryption.EncryptRandomVector(strET, Encryption.SoftActKey, ref IV));
						return true;
					}
					else
					{
						// process name not specified
						return false;
					}
				}
			}
			catch
			{
				// Any registry or encryption error is reported only as false.
				return false;
			}
		}
	}
}
