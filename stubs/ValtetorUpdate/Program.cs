// Stand-in for the updater that LiveUpdate starts when a newer version is announced. It reads its
// argument (product;language;current version) and the download address that LiveUpdate wrote to
// fileurl.txt beside it, tells what it would install, and exits; it installs nothing.
using System;
using System.IO;
using System.Windows.Forms;

namespace ValtetorUpdate
{
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            string[] parts = (args.Length > 0 ? args[0] : "").Split(';');
            string list = Path.Combine(Application.StartupPath, "fileurl.txt");
            if (parts.Length < 3 || !File.Exists(list))
            {
                Console.Error.WriteLine("usage: ValtetorUpdate product;language;version, with fileurl.txt beside it");
                return 1;
            }
            Console.WriteLine("Update of " + parts[0] + " " + parts[2] + " (language " + parts[1] + ") from " + File.ReadAllText(list).Trim());
            return 0;
        }
    }
}
