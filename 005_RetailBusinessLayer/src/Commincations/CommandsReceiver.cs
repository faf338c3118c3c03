/*
 * Answers remote commands by running report methods by name. Only "get_reports" is handled, and
 * any other command returns null. The command data carries a method name, a JSON TypeValue array
 * of arguments and an optional flag for DataSet-aware serialization. GetOptionalCommandData reads
 * the optional slots and falls back to the type's default on any problem. The report result is
 * returned as a JSON string.
 */
using System;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using POPsServiceClient;
using Retail.Util;

namespace Retail.BusinessLayer.Commincations
{
    internal class CommandsReceiver : ICommandReceiver
    {
        public object CommandReceived(string commandName, object[] commandData, string commandTag, SenderType senderType, string senderConnectionAddress)
        {
            if (commandName.Equals("get_reports", StringComparison.InvariantCultureIgnoreCase))
            {
                // commandData[0] is methodName
                string methodName = commandData[0].ToString();
                // Index 1 is JSON text. A missing slot, a null or unparsable text gives null, and
                // the request is refused.
                TypeValue[] typeValueList = GetOptionalCommandData<TypeValue[]>(commandData, 1, true);
                if (typeValueList == null || typeValueList.Length == 0)
                {
                    return "Request has invalid elements";
                }
                // A missing or unconvertible slot gives false, so plain serialization is the
                // default.
                bool serializeToJson = GetOptionalCommandData<bool>(commandData, 2);

                object[] values = TypeValue.TypeValuesToObjectArray(typeValueList);

                // Every public overload with that name is tried in turn with a null target, and
                // the first one that returns without throwing wins. Argument mismatches and
                // exceptions from the report itself both just move on to the next overload. If
                // every overload fails, the reply is the JSON text null.
                MethodInfo[] methods = typeof(ReportsRepository).GetMethods().Where(m => m.Name == methodName).ToArray();
                object ret = null;
                foreach (MethodInfo method in methods)
                {
                    try
                    {
                        ret = method.Invoke(null, values);
                    }
                    catch
                    {
                        continue;
                    }

                    break;
                }
                if (serializeToJson)
                {
                    return JsonConvert.SerializeObject(ret, new DataSetDataTableConverter());
                }
                else
                {
                    return JsonConvert.SerializeObject(ret);
                }
            } else
            {
                return null;
            }
            
        }


        /// <summary>
        /// Reads commandData[index] as T. Returns default(T) when the index is past the end, the
        /// slot is null, or conversion throws. Nullable targets convert to their underlying type
        /// and enums are parsed from the slot's text. Other values go through Convert.ChangeType,
        /// so "true" becomes true for bool.
        /// </summary>
        public T GetOptionalCommandData<T>(object[] commandData, int index, bool useJsonDeseriallizer = false)
        {
            try
            {
                if (commandData.Length > index)
                {
                    Type optionType = typeof(T);
                    if (optionType.IsGenericType && optionType.GetGenericTypeDefinition().Equals(typeof(Nullable<>)))
                    {
                        optionType = Nullable.GetUnderlyingType(optionType);
                    }

                    if (commandData[index] == null)
                        return default(T);
                    if (!useJsonDeseriallizer)
                    {
                        if (optionType.IsEnum)
                        {
                            return (T)Enum.Parse(optionType, commandData[index].ToString());
                        }
                        return (T)Convert.ChangeType(commandData[index], optionType);
                    }
                    else
                    {
                        return JsonConvert.DeserializeObject<T>(commandData[index].ToString());
                    }
                }
                return default(T);
            }
            catch
            {
                return default(T);
            }
        }
    }
}
