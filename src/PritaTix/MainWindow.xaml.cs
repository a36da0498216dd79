/*
 * Runs the main window of a mouse settings tool: it keeps a single instance, lists attached HID
 * devices, and hosts the Iris control that edits the selected device. Device-change and raw-input
 * messages arrive through WndProc. A device change starts a one-shot timer that rereads the static
 * Device table and rebuilds up to four device buttons, and checking a button hands that device's
 * paths to Iris. A second timer starts LinkFunction on a worker thread every two seconds. When a
 * registry profile link matches the focused process, LinkFunction switches Iris to that profile
 * and sends the profile number to a window whose handle is stored in the registry. Settings, link
 * slots and update flags are read and written under HKEY_CURRENT_USER\Software.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Iris;
using System.IO;
using OpenHardwareMonitor;
using System.Diagnostics;
using System.Windows.Controls;
using System.Collections;
using System.Threading;
using System.Net;
using System.Windows.Media;


namespace PritaTix
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {


        #region 宣告

        Matrix m;

        /// <summary>
        /// Snapshot of the device paths (column 0 of Device) from the last scan.
        /// StartListDevice_Tick compares it with each new scan to see whether a device was added,
        /// removed or replaced.
        /// </summary>
        private ArrayList DeviceTemp = new ArrayList();
        /// <summary>
        /// Table returned by ListForHidDevice: nine parallel lists, one per field, each indexed by
        /// device position. Column 0 is the mouse device path, 1 the HID path and 4 the button
        /// caption. Columns 6, 7 and 8 go to ShowChildWindow as VID, PID and, parsed as hex, SN. It
        /// is static and is also read by LinkFunction on a worker thread.
        /// </summary>
        internal static ArrayList[] Device;
        /// <summary>
        /// Reused by the Send*ProfileNumber methods; each call overwrites it while walking down to
        /// the GAMING MOUSE key.
        /// </summary>
        private RegistryKey Regkey;
        private int beforeCount = new int();
       
        /// <summary>
        /// Process name recorded at the end of the previous LinkFunction pass; a linked profile is
        /// applied only when NowApp differs from it.
        /// </summary>
        private string CurrentApp = "";
        /// <summary>
        /// Process name of the foreground window, read at the start of each LinkFunction pass.
        /// </summary>
        private string NowApp = "";
        
        
        /// <summary>
        /// Target handle read from the registry by the Send*ProfileNumber methods, which send their
        /// message to it.
        /// </summary>
        private IntPtr OSDHandle;
        /// <summary>
        /// Set at load when the registry OSD value is "TRUE"; null if the executable was not found
        /// in the startup folder.
        /// </summary>
        public static Process processOSD;
        public static Process processSTATISTICS;
        /// <summary>
        /// One-shot rescan timer: each tick stops it, so it runs again only when WndProc, a failed
        /// scan or ShowChildWindow starts it.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer StartListDevice = new System.Windows.Threading.DispatcherTimer();
        /// <summary>
        /// Fires every two seconds after load and starts LinkFunction on a new thread.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer LinkToProgram = new System.Windows.Threading.DispatcherTimer();


        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        private static extern int GetWindowThreadProcessId(IntPtr handle, out int processId);

        /// <summary>
        /// Settings control that ControlInitialize places in the Main grid; it stays hidden until a
        /// supported device is selected.
        /// </summary>
        private Iris.Iris Iris = new Iris.Iris();
        /// <summary>
        /// Last pointer position relative to this window, stored by Window_MouseMove and used to
        /// decide whether a press drags the window.
        /// </summary>
        private Point WindowMouseXY = new Point();
        /// <summary>
        /// Worker thread of the most recent LinkFunction pass; replaced on every LinkToProgram
        /// tick.
        /// </summary>
        private Thread Link;
        /// <summary>
        /// Device1Flag to Device4Flag record that the matching button has already passed its device
        /// to Iris, so a later check skips SetDevicePath; StartListDevice_Tick clears all four
        /// after each scan.
        /// </summary>
        private bool Device1Flag = new bool();
        private bool Device2Flag = new bool();
        private bool Device3Flag = new bool();
        private bool Device4Flag = new bool();
        /// <summary>
        /// Static, so the named mutex created in the constructor stays referenced while the process
        /// lives and later instances see that it exists.
        /// </summary>
        private static System.Threading.Mutex m_Mutex;
        /// <summary>
        /// 將視窗還原顯示
        /// </summary>
        private const int SW_RESTORE = 9;

        /// <summary>
        /// 設定視窗的顯示狀態
        /// </summary>
        private const int SW_SHOWNORMAL = 1;

        /// <summary>
        /// 取得視窗代碼
        /// </summary>
        /// <param name="lpClassName">視窗類別名稱</param>
        /// <param name="lpWindowName">視窗標題</param>
        /// <returns></returns>
        [DllImport("user32.dll", EntryPoint = "FindWindow")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);


        /// <summary>
        /// 顯示視窗
        /// </summary>
        /// <param name="hWnd">視窗代碼</param>
        /// <returns></returns>
        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "ShowWindowAsync")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);


        /// <summary>
        /// Declared with 32-bit message arguments; the constructor uses it to send WM_USERCHANGED
        /// to the instance already running.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern long SendMessage(IntPtr hWnd, uint Msg, uint wParam, uint lParam);
        /// <summary>
        /// Adds Iris, hidden, to row 4 of the Main grid spanning four columns, and routes the
        /// Checked event of all six radio buttons to one handler that tells them apart by Name. It
        /// needs the named controls, so the constructor calls it after InitializeComponent.
        /// </summary>
        private void ControlInitialize()
        {
            Iris.Visibility = System.Windows.Visibility.Hidden;
            Main.Children.Add(Iris);
            Grid.SetRow(Iris, 4);
            Grid.SetColumnSpan(Iris, 4);
            Device1.Checked += new RoutedEventHandler(this.RadioButton_Checked);
            Device2.Checked += new RoutedEventHandler(this.RadioButton_Checked);
            Device3.Checked += new RoutedEventHandler(this.RadioButton_Checked);
            Device4.Checked += new RoutedEventHandler(this.RadioButton_Checked);
            MOUSE.Checked += new RoutedEventHandler(this.RadioButton_Checked);
            MACRO.Checked += new RoutedEventHandler(this.RadioButton_Checked);
        }

        /////////
        /// Runing app event handler
        /////////

        /// <summary>
        ///   Get/Set the runing application(process)
        /// </summary>
        public static System.Diagnostics.Process runningApp { get; set; }
        /////////
        /// Launch application method, call by command
        /////////

        /// <summary>
        /// 啟動一個應用程式
        /// </summary>
        /// <param name="execFile">應用程式可執行檔路径(包括檔名)</param>
        /// <param name="arguments">應用程式命令列参數</param>
        public static void LaunchAndWaitApplication(string execFile, string arguments = null)
        {
            // The program and its arguments are passed separately. This call blocks until the
            // started process exits, and any failure is ignored.
            try
            {
                // Kept while waiting so that ActivateApp, run on WM_ACTIVATEAPP, can bring the
                // launched program's window forward; cleared once it exits.
                runningApp = System.Diagnostics.Process.Start(execFile, arguments ?? "");
                runningApp.WaitForExit();
                runningApp = null;
            }
            catch
            {
            }
        }
        /////////
        ///  Active the runing application(process)
        /////////

        /// <summary>
        /// 讓處理序呈現在主視窗上
        /// </summary>
        public static void ActivateApp()
        {
            // With no launched process this does nothing; any failure, such as the process having
            // exited before its window handle is read, is swallowed.
            try
            {
                if (runningApp != null)
                {
                    MainWindow.SetForegroundWindow(runningApp.MainWindowHandle);
                }
            }
            catch
            {
            }
        }

        #endregion

        #region 初始

        /// <summary>
        /// 建構式
        /// </summary>
        public MainWindow()
        {
            // First single-instance check: if any other process has this executable's process
            // name, this one exits at once and shows nothing.
            System.Diagnostics.Process[] TempProcess = System.Diagnostics.Process.GetProcessesByName(System.Diagnostics.Process.GetCurrentProcess().ProcessName);
            if (TempProcess.Length > 1)
            {
                Environment.Exit(System.Environment.ExitCode);
                return;
            }
            else
            {
                bool blnIsFirstApplicationInstance = false;
                // Second check: a named mutex keyed on the window Title;
                // blnIsFirstApplicationInstance comes back false when a mutex with that name
                // already exists.
                m_Mutex = new Mutex(false, this.Title, out blnIsFirstApplicationInstance);
                // 檢查是否有發生共用鎖定衝突?
                if (!blnIsFirstApplicationInstance)
                {
                    Process current = Process.GetCurrentProcess();
                    // Each other process with the same name makes the window found by title
                    // receive WM_USERCHANGED, which its WndProc answers with Show. This undoes a
                    // Hide from Close2. The window is then restored and brought forward before
                    // this instance exits.
                    foreach (Process process in Process.GetProcessesByName(current.ProcessName))
                    {
                        if (process.Id != current.Id)
                        {
#pragma warning disable
                            IntPtr hWnd = FindWindow(null, this.Title);
#pragma warning restore
                            SendMessage(hWnd, MainPage.Win32Sets.WM_USERCHANGED, 0, 0);
                            ShowWindowAsync(hWnd, SW_RESTORE);//// 如果視窗最小化，則還原
                            SetForegroundWindow(hWnd);////叫用視窗
                        }
                    }
                    this.Close();
                    Environment.Exit(System.Environment.ExitCode);
                }
            }



            // Main, MOUSE, Device1 and the other named controls exist only after
            // InitializeComponent, so the language, visibility and scaling steps must come after
            // it.
            InitializeComponent();
            //讀取語言檔案
            MainPage.Language.LoadLanguageFile();
            MainPage.Language.LanguageReturn();

            // Texts are switched from language id 1033 to the loaded id Lan. Iris gets the same
            // pair, plus a callback so that a language chosen inside Iris also relabels this
            // window.
            MainPage.Language.SetLanguage(Main.Children, 1033, MainPage.Language.Lan);
            Iris.UpdateUILanguage(1033, MainPage.Language.Lan);
            Iris.SetLanCallBack(new Iris.Iris.LanguageCallBack(this.LanguageChanged));

            // The MOUSE, MACRO and Statistics tabs stay hidden until StartListDevice_Tick finds at
            // least one device.
            MOUSE.Visibility = System.Windows.Visibility.Hidden;
            MACRO.Visibility = System.Windows.Visibility.Hidden;
            Statistics.Visibility = System.Windows.Visibility.Hidden;

            OpenHardwareMonitor.OpenHardwareMonitor.initOpenHardwareMonitor();
            MainPage.ScaleForm.ScaleWindow(this, 1500);
            this.ControlInitialize();
            Cursor = null;
        }


        /// <summary>
        /// Callback that Iris calls with the old and new language ids. The tray icon is closed and
        /// started again so it is rebuilt with the new texts. Iris itself is passed the change only
        /// while it is hidden.
        /// </summary>
        private void LanguageChanged(int Old, int New)
        {
            MainPage.Language.SetLanguage(Main.Children, Old, New);
            MainPage.NotifyIconObject.CloseNotifyIcon();
            MainPage.NotifyIconObject.StartNotifyIcon(this);
            if (Iris.Visibility != Visibility.Visible)
            {
                Iris.LanguageChanged(Old, New);
            }
        }
        #endregion

        #region 裝置掛勾
        /// <summary>
        /// Hook added in StartWindow_Loaded that sees every message sent to this window. It never
        /// sets handled, so each message also goes on to WPF's normal processing and the zero
        /// returned here is not used as the message result.
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int Msg, IntPtr wParam, IntPtr lParam, ref bool handled)//動作訊息
        {

            // 537 (0x219) is the Win32 device-change message and wParam 7 is the event sent when
            // the device tree changes. The timer is started only when it is idle, so a burst of
            // these messages leads to a single rescan.
            if (Msg == 537)
            {
                #region 裝置變動
                //------------------------------------------------
                int LoParm = wParam.ToInt32();
                if ((LoParm == 0x0007) && (StartListDevice.IsEnabled == false))
                {
                    StartListDevice.Start();
                }
                #endregion
                return IntPtr.Zero;
            }
            // The raw report is fetched first, then the device name is read
            // with RIDI_DEVICENAME (0x20000007) in two calls: the first gets the buffer size, the
            // second fills the buffer. The buffer is freed before the name is used.
            if (Msg == MainPage.Win32Sets.WM_INPUT)
            {
                #region RAW hook
                ArrayList[] Temp = MainPage.Functions.GetRawData(lParam);
                uint pcbSize = 0;
                MainPage.RawHIDInput.GetRawInputDeviceInfo((IntPtr)Temp[0][(int)MainPage.eRawData.DeviceHandle], MainPage.Win32Sets.RIDI_DEVICENAME, IntPtr.Zero, ref pcbSize);
                IntPtr pData = System.Runtime.InteropServices.Marshal.AllocHGlobal((int)pcbSize);
                MainPage.RawHIDInput.GetRawInputDeviceInfo((IntPtr)Temp[0][(int)MainPage.eRawData.DeviceHandle], MainPage.Win32Sets.RIDI_DEVICENAME, pData, ref pcbSize);
                string DeviceName = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(pData);
                System.Runtime.InteropServices.Marshal.FreeHGlobal(pData);
                // Input from a device whose name contains "1019" is filtered: a report is dropped
                // only when the first byte of Temp[4] is 0x07 and its type field is 0x02. Input
                // from any other device goes to Iris unchanged.
                if (DeviceName.Contains("1019"))
                {
                    if (Convert.ToByte(Temp[4][0]) != 0x07 || Convert.ToByte(Temp[0][(int)MainPage.eRawData.Type]) != 0x02)
                    {
                        Iris.processUIRawInputMessage(Temp);
                    }
                }
                else
                {
                    Iris.processUIRawInputMessage(Temp);
                }
                #endregion
                return IntPtr.Zero;
            }

            // When this window is activated, a child process started
            // through LaunchAndWaitApplication, if one is running, is brought to the front
            // instead.
            if (Msg == MainPage.Win32Sets.WM_ACTIVATEAPP)
            {
                ActivateApp();
                return IntPtr.Zero;
            }
            if (Msg == MainPage.Win32Sets.WM_USERCHANGED)
            {
                // Sent by a second instance from its constructor; shows this window again after
                // Close2 has hidden it.
                this.Show();
                return IntPtr.Zero;
            }



            return IntPtr.Zero;

        }

        /// <summary>
        /// Rescans the HID devices and rebuilds the device buttons. The first tick after a start
        /// from StartWindow_Loaded or ShowChildWindow comes after 1 ms. Setting the interval to
        /// three seconds here means a retry after a failed scan waits that long.
        /// </summary>
        private void StartListDevice_Tick(object sender, EventArgs e)
        {

            StartListDevice.Interval = new TimeSpan(0, 0, 0, 3);
            StartListDevice.Stop();

            // The new scan replaces Device at once, before the checks below run.
            Device = MainPage.HIDFunction.ListForHidDevice();

            // All nine columns must have the same length before rows can be indexed by position.
            // If any differ, the table is dropped and the timer restarted, so another scan follows
            // in three seconds.
            if (Device[0].Count != Device[1].Count || Device[1].Count != Device[2].Count ||
                Device[2].Count != Device[3].Count || Device[3].Count != Device[4].Count ||
                Device[4].Count != Device[5].Count || Device[5].Count != Device[6].Count ||
                Device[6].Count != Device[7].Count || Device[7].Count != Device[8].Count)
            {
                //防止還沒上線產生錯誤
                Device = null;
                StartListDevice.Start();
                return;
            }

            // Rows whose columns 7 and 8 read "1017" and "6901" are removed from all nine lists at
            // the same index, keeping the rows aligned. i-- makes the loop look at the same index
            // again: with matches at 2 and 3, removing row 2 moves the old row 3 to index 2, which
            // is then checked and removed too.
            for (int i = 0; Device[0].Count > i; i++)
            {
                if ((Device[7][i].ToString() == "1017") && (Device[8][i].ToString() == "6901"))//COMBRIDGE
                {
                    Device[0].RemoveAt(i);
                    Device[1].RemoveAt(i);
                    Device[2].RemoveAt(i);
                    Device[3].RemoveAt(i);
                    Device[4].RemoveAt(i);
                    Device[5].RemoveAt(i);
                    Device[6].RemoveAt(i);
                    Device[7].RemoveAt(i);
                    Device[8].RemoveAt(i);
                    i--;
                }
            }

            if (Device[0] == null)
            {
                return;
            }

            ///第一次開啟換頁 或重啟

            if (DeviceTemp == null)
            {
                for (int i = 0; Device[0].Count > i; i++)
                {
                    DeviceTemp.Add(Device[0][i]);
                    this.beforeCount = Device[0].Count;       
                }
                
            }
            else if (DeviceTemp.Count != Device[0].Count)
            {
                // The device count changed: the flags are cleared so every button passes its
                // device to Iris again, and the snapshot is rebuilt from the new paths.
                Device1Flag = false; Device2Flag = false; Device3Flag = false; Device4Flag = false;
                DeviceTemp.Clear();
                for (int i = 0; Device[0].Count > i; i++)
                {
                    DeviceTemp.Add(Device[0][i]);
                }
                this.beforeCount = Device[0].Count;
            }

            else
            {
                // Same count: rows are compared in order. A row with "1017" and "6900" in columns
                // 7 and 8 is handed straight to Iris with the last argument true. A row whose path
                // differs from the snapshot is not handed on. Either case closes all owned windows
                // and ends the loop at that row.
                for (int i = 0; DeviceTemp.Count > i; i++)
                {
                    if ((Device[7][i].ToString() == "1017") && (Device[8][i].ToString() == "6900"))//UNCHARGING
                    {
                        // The SN argument is column 8 parsed as hex, so "6900" becomes 0x6900,
                        // which is 26880.
                        Iris.SetDevicePath((string)Device[0][i], (string)Device[1][i], Convert.ToInt32(Device[8][i].ToString(), 16), true);
                        WindowCollection Childs = this.OwnedWindows;//子視窗集合

                        foreach (Window ownedWindow in Childs)
                        {
                                ownedWindow.Close();
                        }
                        break;

                    }
                    if (DeviceTemp[i].ToString() != Device[0][i].ToString())
                    {
                        WindowCollection Childs = this.OwnedWindows;//子視窗集合
                        foreach (Window ownedWindow in Childs)
                        {
                            ownedWindow.Close();
                        }
                        break;
                    }
                }
            }

       
            // All four flags are cleared after every scan, whichever branch ran above, so the
            // checks below call SetDevicePath again for each device shown.
            Device1Flag = false; Device2Flag = false; Device3Flag = false; Device4Flag = false;

            int DeviceTempCount = Device[0].Count;
            // No device left: every device button and tab is hidden and unchecked, Message is
            // shown, and all owned windows are closed.
            if (DeviceTempCount == 0)
            {
                Device1Flag = false; Device2Flag = false; Device3Flag = false; Device4Flag = false;

                Iris.Visibility = Visibility.Hidden;
                MOUSE.Visibility = Visibility.Hidden;
                MACRO.Visibility = Visibility.Hidden;
                Statistics.Visibility = System.Windows.Visibility.Hidden;
                Message.Visibility = Visibility.Visible;
                Device1.IsChecked = false;
                Device2.IsChecked = false;
                Device3.IsChecked = false;
                Device4.IsChecked = false;
                Device1.Visibility = Visibility.Hidden; Device2.Visibility = Visibility.Hidden; Device3.Visibility = Visibility.Hidden; Device4.Visibility = Visibility.Hidden;

                WindowCollection Childs = this.OwnedWindows;//子視窗集合
                foreach (Window ownedWindow in Childs)
                {
                    {
                        ownedWindow.Close();
                    }
                }

            }
            else
            {
                MOUSE.Visibility = Visibility.Visible;
                MACRO.Visibility = Visibility.Visible;
                Statistics.Visibility = Visibility.Visible;
                Message.Visibility = Visibility.Hidden;
                // Only four device buttons exist; with five or more devices the default case fills
                // them from the first four rows.
                switch (Device[0].Count)
                {
                    // Setting IsChecked to false and then true makes Checked fire even if the
                    // button was already checked, so RadioButton_Checked passes this device to
                    // Iris after each scan.
                    case 1: Device1.Style = ((Style)MainPage.Functions.FindDeviceStyle(Device[6][0], Device[7][0], Device[8][0]));

                        Device1.Content = Device[4][0];
                        Device1.Visibility = Visibility.Visible; Device2.Visibility = Visibility.Hidden; Device3.Visibility = Visibility.Hidden; Device4.Visibility = Visibility.Hidden;
                        Device1.IsChecked = false;
                        Device1.IsChecked = true;
                        break;
                    case 2: Device1.Style = ((Style)MainPage.Functions.FindDeviceStyle(Device[6][0], Device[7][0], Device[8][0]));
                        Device2.Style = ((Style)MainPage.Functions.FindDeviceStyle(Device[6][1], Device[7][1], Device[8][1]));

                        Device1.Content = Device[4][0]; Device2.Content = Device[4][1];
                        Device1.Visibility = Visibility.Visible; Device2.Visibility = Visibility.Visible; Device3.Visibility = Visibility.Hidden; Device4.Visibility = Visibility.Hidden;
                        Device1.IsChecked = false; Device1.IsChecked = true;
                        // The buttons are checked in turn, which runs RadioButton_Checked for each
                        // device that becomes checked, and the last assignment goes to Device1.
                        Device2.IsChecked = true; Device1.IsChecked = true;
                        break;
                    case 3: Device1.Style = ((Style)MainPage.Functions.FindDeviceStyle(Device[6][0], Device[7][0], Device[8][0]));
                        Device2.Style = ((Style)MainPage.Functions.FindDeviceStyle(Device[6][1], Device[7][1], Device[8][1]));
                        Device3.Style = ((Style)MainPage.Functions.FindDeviceStyle(Device[6][2], Device[7][2], Device[8][2]));

                        Device1.Content = Device[4][0]; Device2.Content = Device[4][1]; Device3.Content = Device[4][2];
                        Device1.Visibility = Visibility.Visible; Device2.Visibility = Visibility.Visible; Device3.Visibility = Visibility.Visible; Device4.Visibility = Visibility.Hidden;
                        Device1.IsChecked = false; Device1.IsChecked = true; Device2.IsChecked = true;
                        Device3.IsChecked = true; Device1.IsChecked = true;
                        break;
                    default:
                        Device1.Style = ((Style)MainPage.Functions.FindDeviceStyle(Device[6][0], Device[7][0], Device[8][0]));
                        Device2.Style = ((Style)MainPage.Functions.FindDeviceStyle(Device[6][1], Device[7][1], Device[8][1]));
                        Device3.Style = ((Style)MainPage.Functions.FindDeviceStyle(Device[6][2], Device[7][2], Device[8][2]));
                        Device4.Style = ((Style)MainPage.Functions.FindDeviceStyle(Device[6][3], Device[7][3], Device[8][3]));

                        Device1.Content = Device[4][0]; Device2.Content = Device[4][1]; Device3.Content = Device[4][2]; Device4.Content = Device[4][3];
                        Device1.Visibility = Visibility.Visible; Device2.Visibility = Visibility.Visible; Device3.Visibility = Visibility.Visible; Device4.Visibility = Visibility.Visible;
                        Device1.IsChecked = false; Device1.IsChecked = true;
                        Device2.IsChecked = true; Device3.IsChecked = true;
                        Device4.IsChecked = true;
                        Device1.IsChecked = true;
                        break;
                }
                // Re-checking MOUSE makes RadioButton_Checked call ShowPageForSettings again, so
                // Iris opens its settings page for the device just selected.
                MOUSE.IsChecked = false; MOUSE.IsChecked = true;


            }
        }


        #region 視窗函式

        private void Window_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            WindowMouseXY = System.Windows.Input.Mouse.GetPosition(this);

        }

        private void Window_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {

                // Only a press within the top 27 pixels drags the window, judged by the position
                // stored on the last mouse move. DragMove throws InvalidOperationException if the
                // left button is no longer down, and that exception is ignored.
                if (WindowMouseXY.X < Width && WindowMouseXY.Y < 27)
                {
                    DragMove();

                }
            }
            catch (System.InvalidOperationException)
            {

            }
        }
        #endregion

        #region 啟動視窗函式
        /// <summary>
        /// Runs once the window has a native handle, which the hook and the raw input registration
        /// below need. The list timer's first tick comes after 1 ms and the link timer then fires
        /// every two seconds.
        /// </summary>
        private void StartWindow_Loaded(object sender, RoutedEventArgs e)
        {
            StartListDevice.Interval = new TimeSpan(0, 0, 0, 0, 1);
            StartListDevice.Tick += new System.EventHandler(this.StartListDevice_Tick);
            LinkToProgram.Interval = new TimeSpan(0, 0, 0, 2);
            LinkToProgram.Tick += new System.EventHandler(this.LinkToProgram_Tick);
            ///////////
            //開啟Hook
            MainPage.NotifyIconObject.StartNotifyIcon(this);

 
            StartListDevice.Start();
            // Timer ticks are dispatched on this UI thread, so the first scan cannot run before
            // this handler returns and the hook is in place.
            HwndSource source = HwndSource.FromHwnd(new WindowInteropHelper(this).Handle);
            source.AddHook(new HwndSourceHook(this.WndProc));
            MainPage.Functions.RegRawInput(new WindowInteropHelper(this).Handle);
            
            
            System.Threading.Thread.Sleep(100);

            // Only the exact string "TRUE" starts the OSD program; any other value, or no value,
            // leaves processOSD null.
            object OSD = MainPage.NotifyIconObject.openGamingMouseRegistry().GetValue("OSD");



            if ((OSD != null) && ((string)OSD == "TRUE"))
            {
                processOSD = startingProgram("IrisJPOSD.exe");
            }
            this.LinkToProgram.Start();
            // The update check waits on the network, so it runs beside the UI thread.
            new Thread(liveUpdatingSoftwareVersion) { IsBackground = true }.Start();

            Activate();
        }

        /// <summary>
        /// Runs on a background thread. When LiveUpdate reads TRUE in any case and the stored
        /// CurrentVersion differs from CenterVersion, it posts the encoded version info and reads
        /// the reply. Either reply then resets LiveUpdate to FALSE and CurrentVersion to "". When
        /// the versions match, both values are reset and CheckUpdate is called. When LiveUpdate is
        /// not TRUE, only CheckUpdate runs.
        /// </summary>
        private void liveUpdatingSoftwareVersion() {

            if (GetRegSetting("LiveUpdate", "Iris ミク").ToUpper() == "TRUE") {
                if (GetRegSetting("CurrentVersion", "Iris ミク").ToUpper() != LiveUpdate.CenterVersion) {
                    string a = LiveUpdate.encodingBase64(LiveUpdate.GetUpdateOKinfo(LiveUpdate.ProductType, GetRegSetting("CurrentVersion", "Iris ミク").ToUpper()));
                    

                    // A WebException skips the registry writes, so LiveUpdate stays TRUE and the
                    // post is tried again the next time the window loads.
                    try
                    {
                        using (System.Net.WebClient client = new System.Net.WebClient())
                        {
                            client.Headers[System.Net.HttpRequestHeader.ContentType] = LiveUpdate.ContentType;
                            string errorDes = client.UploadString(LiveUpdate.getVersionV1Url, "POST", a);
                            //去除空格 transfer to json
                            string jsonString = errorDes.Replace("\t", "").Replace("\r", "").Replace("\n", "").Replace("{", "").Replace("}", "").Replace('"', ' ').Replace("\\", "");

                            string[] dict = jsonString.Split(',') ;
                            if (dict[0].Contains("001"))
                            {
                                //v1有新的版本 err: 001
                                SetRegSetting("LiveUpdate", "FALSE", "Iris ミク");
                                SetRegSetting("CurrentVersion", "", "Iris ミク");

                            }
                            else
                            {
                                //版本是新的或是已更新成功
                                SetRegSetting("LiveUpdate", "FALSE", "Iris ミク");
                                SetRegSetting("CurrentVersion", "", "Iris ミク");
                            }
                        }

                    }catch(WebException) {
                    
                    }

                }
                else
                {
                    //刪除自動更新的註冊檔與CurrentVersion
                    SetRegSetting("CurrentVersion", "", "Iris ミク");
                    SetRegSetting("LiveUpdate", "FALSE", "Iris ミク");
                    LiveUpdate.CheckUpdate();
                }
            } else {
                LiveUpdate.CheckUpdate();
            }
            

        
        }

        #endregion

        #region 關閉視窗函式

        /// <summary>
        /// Stops the link polling, removes the tray icon and stops Iris's timer before the window
        /// goes away.
        /// </summary>
        private void StartWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {


            LinkToProgram.Stop();


            MainPage.NotifyIconObject.CloseNotifyIcon();
            Iris.StopTimer();

        }
        #endregion

        #region ButtonClick函式
        /// <summary>
        /// All window buttons share this handler and are told apart by Name. Close2 only hides the
        /// window: the process keeps running and a second launch shows it again through
        /// WM_USERCHANGED.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Button bt = (Button)sender;

            if (bt.Name == "Close2")
            {
                this.Hide();
            }

            else if (bt.Name == "Set")
            {
                // Set does nothing while Iris is hidden, that is before a supported device has
                // been selected.
                if (Iris.Visibility == Visibility.Visible)
                {

                    Iris.ShowDialogForSettings(true);
                }
            }
            else if (bt.Name == "Help")
            {
                openWebDocument("http://www.mousevendor.example/");
            }
            else if (bt.Name == "WebB")
            {
                openWebDocument("http://www.mousevendor.example/");
            }
            else if (bt.Name == "Statistics")
            {
                processSTATISTICS = startingProgram(MainPage.Define.appSTATISTIC);//開啟PLUS+
            }
        }
        #endregion

        /// <summary>
        /// Builds the path from the folder of this executable. When no file exists there, it
        /// returns null and starts nothing.
        /// </summary>
        public static Process startingProgram(string app)
        {
            String application = System.Windows.Forms.Application.StartupPath + "\\" + app;
            if (File.Exists(application))
            {
                return Process.Start(application);
            }
            return null;
        }

        /// <summary>
        /// Hands the address string directly to Process.Start and returns whatever process object
        /// that call gives back.
        /// </summary>
        public static Process openWebDocument(String web)
        {
            return Process.Start(web);
        }

        /// <summary>
        /// Each tick starts a fresh thread for LinkFunction. A previous pass still in the Running
        /// state is aborted and dropped before the new one starts.
        /// </summary>
        private void LinkToProgram_Tick(object sender, EventArgs e)
        {
            if (Link != null)
            {

                if (Link.ThreadState == System.Threading.ThreadState.Running)
                {
                    Link.Abort();
                    Link = null;
                }
            }
            Link = new Thread(this.LinkFunction);

            Link.Start();

        }

        #endregion




        #region 換頁時的操作節點





        /// <summary>
        /// Called by RadioButton_Checked with one row of Device, where VID and PID are hex strings,
        /// so PID "1019" parses to 0x1019. Only VID 0x264A with PID 0x1019 or 0x1017 shows Iris,
        /// and the device is handed on only while Flag is false. Cond stays false when VID or PID
        /// does not match, when Flag is true, or when SetDevicePath fails. In each of those cases
        /// the list timer restarts at 1 ms for a new scan.
        /// </summary>
        private void ShowChildWindow(String MOUSEDEVICE, String HIDDEVICE, Object VID, Object PID, int SN, bool Flag)
        {

            bool
            Cond = false;
            if (Convert.ToInt32((string)VID, 16) == 0x264A)
            {

                if ((Convert.ToInt32((string)PID, 16) == 0x1019) || (Convert.ToInt32((string)PID, 16) == 0x1017))
                {
                    if (Flag == false)
                    {
                        Cond = Iris.SetDevicePath(MOUSEDEVICE, HIDDEVICE, SN,false);
                    }   
                    Iris.Visibility = Visibility.Visible;
                }
            }
            if (!Cond)
            {
                this.beforeCount = -1;
                StartListDevice.Interval = new TimeSpan(0, 0, 0, 0, 1);
                StartListDevice.Start();
            
             }
            

            
        }

        /// <summary>
        /// Handles all six radio buttons. A device button passes its row (index 0 to 3) to
        /// ShowChildWindow, records the mouse path in MouseDevice and sets its flag. Any exception,
        /// for example Device being null or having fewer rows than the button's index, unchecks the
        /// button instead.
        /// </summary>
        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton DeviceButton = (RadioButton)sender;
            try      //Default
            {
                if (DeviceButton.Name == "Device1")
                {
                    this.ShowChildWindow((string)Device[0][0], (string)Device[1][0], Device[6][0], Device[7][0], Convert.ToInt32(Device[8][0].ToString(), 16), Device1Flag);
                    MainPage.Define.MouseDevice = Device[0][0].ToString();
                    this.Device1Flag = true;
                }
                else if (DeviceButton.Name == "Device2")
                {
                    this.ShowChildWindow((string)Device[0][1], (string)Device[1][1], Device[6][1], Device[7][1], Convert.ToInt32(Device[8][1].ToString(), 16), Device2Flag);
                    MainPage.Define.MouseDevice = Device[0][1].ToString();
                    this.Device2Flag = true;

                }
                else if (DeviceButton.Name == "Device3")
                {
                    this.ShowChildWindow((string)Device[0][2], (string)Device[1][2], Device[6][2], Device[7][2], Convert.ToInt32(Device[8][2].ToString(), 16), Device3Flag);
                    MainPage.Define.MouseDevice = Device[0][2].ToString();
                    this.Device3Flag = true;

                }
                else if (DeviceButton.Name == "Device4")
                {
                    this.ShowChildWindow((string)Device[0][3], (string)Device[1][3], Device[6][3], Device[7][3], Convert.ToInt32(Device[8][3].ToString(), 16), Device4Flag);
                    MainPage.Define.MouseDevice = Device[0][3].ToString();
                    this.Device4Flag = true;

                }
                else if (DeviceButton.Name == "MOUSE")
                {
                    Iris.ShowPageForSettings();
                }
                else if (DeviceButton.Name == "MACRO")
                {
                    Iris.ShowPageForMacro();
                }
            }
            catch (System.Exception)
            {
                DeviceButton.IsChecked = false;
            }

        }

        #endregion

        #region AP聯動主程式
        #region 登錄檔操作

        /// <summary>
        /// "Iris ミク" keeps its values directly under Software\PelbeRex. Every other model is stored
        /// under Software\PelbeRex\GAMING MOUSE. Missing keys are created along the way. A missing
        /// value, or any other system error, returns "".
        /// </summary>
        private string GetRegSetting(string Key, string Model)
        {
            string Value = "";
            RegistryKey Regkey;
            try
            {
                // Every level is reopened from HKEY_CURRENT_USER and created where missing, so the
                // whole path exists before the value is read. Reading a missing value throws on
                // ToString and yields "".
                if (Model != "Iris ミク")
                {
                    Regkey = Microsoft.Win32.Registry.CurrentUser;
                    Regkey = Regkey.OpenSubKey("Software", true);
                    Regkey = Regkey.CreateSubKey("PelbeRex");

                    Regkey = Microsoft.Win32.Registry.CurrentUser;
                    Regkey = Regkey.OpenSubKey("Software", true);
                    Regkey = Regkey.OpenSubKey("PelbeRex", true);
                    Regkey = Regkey.CreateSubKey("GAMING MOUSE");

                    Regkey = Microsoft.Win32.Registry.CurrentUser;
                    Regkey = Regkey.OpenSubKey("Software", true);
                    Regkey = Regkey.OpenSubKey("PelbeRex", true);
                    Regkey = Regkey.OpenSubKey("GAMING MOUSE", true);
                    Regkey = Regkey.CreateSubKey(Model);
                    Value = Regkey.GetValue(Key).ToString();
                }
                else
                {
                    Regkey = Microsoft.Win32.Registry.CurrentUser;
                    Regkey = Regkey.OpenSubKey("Software", true);
                    Regkey = Regkey.CreateSubKey("PelbeRex");

                    Regkey = Microsoft.Win32.Registry.CurrentUser;
                    Regkey = Regkey.OpenSubKey("Software", true);
                    Regkey = Regkey.OpenSubKey("PelbeRex", true);
                    Regkey = Regkey.CreateSubKey(Model);
                    Value = Regkey.GetValue(Key).ToString();
                }
            }
            catch (SystemException)
            {
                return "";
            }
            return Value;
        }

        /// <summary>
        /// Uses the same key layout as GetRegSetting and writes Value as a string. It returns false
        /// if any step throws a SystemException, for example when a key cannot be opened for
        /// writing, and true otherwise.
        /// </summary>
        private bool SetRegSetting(string Key, string Value, string Model)
        {
            RegistryKey Regkey;
            try
            {
                if (Model != "Iris ミク")
                {
                    Regkey = Microsoft.Win32.Registry.CurrentUser;
                    Regkey = Regkey.OpenSubKey("Software", true);
                    Regkey = Regkey.CreateSubKey("PelbeRex");

                    Regkey = Microsoft.Win32.Registry.CurrentUser;
                    Regkey = Regkey.OpenSubKey("Software", true);
                    Regkey = Regkey.OpenSubKey("PelbeRex", true);
                    Regkey = Regkey.CreateSubKey("GAMING MOUSE");

                    Regkey = Microsoft.Win32.Registry.CurrentUser;
                    Regkey = Regkey.OpenSubKey("Software", true);
                    Regkey = Regkey.OpenSubKey("PelbeRex", true);
                    Regkey = Regkey.OpenSubKey("GAMING MOUSE", true);
                    Regkey = Regkey.CreateSubKey(Model);
                    Regkey.SetValue(Key, Value);
                }
                else
                {
                    Regkey = Microsoft.Win32.Registry.CurrentUser;
                    Regkey = Regkey.OpenSubKey("Software", true);
                    Regkey = Regkey.CreateSubKey("PelbeRex");

                    Regkey = Microsoft.Win32.Registry.CurrentUser;
                    Regkey = Regkey.OpenSubKey("Software", true);
                    Regkey = Regkey.OpenSubKey("PelbeRex", true);
                    Regkey = Regkey.CreateSubKey(Model);
                    Regkey.SetValue(Key, Value);
                }
            }
            catch (SystemException)
            {
                return false;
            }

            return true;
        }

        #endregion
        /// <summary>
        /// Checks ten link slots, Profile0 to Profile9, under the GAMING MOUSE subkey named
        /// ModelName. It returns {link name, on flag, slot number} for the first slot whose name
        /// equals AppName, or three empty strings if none does. A slot missing either value throws
        /// on ToString and is then written with an empty name and FALSE. Example: with slot 3
        /// holding "game" and "TRUE", a call for "game" passes slots 0 to 2 and returns
        /// {"game","TRUE","3"}.
        /// </summary>
        private string[] GetLinkProfileData(string ModelName, string AppName)
        {
            RegistryKey Regkey = Microsoft.Win32.Registry.CurrentUser;
            Regkey = Regkey.OpenSubKey("Software", true);
            Regkey = Regkey.CreateSubKey("PelbeRex");

            Regkey = Microsoft.Win32.Registry.CurrentUser;
            Regkey = Regkey.OpenSubKey("Software", true);
            Regkey = Regkey.OpenSubKey("PelbeRex", true);
            Regkey = Regkey.CreateSubKey("GAMING MOUSE");

            Regkey = Microsoft.Win32.Registry.CurrentUser;
            Regkey = Regkey.OpenSubKey("Software", true);
            Regkey = Regkey.OpenSubKey("PelbeRex", true);
            Regkey = Regkey.OpenSubKey("GAMING MOUSE", true);
            Regkey = Regkey.CreateSubKey(ModelName);

            Regkey = Microsoft.Win32.Registry.CurrentUser;
            Regkey = Regkey.OpenSubKey("Software", true);
            Regkey = Regkey.OpenSubKey("PelbeRex", true);
            Regkey = Regkey.OpenSubKey("GAMING MOUSE", true);
            // This final open is read-only; defaults for missing slots are written by
            // SetRegSetting, which opens its own writable key.
            Regkey = Regkey.OpenSubKey(ModelName);



            string[] Return = { "", "", "" };

            try
            {
                Return[0] = Regkey.GetValue("Profile0LinkName").ToString();
                Return[1] = Regkey.GetValue("Profile0LinkON").ToString();
                Return[2] = "0";
                if (Return[0] == AppName)
                {
                    return Return;
                }
                Return = new string[] { "", "", "" };
            }
            catch (SystemException)
            {
                this.SetRegSetting("Profile0LinkName", "", ModelName);
                this.SetRegSetting("Profile0LinkON", "FALSE", ModelName);
            }

            try
            {
                Return[0] = Regkey.GetValue("Profile1LinkName").ToString();
                Return[1] = Regkey.GetValue("Profile1LinkON").ToString();
                Return[2] = "1";
                if (Return[0] == AppName)
                {
                    return Return;
                }
                Return = new string[] { "", "", "" };
            }
            catch (SystemException)
            {
                this.SetRegSetting("Profile1LinkName", "", ModelName);
                this.SetRegSetting("Profile1LinkON", "FALSE", ModelName);
            }

            try
            {
                Return[0] = Regkey.GetValue("Profile2LinkName").ToString();
                Return[1] = Regkey.GetValue("Profile2LinkON").ToString();
                Return[2] = "2";
                if (Return[0] == AppName)
                {
                    return Return;
                }
                Return = new string[] { "", "", "" };
            }
            catch (SystemException)
            {
                this.SetRegSetting("Profile2LinkName", "", ModelName);
                this.SetRegSetting("Profile2LinkON", "FALSE", ModelName);
            }

            try
            {
                Return[0] = Regkey.GetValue("Profile3LinkName").ToString();
                Return[1] = Regkey.GetValue("Profile3LinkON").ToString();
                Return[2] = "3";
                if (Return[0] == AppName)
                {
                    return Return;
                }
                Return = new string[] { "", "", "" };
            }
            catch (SystemException)
            {
                this.SetRegSetting("Profile3LinkName", "", ModelName);
                this.SetRegSetting("Profile3LinkON", "FALSE", ModelName);
            }

            try
            {
                Return[0] = Regkey.GetValue("Profile4LinkName").ToString();
                Return[1] = Regkey.GetValue("Profile4LinkON").ToString();
                Return[2] = "4";
                if (Return[0] == AppName)
                {
                    return Return;
                }
                Return = new string[] { "", "", "" };
            }
            catch (SystemException)
            {
                this.SetRegSetting("Profile4LinkName", "", ModelName);
                this.SetRegSetting("Profile4LinkON", "FALSE", ModelName);
            }

            try
            {
                Return[0] = Regkey.GetValue("Profile5LinkName").ToString();
                Return[1] = Regkey.GetValue("Profile5LinkON").ToString();
                Return[2] = "5";
                if (Return[0] == AppName)
                {
                    return Return;
                }
                Return = new string[] { "", "", "" };
            }
            catch (SystemException)
            {
                this.SetRegSetting("Profile5LinkName", "", ModelName);
                this.SetRegSetting("Profile5LinkON", "FALSE", ModelName);
            }

            try
            {
                Return[0] = Regkey.GetValue("Profile6LinkName").ToString();
                Return[1] = Regkey.GetValue("Profile6LinkON").ToString();
                Return[2] = "6";
                if (Return[0] == AppName)
                {
                    return Return;
                }
                Return = new string[] { "", "", "" };
            }
            catch (SystemException)
            {
                this.SetRegSetting("Profile6LinkName", "", ModelName);
                this.SetRegSetting("Profile6LinkON", "FALSE", ModelName);
            }

            try
            {
                Return[0] = Regkey.GetValue("Profile7LinkName").ToString();
                Return[1] = Regkey.GetValue("Profile7LinkON").ToString();
                Return[2] = "7";
                if (Return[0] == AppName)
                {
                    return Return;
                }
                Return = new string[] { "", "", "" };
            }
            catch (SystemException)
            {
                this.SetRegSetting("Profile7LinkName", "", ModelName);
                this.SetRegSetting("Profile7LinkON", "FALSE", ModelName);
            }

            try
            {
                Return[0] = Regkey.GetValue("Profile8LinkName").ToString();
                Return[1] = Regkey.GetValue("Profile8LinkON").ToString();
                Return[2] = "8";
                if (Return[0] == AppName)
                {
                    return Return;
                }
                Return = new string[] { "", "", "" };
            }
            catch (SystemException)
            {
                this.SetRegSetting("Profile8LinkName", "", ModelName);
                this.SetRegSetting("Profile8LinkON", "FALSE", ModelName);
            }

            try
            {
                Return[0] = Regkey.GetValue("Profile9LinkName").ToString();
                Return[1] = Regkey.GetValue("Profile9LinkON").ToString();
                Return[2] = "9";
                if (Return[0] == AppName)
                {
                    return Return;
                }
            }
            catch (SystemException)
            {
                this.SetRegSetting("Profile9LinkName", "", ModelName);
                this.SetRegSetting("Profile9LinkON", "FALSE", ModelName);
            }
            Return = new string[] { "", "", "" };

           
           
            return Return;
        }

        /// <summary>
        /// Reads the OSDHandle value under GAMING MOUSE, converts it to an int and uses it as a
        /// window handle. It sends message 0xFFFF with the profile number in wParam. LinkFunction
        /// calls it right after Iris switches profile.
        /// </summary>
        private void SendProfileNumber(int Num)
        {
            Regkey = Microsoft.Win32.Registry.CurrentUser;
            Regkey = Regkey.OpenSubKey("Software", true);
            Regkey = Regkey.CreateSubKey("PelbeRex");

            Regkey = Microsoft.Win32.Registry.CurrentUser;
            Regkey = Regkey.OpenSubKey("Software", true);
            Regkey = Regkey.OpenSubKey("PelbeRex", true);
            Regkey = Regkey.CreateSubKey("GAMING MOUSE");

            Regkey = Microsoft.Win32.Registry.CurrentUser;
            Regkey = Regkey.OpenSubKey("Software", true);
            Regkey = Regkey.OpenSubKey("PelbeRex", true);
            Regkey = Regkey.OpenSubKey("GAMING MOUSE", true);

            // GetValue returns null when the value does not exist, and then no message is sent.
            if (Regkey.GetValue("OSDHandle") != null)
            {
                OSDHandle = (IntPtr)Convert.ToInt32(Regkey.GetValue("OSDHandle"));

                MainPage.NativeMethods.SendMessage(OSDHandle, 0xFFFF, (IntPtr)Num, IntPtr.Zero);
            }


        }

        /// <summary>
        /// Works like SendProfileNumber but takes the target handle from the BLACKV2Handle value.
        /// </summary>
        private void SendBLACKV2ProfileNumber(int Num)
        {
            Regkey = Microsoft.Win32.Registry.CurrentUser;
            Regkey = Regkey.OpenSubKey("Software", true);
            Regkey = Regkey.CreateSubKey("PelbeRex");

            Regkey = Microsoft.Win32.Registry.CurrentUser;
            Regkey = Regkey.OpenSubKey("Software", true);
            Regkey = Regkey.OpenSubKey("PelbeRex", true);
            Regkey = Regkey.CreateSubKey("GAMING MOUSE");

            Regkey = Microsoft.Win32.Registry.CurrentUser;
            Regkey = Regkey.OpenSubKey("Software", true);
            Regkey = Regkey.OpenSubKey("PelbeRex", true);
            Regkey = Regkey.OpenSubKey("GAMING MOUSE", true);


            if (Regkey.GetValue("BLACKV2Handle") != null)
            {
                OSDHandle = (IntPtr)Convert.ToInt32(Regkey.GetValue("BLACKV2Handle"));

                MainPage.NativeMethods.SendMessage(OSDHandle, 0xFFFF, (IntPtr)Num, IntPtr.Zero);
            }
        }
        /// <summary>
        /// Works like SendProfileNumber but takes the target handle from the VENTUSHandle value.
        /// </summary>
        private void SendVENTUSProfileNumber(int Num)
        {
            Regkey = Microsoft.Win32.Registry.CurrentUser;
            Regkey = Regkey.OpenSubKey("Software", true);
            Regkey = Regkey.CreateSubKey("PelbeRex");

            Regkey = Microsoft.Win32.Registry.CurrentUser;
            Regkey = Regkey.OpenSubKey("Software", true);
            Regkey = Regkey.OpenSubKey("PelbeRex", true);
            Regkey = Regkey.CreateSubKey("GAMING MOUSE");

            Regkey = Microsoft.Win32.Registry.CurrentUser;
            Regkey = Regkey.OpenSubKey("Software", true);
            Regkey = Regkey.OpenSubKey("PelbeRex", true);
            Regkey = Regkey.OpenSubKey("GAMING MOUSE", true);


            if (Regkey.GetValue("VENTUSHandle") != null)
            {
                OSDHandle = (IntPtr)Convert.ToInt32(Regkey.GetValue("VENTUSHandle"));

                MainPage.NativeMethods.SendMessage(OSDHandle, 0xFFFF, (IntPtr)Num, IntPtr.Zero);
            }

        }

        /// <summary>
        /// Works like SendProfileNumber but takes the target handle from the THERONHandle value.
        /// </summary>
        private void SendTHERONProfileNumber(int Num)
        {
            Regkey = Microsoft.Win32.Registry.CurrentUser;
            Regkey = Regkey.OpenSubKey("Software", true);
            Regkey = Regkey.CreateSubKey("PelbeRex");

            Regkey = Microsoft.Win32.Registry.CurrentUser;
            Regkey = Regkey.OpenSubKey("Software", true);
            Regkey = Regkey.OpenSubKey("PelbeRex", true);
            Regkey = Regkey.CreateSubKey("GAMING MOUSE");

            Regkey = Microsoft.Win32.Registry.CurrentUser;
            Regkey = Regkey.OpenSubKey("Software", true);
            Regkey = Regkey.OpenSubKey("PelbeRex", true);
            Regkey = Regkey.OpenSubKey("GAMING MOUSE", true);

            if (Regkey.GetValue("THERONHandle") != null)
            {
                OSDHandle = (IntPtr)Convert.ToInt32(Regkey.GetValue("THERONHandle"));

                MainPage.NativeMethods.SendMessage(OSDHandle, 0xFFFF, (IntPtr)Num, IntPtr.Zero);
            }

        }

        /// <summary>
        /// Works like SendProfileNumber but takes the target handle from the L10MHandle value.
        /// </summary>
        private void SendL10MProfileNumber(int Num)
        {
            Regkey = Microsoft.Win32.Registry.CurrentUser;
            Regkey = Regkey.OpenSubKey("Software", true);
            Regkey = Regkey.CreateSubKey("PelbeRex");

            Regkey = Microsoft.Win32.Registry.CurrentUser;
            Regkey = Regkey.OpenSubKey("Software", true);
            Regkey = Regkey.OpenSubKey("PelbeRex", true);
            Regkey = Regkey.CreateSubKey("GAMING MOUSE");

            Regkey = Microsoft.Win32.Registry.CurrentUser;
            Regkey = Regkey.OpenSubKey("Software", true);
            Regkey = Regkey.OpenSubKey("PelbeRex", true);
            Regkey = Regkey.OpenSubKey("GAMING MOUSE", true);


            if (Regkey.GetValue("L10MHandle") != null)
            {
                OSDHandle = (IntPtr)Convert.ToInt32(Regkey.GetValue("L10MHandle"));

                MainPage.NativeMethods.SendMessage(OSDHandle, 0xFFFF, (IntPtr)Num, IntPtr.Zero);
            }
        }
        #endregion


        /// <summary>
        /// Finds the process that owns the foreground window. For each device with PID 0x1019, it
        /// reads the profile links stored under the "Iris JP" key. If a link for that process is
        /// turned on, Iris switches to the linked profile and the OSD is told its number, but only
        /// when the focused application has changed since the last check.
        /// </summary>
        private void LinkFunction()
        {
            // Runs on the thread started by LinkToProgram_Tick. Any SystemException ends the pass
            // quietly, including Device still being null before the first scan or the focused
            // process exiting before GetProcessById.
            try
            {

                uint pid;
               
                MainPage.NativeMethods.GetWindowThreadProcessId(MainPage.NativeMethods.GetForegroundWindow(), out pid);
                Process activeP = Process.GetProcessById((int)pid);
                // NowApp is set before any device check, so it holds the focused name even when no
                // row looks up links.
                NowApp = activeP.ProcessName;//FocusApp name

                if (activeP != null && Device[0].Count > 0)
                {

                    // Every row is visited, but only rows whose column 7 parses as hex 0x1019 look
                    // up links, and always under the "Iris JP" model key.
                    for (int i = 0; Device[0].Count > i; i++)
                    {
                        int PID = Convert.ToInt32(Device[7][i].ToString(), 16);

                        if (PID == 0x1019)
                        {
                            //讀取目前所有綁定
                            String[] LinkData;
                            LinkData = this.GetLinkProfileData("Iris JP", NowApp);

                             
                            //有該綁定 進入更換LC
                            if ((LinkData[1] == "TRUE"))
                            {
                                // The switch happens only when focus has moved since the last
                                // pass. Example: focus moves from "notes" to "game", whose slot 3
                                // is on. CurrentApp is "notes", so Iris switches to profile 3 and
                                // 3 is sent. After the last row CurrentApp becomes "game", and
                                // later passes on "game" send nothing.
                                if (CurrentApp != NowApp)
                                {
                                    Iris.switchingUIProfile(Convert.ToByte(LinkData[2]));
                                    SendProfileNumber(Convert.ToInt32(LinkData[2]));
                                }
                             }
                            else
                            {   
                               // With no enabled link, CurrentApp takes the slot name from
                               // LinkData, which is "" when no slot matched; the last-row step
                               // below then replaces it with NowApp.
                               CurrentApp = LinkData[0];
                            }


                        }
                        // After the last row, CurrentApp takes the focused name, which is what
                        // lets the check above act once per change of focus.
                        if (((Device[0].Count - 1) == i))
                            CurrentApp = NowApp;
                  }
                }


            }
            catch (SystemException)
            {

            }
        }

        private void Window_Closed(object sender, EventArgs e)
        {

        }
    }
}
