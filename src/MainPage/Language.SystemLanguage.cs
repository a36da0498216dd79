using System;
using System.Windows;
using System.Windows.Controls;

namespace MainPage
{
    internal partial class Language
    {
        /// <summary>
        /// Returns the program's language number for the locale code stored under
        /// HKCU\Software\PelbeRex\Command Center\Language, writing Lan there first when the value
        /// is absent or empty.
        /// </summary>
        internal static int LanguageReturn()
        {
            Microsoft.Win32.RegistryKey my;
            my = Microsoft.Win32.Registry.CurrentUser;
            // CreateSubKey opens an existing key rather than failing, so these steps build the
            // path one level at a time and re-walk it from CurrentUser each time.
            my = my.OpenSubKey("Software", true);
            my = my.CreateSubKey("PelbeRex");
            my = Microsoft.Win32.Registry.CurrentUser;
            my = my.OpenSubKey("Software", true);
            my = my.OpenSubKey("PelbeRex", true);
            my = my.CreateSubKey("Command Center");
            my = Microsoft.Win32.Registry.CurrentUser;
            my = my.OpenSubKey("Software", true);
            my = my.OpenSubKey("PelbeRex", true);
            my = my.OpenSubKey("Command Center", true);
            if (my.GetValue("Language") == null)
            {
                my.SetValue("Language", Lan.ToString());
            }
            else
            {
                // An empty string is treated like a missing value: Lan is written back and used
                // unchanged, so Convert never sees "".
                if (my.GetValue("Language").ToString() == "")
                {
                    my.SetValue("Language", Lan.ToString());
                }
                else
                {
                    // A stored value that is not an integer makes Convert.ToInt32 throw, and that
                    // exception is not caught here.
                    Lan = Convert.ToInt32(my.GetValue("Language").ToString());
                }
            }
            return LanguageColumn();
        }

        /// <summary>
        /// The tray's OSD item offers the other state: "OSD Off" (row 212) while the OSD is on,
        /// "OSD On" (row 208) while it is off.
        /// </summary>
        internal static string OSDMenuText(bool On)
        {
            return LanguageArray[On ? 212 : 208][0];
        }

        /// <summary>
        /// The table column of the locale code in Lan.
        /// </summary>
        internal static int LanguageColumn()
        {
            // Several locale codes can share one language number, such as 1031 and 2055, which
            // both give 7.
            switch (Lan)
            {
                case 1028:
                case 3076:
                case 4100:
                    return 3;
                case 1029:
                    return 5;
                case 1031:
                case 2055:
                case 3079:
                case 4103:
                case 5127:
                    return 7;
                case 1034:
                case 2058:
                case 3082:
                case 4106:
                case 5130:
                case 6154:
                case 7178:
                case 8202:
                case 9226:
                case 10250:
                case 11274:
                case 12298:
                case 13322:
                case 14346:
                case 15370:
                case 16394:
                case 17418:
                case 18442:
                case 19466:
                case 20490:
                    return 14;
                case 1036:
                case 2060:
                case 3084:
                case 4108:
                case 5132:
                    return 6;
                case 1040:
                case 2064:
                    return 8;
                case 1041:
                    return 9;
                case 1042:
                    return 10;
                case 1045:
                    return 11;
                case 1046:
                case 2070:
                    return 12;
                case 1049:
                    return 13;
                case 1054:
                    return 16;
                case 1055:
                    return 15;
                case 2052:
                    return 4;
                // Any unlisted code, including 1033 and 1066 (Vietnamese, which has no column),
                // gives language 2.
                case 1066:
                default:
                    return 2;
            }
        }

    }
}
