/*
 * Holds the base-code tables. A BASH group owns the captions of its fields (BASF) and its base
 * codes (BASD), each of which keeps its settings in twenty string fields whose meaning depends on
 * the group. All three derive from EntityBase, so each row carries its own RowState for saving.
 * Both lists start empty, not null.
 */
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>PB_BASH: a group of base codes.</summary>
    public partial class BASH : EntityBase
    {
        public string BASH_CODE { get; set; }
        public string Name { get; set; }
        public string HIDE { get; set; }

        /// <summary>Captions of the group's fields (PB_BASF).</summary>
        public List<BASF> m_ListBasF { get; set; } = new List<BASF>();
        /// <summary>The base codes of the group (PB_BASD).</summary>
        public List<BASD> m_ListBasD { get; set; } = new List<BASD>();
    }

    /// <summary>PB_BASF: the caption of one field of a base-code group.</summary>
    public class BASF : EntityBase
    {
        public string BASH_CODE { get; set; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
    }

    /// <summary>PB_BASD: one base code and its setting fields.</summary>
    public partial class BASD : EntityBase
    {
        /// <summary>
        /// BASH_CODE ties the row to its group. The programs look up a single code by its BAS_CODE,
        /// for example BAS_CODE.SMTP.
        /// </summary>
        public string BASH_CODE { get; set; }
        public string BAS_CODE { get; set; }
        public string Name { get; set; }
        public string Name_basd { get; set; }
        /// <summary>
        /// Every field is a string whatever it holds. For the mail server, Field2 is the port and
        /// Field6 is '1' for SSL, so readers must parse or compare the values themselves.
        /// </summary>
        public string Field1 { get; set; }
        public string Field2 { get; set; }
        public string Field3 { get; set; }
        public string Field4 { get; set; }
        public string Field5 { get; set; }
        public string Field6 { get; set; }
        public string Field7 { get; set; }
        public string Field8 { get; set; }
        public string Field9 { get; set; }
        public string Field10 { get; set; }
        public string Field11 { get; set; }
        public string Field12 { get; set; }
        public string Field13 { get; set; }
        public string Field14 { get; set; }
        public string Field15 { get; set; }
        public string Field16 { get; set; }
        public string Field17 { get; set; }
        public string Field18 { get; set; }
        public string Field19 { get; set; }
        public string Field20 { get; set; }
        public string HIDE { get; set; }
    }
}
