using System;
using System.Collections;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

namespace Retail.Util
{
    /// <summary>Object copying, XML and compressed binary forms of objects.</summary>
    public class ObjectUtil
    {
        private static readonly ObjectUtil instance = new ObjectUtil();
        public static ObjectUtil Instance { get { return instance; } }

        /// <summary>
        /// A serializable object (CommandParameter, DataSet, string, list, ...) as gzip-compressed binary.
        /// DataSets and DataTables keep their XML remoting format: under Mono the binary one fails on
        /// every string column with a length (as the tables read from a database have).
        /// </summary>
        public byte[] CompressObject(object value)
        {
            using (var ms = new MemoryStream())
            {
                using (var gz = new GZipStream(ms, CompressionMode.Compress, true))
                {
                    new BinaryFormatter().Serialize(gz, value);
                }
                return ms.ToArray();
            }
        }

        /// <summary>The object CompressObject made; null for null or empty bytes.</summary>
        public object DeCompressObject(byte[] data)
        {
            if (data == null || data.Length == 0) return null;
            using (var ms = new MemoryStream(data))
            using (var gz = new GZipStream(ms, CompressionMode.Decompress))
            {
                return new BinaryFormatter().Deserialize(gz);
            }
        }

        private static readonly MethodInfo memberwiseClone =
            typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>A shallow copy: a new object of the same type with the same field values.</summary>
        public object CopyObject(object source)
        {
            if (source == null) return null;
            return memberwiseClone.Invoke(source, null);
        }

        /// <summary>
        /// Copies each readable public property of source onto the writable public property of the
        /// same name and a compatible type on target (the types may differ); returns target.
        /// </summary>
        public object CopyObjectValue(object source, object target)
        {
            return CopyValues(source, target, false);
        }

        /// <summary>As CopyObjectValue, but lists and other class values are copied too, not shared.</summary>
        public object DeepCopyObjectValue(object source, object target)
        {
            return CopyValues(source, target, true);
        }

        private object CopyValues(object source, object target, bool deep)
        {
            if (source == null || target == null) return target;
            Type tt = target.GetType();
            foreach (PropertyInfo sp in source.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!sp.CanRead || sp.GetIndexParameters().Length > 0) continue;
                PropertyInfo tp = tt.GetProperty(sp.Name, BindingFlags.Public | BindingFlags.Instance);
                if (tp == null || !tp.CanWrite || tp.GetSetMethod() == null || tp.GetIndexParameters().Length > 0) continue;
                if (!tp.PropertyType.IsAssignableFrom(sp.PropertyType)) continue;
                object value = sp.GetValue(source, null);
                if (deep) value = DeepClone(value, 0);
                tp.SetValue(target, value, null);
            }
            return target;
        }

        private object DeepClone(object value, int depth)
        {
            if (value == null || depth > 16) return value;
            Type t = value.GetType();
            if (t.IsValueType || value is string || value is Type || value is Delegate) return value;
            if (value is Array arr)
            {
                var copy = (Array)arr.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(DeepClone(copy.GetValue(i), depth + 1), i);
                return copy;
            }
            if (value is DataSet ds) return ds.Copy();
            if (value is DataTable dt) return dt.Copy();
            if (t.GetConstructor(Type.EmptyTypes) == null) return value;
            object clone = Activator.CreateInstance(t);
            if (value is IList list && clone is IList cloneList)
            {
                foreach (object item in list) cloneList.Add(DeepClone(item, depth + 1));
                return clone;
            }
            if (value is IDictionary dict && clone is IDictionary cloneDict)
            {
                foreach (DictionaryEntry e in dict) cloneDict[e.Key] = DeepClone(e.Value, depth + 1);
                return clone;
            }
            if (value is IEnumerable) return value;
            foreach (PropertyInfo p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!p.CanRead || !p.CanWrite || p.GetSetMethod() == null || p.GetIndexParameters().Length > 0) continue;
                p.SetValue(clone, DeepClone(p.GetValue(value, null), depth + 1), null);
            }
            return clone;
        }

        /// <summary>
        /// XML text and objects of the given type: text (XML) is read into a new object of that
        /// type; an object is written as XML text. Null or empty text gives null.
        /// </summary>
        public object ConvertXmlString(Type type, object value)
        {
            if (value == null || value == DBNull.Value) return null;
            var serializer = new XmlSerializer(type);
            if (value is string xml)
            {
                if (xml.Trim().Length == 0) return null;
                using (var reader = new StringReader(xml))
                {
                    return serializer.Deserialize(reader);
                }
            }
            using (var writer = new StringWriter())
            {
                serializer.Serialize(writer, value);
                return writer.ToString();
            }
        }

        public bool IsNullObject(object value)
        {
            return value == null || value == DBNull.Value;
        }

        private static readonly Random random = new Random();

        /// <summary>A copy of the table with its rows in random order.</summary>
        public DataTable RandomizeDataTableSort(DataTable table)
        {
            if (table == null) return null;
            DataTable result = table.Clone();
            var rows = new DataRow[table.Rows.Count];
            table.Rows.CopyTo(rows, 0);
            lock (random)
            {
                for (int i = rows.Length - 1; i > 0; i--)
                {
                    int j = random.Next(i + 1);
                    DataRow tmp = rows[i]; rows[i] = rows[j]; rows[j] = tmp;
                }
            }
            foreach (DataRow r in rows) result.ImportRow(r);
            return result;
        }
    }
}
