using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace Retail.Util
{
    public static class DataExtensions
    {
        /// <summary>
        /// The rows as objects of T: each column fills the public property of the same name
        /// (ignoring case), converted to its type; NULL leaves the property as it is.
        /// </summary>
        public static IEnumerable<T> ToIEnumerable<T>(this DataTable table)
        {
            var result = new List<T>();
            // A null table gives an empty list, not an exception.
            if (table == null) return result;
            var map = new List<KeyValuePair<DataColumn, PropertyInfo>>();
            // Columns are matched to properties once per table, not once per row. Columns without
            // a writable, non-indexer property are ignored.
            foreach (DataColumn col in table.Columns)
            {
                PropertyInfo p = typeof(T).GetProperty(col.ColumnName,
                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (p != null && p.CanWrite && p.GetIndexParameters().Length == 0)
                    map.Add(new KeyValuePair<DataColumn, PropertyInfo>(col, p));
            }
            foreach (DataRow row in table.Rows)
            {
                // T needs a public parameterless constructor, or Activator throws.
                var item = Activator.CreateInstance<T>();
                foreach (var m in map)
                {
                    object v = row[m.Key];
                    // On NULL the property keeps whatever T's constructor set, such as initialised
                    // lists.
                    if (v == null || v == DBNull.Value) continue;
                    m.Value.SetValue(item, ChangeType(v, m.Value.PropertyType), null);
                }
                result.Add(item);
            }
            return result;
        }

        private static object ChangeType(object value, Type type)
        {
            // A Nullable<int> property is converted as an int.
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            if (t.IsInstanceOfType(value)) return value;
            ConvertUtil cu = ConvertUtil.Instance;
            if (t == typeof(string)) return cu.ToString(value);
            if (t == typeof(decimal)) return cu.ToDecimal(value);
            if (t == typeof(double)) return cu.ToDouble(value);
            if (t == typeof(float)) return (float)cu.ToDouble(value);
            if (t == typeof(int)) return cu.ToInt32(value);
            if (t == typeof(long)) return cu.ToInt64(value);
            if (t == typeof(short)) return (short)cu.ToInt32(value);
            if (t == typeof(byte)) return cu.ToByte(value);
            if (t == typeof(bool)) return cu.ToBoolean(value);
            if (t == typeof(DateTime)) return cu.ToDateTime(value);
            // Enums are set from the number ConvertUtil.ToInt32 gives, not by name.
            if (t.IsEnum) return Enum.ToObject(t, cu.ToInt32(value));
            // Any other type falls back to the invariant culture.
            return Convert.ChangeType(value, t, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>The number as an int, rounded to the nearest.</summary>
        public static int ToInt(this double value)
        {
            // Convert.ToInt32 rounds halves to even, so 2.5 gives 2 and 3.5 gives 4. NaN or values
            // outside the int range throw OverflowException.
            return Convert.ToInt32(value);
        }
    }
}
