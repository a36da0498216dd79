/*
 * Holds static lookup tables of USB vendor IDs, product IDs, four-character codes and display
 * names for mice, the Iris device and a keyboard. The class has no instance state and only an
 * empty constructor, so its values are read through the static fields.
 */
using Newtonsoft.Json.Linq;
using System.Windows;
using System.Windows.Controls;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json;

namespace MainPage
{
    class ShareCode
    {
        public ShareCode() { }
        internal static string[] VIDAry = new string[] { "264a", "12cf" };
        /// <summary>
        /// PIDAry, SNAry and MouseDeviceName each hold 17 entries, so one index picks a matching
        /// entry in all three; repeats such as "1006" and "3002" at index 3 and 4 keep that
        /// alignment.
        /// </summary>
        internal static string[] PIDAry = new string[] { "1003", "1012" , "0200" , "1006" ,
        "1006" ,"1002" , "1008" ,  "0219" ,  "1004" ,  "1007" ,  "1009" , "1010" ,   "1012" ,  "1014" ,   "1015" , "1016" ,
        "1017" };
        internal static string[] SNAry = new string[] { "2401", "4101", "1801", "3002", "3002", "1002", "2600", "D001", "3001", "3201", "3901", "4401", "4101", "4501", "4701", "5501", "6901" };

        /// <summary>
        /// These two pairs equal the first two entries of SNAry and PIDAry.
        /// </summary>
        internal static string[] SupportStatSNAry = new string[] { "2401", "4101" };
        internal static string[] SupportStatPIDAry = new string[] { "1003", "1012" };
        internal static string[] MouseDeviceName = new string[] { "THERON PLUS", "PelbeRex Ventus X Plus", "THERON", "BLACK V2", "PelbeRex BLACK FP",
        "PelbeRex Level 10M Hybrid", "PelbeRex Level 10M Hybrid", "PelbeRex Level 10M Wireless",
        "Ventus" , "Ventus X" , "Ventus Z" , "Ventus R" , "Ventus X Plus" ,  "Level 10 M AIR" ,  "Ventus X Optixal" , "Ventus X Plus" ,
        "Nemesis Switch" };
        /// <summary>
        /// The mice that PritaTix's Iris page binds, listed by its device scan in any version.
        /// </summary>
        internal static string IrisVID = "264a";
        /// <summary>
        /// "1017" is also the last entry of PIDAry.
        /// </summary>
        internal static string[] IrisPIDAry = new string[] { "1019", "1017" };
        internal static string IrisName = "Iris";
        internal static string[] MouseDeviceOriginalName = new string[] { "PelbeRex Level 10 M Wireless mouse", "PelbeRex Level 10 M Wireless Receiver", "PelbeRex Nemesis Switch" };
        internal static string[] KeyboardPIDAry = new string[] { "3003" };
        internal static string[] KeyboardSNAry = new string[] { "0118" };
        internal static string[] KeyboardDeviceName = new string[] { "POSEIDON Z Plus" };
    }
}
