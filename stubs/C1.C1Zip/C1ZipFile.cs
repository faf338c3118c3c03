// Stand-in for ComponentOne's C1.C1Zip.C1ZipFile (used by 004's updater to unpack what it downloads): opens
// a zip file and extracts its entries into a folder, through System.IO.Compression. Only the members the
// updater calls.
using System;
using System.IO;
using System.IO.Compression;

namespace C1.C1Zip
{
    public class C1ZipFile
    {
        public C1ZipFile(string fileName)
        {
            if (!File.Exists(fileName))
                throw new FileNotFoundException("Zip file not found.", fileName);
            Entries = new C1ZipEntryCollection(fileName);
        }

        public C1ZipEntryCollection Entries { get; }

        /// <summary>Whether the file exists and opens as a zip archive.</summary>
        public static bool IsZipFile(string fileName)
        {
            try
            {
                using (ZipArchive archive = ZipFile.OpenRead(fileName))
                    return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    public class C1ZipEntryCollection
    {
        readonly string fileName;

        internal C1ZipEntryCollection(string fileName)
        {
            this.fileName = fileName;
        }

        /// <summary>Extracts every entry below the folder, keeping their paths and replacing files already there.</summary>
        public void ExtractFolder(string destination)
        {
            string root = Path.GetFullPath(destination);
            using (ZipArchive archive = ZipFile.OpenRead(fileName))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    string target = Path.GetFullPath(Path.Combine(root, entry.FullName.Replace('\\', '/')));
                    if (!target.StartsWith(root, StringComparison.Ordinal))
                        throw new IOException("Zip entry outside the destination folder: " + entry.FullName);

                    if (entry.FullName.EndsWith("/") || entry.FullName.EndsWith("\\"))
                    {
                        Directory.CreateDirectory(target);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    entry.ExtractToFile(target, true);
                }
            }
        }
    }
}
