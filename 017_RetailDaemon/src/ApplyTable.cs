using System;

namespace Retail.Daemon
{
    /// <summary>
    /// A row of a sync result's manifest (its last table): the data table at TableIndex is applied
    /// to TableName by sp_PB_Demon_Apply, synchronised up to EndDate.
    /// </summary>
    public class ApplyTable
    {
        public int TableIndex { get; set; }
        public string TableName { get; set; }
        public string ExcuteType { get; set; }
        /// <summary>1: the table's triggers are off while it is applied.</summary>
        public int TriggerStop { get; set; }
        public DateTime EndDate { get; set; }
    }
}
