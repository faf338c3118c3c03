// Stand-in for POPsServiceClient, the maker's client library for its cloud hub (SignalR) and for
// the sockets the suite's programs talk over. Here both carry the same plain protocol: one JSON
// command per line ({"Command","Data","Tag"}) answered by one JSON line ({"Tag","Result"}).
// This file: what a command receiver is given and the typed values a command carries.
using System;
using System.Linq;

namespace POPsServiceClient
{
    /// <summary>Where a command came from.</summary>
    public enum SenderType
    {
        Socket,
        SignalR,
    }

    /// <summary>Handles the commands a socket or hub connection receives; the result is sent back.</summary>
    public interface ICommandReceiver
    {
        object CommandReceived(string commandName, object[] commandData, string commandTag, SenderType senderType, string senderConnectionAddress);
    }

    /// <summary>A value sent with its .NET type name, so it arrives as the type it was sent as.</summary>
    public class TypeValue
    {
        public string Type { get; set; }
        public string Value { get; set; }

        public object ToObject()
        {
            Type type = System.Type.GetType(Type, true);
            return Value == null ? null : Newtonsoft.Json.JsonConvert.DeserializeObject(Value, type);
        }

        public static object[] TypeValuesToObjectArray(TypeValue[] typeValues)
        {
            return typeValues.Select(t => t.ToObject()).ToArray();
        }
    }

    /// <summary>Writes DataSets and DataTables as their tables of rows (Json.NET's own converters).</summary>
    public class DataSetDataTableConverter : Newtonsoft.Json.JsonConverter
    {
        private static readonly Newtonsoft.Json.Converters.DataSetConverter s_DataSet = new Newtonsoft.Json.Converters.DataSetConverter();
        private static readonly Newtonsoft.Json.Converters.DataTableConverter s_DataTable = new Newtonsoft.Json.Converters.DataTableConverter();

        public override bool CanConvert(Type objectType)
        {
            return s_DataSet.CanConvert(objectType) || s_DataTable.CanConvert(objectType);
        }

        public override object ReadJson(Newtonsoft.Json.JsonReader reader, Type objectType, object existingValue, Newtonsoft.Json.JsonSerializer serializer)
        {
            return s_DataSet.CanConvert(objectType) ? s_DataSet.ReadJson(reader, objectType, existingValue, serializer) : s_DataTable.ReadJson(reader, objectType, existingValue, serializer);
        }

        public override void WriteJson(Newtonsoft.Json.JsonWriter writer, object value, Newtonsoft.Json.JsonSerializer serializer)
        {
            if (value is System.Data.DataSet) s_DataSet.WriteJson(writer, value, serializer);
            else s_DataTable.WriteJson(writer, value, serializer);
        }
    }

    /// <summary>One line of the protocol.</summary>
    internal class CommandLine
    {
        public string Command { get; set; }
        public object[] Data { get; set; }
        public string Tag { get; set; }
        public object Result { get; set; }
    }
}
