// Stand-in for GeneralCertify.Helpers.RegistryHelper of the maker's certification library: keeps the
// registration's values under HKEY_CURRENT_USER\Software\<folder> (Mono keeps that registry in files).
// Value names are matched without regard to case, as the Windows registry does.
using System;
using System.Linq;
using Microsoft.Win32;

namespace GeneralCertify.Helpers
{
    public static class RegistryHelper
    {
        static string KeyPath(string folder)
        {
            return @"Software\" + folder;
        }

        static string ValueName(RegistryKey key, string name)
        {
            return key.GetValueNames().FirstOrDefault(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase)) ?? name;
        }

        public static string Read(string folder, string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyPath(folder)))
            {
                return key?.GetValue(ValueName(key, name))?.ToString();
            }
        }

        public static void Write(string folder, string name, string value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyPath(folder)))
            {
                key.SetValue(ValueName(key, name), value);
            }
        }

        public static void Delete(string folder, string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyPath(folder), true))
            {
                key?.DeleteValue(ValueName(key, name), false);
            }
        }
    }
}
