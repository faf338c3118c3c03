/*
 * Models a permission as an id, name and description, a BS_Filter of group lists, and a BS_Module
 * holding one read/write flag pair per functional area. BS_GroupIdName, an id-name pair, is shared
 * with other records such as device type, device group and access group members.
 */
namespace VelveTro.BioStar.DTOs
{
    public class BS_Permission
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public BS_Filter Filter { get; set; }
        public BS_Module Module { get; set; }
    }

    /// <summary>
    /// Thirteen areas, each a separate BS_ModulePermission; an area left unset is null, not a
    /// false/false pair.
    /// </summary>
    public class BS_Module
    {
        public BS_ModulePermission Dashboard { get; set; }
        public BS_ModulePermission User { get; set; }
        public BS_ModulePermission Device { get; set; }
        public BS_ModulePermission Door { get; set; }
        public BS_ModulePermission Elevator { get; set; }
        public BS_ModulePermission Zone { get; set; }
        public BS_ModulePermission AccessControl { get; set; }
        public BS_ModulePermission Monitoring { get; set; }
        public BS_ModulePermission TA { get; set; }
        public BS_ModulePermission Setting { get; set; }
        public BS_ModulePermission Video { get; set; }
        public BS_ModulePermission Visitor { get; set; }
        public BS_ModulePermission Report { get; set; }
    }

    /// <summary>
    /// Read and Write are independent bools; nothing here requires Read when Write is true.
    /// </summary>
    public class BS_ModulePermission
    {
        public bool Read { get; set; }
        public bool Write { get; set; }
    }

    public class BS_GroupIdName
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
