/*
 * Holds the shared constants and mutable static settings of the MainPage namespace: executable and
 * mutex names, web addresses, device selection state, the delay used after every HID feature
 * transfer, and the English status texts shown for device and firmware events. The message texts
 * are static fields rather than constants, so any code in the assembly can replace them at run
 * time.
 */
using System;

namespace MainPage
{
    static class Define
        {
            internal const string appOSD = "IrisJPOSD.exe";
            internal const string appSTATISTIC = "PrilaVik+.exe";
            /// <summary>
            /// The mutex name is the statistics executable name without its extension.
            /// </summary>
            internal const string mutexSTATISTIC = "PrilaVik+";
            internal const string webHelp = "http://www.vendor.example/";
            internal const string webHome = "http://www.vendor.example/";
            internal static string MouseDevice = "";
            internal static double Opacity = 0.6;

            private static byte[] Pstr = new byte[127];
            internal static NativeMethods.HIDD_ATTRIBUTES CompareDevice = new NativeMethods.HIDD_ATTRIBUTES();
            internal static IntPtr GetDLLProHandle = IntPtr.Zero;
            internal static IntPtr DLLHandle = IntPtr.Zero;
            /// <summary>
            /// Milliseconds that Functions.DelayTime busy-waits after every HidD_SetFeature and
            /// HidD_GetFeature call, before the device handle is closed; raising it slows every
            /// feature transfer by the same amount.
            /// </summary>
            internal static int CommandDelay = 10;


            internal static bool PlugDevice = false;

            /// <summary>
            /// What HIDFunction.GetDevice reads from a device: Start_Up and Get_OLD_Value read
            /// the attributes and capabilities, Other reads nothing.
            /// </summary>
            internal enum Function { Start_Up, Get_OLD_Value, Other }

            
            //新增狀態訊息
            internal static string DeviceError = "DeviceError!!";
            /// <summary>
            /// Each status text below is a single line with no formatting placeholders, and
            /// assigning a translated string changes every later use of it.
            /// </summary>
            internal static string NoDevice = "Device Can not Ready!!please wait!!";
            internal static string MutiDevice = "Muti Device!!Please remove other Device.";
            internal static string connect = "Device connect!!";
            internal static string Restoring = "Restoring。。。";
            internal static string RestoreSuccess = "Restore Success!!";
            internal static string BootLoader = "Device is into Boot Loader Mode!!";
            internal static string SelectMouse = "Selected the Sample Gaming Mouse II"; 
            internal static string SelectMouseII = "Selected the Sample Gaming Mouse";

            /// <summary>
            /// The messages from here on cover removal, firmware update and restore-to-default
            /// outcomes.
            /// </summary>
            internal static string remove = "Device was removed!!";
            internal static string notsupport = "Device do not support!!";
            internal static string autoplug = "Device will auto plug,please wait!!";
            internal static string Replug = "Please plug and re updated mouse firmware!! ";
            internal static string needupdate = "Device need update firmware!!";
            internal static string notneedupdate = "Device not need update firmware!!";
            internal static string Updating = "Firmware updating,do not operate your computer!!";
            internal static string BasicMouse = "Mouse Bootloader";
            internal static string burning = "Restoring to default...";
            internal static string burnOK = "Restore sucesses!!";
            internal static string burnfail = "Restore fail,please reset to default!!";
            internal static string needreset = "Device need set to default!!";
            internal static string updatefail = "Firmware update fail,please plug and re updated mouse firmware!!";
            internal static string updatesuccese = "Firmware update success!!,please plug mouse!!";

        }
}
