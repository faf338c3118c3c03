/*
 * Shapes an access group record with an id, a name, member users and user groups, and untyped
 * access-level and floor-level arrays.
 */
using System.Collections.Generic;

namespace VelveTro.BioStar.DTOs
{
    public class BS_AccessGroup
    {
        /// <summary>
        /// Both lists start empty so members can be added without null checks; the two object
        /// arrays stay null until assigned.
        /// </summary>
        public BS_AccessGroup()
        {
            users = new List<BS_User>();
            user_groups = new List<BS_GroupIdName>();
        }

        public string id { get; set; }
        public string name { get; set; }
        public List<BS_User> users { get; set; }
        public List<BS_GroupIdName> user_groups { get; set; }
        public object[] access_levels { get; set; }
        public object[] floor_levels { get; set; }
    }
}
