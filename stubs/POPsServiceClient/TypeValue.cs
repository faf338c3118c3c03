// Stand-in for the maker's POPsServiceClient library: a command argument sent with its type name,
// so the receiver can hand a report method its arguments in their own types.
using System;
using System.Globalization;
using Newtonsoft.Json.Linq;

namespace POPsServiceClient
{
    public class TypeValue
    {
        /// <summary>The argument's type, as a .NET type name ("System.String", "System.Int32", ...).</summary>
        public string Type { get; set; }

        public object Value { get; set; }

        /// <summary>The values, each converted to its named type (left as sent where the type is unknown).</summary>
        public static object[] TypeValuesToObjectArray(TypeValue[] typeValues)
        {
            object[] values = new object[typeValues.Length];
            for (int i = 0; i < typeValues.Length; i++)
            {
                TypeValue tv = typeValues[i];
                object v = tv?.Value;
                Type t = string.IsNullOrEmpty(tv?.Type) ? null : System.Type.GetType(tv.Type, false, true);
                if (v == null || t == null)
                {
                    values[i] = v is JValue jv ? jv.Value : v;
                }
                else if (v is JToken token)
                {
                    values[i] = token.ToObject(t);
                }
                else
                {
                    values[i] = Convert.ChangeType(v, Nullable.GetUnderlyingType(t) ?? t, CultureInfo.InvariantCulture);
                }
            }
            return values;
        }
    }
}
