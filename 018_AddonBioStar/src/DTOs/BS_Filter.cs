/*
 * Holds seven string lists, one per group or type category, and serves as the filter part of a
 * BS_Permission.
 */
using System.Collections.Generic;

namespace VelveTro.BioStar.DTOs
{
    public class BS_Filter
    {
        /// <summary>
        /// The field initializers and the constructor both create every list, so each starts empty
        /// rather than null; the constructor's assignments replace the lists the initializers made,
        /// unless a caller later assigns null.
        /// </summary>
        public List<string> UserGroup = new List<string>();
        public List<string> DeviceGroup = new List<string>();
        public List<string> DoorGroup = new List<string>();
        public List<string> ElevatorGroup = new List<string>();
        public List<string> ZoneType = new List<string>();
        public List<string> AccessGroup = new List<string>();
        public List<string> GraphicMapGroup = new List<string>();

        public BS_Filter()
        {
            UserGroup = new List<string>();
            DeviceGroup = new List<string>();
            DoorGroup = new List<string>();
            ElevatorGroup = new List<string>();
            ZoneType = new List<string>();
            AccessGroup = new List<string>();
            GraphicMapGroup = new List<string>();
        }
    }
}
