using System;
using System.Net;
using System.Management;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

namespace PritaTix
{
    internal class LiveUpdate
    {
        /// <summary>
        /// The setting SERVER_BASE_URL (an environment variable) points the update check at that
        /// server; without it the URL stays as written.
        /// </summary>
        static LiveUpdate()
        {
            string server = Environment.GetEnvironmentVariable("SERVER_BASE_URL");
            if (!string.IsNullOrEmpty(server))
                getVersionV1Url = server.TrimEnd('/') + new Uri(getVersionV1Url).AbsolutePath;
        }

        internal static string encodingUrlBase64(string Data)
        {
            return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(Data)).Replace("=", string.Empty).Replace('+', '-').Replace('/', '_');
        }

        internal static string encodingBase64(string Data)
        {
            byte[] bytes = System.Text.Encoding.GetEncoding("utf-8").GetBytes(Data);
            return "ActiveData=" + Convert.ToBase64String(bytes);
        }

        internal static string GetInformation(string Type)
        {
            string empty = string.Empty;
            using (ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher(new SelectQuery("select * from Win32_ComputerSystemProduct")))
            {
                foreach (ManagementBaseObject managementBaseObject in managementObjectSearcher.Get())
                {
                    using (managementBaseObject)
                    {
                        empty = managementBaseObject["UUID"].ToString();
                    }
                }
            }
            return string.Concat(new string[]
            {
                "{\n  \"UUID\":\"",
                empty,
                "\",\n  \"command_type\":\"",
                Type,
                "\"\n}"
            });
        }

        internal static string GetUpdateOKinfo(string Type, string cver)
        {
            string empty = string.Empty;
            using (ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher(new SelectQuery("select * from Win32_ComputerSystemProduct")))
            {
                foreach (ManagementBaseObject managementBaseObject in managementObjectSearcher.Get())
                {
                    using (managementBaseObject)
                    {
                        empty = managementBaseObject["UUID"].ToString();
                    }
                }
            }
            return string.Concat(new string[]
            {
                "{\n  \"UUID\":\"",
                empty,
                "\",\n  \"command_type\":\"",
                Type,
                "\",\n  \"currentVersion\":\"",
                cver,
                "\",\n  \"status\":\"ok\",\n  \"updateVersion\":\"",
                LiveUpdate.CenterVersion,
                "\"\n}"
            });
        }

        internal static bool CheckUpdate()
        {
            try
            {
                string data = LiveUpdate.encodingBase64(LiveUpdate.GetInformation(LiveUpdate.ProductType));
                using (WebClient webClient = new WebClient())
                {
                    webClient.Headers["Content-Type"] = LiveUpdate.ContentType;
                    string text = webClient.UploadString(LiveUpdate.getVersionV1Url, "POST", data);
                    if (text != null)
                    {
                        text = text.Replace("\t", "").Replace("\r", "").Replace("\n", "").Replace("{", "").Replace("}", "").Replace('"', ' ').Replace("\\", "");
                        string[] array = text.Split(new char[]
                        {
                            ','
                        });
                        if (array[0].Contains("001") && Convert.ToInt64(array[1].Replace("Data", "").Replace("version", "").Replace(":", "").Replace(" ", "").Replace("V", "").Replace(".", "")) > Convert.ToInt64(LiveUpdate.CenterVersion.Replace(".", "")))
                        {
                            File.WriteAllLines(System.Windows.Forms.Application.StartupPath + "\\fileurl.txt", new string[]
                            {
                                array[2].Replace("url", "").Replace(" :", "").Replace(" ", "")
                            });
                            try
                            {
                                Process currentProcess = Process.GetCurrentProcess();
                                Process[] processesByName = Process.GetProcessesByName("IrisJPOSD");
                                if (processesByName.Length >= 1)
                                {
                                    processesByName[0].Kill();
                                }
                            }
                            catch (Exception)
                            {
                            }
                            MainPage.Functions.SetRegSetting("LiveUpdate", "TRUE", "Iris ミク");
                            MainPage.Functions.SetRegSetting("CurrentVersion", LiveUpdate.CenterVersion, "Iris ミク");
                            Process.Start(System.Windows.Forms.Application.StartupPath + "\\ValtetorUpdate.exe", "Nemesis;" + MainPage.Language.NowLanguage + ";" + LiveUpdate.CenterVersion);
                            Environment.Exit(0);
                        }
                    }
                }
            }
            catch (WebException)
            {
                return false;
            }
            return true;
        }

        internal const string CenterName = "Iris ミク";

        internal static string ContentType = "application/x-www-form-urlencoded";

        internal static string getVersionV1Url = "http://push.vendor.example/download/getVersionV1/";

        internal static string ProductType = "Tt017";

        internal static string CenterVersion = "1.0000";
    }
}
