/*
 * Describes a named permission as an id, name, description, filter and per-module access, where
 * each of thirteen modules carries its own pair of read and write flags.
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
    /// Any module property left unset stays null rather than defaulting to no access, so readers
    /// must check for null before reading its flags.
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

    public class BS_ModulePermission
    {
        public bool Read { get; set; }
        public bool Write { get; set; }
    }

}
