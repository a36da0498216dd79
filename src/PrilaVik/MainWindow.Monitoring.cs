/*
 * Tracks mouse and keyboard activity for the chosen devices, combining counters read from the
 * mouse's on-device memory with counts gathered from raw input messages, and shows them as totals,
 * gauges, per-minute bars and a top-ten key map. WndProc filters WM_INPUT down to the monitored
 * device and feeds the software counters and the KeyboardData table. A BackgroundWorker reads the
 * device memory and merges it into Data against the baseline in Dataold, which InitMouseData must
 * capture first. The TimeWatch timer refreshes the displays on every tick. Per-minute history
 * lists hold earlier totals, and the current minute's figure is the running total minus the last
 * entry. Raw input is counted only while the TimeCount stopwatch runs, and a named mutex keeps the
 * application to a single instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Automation;
using System.Windows.Interop;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Windows.Threading;
using System.Threading;
using System.Runtime.InteropServices.ComTypes;
using System.Drawing.Imaging;
using System.Resources;
using System.Windows.Input;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace PrilaVik
{
    /// <summary>
    /// MainWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        Dictionary<string, Uri> g_friendPictures = new Dictionary<string, Uri>();
        private DispatcherTimer JobScheduleTimer = new DispatcherTimer();
        private DispatcherTimer TimeWaiting = new DispatcherTimer();
        private DateTime g_RecordCreatedDate = DateTime.Now;
        Stopwatch TimeCount = new Stopwatch();
        BackgroundWorker Load = new BackgroundWorker();
        /// <summary>
        /// Increase of each device counter since the baseline, one slot per MainPage.EEpromData
        /// index; LoadEepromValue only ever raises these values.
        /// </summary>
        int[] Data = new int[15];
        /// <summary>
        /// Raw counter values captured by InitMouseData; later reads are measured against them.
        /// </summary>
        int[] Dataold = new int[15];
        /// <summary>
        /// Key codes and press counts of the most-pressed keys, filled in descending order by
        /// ShowKeyboardData.
        /// </summary>
        int[] Top10KeyCode = new int[10];
        int[] Top10KeyCount = new int[10];
        /// <summary>
        /// Per-minute snapshots of totals; the last entry is subtracted from the running total to
        /// get the current minute's figure.
        /// </summary>
        ArrayList MINData = new ArrayList();
        ArrayList MINDistData = new ArrayList();
        ArrayList MINKeyboardData = new ArrayList();
        /// <summary>
        /// Indexed by the key code parsed from hex; each non-null entry is a three-item list of the
        /// hex code string, the button name and the press count.
        /// </summary>
        ArrayList[] KeyboardData = new ArrayList[256];
        ArrayList CollectedRecords = new ArrayList();
        /// <summary>
        /// Two-digit minute of elapsed time as of the previous tick; ShowKeyboardData compares it
        /// with the current minute to detect a new minute.
        /// </summary>
        String MIN = "00";

        private FileManager fileManager = new FileManager();
        private RegistryManager registryManager = new RegistryManager();
        private Languages languageManager = new Languages();
        
        ArrayList MouseDevice = new ArrayList();
        ArrayList KeyboardDevice = new ArrayList();
        /// <summary>
        /// Index into MouseDevice or KeyboardDevice of the device being monitored; -1 means none,
        /// which makes isMonitoredDevice return false.
        /// </summary>
        int g_nCurrentConnectedMouse = -1;
        int g_nCurrentConnectedKeyboard = -1;
        /// <summary>
        /// Started on a device-change message; its tick stops it again, so each start causes
        /// exactly one rescan.
        /// </summary>
        private DispatcherTimer StartListDevice = new DispatcherTimer();
        private DispatcherTimer TimeWatch = new DispatcherTimer();
        /// <summary>
        /// First address read by readMouseEepromData; entry i of the result comes from this address
        /// plus i.
        /// </summary>
        private int g_EepromStartAddress = 0x8138;
        private int g_nCurrentActivity = 1;
        public GeoLocation g_GeoLocation = new GeoLocation();
        private bool g_IsActivatedApp = true;
        /// <summary>
        /// When false, device-change messages no longer schedule a rescan.
        /// </summary>
        private bool m_EnableDeviceHotPlug = true;
        public MainWindow()
        {
            bool bNewCreated;
            // If the mutex already existed, every other process with this executable's name is
            // handled: the window is found by title and sent WM_USERCHANGED, which WndProc answers
            // with Show, and it is then restored and brought to the front. This instance then
            // exits before InitializeComponent runs.
            m_Mutex = new System.Threading.Mutex(false, "PelbeRex PLUS+", out bNewCreated);
            if (bNewCreated == false)
            {
                Process current = Process.GetCurrentProcess();

                foreach (Process process in Process.GetProcessesByName(current.ProcessName))
                {
                    if (process.Id != current.Id)
                    {
                        IntPtr handle = FindWindow(null, "PelbeRex PLUS+");
                        SendMessage(handle, MainPage.Win32Sets.WM_USERCHANGED, 0, 0);
                        ShowWindowAsync(handle, 9);
                        SetForegroundWindow(handle);
                    }
                }
                this.Close();
                Environment.Exit(Environment.ExitCode);
            }

            InitializeComponent();
            initializingApplicationEnvironment();
        }

        /// <summary>
        /// Takes the four characters after "VID_" and after "PID_" in the stored device string at
        /// index nDevice, upper-cases them, and reports whether deviceName contains both. For
        /// example, a stored "...vid_1a2b&amp;pid_00ff..." yields VID_1A2B and PID_00FF. The match
        /// is case-sensitive, so deviceName must already be upper case, as WndProc supplies it. A
        /// negative index or an empty list gives false.
        /// </summary>
        private bool isMonitoredDevice(string deviceName, ArrayList monitorDeviceList, int nDevice)
        {
            if (nDevice >= 0 && monitorDeviceList.Count > 0)
            {
                string sPIDVID = monitorDeviceList[nDevice].ToString();
                int pos = sPIDVID.IndexOf("VID_", StringComparison.CurrentCultureIgnoreCase) + "VID_".Length;
                string vid = "VID_" + sPIDVID.Substring(pos, 4).ToUpper();
                pos = sPIDVID.IndexOf("PID_", StringComparison.CurrentCultureIgnoreCase) + "PID_".Length;
                string pid = "PID_" + sPIDVID.Substring(pos, 4).ToUpper();
                if ((deviceName.Contains(vid)) && (deviceName.Contains(pid)))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Accepts input from either the monitored mouse or the monitored keyboard.
        /// </summary>
        private bool isMonitoredDevice(string deviceName)
        {
            if (isMonitoredDevice(deviceName, MouseDevice, g_nCurrentConnectedMouse))
                return true;
            if (isMonitoredDevice(deviceName, KeyboardDevice, g_nCurrentConnectedKeyboard))
                return true;

            return false;
        }

        /// <summary>
        /// Hooked window procedure. It handles device changes, raw input, activation, the
        /// second-instance wake-up and size limits. It always returns IntPtr.Zero and never sets
        /// handled, so every message still reaches default processing.
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int Msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            int nTemp;
            if (Msg == MainPage.Win32Sets.WM_DEVICECHANGE)
            {
                nTemp = wParam.ToInt32();
                // The rescan is deferred to the StartListDevice timer rather than run inside the
                // message, and only wParam value 7 triggers it.
                if ((nTemp == 7) && m_EnableDeviceHotPlug)
                {
                    StartListDevice.Start();
                }
            }
            else if (Msg == MainPage.Win32Sets.WM_INPUT)
            {
                // Raw input is ignored unless a device is known and the stopwatch is running, so
                // pausing or stopping recording freezes all counts.
                if (((KeyboardDevice.Count > 0) || (MouseDevice.Count > 0)) && TimeCount.IsRunning)
                {
                    ArrayList[] buff = MainPage.Functions.GetRawData(lParam);
                    uint name_size = 0;
                    // Two-call pattern: the first call with a null buffer returns the name length,
                    // the buffer is allocated, the second call fills it, and the memory is freed.
                    // The name is upper-cased so that isMonitoredDevice's VID/PID comparison
                    // matches.
                    MainPage.RawHIDInput.GetRawInputDeviceInfo((IntPtr)buff[0][(int)MainPage.eRawData.DeviceHandle], MainPage.Win32Sets.RIDI_DEVICENAME, IntPtr.Zero, ref name_size);

                    //Get the device name string
                    IntPtr name_pointer = Marshal.AllocHGlobal((int)name_size);
                    MainPage.RawHIDInput.GetRawInputDeviceInfo((IntPtr)buff[0][(int)MainPage.eRawData.DeviceHandle], MainPage.Win32Sets.RIDI_DEVICENAME, name_pointer,
                        ref name_size);
                    string device_info = Marshal.PtrToStringAnsi(name_pointer).ToUpper();
                    Marshal.FreeHGlobal(name_pointer);
                    if (isMonitoredDevice(device_info))
                    {
                        nTemp = Function.ConvertToInt32(buff[0][(int)MainPage.eRawData.Type]);
                        switch (nTemp)
                        {
                            case (int)MainPage.eRIM_TYPE.Mouse:
                                {
                                    // buff[1][1] holds the button flags. Each listed value counts
                                    // one click, and 0x0400 counts one scroll only when the delta
                                    // in buff[1][0] is nonzero.
                                    int nButtonFlags = Function.ConvertToInt32(buff[1][1]);
                                    switch (nButtonFlags)
                                    {
                                        case 0x0001:
                                        case 0x0004:
                                        case 0x0010:
                                        case 0x0040:
                                        case 0x0100:
                                            g_nMouseClicksBySoftware++;
                                            break;
                                        case 0x0400:
                                            {
                                                int nWheelDelta = Function.ConvertToInt32(buff[1][0]);
                                                if (nWheelDelta != 0)
                                                    g_nMouseScrollBySoftware++;
                                                break;
                                            }
                                    }
                                    // Motion from buff[1][5] and buff[1][6] is added for every
                                    // mouse message, whatever the button flags.
                                    accumulateMotion(buff[1][5], buff[1][6]);
                                    break;
                                }
                            case (int)MainPage.eRIM_TYPE.Keyboard:
                                {
                                    // The hex key code in KeyData.No selects the KeyboardData
                                    // slot. The first press of a key creates its entry with a
                                    // count of 1 and refreshes the display at once. Later presses
                                    // only increment the count, and actions other than "Press" are
                                    // ignored.
                                    KeyData = MainPage.Macro.RecordMacro(hwnd, Msg, wParam, lParam);
                                    int col = Convert.ToInt32(KeyData.No, 16);
                                    if (col <= KeyboardData.Count() && col >= 0)
                                    {
                                        if (KeyboardData[col] == null)
                                        {
                                            if (KeyData.Action == "Press")
                                            {
                                                ArrayList KeyHistory = new ArrayList();
                                                KeyHistory.Add(KeyData.No);
                                                KeyHistory.Add(KeyData.Button);
                                                KeyHistory.Add(1);
                                                KeyboardData[col] = KeyHistory;
                                                ShowKeyboardData(false);
                                            }
                                        }
                                        else
                                        {
                                            if (KeyData.Action == "Press")
                                            {
                                                KeyboardData[col][2] = Convert.ToInt32(KeyboardData[col][2]) + 1;
                                            }
                                        }
                                    }

                                    break;
                                }
                        }
                    }
                }
            }
            else if (Msg == MainPage.Win32Sets.WM_ACTIVATEAPP)
            {
                Function.ActivateApp();
            }
            else if (Msg == MainPage.Win32Sets.WM_USERCHANGED)
            {
                Show();
            }
            else if (Msg == MainPage.Win32Sets.WM_GETMINMAXINFO)
            {
                // When the system supplies a positive maximum width, the maximum and tracking
                // sizes are raised to 3000 by 3000 pixels and written back into lParam, so the
                // window can be maximised or dragged up to that size.
                MainWindow.MINMAXINFO mmi = (MainWindow.MINMAXINFO)Marshal.PtrToStructure(lParam, typeof(MainWindow.MINMAXINFO));
                if (mmi.ptMaxSize.X > 0)
                {
                    mmi.ptMaxSize.X = 3000;
                    mmi.ptMaxSize.Y = 3000;
                    mmi.ptMaxTrackSize.X = 3000;
                    mmi.ptMaxTrackSize.Y = 3000;
                    Marshal.StructureToPtr(mmi, lParam, true);
                }
            }
            return IntPtr.Zero;
        }
        private void EventWaiting_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Stops itself so each device change lists devices once. It sets a 2-second interval for
        /// the next start and then runs ListDevice.
        /// </summary>
        private void StartListDevice_Tick(object sender, EventArgs e)
        {
            StartListDevice.Stop();
            StartListDevice.Interval = new TimeSpan(0, 0, 0, 2);
            ListDevice();
        }


        /// <summary>
        /// Merges software counts with the device counters and updates the mouse panels. Clicks are
        /// the software clicks plus the left, right, middle and DPI counters. Distance adds the
        /// software motion divided by 800 (integer division, so 2400 gives 3) to the device
        /// distance before unit conversion.
        /// </summary>
        private void showCumulatedMouseData()
        {
            if (IsNotTimeToShowData())
                return;
            int nClicks = g_nMouseClicksBySoftware + (Data[(int)MainPage.EEpromData.LeftClickCount] + Data[(int)MainPage.EEpromData.RightClickCount] + Data[(int)MainPage.EEpromData.Dpi800Count] + Data[(int)MainPage.EEpromData.Dpi1600Count] +
                          Data[(int)MainPage.EEpromData.Dpi2400Count] + Data[(int)MainPage.EEpromData.Dpi3200Count] + Data[(int)MainPage.EEpromData.Dpi4000Count] + Data[(int)MainPage.EEpromData.Dpi4800Count] + Data[(int)MainPage.EEpromData.Dpi5600Count] +
                          Data[(int)MainPage.EEpromData.Dpi6400Count] + Data[(int)MainPage.EEpromData.MiddleClickCount]);

            int nScroll = g_nMouseScrollBySoftware + Data[(int)MainPage.EEpromData.MouseScroll];
            int nDistance = convertToDisplayUnits(Data[(int)MainPage.EEpromData.MoveDistance] + (g_nMouseDistanceBySoftware / 800));
            int nLiftOffCount = g_nMouseLeftOffBySoftware + Data[(int)MainPage.EEpromData.LiftOffDistance];

            // Each gauge shows completed blocks of 200 and the remainder as a percentage. For 537
            // clicks: 537/200 gives 2 blocks, 537 % 200 = 137 halves to 68%, and the needle
            // rotates 8 + 2.25 * 68 = 161 degrees.
            TOTALCLICKS.Content = nClicks;
            CLICKNITRO.Content = Math.Floor((double)(nClicks / 200));
            TOTALDISTANCE.Content = nDistance;
            LIFTOFFCOUNT.Content = nLiftOffCount;
            MOVENITRO.Content = Math.Floor((double)(nDistance / 200));

            MouseTot1.Content = CLICKNITRO.Content;
            MouseTot2.Content = MOVENITRO.Content;
            MouseCou1.Content = TOTALCLICKS.Content;
            MouseCou2.Content = TOTALDISTANCE.Content;
            MousePer1.Content = Math.Floor(nClicks % 200d / 2d) + "%";
            MousePer2.Content = Math.Floor(nDistance % 200d / 2d) + "%";
            RotateTransform Rotate1 = new RotateTransform(8 + 2.25 * Function.ConvertToInt32(MousePer1.Content.ToString().Replace("%", "")));
            RotateTransform Rotate2 = new RotateTransform(8 + 2.25 * Function.ConvertToInt32(MousePer2.Content.ToString().Replace("%", "")));
            MouseBar1.RenderTransform = Rotate1;
            MouseBar2.RenderTransform = Rotate2;
            try
            {
                // Current-minute figures are the totals minus the last snapshot. The last bar is
                // replaced only when the click figure changes. With no snapshot yet, Count - 1
                // indexing throws, and the empty catch skips these updates and the detail record.
                int mm_DIST_Temp = Function.ConvertToInt32(TOTALDISTANCE.Content) - Function.ConvertToInt32(MINDistData[MINDistData.Count - 1]);
                g_CurMSDISMIN.Content = mm_DIST_Temp;

                int file_MA_Temp = Function.ConvertToInt32(TOTALCLICKS.Content) - Function.ConvertToInt32(MINData[MINData.Count - 1]);
                if (file_MA_Temp != Function.ConvertToInt32(g_CurMSCLCMIN.Content))
                {
                    g_CurMSCLCMIN.Content = file_MA_Temp.ToString();
                    MouseBarChart.Children.RemoveAt(MouseBarChart.Children.Count - 1);
                    MouseBarChart.Children.Add(CreateDataBar(MINData.Count, file_MA_Temp, m_BarColor));
                }

                updatingMouseDetailRecord(nClicks, nScroll, convertToRealUnits(nDistance), nLiftOffCount);
 
            }
            catch (Exception) { }
        }
        
        /// <summary>
        /// BackgroundWorker raises ProgressChanged on the thread that created it, so the UI labels
        /// here are touched on the UI thread.
        /// </summary>
        private void LoadProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (g_bSupportStatic)
            {
                showCumulatedMouseData();
            }
        }
        /// <summary>
        /// Runs on the worker thread. Three dwords at offsets 0, 4 and 8 fill Data[0..2], eight
        /// words at offsets 12 to 26 fill Data[3..10], and four dwords at 28, 32, 36 and 40 fill
        /// the named slots. ReportProgress then triggers the on-screen refresh.
        /// </summary>
        private void LoadDataProgress(object sender, DoWorkEventArgs e)
        {

            int[] deviceMemory = readMouseEepromData();
            for (int i = 0; i < 3; i++)
            {
                Data[i] = LoadEepromValue(bytesToDWord(i * 4, deviceMemory), Dataold[i], Data[i]);
            }
            for (int i = 3; i < 11; i++)
            {
                Data[i] = LoadEepromValue(bytesToWord(12 + ((i - 3) * 2), deviceMemory), Dataold[i], Data[i]);
            }
            Data[(int)MainPage.EEpromData.MouseScroll] = LoadEepromValue(bytesToDWord(28, deviceMemory), Dataold[(int)MainPage.EEpromData.MouseScroll], Data[(int)MainPage.EEpromData.MouseScroll]);
            Data[(int)MainPage.EEpromData.MoveDistance] = LoadEepromValue(bytesToDWord(32, deviceMemory), Dataold[(int)MainPage.EEpromData.MoveDistance], Data[(int)MainPage.EEpromData.MoveDistance]);
            Data[(int)MainPage.EEpromData.VirtualKeyEvent] = LoadEepromValue(bytesToDWord(36, deviceMemory), Dataold[(int)MainPage.EEpromData.VirtualKeyEvent], Data[(int)MainPage.EEpromData.VirtualKeyEvent]);
            Data[(int)MainPage.EEpromData.LiftOffDistance] = LoadEepromValue(bytesToDWord(40, deviceMemory), Dataold[(int)MainPage.EEpromData.LiftOffDistance], Data[(int)MainPage.EEpromData.LiftOffDistance]);
            Load.ReportProgress(100);
            e.Result = true;
        }
        /// <summary>
        /// Little-endian: the byte at nOffset is least significant. For example, bytes 0x10, 0x27,
        /// 0, 0 give 16 + 39 * 256 = 10000. Each element is expected to hold 0 to 255.
        /// </summary>
        private int bytesToDWord(int nOffset, int[] DataTemp)
        {
            return DataTemp[nOffset + 0] + DataTemp[nOffset + 1] * 256 + DataTemp[nOffset + 2] * 256 * 256 + DataTemp[nOffset + 3] * 256 * 256 * 256;
        }
        private int bytesToWord(int nOffset, int[] DataTemp)
        {
            // For example, bytes 0xE8, 0x03 give 232 + 3 * 256 = 1000.
            return (DataTemp[nOffset + 0] + DataTemp[nOffset + 1] * 256);
        }
        /// <summary>
        /// Returns the increase over the baseline only when it exceeds the current value, otherwise
        /// keeps the current value, so counts never fall. With baseline 500 and current 30, a read
        /// of 540 gives 40, while 520 keeps 30. An all-zero read, when the device is unsupported or
        /// absent, also keeps the current value.
        /// </summary>
        private int LoadEepromValue(int newValue, int initialLoadedValue, int currentValue, int deviation = 0)
        {
            if ((newValue > initialLoadedValue)&&((newValue - initialLoadedValue) > currentValue))
            {
                return (newValue - initialLoadedValue);
            }
            else
            {
                return currentValue;
            }
        }
        private void TimeWatch_Tick(object sender, EventArgs e)
        {
            
            // Shows the hours, minutes and seconds components of the elapsed time, each padded to
            // two digits.
            Time.Content = string.Format("{0:00}", TimeCount.Elapsed.Hours) + "." +
                            string.Format("{0:00}", TimeCount.Elapsed.Minutes) + "." +
                            string.Format("{0:00}", TimeCount.Elapsed.Seconds);
            ProcessStatChanged();
            
            if (MouseDevice.Count > 0)
            {
                showCumulatedMouseData();
                ShowMouseData(false);
            }
            if (KeyboardDevice.Count > 0)
            {
                ShowKeyboardData(false);
            }

            // Updated after ShowKeyboardData has compared it, so a minute change is seen on
            // exactly one tick.
            MIN = string.Format("{0:00}", TimeCount.Elapsed.Minutes);
        }
        
        private void Narrow_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// Closing only hides the window while any device is listed, so monitoring continues; with
        /// no devices the application shuts down.
        /// </summary>
        private void Close_Click(object sender, RoutedEventArgs e)
        {
            if ((MouseDevice.Count == 0) && (KeyboardDevice.Count == 0))
                System.Windows.Application.Current.Shutdown();
            else
            {
                Hide();
            }
        }

        private void Help_Click(object sender, RoutedEventArgs e)
        {
            Function.gotoWebSite(Define.urlHelp);
        }
        private void Window_Closed(object sender, EventArgs e)
        {
            WinFormComment.Comments.DisposeNotifyIcon();
        }

        private void Window_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Dragging works only from the top 20 pixels of the window while the left button is
            // held.
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                if (e.GetPosition(this).Y < 20)
                    DragMove();
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Dispatches on the button's Name, so the mouse and keyboard panels share these
            // handlers.
            Button btn = (Button)sender;
            
            if ((btn.Name == "MouseSTOP") || (btn.Name == "KeyboardSTOP"))
            {
                recordingStop();
                // The combined figure is the mouse APM label plus the keyboard APM label, both
                // read back from their displayed text.
                APM_KS.Content = (Function.ConvertToInt32(APM_MS.Content) + Function.ConvertToInt32(APM_KBD.Content)).ToString();
                MousePAUSE.Content = languageManager.m_PopupPage[(int)MainPage.ePopupPage.PAUSE].ToString();
                KeyboardPAUSE.Content = languageManager.m_PopupPage[(int)MainPage.ePopupPage.PAUSE].ToString();
                dismissAllPages(false);
                PageStatistics.Visibility = Visibility.Visible;
            }
            else if ((btn.Name == "MousePAUSE") || (btn.Name == "KeyboardPAUSE"))
            {
                recordingPause();
                // recordingPause is called both ways, and the caption flips between the localized
                // PAUSE and START texts, so the caption tells which state was entered.
                if (Convert.ToString(btn.Content) == languageManager.m_PopupPage[(int)MainPage.ePopupPage.PAUSE].ToString())
                {
                    btn.Content = languageManager.m_PopupPage[(int)MainPage.ePopupPage.START].ToString();
                }
                else
                {
                    btn.Content = languageManager.m_PopupPage[(int)MainPage.ePopupPage.PAUSE].ToString();
                }
            }
            else if ((btn.Name == "Arrow"))
            {
                // A width of exactly 906 is treated as the collapsed layout; any other width
                // collapses.
                if (this.Width == 906)
                {
                    showExpansionFrame();
                }
                else
                {
                    showCollapseFrame();
                }
            }         
           
        }

        /// <summary>
        /// Adds the straight-line length of one relative move. A move of (3, 4) adds 5.
        /// </summary>
        private void accumulateMotion(object deltaX, object deltaY)
        {
            int x = Function.ConvertToInt32(deltaX);
            int y = Function.ConvertToInt32(deltaY);
            double distance = Math.Sqrt(((x * x) + (y * y)));
            g_nMouseDistanceBySoftware += Function.ConvertToInt32(distance);
        }

        /// <summary>
        /// Recomputes the keyboard totals, per-minute bar, actions-per-minute, gauge and top-ten
        /// highlight from KeyboardData.
        /// </summary>
        private void ShowKeyboardData(bool bForce)
        {
            if (IsNotTimeToShowData())
                return;

            long nTotalKeys = 0;
            for (int i = 0; i < KeyboardData.Length; i++)
            {
                if (KeyboardData[i] != null)
                    nTotalKeys += Convert.ToInt64(KeyboardData[i][2]);
            }
            TOTALCLICKS_KBD.Content = nTotalKeys;

            // On a new minute, or when bForce is set, the current total is stored as a snapshot. A
            // new list row and a zero-height bar are added and a record is started. The history is
            // capped at kMaxStatisticRecords.
            if (MINKeyboardData.Count < ProjectSettings.kMaxStatisticRecords)
            {
                if (bForce || Function.ConvertToInt32(MIN) < TimeCount.Elapsed.Minutes)
                {
                    MINKeyboardData.Add(TOTALCLICKS_KBD.Content);
                    if (MINKeyboardData.Count == 1)
                        KeyboardScaler.Visibility = Visibility.Visible;
                    KeyboardDataList.Children.Add(CreateDataList(MINKeyboardData.Count, 0.ToString(), "", false));
                    KeyboardBarChart.Children.Add(CreateDataBar(MINKeyboardData.Count, 0, m_BarColor));
                    addingNewRecord(MINKeyboardData.Count);
                }
            }

            // Before any snapshot, the whole total counts as the current minute.
            if (MINKeyboardData.Count == 0)
            {
                KeyboardScaler.Visibility = Visibility.Hidden;
                CLICKMIN_KBD.Content = TOTALCLICKS_KBD.Content;
            }
            else
            {
                CLICKMIN_KBD.Content = Function.ConvertToInt32(TOTALCLICKS_KBD.Content) - Function.ConvertToInt32(MINKeyboardData[MINKeyboardData.Count - 1]);
            }

            try
            {
                int nKeysPerMin = Function.ConvertToInt32(CLICKMIN_KBD.Content);
                if (Function.ConvertToInt32(g_CurKBCLCMIN.Content) != nKeysPerMin)
                {
                    g_CurKBCLCMIN.Content = CLICKMIN_KBD.Content;
                    // The current minute's bar is swapped for one with the new height, and the
                    // detail record is updated only when the figure changed; any exception here is
                    // swallowed.
                    KeyboardBarChart.Children.RemoveAt(MINKeyboardData.Count - 1);
                    KeyboardBarChart.Children.Add(CreateDataBar(MINKeyboardData.Count, nKeysPerMin, m_BarColor));
                    updatingKeyboardDetailRecord(nKeysPerMin);
                }
            }
            catch (Exception) { }

            // Keys this minute are scaled by 60 over the seconds component. For example, 30 keys
            // at second 15 give 120. Second zero is skipped to avoid dividing by zero. MAXAPM_KBD
            // keeps the highest value shown.
            if (TimeCount.Elapsed.Seconds != 0)
            {
                APM_KBD.Content = Function.ConvertToInt32(CLICKMIN_KBD.Content) * 60 / TimeCount.Elapsed.Seconds;
                if (Function.ConvertToInt32(APM_KBD.Content) >= Function.ConvertToInt32(MAXAPM_KBD.Content))
                    MAXAPM_KBD.Content = APM_KBD.Content;
            }

            // Same block-of-200 gauge as the mouse panel.
            CLICKNITRO_KBD.Content = Math.Floor(Function.ConvertToInt32(TOTALCLICKS_KBD.Content) / 200d);
            KeyboardPer3.Content = Math.Floor(Function.ConvertToInt32(TOTALCLICKS_KBD.Content) % 200d / 2d) + "%";
            RotateTransform Rotate3 = new RotateTransform(8 + 2.25 * Function.ConvertToInt32(KeyboardPer3.Content.ToString().Replace("%", "")));
            KeyboardBar3.RenderTransform = Rotate3;

            // copy the pressed keys, then order them by press count (highest first)
            List<ArrayList> remainingKeys = new List<ArrayList>();
            for (int i = 0; i < KeyboardData.Length; i++)
            {
                if (KeyboardData[i] != null)
                {
                    ArrayList KeyHistory = new ArrayList();
                    for (int j = 0; j < 3; j++)
                        KeyHistory.Add(KeyboardData[i][j]);
                    remainingKeys.Add(KeyHistory);
                }
            }

            // Selection sort that repeatedly moves the highest count out. The strict comparison
            // keeps the earlier, lower key code first on ties. There are at most 256 entries.
            List<ArrayList> sortedKeys = new List<ArrayList>();
            while (remainingKeys.Count > 0)
            {
                int nMaxIndex = 0;
                int nMaxCount = Function.ConvertToInt32(remainingKeys[0][2]);
                for (int i = 0; i < remainingKeys.Count; i++)
                {
                    if (nMaxCount < Function.ConvertToInt32(remainingKeys[i][2]))
                    {
                        nMaxIndex = i;
                        nMaxCount = Function.ConvertToInt32(remainingKeys[i][2]);
                    }
                }
                sortedKeys.Add(remainingKeys[nMaxIndex]);
                remainingKeys.RemoveAt(nMaxIndex);
            }

            // All key highlights are hidden first, so keys that fell out of the top ten are
            // cleared.
            for (int i = 0; i < Keyboard.Children.Count; i++)
            {
                Keyboard.Children[i].Opacity = 0;
            }

            int nTopCount = sortedKeys.Count;
            if (nTopCount > 10)
                nTopCount = 10;
            for (int i = 0; i < nTopCount; i++)
            {
                // The stored code is hex text and is parsed again to an int for SetKeyboardTop10.
                Top10KeyCode[i] = Convert.ToInt32(sortedKeys[i][0].ToString(), 16);
                Top10KeyCount[i] = Convert.ToInt32(sortedKeys[i][2]);
                SetKeyboardTop10(Top10KeyCode[i], Top10KeyCount[i], sortedKeys[i][1].ToString(), i);
            }
        }

        /// <summary>
        /// Builds one row of the per-minute list. It also points g_CurMSCLCMIN and g_CurMSDISMIN,
        /// or g_CurKBCLCMIN, at the new row's labels, so later per-minute updates write into the
        /// newest row. The mouse variant adds a distance label whose unit text depends on
        /// MEASUREMENT_INCH.
        /// </summary>
        private Grid CreateDataList(int Min, string Data1, string Data2, bool Mouse)
        {
            Grid dataArea = new Grid();
            dataArea.Margin = new Thickness(0, 5, 0, 0);
            dataArea.Width = 240;
            dataArea.Height = 29;
            MainPage.LabelSet.BackGround(dataArea, new Uri("pack://application:,,,/Resources/START2/data_area.png", UriKind.Absolute));

            Grid timeLogo = new Grid();
            timeLogo.Margin = new Thickness(9, 4, 0, 0);
            timeLogo.Width = 24;
            timeLogo.Height = 24;
            timeLogo.HorizontalAlignment = HorizontalAlignment.Left;
            timeLogo.VerticalAlignment = VerticalAlignment.Top;
            MainPage.LabelSet.BackGround(timeLogo, new Uri("pack://application:,,,/Resources/START2/TIME_LOGO.png", UriKind.Absolute));

            Image dataLine = new Image();
            dataLine.Width = 1;
            dataLine.Height = 17;
            dataLine.Margin = new Thickness(79, 6, 0, 0);
            dataLine.HorizontalAlignment = HorizontalAlignment.Left;
            dataLine.VerticalAlignment = VerticalAlignment.Top;
            MainPage.LabelSet.BackGround(dataLine, new Uri("pack://application:,,,/Resources/START2/data_line.png", UriKind.Absolute));

            Label minuteLabel = new Label();
            minuteLabel.Margin = new Thickness(38, 11, 0, 0);
            minuteLabel.Padding = new Thickness(0, 0, 0, 0);
            minuteLabel.Foreground = new SolidColorBrush(Color.FromRgb(160, 160, 160));
            minuteLabel.FontSize = 8;
            minuteLabel.HorizontalAlignment = HorizontalAlignment.Left;
            minuteLabel.VerticalAlignment = VerticalAlignment.Top;
            minuteLabel.FontFamily = new FontFamily("Arial Black");
            minuteLabel.Content = languageManager.m_Messages[0].ToString() + Min;

            Label clicksLabel = new Label();
            clicksLabel.Margin = new Thickness(100, 9, 0, 0);
            clicksLabel.Padding = new Thickness(0, 0, 0, 0);
            clicksLabel.Foreground = new SolidColorBrush(Color.FromRgb(160, 160, 160));
            clicksLabel.FontSize = 12;
            clicksLabel.HorizontalAlignment = HorizontalAlignment.Left;
            clicksLabel.VerticalAlignment = VerticalAlignment.Top;
            clicksLabel.FontFamily = new FontFamily("Arial");
            clicksLabel.Content = Data1;

            Label clicksUnitLabel = new Label();
            clicksUnitLabel.Margin = new Thickness(119, 15, 0, 0);
            clicksUnitLabel.Padding = new Thickness(0, 0, 0, 0);
            clicksUnitLabel.Foreground = new SolidColorBrush(Color.FromRgb(160, 160, 160));
            clicksUnitLabel.FontSize = 6;
            clicksUnitLabel.HorizontalAlignment = HorizontalAlignment.Left;
            clicksUnitLabel.VerticalAlignment = VerticalAlignment.Top;
            clicksUnitLabel.FontFamily = new FontFamily("Arial");
            clicksUnitLabel.Content = languageManager.m_Messages[1].ToString();

            dataArea.Children.Add(timeLogo);
            dataArea.Children.Add(minuteLabel);
            dataArea.Children.Add(dataLine);
            dataArea.Children.Add(clicksLabel);
            dataArea.Children.Add(clicksUnitLabel);

            if (Mouse)
            {
                Label distanceLabel = new Label();
                distanceLabel.Margin = new Thickness(182, 9, 0, 0);
                distanceLabel.Padding = new Thickness(0, 0, 0, 0);
                distanceLabel.Foreground = new SolidColorBrush(Color.FromRgb(160, 160, 160));
                distanceLabel.FontSize = 12;
                distanceLabel.HorizontalAlignment = HorizontalAlignment.Left;
                distanceLabel.VerticalAlignment = VerticalAlignment.Top;
                distanceLabel.FontFamily = new FontFamily("Arial");
                distanceLabel.Content = Data2;

                Label distanceUnitLabel = new Label();
                distanceUnitLabel.Margin = new Thickness(203, 15, 0, 0);
                distanceUnitLabel.Padding = new Thickness(0, 0, 0, 0);
                distanceUnitLabel.Foreground = new SolidColorBrush(Color.FromRgb(160, 160, 160));
                distanceUnitLabel.FontSize = 6;
                distanceUnitLabel.HorizontalAlignment = HorizontalAlignment.Left;
                distanceUnitLabel.VerticalAlignment = VerticalAlignment.Top;
                distanceUnitLabel.FontFamily = new FontFamily("Arial");
                if (MEASUREMENT_INCH.IsChecked == true)
                    distanceUnitLabel.Content = languageManager.m_Messages[2].ToString();
                else
                    distanceUnitLabel.Content = languageManager.m_Messages[3].ToString();

                dataArea.Children.Add(distanceUnitLabel);
                dataArea.Children.Add(distanceLabel);
                g_CurMSCLCMIN = clicksLabel;
                g_CurMSDISMIN = distanceLabel;
            }
            else
            {
                g_CurKBCLCMIN = clicksLabel;
            }
            return dataArea;
        }

        private StackPanel CreateDataBar(int Min, int data, Color color)
        {
            StackPanel barPanel = new StackPanel() { Orientation = Orientation.Vertical, Height = 145 };
            // A value of 400 or more fills the full 130-pixel height; below that it scales
            // linearly, so 100 gives 32.5.
            double barHeight = data > 400 ? 130 : data / 400d * 130;
            Grid barArea = new Grid() { Height = 130 };
            Rectangle bar = new Rectangle()
            {
                Width = 10,
                VerticalAlignment = VerticalAlignment.Bottom,
                Stroke = new SolidColorBrush(color),
                Fill = new SolidColorBrush(color),
                Height = barHeight
            };
            barArea.Children.Add(bar);
            Label minuteLabel = new Label()
            {
                Content = Min.ToString(),
                FontSize = 7,
                Foreground = new SolidColorBrush(Color.FromRgb(240, 240, 240)),
                HorizontalContentAlignment = HorizontalAlignment.Center,
                VerticalContentAlignment = VerticalAlignment.Top
            };
            // A fixed width is given only to labels for minutes below 100.
            if (Min < 100)
                minuteLabel.Width = 20;
            barPanel.Children.Add(barArea);
            barPanel.Children.Add(minuteLabel);
            return barPanel;
        }

        /// <summary>
        /// Clears the click snapshots, zeroes Data and resets the software counters. It reads the
        /// device memory into Dataold using the same offsets as LoadDataProgress, so later reads
        /// yield increases since this moment.
        /// </summary>
        private void InitMouseData()
        {
            MINData.Clear();
            for (int i = 0; i < 15; i++)
            {
                Data[i] = 0;
            }
            int[] deviceMemory = readMouseEepromData();
            for (int i = 0; i < 3; i++)
            {
                Dataold[i] = bytesToDWord(i * 4, deviceMemory);
            }
            for (int i = 3; i < 11; i++)
            {
                Dataold[i] = bytesToWord(12 + ((i - 3) * 2), deviceMemory);
            }
            for (int i = 11; i < 15; i++)
            {
                Dataold[i] = bytesToDWord(28 + ((i - 11) * 4), deviceMemory);
            }
            g_nMouseClicksBySoftware = 0;
            g_nMouseScrollBySoftware = 0;
            g_nMouseDistanceBySoftware = 0;
            g_nMouseLeftOffBySoftware = 0;
        }

        /// <summary>
        /// One value is read per address through MainPage.Functions.GetMouseData. If statistics are
        /// unsupported or no mouse is selected, an array of zeros is returned instead.
        /// </summary>
        private int[] readMouseEepromData()
        {
            int[] deviceMemory = new int[ProjectSettings.kMouseEepromSize];
            if (g_bSupportStatic && MouseDevice.Count > 0 && g_nCurrentConnectedMouse >= 0)
            {
                for (int i = 0; i < ProjectSettings.kMouseEepromSize; i++)
                {
                    deviceMemory[i] = MainPage.Functions.GetMouseData(g_EepromStartAddress + i, MouseDevice[g_nCurrentConnectedMouse].ToString(), ProjectSettings.kFeatureReportSize);
                }
            }
            else
            {
                for (int i = 0; i < ProjectSettings.kMouseEepromSize; i++)
                {
                    deviceMemory[i] = 0;
                }
            }
            return deviceMemory;
        }

        /// <summary>
        /// Clears the keyboard snapshots, every key entry and the top-ten arrays so a new recording
        /// starts from zero.
        /// </summary>
        private void InitKeyboardData()
        {
            MINKeyboardData.Clear();
            if (KeyboardData != null)
            {
                for (int i = 0; i < KeyboardData.Length; i++)
                {
                    if (KeyboardData[i] != null)
                    {
                        KeyboardData[i].Clear();
                        KeyboardData[i] = null;
                    }
                }
            }
            for (int i = 0; i < 10; i++)
            {
                Top10KeyCode[i] = 0;
                Top10KeyCount[i] = 0;
            }
        }

        /// <summary>
        /// Reports whether the foreground window belongs to this process by comparing process ids;
        /// no foreground window gives false.
        /// </summary>
        public static bool ApplicationIsActivated()
        {
            IntPtr activatedHandle = GetForegroundWindow();
            if (activatedHandle == IntPtr.Zero)
                return false;

            int procId = Process.GetCurrentProcess().Id;
            int activeProcId;
            GetWindowThreadProcessId(activatedHandle, out activeProcId);
            return activeProcId == procId;
        }

    }
}
