// Stand-in for the maker's POPsServiceClient library: the JSON converter used when a command's
// answer is asked as JSON; DataSets and DataTables are written as Json.NET writes them (a set as
// an object of its tables, a table as an array of row objects).
using System;
using System.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

namespace POPsServiceClient
{
    public class DataSetDataTableConverter : JsonConverter
    {
        private readonly DataSetConverter dataSetConverter = new DataSetConverter();
        private readonly DataTableConverter dataTableConverter = new DataTableConverter();

        public override bool CanConvert(Type objectType)
        {
            return typeof(DataSet).IsAssignableFrom(objectType) || typeof(DataTable).IsAssignableFrom(objectType);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (value is DataSet) dataSetConverter.WriteJson(writer, value, serializer);
            else dataTableConverter.WriteJson(writer, value, serializer);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (typeof(DataSet).IsAssignableFrom(objectType)) return dataSetConverter.ReadJson(reader, objectType, existingValue, serializer);
            return dataTableConverter.ReadJson(reader, objectType, existingValue, serializer);
        }
    }
}
