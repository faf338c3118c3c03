using System.Collections.Generic;

namespace VelveTro.BioStar.DTOs
{
    /// <summary>
    /// User record as the server sends it (login, single-user, user-list and duplicate-finger
    /// replies); property names are the JSON member names.
    /// </summary>
    public class BS_User
    {
        public string user_id { get; set; }
        public string name { get; set; }
        public List<BS_AccessGroup> access_groups { get; set; }
        public List<BS_FingerprintTemplate> fingerprint_templates { get; set; }
    }
}
