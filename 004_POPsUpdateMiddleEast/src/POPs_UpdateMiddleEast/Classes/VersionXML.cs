/*
 * Parses the version list once into its Version elements and answers queries by their Number
 * attribute: the newest number, the numbers in a range, a version's feature texts, and its Files,
 * SQL and MEA flags.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace POPs_UpdateMiddleEast.Classes
{
    /// <summary>
    /// The update server's version list:
    /// &lt;Versions&gt;&lt;Version Number="..." Files="true" SQL="true" MEA="false"&gt;&lt;Feature&gt;...&lt;/Feature&gt;&lt;/Version&gt;&lt;/Versions&gt;
    /// </summary>
    public class VersionXML
    {
        readonly List<XElement> versions;

        public VersionXML(string xml)
        {
            versions = XDocument.Parse(xml).Root.Elements("Version").ToList();
        }

        XElement Find(int version)
        {
            return versions.FirstOrDefault(v => (int)v.Attribute("Number") == version);
        }

        bool Flag(int version, string name)
        {
            // A missing version or a missing attribute reads as false; otherwise the attribute
            // must parse as a boolean.
            return (bool?)Find(version)?.Attribute(name) ?? false;
        }

        public int GetLastVersion()
        {
            // Throws when the list has no Version elements, since Max has nothing to compare.
            return versions.Max(v => (int)v.Attribute("Number"));
        }

        /// <summary>
        /// The versions after the installed one, up to and including the target.
        /// </summary>
        public int[] GetAllVersionsBetween(int fromVersion, int toVersion)
        {
            // Keeps document order: with versions 1 to 6 listed in order, from 3 to 5 gives 4 and
            // 5.
            return versions.Select(v => (int)v.Attribute("Number")).Where(n => n > fromVersion && n <= toVersion).ToArray();
        }

        public IEnumerable<string> GetVersionFeatures(int version)
        {
            return Find(version)?.Elements("Feature").Select(f => f.Value) ?? Enumerable.Empty<string>();
        }

        public bool IsVersionHasFiles(int version) => Flag(version, "Files");

        public bool IsVersionHasSQL(int version) => Flag(version, "SQL");

        public bool IsVersionHasMEA(int version) => Flag(version, "MEA");
    }
}
