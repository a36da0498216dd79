/*
 * Shows an open-file dialog limited to .exe and .com files and returns a three-element array: the
 * full path, the file name without extension, and an alias. The alias is filled only when
 * DereferenceLinks is true. For a directory whose path contains both "Windows" and "Installer",
 * the alias comes from a fixed table of base names; otherwise it is the base name. A cancelled
 * dialog or any SystemException gives three empty strings.
 */
using System;
using System.Windows.Forms;
using System.Windows;
using System.IO;

namespace MainPage
{
    class WinFormControls
    {
        /// <summary>
        /// A single static dialog is reused, so its settings and starting folder carry over between
        /// calls.
        /// </summary>
        static OpenFileDialog OpenFile = new OpenFileDialog();
        private static string FileName;
        internal static string[] SelectLinkFile(bool DereferenceLinks)
        {
            try
            {
                // With DereferenceLinks true, choosing a shortcut yields the path of its target
                // instead of the shortcut file, and the alias is computed from that path.
                OpenFile.DereferenceLinks = DereferenceLinks;
                OpenFile.Filter = "EXE File (*.exe)|*.exe|COM File (*.com)|*.com";
                OpenFile.ValidateNames = true;
                // The dialog result is ignored; cancelling is detected only by an empty FileName
                // below, so the name of an earlier choice is cleared first.
                OpenFile.FileName = "";
                OpenFile.ShowDialog();

                string AliasName = "";

                if (OpenFile.FileName != "")
                {
                    if (DereferenceLinks)
                    {
                        // Contains is case-sensitive and matches anywhere in the directory path,
                        // so "C:\WINDOWS\Installer" does not match. A matching directory with a
                        // base name absent from the table leaves the alias empty. Example:
                        // "C:\Windows\Installer\{X}\wordicon.exe" gives {full path, "wordicon",
                        // "WINWORD"}.
                        if (Path.GetDirectoryName(OpenFile.FileName).Contains("Windows") && Path.GetDirectoryName(OpenFile.FileName).Contains("Installer"))
                        {
                            if (Path.GetFileNameWithoutExtension(OpenFile.FileName) == "_E0F0F46487D781D752E746")
                            {
                                AliasName = "bushound";
                            }
                            else if (Path.GetFileNameWithoutExtension(OpenFile.FileName) == "accicons")
                            {
                                AliasName = "MSACCESS";
                            }
                            else if (Path.GetFileNameWithoutExtension(OpenFile.FileName) == "xlicons")
                            {
                                AliasName = "EXCEL";
                            }
                            else if (Path.GetFileNameWithoutExtension(OpenFile.FileName) == "inficon")
                            {
                                AliasName = "INFOPATH";
                            }
                            else if (Path.GetFileNameWithoutExtension(OpenFile.FileName) == "joticon")
                            {
                                AliasName = "ONENOTE";
                            }
                            else if (Path.GetFileNameWithoutExtension(OpenFile.FileName) == "outicon")
                            {
                                AliasName = "OUTLOOK";
                            }
                            else if (Path.GetFileNameWithoutExtension(OpenFile.FileName) == "pptico")
                            {
                                AliasName = "POWERPNT";
                            }
                            else if (Path.GetFileNameWithoutExtension(OpenFile.FileName) == "pubs")
                            {
                                AliasName = "MSPUB";
                            }
                            else if (Path.GetFileNameWithoutExtension(OpenFile.FileName) == "grvicons")
                            {
                                AliasName = "GROOVE";
                            }
                            else if (Path.GetFileNameWithoutExtension(OpenFile.FileName) == "wordicon")
                            {
                                AliasName = "WINWORD";
                            }
                        }
                        else
                        {
                            AliasName = Path.GetFileNameWithoutExtension(OpenFile.FileName);
                        }
                    }
                }
                else
                {
                    return new string[] {"" ,"" ,""};
                }

                // When DereferenceLinks is false, the third entry is always the empty string.
                return new string[] { OpenFile.FileName, Path.GetFileNameWithoutExtension(OpenFile.FileName), AliasName };

            }
            catch (SystemException)
            {
                return new string[] { "", "" ,"" };
            }

        }


    }
}
