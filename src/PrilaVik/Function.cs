using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace PrilaVik
{
    /// <summary>
    /// Small helpers of the window and the web API: lenient number conversion, Base64 text and
    /// starting the browser.
    /// </summary>
    static class Function
    {
        /// <summary>
        /// A program started from this window that is brought to the front when the window is
        /// activated; null while none runs.
        /// </summary>
        internal static Process runningApp;

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// The value as a number, or 0 when it is null, empty or not a number.
        /// </summary>
        internal static int ConvertToInt32(object Value)
        {
            int Result;
            return Value != null && int.TryParse(Value.ToString(), out Result) ? Result : 0;
        }

        internal static uint ConvertToUInt32(object Value)
        {
            uint Result;
            return Value != null && uint.TryParse(Value.ToString(), out Result) ? Result : 0;
        }

        internal static double ConvertToDouble(object Value)
        {
            double Result;
            return Value != null && double.TryParse(Value.ToString(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out Result) ? Result : 0;
        }

        internal static string encodingBase64(string Data)
        {
            return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(Data));
        }

        /// <summary>
        /// Base64 that fits in a URL or form field: no padding, '-' for '+' and '_' for '/'.
        /// </summary>
        internal static string encodingUrlBase64(string Data)
        {
            return encodingBase64(Data).Replace("=", string.Empty).Replace('+', '-').Replace('/', '_');
        }

        internal static void ActivateApp()
        {
            if (runningApp != null && !runningApp.HasExited)
            {
                SetForegroundWindow(runningApp.MainWindowHandle);
            }
        }

        internal static void gotoWebSite(string Url)
        {
            Process.Start(Url);
        }
    }
}
