// Stand-in for the Windows Shell COM object (shell32.dll, "Shell.Application") that
// eSPORTSAPI.UnZip uses: NameSpace opens a folder or a .zip file, Items() lists a zip's entries
// and CopyHere extracts one into the folder, done here with System.IO.Compression.
using System.Collections;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace Shell32
{
    public class Shell
    {
        public Folder NameSpace(object vDir)
        {
            return new PathFolder((string)vDir);
        }
    }

    /// <summary>
    /// One entry of a zip file.
    /// </summary>
    public class FolderItem
    {
        internal string ZipFile;
        internal string EntryName;
    }

    class PathFolder : Folder, FolderItems
    {
        private readonly string path;

        public PathFolder(string path)
        {
            this.path = path;
        }

        public string Title { get { return Path.GetFileName(path); } }

        public FolderItems Items()
        {
            return this;
        }

        void Folder._VtblGap1_3() { }

        void Folder._VtblGap2_3() { }

        void FolderItems._VtblGap1_4() { }

        public IEnumerator GetEnumerator()
        {
            using (ZipArchive zip = System.IO.Compression.ZipFile.OpenRead(path))
                return zip.Entries.Select(entry => new FolderItem { ZipFile = path, EntryName = entry.FullName }).ToList().GetEnumerator();
        }

        public void CopyHere(object vItem, object vOptions)
        {
            FolderItem item = (FolderItem)vItem;
            string target = Path.Combine(path, item.EntryName);
            using (ZipArchive zip = System.IO.Compression.ZipFile.OpenRead(item.ZipFile))
            {
                if (item.EntryName.EndsWith("/"))
                {
                    Directory.CreateDirectory(target);
                    return;
                }
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                zip.GetEntry(item.EntryName).ExtractToFile(target, true);
            }
        }
    }
}
