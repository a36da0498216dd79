/*
 * Declares the shared state and native Win32 imports of a WPF window that is split across partial
 * class declarations and implements INotifyPropertyChanged. The fields hold login, selection,
 * counter and UI element references that other members of the class read and write. The imports
 * reach user32 to find, activate, message, move and query the foreground window.
 */
namespace PrilaVik
{
    using System;
    using System.CodeDom;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO.Ports;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Threading;
    using MainPage;
    using Newtonsoft.Json;
    using PrilaVik.Properties;

    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        private PointCollection motionPoints;
        public int g_nSelectedFriend;
        private bool g_bLogOn;
        private string g_UserID;
        private int g_AlertType;
        private List<CountryData> g_countryList;
        private string g_country_id;
        private bool g_memberSettingsChanged;
        public double g_angle;
        private int g_nMouseClicksBySoftware;
        private int g_nMouseScrollBySoftware;
        private int g_nMouseDistanceBySoftware;
        private int g_nMouseLeftOffBySoftware;
        private MainPage.Macro.MacroEntry KeyData;
        private bool g_bSupportStatic;
        private int MouseCount;
        private int KeyboardCount;
        private int ticksSinceReload;
        private System.Windows.Media.Color m_BarColor;
        private Label g_CurMSDISMIN;
        private Label g_CurMSCLCMIN;
        private Label g_CurKBCLCMIN;
        private RadioButton g_CurTab;
        /// <summary>
        /// Static, so one Mutex reference is shared by every MainWindow instance in the process.
        /// </summary>
        private static Mutex m_Mutex;
        private bool _contentLoaded;

        /// <summary>
        /// ExactSpelling makes the runtime bind the exact export name, with no A or W suffix
        /// search.
        /// </summary>
        [DllImport("user32.dll", ExactSpelling=true, CharSet=CharSet.Auto)]
        private static extern IntPtr GetForegroundWindow();
        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error read the failure code right after this call.
        /// </summary>
        [DllImport("user32.dll", CharSet=CharSet.Auto, SetLastError=true)]
        private static extern int GetWindowThreadProcessId(IntPtr handle, out int processId);
        [DllImport("user32.dll")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
        [DllImport("user32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);
        [DllImport("user32.dll")]
        public static extern long SendMessage(IntPtr hWnd, uint Msg, uint wParam, uint lParam);
        [DllImport("User32.dll", ExactSpelling=true, CharSet=CharSet.Ansi, SetLastError=true)]
        private static extern bool MoveWindow(IntPtr hWnd, int x, int y, int w, int h, bool Repaint);
        /// <summary>
        /// Win32 ShowWindow command values for the nCmdShow argument of ShowWindowAsync: 9 restores
        /// a minimized or maximized window, 1 activates and shows it normally.
        /// </summary>
        private const int SW_RESTORE = 9;
        private const int SW_SHOWNORMAL = 1;
        /// <summary>
        /// Nested MainWindow.Accumulator type, held per window instance.
        /// </summary>
        private MainWindow.Accumulator g_accumulatedRecord;
    }
}
