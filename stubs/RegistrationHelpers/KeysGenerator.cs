// Stand-in for RegistrationHelpers.KeysGenerator of the maker's registration library: reads product keys
// (their written form and the licence period they carry). The key format is the maker's and no key is
// issued here, so the stand-in refuses every key.
using System;

namespace RegistrationHelpers
{
    public static class KeysGenerator
    {
        public static string GetKeyWithSlashes(string productKey)
        {
            throw new ArgumentException("Not a product key of this installation.", nameof(productKey));
        }

        public static int GetExpPeriod(string productKey)
        {
            throw new ArgumentException("Not a product key of this installation.", nameof(productKey));
        }
    }
}
