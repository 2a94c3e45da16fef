// Stand-in for the C1 zip library (C1.C1Zip): only the members the backup calls, handed on to
// System.IO.Compression. Add keeps the file name plus pathLevels parent folders in the entry name;
// a folder becomes a folder entry.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace C1.C1Zip
{
    // The code asks only for the default level (Optimal here).
    public enum CompressionLevelEnum
    {
        DefaultCompression
    }

    public class C1ZipFile
    {
        private FileStream file;

        private ZipArchive archive;

        public C1ZipFile()
        {
            Entries = new C1ZipEntryCollection(this);
        }

        public C1ZipEntryCollection Entries { get; private set; }

        public CompressionLevelEnum CompressionLevel { get; set; }

        public bool UseUtf8Encoding { get; set; }

        // Opened on the first entry, so UseUtf8Encoding set after Create still counts.
        internal ZipArchive Archive
        {
            get { return archive ?? (archive = new ZipArchive(file, ZipArchiveMode.Create, true, UseUtf8Encoding ? Encoding.UTF8 : null)); }
        }

        public void Create(string fileName)
        {
            file = new FileStream(fileName, FileMode.Create);
        }

        public void Close()
        {
            Archive.Dispose();
            archive = null;
            file.Dispose();
        }
    }

    public class C1ZipEntryCollection
    {
        private readonly C1ZipFile zip;

        internal C1ZipEntryCollection(C1ZipFile zip)
        {
            this.zip = zip;
        }

        public void Add(string fileName)
        {
            Add(fileName, 0);
        }

        public void Add(string fileName, int pathLevels)
        {
            string path = Path.GetFullPath(fileName).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string[] parts = path.Split(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            int keep = Math.Min(parts.Length, pathLevels + 1);
            string name = string.Join("/", parts, parts.Length - keep, keep);
            if (Directory.Exists(path))
            {
                zip.Archive.CreateEntry(name + "/");
                return;
            }
            ZipArchiveEntry entry = zip.Archive.CreateEntry(name, CompressionLevel.Optimal);
            entry.LastWriteTime = File.GetLastWriteTime(path);
            // Shared read, as files the program holds open (its database) are backed up too.
            using (FileStream source = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (Stream target = entry.Open())
            {
                source.CopyTo(target);
            }
        }
    }
}
