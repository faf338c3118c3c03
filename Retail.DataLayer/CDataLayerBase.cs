using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using Retail.DataAccess;
using Retail.Object;
using Retail.Util;

namespace Retail.DataLayer
{
    /// <summary>
    /// Base of the data-layer classes: the access layer they run their procedures through
    /// (the BackOffice's unless set), and the one mapping of result rows to entities, column name
    /// to property name.
    /// </summary>
    public class CDataLayerBase
    {
        private IAccessLayer m_AccessLayer;

        public CDataLayerBase()
        {
        }

        public CDataLayerBase(IAccessLayer accessLayer)
        {
            m_AccessLayer = accessLayer;
        }

        public IAccessLayer AccessLayer
        {
            get { return m_AccessLayer ?? VarDataLayer.AccessBackoffice; }
            set { m_AccessLayer = value; }
        }

        public DataSet GetDataSetProc(ref CommandParameter commandParameter)
        {
            return AccessLayer.GetProc(ref commandParameter);
        }

        public DataSet GetProc(ref CommandParameter commandParameter)
        {
            return AccessLayer.GetProc(ref commandParameter);
        }

        /// <summary>The result sets of the procedures, in order, in one DataSet.</summary>
        public DataSet GetProc(ref List<CommandParameter> commandParameterList)
        {
            return AccessLayer.GetProc(ref commandParameterList);
        }

        public void GetDataSetProc(ref List<CommandParameter> commandParameterList)
        {
            AccessLayer.GetDataSetProc(ref commandParameterList);
        }

        public void ExecProc(ref CommandParameter commandParameter)
        {
            AccessLayer.ExecProc(ref commandParameter);
        }

        /// <summary>Runs the commands in one transaction.</summary>
        public void ExecProc(ref List<CommandParameter> commandParameterList)
        {
            AccessLayer.ExecProc(ref commandParameterList);
        }

        /// <summary>A procedure command with its parameters given as name, value, name, value, ...</summary>
        public static CommandParameter NewCommand(string procedure, params object[] nameValues)
        {
            CommandParameter cm = new CommandParameter(procedure);
            for (int i = 0; i + 1 < nameValues.Length; i += 2)
            {
                cm.AddParameter((string)nameValues[i], nameValues[i + 1]);
            }
            return cm;
        }

        public object ExecuteScalar(string sql)
        {
            return AccessLayer.ExecuteScalar(sql);
        }

        public DataTable GetDataTableProc(CommandParameter commandParameter)
        {
            DataSet ds = GetDataSetProc(ref commandParameter);
            return ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
        }

        /// <summary>
        /// One entity per row: each column goes to the public writable property of the same name
        /// (any case); columns without such a property are skipped. Dates going to text properties
        /// are written yyyy-MM-dd HH:mm:ss. The entities come back Unchanged.
        /// </summary>
        public static List<T> FillList<T>(DataTable table) where T : new()
        {
            List<T> list = new List<T>();
            if (table == null)
            {
                return list;
            }
            Type type = typeof(T);
            List<KeyValuePair<DataColumn, PropertyInfo>> map = new List<KeyValuePair<DataColumn, PropertyInfo>>();
            foreach (DataColumn column in table.Columns)
            {
                PropertyInfo property = type.GetProperty(column.ColumnName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property != null && property.CanWrite && property.GetIndexParameters().Length == 0)
                {
                    map.Add(new KeyValuePair<DataColumn, PropertyInfo>(column, property));
                }
            }
            foreach (DataRow row in table.Rows)
            {
                T item = new T();
                foreach (KeyValuePair<DataColumn, PropertyInfo> pair in map)
                {
                    pair.Value.SetValue(item, ToPropertyType(row[pair.Key], pair.Value.PropertyType), null);
                }
                EntityBase entity = item as EntityBase;
                if (entity != null)
                {
                    entity.RowState = E_RowState.Unchanged;
                }
                list.Add(item);
            }
            return list;
        }

        private static object ToPropertyType(object value, Type type)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || value == DBNull.Value)
            {
                return type.IsValueType && target == type ? Activator.CreateInstance(type) : null;
            }
            if (target == typeof(string) && value is DateTime) return DateUtil.Instance.GetFormatString(value, DateUtil.DateTimeFormat.DateTimeFormat1);
            if (target == typeof(string)) return ConvertUtil.Instance.ToString(value);
            if (target == typeof(bool)) return ConvertUtil.Instance.ToBoolean(value);
            if (target == typeof(int)) return ConvertUtil.Instance.ToInt32(value);
            if (target == typeof(decimal)) return ConvertUtil.Instance.ToDecimal(value);
            if (target == typeof(double)) return ConvertUtil.Instance.ToDouble(value);
            if (target == typeof(DateTime)) return ConvertUtil.Instance.ToDateTime(value);
            if (target.IsEnum) return Enum.ToObject(target, ConvertUtil.Instance.ToInt32(value));
            if (target.IsInstanceOfType(value)) return value;
            return Convert.ChangeType(value, target, System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Base of the data-layer class of one entity: rows to entities, and the merge of child rows
    /// into their parents.
    /// </summary>
    public abstract class DLBase<T> : CDataLayerBase where T : new()
    {
        protected DLBase()
        {
        }

        protected DLBase(IAccessLayer accessLayer) : base(accessLayer)
        {
        }

        public virtual List<T> FillData(DataTable table)
        {
            return FillList<T>(table);
        }

        /// <summary>The entities of the first result table of a procedure.</summary>
        protected List<T> GetList(CommandParameter commandParameter)
        {
            return FillData(GetDataTableProc(commandParameter));
        }

        /// <summary>The entities a procedure returns, its parameters given as name, value, ...</summary>
        protected List<T> GetList(string procedure, params object[] nameValues)
        {
            return GetList(NewCommand(procedure, nameValues));
        }

        /// <summary>
        /// The first entity of the procedure's table 0, given its lines read from table 1 by setLines;
        /// the given entity when none is stored.
        /// </summary>
        protected T GetWithLines<D>(CommandParameter cm, T given, Action<T, List<D>> setLines) where D : new()
        {
            DataSet ds = GetDataSetProc(ref cm);
            List<T> list = FillData(ds.Tables.Count > 0 ? ds.Tables[0] : null);
            if (list.Count == 0)
            {
                return given;
            }
            setLines(list[0], FillList<D>(ds.Tables.Count > 1 ? ds.Tables[1] : null));
            return list[0];
        }

        /// <summary>Adds each child to the list of every parent it matches.</summary>
        protected static void MergeList<P, C>(List<P> parents, List<C> children, Func<P, C, bool> match, Func<P, List<C>> listOf)
        {
            foreach (P parent in parents)
            {
                List<C> list = listOf(parent);
                list.AddRange(children.FindAll(c => match(parent, c)));
            }
        }

        /// <summary>Runs the save procedure of an entity for its RowState; Unchanged and None save nothing.</summary>
        protected void ExecuteSave(EntityBase entity, string insertProc, string updateProc, string deleteProc, Action<CommandParameter> addParameters)
        {
            string proc;
            switch (entity.RowState)
            {
                case E_RowState.Added: proc = insertProc; break;
                case E_RowState.Modified: proc = updateProc; break;
                case E_RowState.Deleted: proc = deleteProc; break;
                default: return;
            }
            CommandParameter cm = new CommandParameter(proc);
            addParameters(cm);
            AccessLayer.ExecProc(ref cm);
            entity.RowState = entity.RowState == E_RowState.Deleted ? E_RowState.None : E_RowState.Unchanged;
        }

        /// <summary>
        /// Saves one entity, or each entity of a list (any list, object[] too), by its RowState through
        /// sp_PB_&lt;table&gt;_Insert / _Update / _Delete, the entity's column properties as the parameters;
        /// null saves nothing.
        /// </summary>
        protected void SaveEntities(object obj, string table)
        {
            if (obj == null)
            {
                return;
            }
            IEnumerable<EntityBase> entities = obj is System.Collections.IEnumerable list ? list.Cast<EntityBase>() : new EntityBase[] { (EntityBase)obj };
            foreach (EntityBase entity in new List<EntityBase>(entities))
            {
                ExecuteSave(entity, "sp_PB_" + table + "_Insert", "sp_PB_" + table + "_Update", "sp_PB_" + table + "_Delete", cm => AddParameters(cm, entity));
            }
        }

        /// <summary>
        /// Saves one entity or a list in one transaction, each by the command commandOf makes for its
        /// RowState (null saves nothing); then they are all Unchanged.
        /// </summary>
        protected void SaveBatch<E>(object obj, Func<E, CommandParameter> commandOf) where E : EntityBase
        {
            List<E> list = obj as List<E> ?? new List<E> { (E)obj };
            List<CommandParameter> paramList = list.Select(commandOf).Where(cm => cm != null).ToList();
            if (paramList.Count > 0)
            {
                AccessLayer.ExecProc(ref paramList);
            }
            list.ForEach(p => p.RowState = E_RowState.Unchanged);
        }

        /// <summary>
        /// One parameter per column property of the entity (text, number, date, flag, bytes), named
        /// after it; RowState and the lists and child objects are left out.
        /// </summary>
        public static void AddParameters(CommandParameter cm, object entity)
        {
            foreach (PropertyInfo property in entity.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                if (!property.CanRead || property.GetIndexParameters().Length > 0 || property.Name == "RowState" || type.IsEnum
                    || !(type.IsPrimitive || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(byte[])))
                {
                    continue;
                }
                cm.AddParameter("@" + property.Name, property.GetValue(entity, null));
            }
        }
    }
}
