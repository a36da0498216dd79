/*
 * Finds the connected mouse and keyboard through MainPage.HIDFunction, shows their names on the
 * main window, and keeps per-minute activity statistics while a timer calls ShowMouseData. Those
 * statistics are read back from the window labels and from the MINData, MINDistData and
 * MINKeyboardData snapshot lists. collectingDeviceData packs them into a length-prefixed binary
 * record. parsingDeviceRecord builds a record with the same fixed layout from a synced entry, and
 * showDeviceStatRecords reads that layout back into the statistics labels. All three share one
 * byte order and field sequence, so a field added or moved in one must be matched in the others.
 * ListDevice fills the MouseDevice and KeyboardDevice lists that showConnectedDeviceList and
 * ShowMouseData read.
 */
using System;
using System.Threading;
using System.ComponentModel;
using System.Data;
using System.Windows;
using System.Windows.Input;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Drawing;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Media;
using Application = System.Windows.Forms.Application;

namespace PrilaVik
{
    public partial class MainWindow : System.Windows.Window, INotifyPropertyChanged
    {

        /// <summary>
        /// Shows only the first entry of each device list, even when several devices are attached.
        /// Each name lookup can block the calling thread for about a second (see
        /// parsingDeviceName), so two failed lookups cost about two seconds.
        /// </summary>
        public void showConnectedDeviceList()
        {
            if (MouseDevice.Count > 0)
            {
                // Prefer the name read from the device object. When every retry fails the lookup
                // returns null, and the name cached in HIDFunction.MDeviceName is used instead if
                // that list has an entry.
                MDevice.Text = parsingDeviceName(MouseDevice[0]);
                if (MDevice.Text == null && MainPage.HIDFunction.MDeviceName.Count > 0)
                    MDevice.Text = MainPage.HIDFunction.MDeviceName[0].ToString();

                // Opaque white marks a connected device; the no-device branches use alpha 125 grey
                // so the label looks dimmed.
                MDevice.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 255, 255));
                // DeviceSN[0] is read without a count check, so HIDFunction must hold a serial
                // whenever a mouse is listed. A first serial equal to ShareCode.SNAry[1] selects
                // the _321 EEPROM start address; any other serial falls to _200.
                if (MainPage.HIDFunction.DeviceSN[0].ToString() == MainPage.ShareCode.SNAry[1])
                {
                    g_EepromStartAddress = ProjectSettings.kEepromStartAddress_321;
                }
                else
                {
                    g_EepromStartAddress = ProjectSettings.kEepromStartAddress_200;
                }
            }
            else
            {
                // With no mouse, g_EepromStartAddress is not touched and keeps whatever value it
                // had before; the keyboard branch never changes it either.
                MDevice.Text = "No Device";
                MDevice.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(125, 100, 100, 100));
            }
            if (KeyboardDevice.Count > 0)
            {
                // Same lookup and fallback as the mouse, but KDevice is set through Content rather
                // than Text.
                KDevice.Content = parsingDeviceName(KeyboardDevice[0]);
                if (KDevice.Content == null && MainPage.HIDFunction.KDeviceName.Count > 0)
                    KDevice.Content = MainPage.HIDFunction.KDeviceName[0].ToString();

                KDevice.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 255, 255));
            }
            else
            {
                KDevice.Content = "No Device";
                KDevice.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(125, 100, 100, 100));
            }
        }

        /// <summary>
        /// Polls GetDeviceName up to 10 times with a 100 ms sleep after each miss and returns the
        /// first non-null name. The sleep blocks the current thread, so a device that never reports
        /// a name stalls the caller for about one second before null comes back.
        /// </summary>
        string parsingDeviceName(object deviceObject)
        {
            for (int i = 0; i < 10; i++)
            {
                string name = MainPage.HIDFunction.GetDeviceName(deviceObject);
                if (name != null)
                    return name;
                System.Threading.Thread.Sleep(100);
            }
            return null;
        }

        private void ListDevice()
        {
            // Both lists are replaced on each call. The statistics-support flag is re-read
            // alongside them, so ShowMouseData sees a value that matches the current devices.
            MouseDevice = MainPage.HIDFunction.ListForMouseDevice();
            KeyboardDevice = MainPage.HIDFunction.ListForKeyboardDevice();
            g_bSupportStatic = MainPage.HIDFunction.IsSupportStatistic;

            // With nothing attached, the window shrinks to width 800 and recording state is reset.
            // Both current indexes become -1 before the UI is built in its no-device form.
            if (MouseDevice.Count == 0 && KeyboardDevice.Count == 0)
            {
                this.Width = 800;
                recordingReset();
                g_nCurrentConnectedMouse = -1; g_nCurrentConnectedKeyboard = -1;
                InitUI(false);
            }
            else
            {
                // Only device types that are present get index 0. If just a mouse is attached,
                // g_nCurrentConnectedKeyboard keeps whatever value it had before.
                if (MouseDevice.Count > 0)
                    g_nCurrentConnectedMouse = 0;
                if (KeyboardDevice.Count > 0)
                    g_nCurrentConnectedKeyboard = 0;
                InitUI(true);
            }
            // The counts are assigned only after InitUI has run, so InitUI sees the previous
            // values of these properties.
            MouseCount = MouseDevice.Count;
            KeyboardCount = KeyboardDevice.Count;
        }

        /// <summary>
        /// Fills one row of the top-ten key table and lights that key's picture on the on-screen
        /// keyboard. Top is a double but is truncated to an int row index: 2.7 goes to row 2
        /// (TKey3). A value outside 0 to 9 fills no row, though the key is still lit.
        /// </summary>
        private void SetKeyboardTop10(int Keycode, int KeyCount, String Keyword, double Top)
        {
            switch ((int)Top)
            {
                case 0:
                    TKey1.Content = Keyword;
                    TKeyC1.Content = KeyCount;
                    break;
                case 1:
                    TKey2.Content = Keyword;
                    TKeyC2.Content = KeyCount;
                    break;
                case 2:
                    TKey3.Content = Keyword;
                    TKeyC3.Content = KeyCount;
                    break;
                case 3:
                    TKey4.Content = Keyword;
                    TKeyC4.Content = KeyCount;
                    break;
                case 4:
                    TKey5.Content = Keyword;
                    TKeyC5.Content = KeyCount;
                    break;
                case 5:
                    TKey6.Content = Keyword;
                    TKeyC6.Content = KeyCount;
                    break;
                case 6:
                    TKey7.Content = Keyword;
                    TKeyC7.Content = KeyCount;
                    break;
                case 7:
                    TKey8.Content = Keyword;
                    TKeyC8.Content = KeyCount;
                    break;
                case 8:
                    TKey9.Content = Keyword;
                    TKeyC9.Content = KeyCount;
                    break;
                case 9:
                    TKey10.Content = Keyword;
                    TKeyC10.Content = KeyCount;
                    break;
            }
            // Key codes map to the K-numbered key images; letters start at 4 for A, as the inline
            // comments show. The method only raises opacity to 1 and never lowers it. A code with
            // no case, such as 50 or 100, lights nothing.
            switch (Keycode)
            {
                case 4://A
                    K65.Opacity = 1;
                    break;
                case 5://B
                    K80.Opacity = 1;
                    break;
                case 6://C
                    K74.Opacity = 1;
                    break;
                case 7://D
                    K73.Opacity = 1;
                    break;
                case 8://E
                    K72.Opacity = 1;
                    break;
                case 9://F
                    K76.Opacity = 1;
                    break;
                case 10://G
                    K79.Opacity = 1;
                    break;
                case 11://H
                    K82.Opacity = 1;
                    break;
                case 12://I
                    K87.Opacity = 1;
                    break;
                case 13://J
                    K85.Opacity = 1;
                    break;
                case 14://K
                    K88.Opacity = 1;
                    break;
                case 15://L
                    K91.Opacity = 1;
                    break;
                case 16://M
                    K86.Opacity = 1;
                    break;
                case 17://N
                    K83.Opacity = 1;
                    break;
                case 18://O
                    K90.Opacity = 1;
                    break;
                case 19://P
                    K93.Opacity = 1;
                    break;
                case 20://Q
                    K64.Opacity = 1;
                    break;
                case 21://R
                    K75.Opacity = 1;
                    break;
                case 22://S
                    K70.Opacity = 1;
                    break;
                case 23://T
                    K78.Opacity = 1;
                    break;
                case 24://U
                    K84.Opacity = 1;
                    break;
                case 25://V
                    K77.Opacity = 1;
                    break;
                case 26://W
                    K69.Opacity = 1;
                    break;
                case 27://X
                    K71.Opacity = 1;
                    break;
                case 28://Y
                    K81.Opacity = 1;
                    break;
                case 29://Z
                    K66.Opacity = 1;
                    break;
                case 30:
                    K18.Opacity = 1;
                    break;
                case 31:
                    K19.Opacity = 1;
                    break;
                case 32:
                    K20.Opacity = 1;
                    break;
                case 33:
                    K21.Opacity = 1;
                    break;
                case 34:
                    K22.Opacity = 1;
                    break;
                case 35:
                    K23.Opacity = 1;
                    break;
                case 36:
                    K24.Opacity = 1;
                    break;
                case 37:
                    K25.Opacity = 1;
                    break;
                case 38:
                    K26.Opacity = 1;
                    break;
                case 39:
                    K27.Opacity = 1;
                    break;
                case 40:
                    K101.Opacity = 1;
                    break;
                case 41://ESC
                    K1.Opacity = 1;
                    break;
                case 42://DEL
                    K58.Opacity = 1;
                    break;
                case 43://Tab
                    K59.Opacity = 1;
                    break;
                case 44://Space
                    K68.Opacity = 1;
                    break;
                case 45://-
                    K28.Opacity = 1;
                    break;
                case 46://=
                    K29.Opacity = 1;
                    break;
                case 47:
                    K96.Opacity = 1;
                    break;
                case 48:
                    K99.Opacity = 1;
                    break;
                case 49:
                    K100.Opacity = 1;
                    break;
                case 51:
                    K94.Opacity = 1;
                    break;
                case 52:
                    K97.Opacity = 1;
                    break;
                case 53:
                    K17.Opacity = 1;
                    break;
                case 54:
                    K89.Opacity = 1;
                    break;
                case 55:
                    K92.Opacity = 1;
                    break;
                case 56:
                    K95.Opacity = 1;
                    break;
                case 57:
                    K60.Opacity = 1;
                    break;
                case 58:
                    K2.Opacity = 1;
                    break;
                case 59:
                    K3.Opacity = 1;
                    break;
                case 60://F3
                    K4.Opacity = 1;
                    break;
                case 61:
                    K5.Opacity = 1;
                    break;
                case 62:
                    K6.Opacity = 1;
                    break;
                case 63:
                    K7.Opacity = 1;
                    break;
                case 64:
                    K8.Opacity = 1;
                    break;
                case 65:
                    K9.Opacity = 1;
                    break;
                case 66:
                    K10.Opacity = 1;
                    break;
                case 67:
                    K11.Opacity = 1;
                    break;
                case 68:
                    K12.Opacity = 1;
                    break;
                case 69:
                    K13.Opacity = 1;
                    break;
                case 70:
                    K14.Opacity = 1;
                    break;
                case 71:
                    K15.Opacity = 1;
                    break;
                case 72:
                    K16.Opacity = 1;
                    break;
                case 73://Insert
                    K30.Opacity = 1;
                    break;
                case 74://Home
                    K31.Opacity = 1;
                    break;
                case 75://Page UP
                    K32.Opacity = 1;
                    break;
                case 76://Delete
                    K35.Opacity = 1;
                    break;
                case 77://End
                    K34.Opacity = 1;
                    break;
                case 78://Page down
                    K33.Opacity = 1;
                    break;
                case 79://Right
                    K38.Opacity = 1;
                    break;
                case 80://Left
                    K36.Opacity = 1;
                    break;
                case 81://Down
                    K37.Opacity = 1;
                    break;
                case 82://UP
                    K39.Opacity = 1;
                    break;
                case 83://NumLock
                    K40.Opacity = 1;
                    break;
                case 84://Numlpad /
                    K41.Opacity = 1;
                    break;
                case 85://NumPad *
                    K42.Opacity = 1;
                    break;
                case 86://Num Pad -
                    K43.Opacity = 1;
                    break;
                case 87://Num Pad +
                    K55.Opacity = 1;
                    break;
                case 88://Num Pad enter
                    K56.Opacity = 1;
                    break;
                case 89://NumPad 1
                    K52.Opacity = 1;
                    break;
                case 90://NumPad 2
                    K51.Opacity = 1;
                    break;
                case 91://NumPad 3
                    K50.Opacity = 1;
                    break;
                case 92://NumPad 4
                    K47.Opacity = 1;
                    break;
                case 93://NumPad 5
                    K48.Opacity = 1;
                    break;
                case 94://NumPad 6
                    K49.Opacity = 1;
                    break;
                case 95://NumPad 7
                    K44.Opacity = 1;
                    break;
                case 96://NumPad 8
                    K45.Opacity = 1;
                    break;
                case 97://NumPad 9
                    K46.Opacity = 1;
                    break;
                case 98://NumPad 0
                    K53.Opacity = 1;
                    break;
                case 99://NumPad Dot
                    K54.Opacity = 1;
                    break;
                case 101://Application Key
                    K104.Opacity = 1;
                    break;
                case 112://Alt Left
                    K62.Opacity = 1;
                    break;
                case 113://Ctrl Left
                    K61.Opacity = 1;
                    break;
                case 114://Shift Left
                    K67.Opacity = 1;
                    break;
                case 115://Win Left
                    K63.Opacity = 1;
                    break;
                case 116://Alt Right
                    K105.Opacity = 1;
                    break;
                case 117://Ctrl Right
                    K98.Opacity = 1;
                    break;
                case 118://Shift Right
                    K102.Opacity = 1;
                    break;
                case 119://Win Right
                    K54.Opacity = 1;
                    break;
            }
        }

        /// <summary>
        /// Statistics are skipped when the window is minimized or Hidden; a Collapsed or merely
        /// covered window still counts as showing.
        /// </summary>
        bool IsNotTimeToShowData()
        {
            if (this.WindowState == System.Windows.WindowState.Minimized || this.Visibility == System.Windows.Visibility.Hidden)
                return true;
            return false;
        }

        /// <summary>
        /// Switches the timer between the foreground and background rates only when activation
        /// changes. g_IsActivatedApp remembers the last state, so the interval is not reassigned on
        /// every tick. The foreground delay is given in milliseconds and the background delay in
        /// seconds, as the TimeSpan arguments show.
        /// </summary>
        void ProcessStatChanged()
        {
            if (g_IsActivatedApp != IsActive)
            {
                if (IsActive)
                    TimeWatch.Interval = new TimeSpan(0, 0, 0, 0, ProjectSettings.kDataProcessDelay);
                else
                    TimeWatch.Interval = new TimeSpan(0, 0, 0, ProjectSettings.kBackgroundProcessDelay, 0);
                g_IsActivatedApp = IsActive;
            }
        }

        /// <summary>
        /// Called on each timer tick. ticksSinceReload counts ticks, so statistics reload every 5th tick unless
        /// forced. At 270 ms that is about every 1.35 s, and at 5 s it is every 25 s.
        /// </summary>
        void ShowMouseData(bool bForce)
        {
            // Returning here also skips the tick count and the minute snapshot, so a minimized
            // window delays the next reload and the snapshot is taken on the first tick after it
            // is shown again.
            if (IsNotTimeToShowData())
                return;
            ticksSinceReload++;
            // The counter advances even with no mouse, but it is reset only inside this branch. It
            // can therefore pass 5, and the first tick after a mouse appears reloads at once.
            if (MouseDevice.Count != 0)
            {
                if (bForce || ticksSinceReload >= 5)
                {
                    ticksSinceReload = 0;
                    if (g_bSupportStatic)
                    {
                        // Load must already hold a worker here, because IsBusy is read before any
                        // new one is made. While a load is running the request is dropped, not
                        // queued. Otherwise a fresh BackgroundWorker is wired to LoadDataProgress
                        // and LoadProgressChanged and started.
                        if (!Load.IsBusy)
                        {
                            Load = null;
                            Load = new BackgroundWorker();
                            Load.WorkerReportsProgress = true;
                            Load.WorkerSupportsCancellation = true;
                            Load.DoWork += new DoWorkEventHandler(LoadDataProgress);
                            Load.ProgressChanged += new ProgressChangedEventHandler(LoadProgressChanged);
                            Load.RunWorkerAsync();
                        }
                    }
                }
            }

            // MINData holds the cumulative click total taken at each snapshot, and MINDistData
            // holds the matching distance total. Once kMaxStatisticRecords snapshots exist, no
            // more are taken.
            if (MINData.Count < ProjectSettings.kMaxStatisticRecords)
            {
                // A snapshot is due when forced, or when the stored MIN value converts to less
                // than the minutes component of the elapsed time. That component wraps from 59
                // back to 0 each hour. The new list row and bar start with zero values, and
                // addingNewRecord receives the new 1-based count.
                if (bForce || Function.ConvertToInt32(MIN) < TimeCount.Elapsed.Minutes)
                {
                    MINData.Add(TOTALCLICKS.Content);
                    MINDistData.Add(TOTALDISTANCE.Content);
                    // The first snapshot makes the chart scale visible; the empty-list branch
                    // below hides it again.
                    if (MINData.Count == 1)
                    {
                        MouseScaler.Visibility = System.Windows.Visibility.Visible;
                    }
                    MouseDataList.Children.Add(CreateDataList(MINData.Count, 0.ToString(), 0.ToString(), true));
                    MouseBarChart.Children.Add(CreateDataBar(MINData.Count, 0, m_BarColor));
                    addingNewRecord(MINData.Count);
                }
            }
            // CLICKMIN and DISTANCEMIN show activity since the last snapshot: with a total of 250
            // clicks and a last snapshot of 180, the label reads 70. Before any snapshot they
            // equal the running totals.
            if (MINData.Count == 0)
            {
                CLICKMIN.Content = TOTALCLICKS.Content;
                DISTANCEMIN.Content = TOTALDISTANCE.Content;
                MouseScaler.Visibility = System.Windows.Visibility.Hidden;
            }
            else
            {
                CLICKMIN.Content = Function.ConvertToInt32(TOTALCLICKS.Content) - Function.ConvertToInt32(MINData[MINData.Count - 1]);
                DISTANCEMIN.Content = Function.ConvertToInt32(TOTALDISTANCE.Content) - Function.ConvertToInt32(MINDistData[MINDistData.Count - 1]);
            }
            // APM uses only the seconds component of the elapsed time (0 to 59), with integer
            // division. At 20 s, 60 / 20 = 3, and 15 clicks since the snapshot give 45. At 7 s, 60
            // / 7 = 8, so 15 clicks give 120. When the seconds component is 0 the update is
            // skipped to avoid dividing by zero, and MAXAPM keeps the highest value seen.
            if (Function.ConvertToInt32(TimeCount.Elapsed.Seconds) != 0)
            {
                APM_MS.Content = (60 / Function.ConvertToInt32(TimeCount.Elapsed.Seconds)) * Function.ConvertToInt32(CLICKMIN.Content);
                if (Function.ConvertToInt32(APM_MS.Content) >= Function.ConvertToInt32(MAXAPM.Content))
                {
                    MAXAPM.Content = APM_MS.Content;
                }
            }
        }

        /// <summary>
        /// Packs the current statistics into one record. Offset 0 holds the total byte count
        /// written, including those 4 bytes, and is filled last; fields start at offset 4. All
        /// values use BitConverter, so they are in the machine's byte order, and
        /// showDeviceStatRecords reads them back with the same converter.
        /// </summary>
        public byte[] collectingDeviceData()
        {
            byte[] bb = new byte[ProjectSettings.kMaxBufferSize]; //40kbyte, (40byte * 1024 record => 40byte*1024*365)
            int byteIndex = 4;
            // Offsets: elapsed seconds as a double at 4; year, month and day at 12, 16 and 20;
            // nine mouse ints from 24 to 56; six keyboard ints from 60 to 80; and the top-ten code
            // and count pairs from 84 to 163.
            Buffer.BlockCopy(BitConverter.GetBytes(TimeCount.Elapsed.TotalSeconds), 0, bb, byteIndex, 8); byteIndex += 8;//global timer
            DateTime currentTime = DateTime.Now;
            Buffer.BlockCopy(BitConverter.GetBytes(currentTime.Year), 0, bb, byteIndex, 4); byteIndex += 4;//year  //US
            Buffer.BlockCopy(BitConverter.GetBytes(currentTime.Month), 0, bb, byteIndex, 4); byteIndex += 4;//month
            Buffer.BlockCopy(BitConverter.GetBytes(currentTime.Day), 0, bb, byteIndex, 4); byteIndex += 4;//day

            Buffer.BlockCopy(BitConverter.GetBytes(Function.ConvertToInt32(APM_MS.Content)), 0, bb, byteIndex, 4); byteIndex += 4;//mouse apm
            Buffer.BlockCopy(BitConverter.GetBytes(Function.ConvertToInt32(TOTALCLICKS.Content)), 0, bb, byteIndex, 4); byteIndex += 4;//mouse click count
            Buffer.BlockCopy(BitConverter.GetBytes(Function.ConvertToInt32(CLICKMIN.Content)), 0, bb, byteIndex, 4); byteIndex += 4;//mouse hottest moment count
            Buffer.BlockCopy(BitConverter.GetBytes(Function.ConvertToInt32(MAXAPM.Content)), 0, bb, byteIndex, 4); byteIndex += 4;//mouse hottest moment apm

            Buffer.BlockCopy(BitConverter.GetBytes(Function.ConvertToInt32(CLICKNITRO.Content)), 0, bb, byteIndex, 4); byteIndex += 4;//mouse click nitro
            // Both the total distance and the distance since the last snapshot go through
            // convertToRealUnits before storing.
            Buffer.BlockCopy(BitConverter.GetBytes(convertToRealUnits(Function.ConvertToInt32(TOTALDISTANCE.Content))), 0, bb, byteIndex, 4); byteIndex += 4;//mouse distance in meter
            Buffer.BlockCopy(BitConverter.GetBytes(convertToRealUnits(Function.ConvertToInt32(DISTANCEMIN.Content))), 0, bb, byteIndex, 4); byteIndex += 4;//mouse hottest distance
            Buffer.BlockCopy(BitConverter.GetBytes(Function.ConvertToInt32(LIFTOFFCOUNT.Content)), 0, bb, byteIndex, 4); byteIndex += 4;//mouse lift counter
            Buffer.BlockCopy(BitConverter.GetBytes(Function.ConvertToInt32(MOVENITRO.Content)), 0, bb, byteIndex, 4); byteIndex += 4;//mouse distance nitro

            Buffer.BlockCopy(BitConverter.GetBytes(Function.ConvertToInt32(APM_KBD.Content)), 0, bb, byteIndex, 4); byteIndex += 4;//keyboard apm
            Buffer.BlockCopy(BitConverter.GetBytes(Function.ConvertToInt32(TOTALCLICKS_KBD.Content)), 0, bb, byteIndex, 4); byteIndex += 4;//keyboard Total key count
            Buffer.BlockCopy(BitConverter.GetBytes(Function.ConvertToInt32(CLICKMIN_KBD.Content)), 0, bb, byteIndex, 4); byteIndex += 4;//keyboard hottest moment count
            Buffer.BlockCopy(BitConverter.GetBytes(Function.ConvertToInt32(MAXAPM_KBD.Content)), 0, bb, byteIndex, 4); byteIndex += 4;//keyboard hottest moment apm
            Buffer.BlockCopy(BitConverter.GetBytes(Function.ConvertToInt32(CLICKNITRO_KBD.Content)), 0, bb, byteIndex, 4); byteIndex += 4;//keyboard key nitro
            Buffer.BlockCopy(BitConverter.GetBytes(Function.ConvertToInt32(APM_KS.Content)), 0, bb, byteIndex, 4); byteIndex += 4;//keyboard stroke apm 
            // Top10KeyCode and Top10KeyCount must each hold at least ten entries, or indexing
            // throws.
            for (int i = 0; i < 10; i++)
            {
                Buffer.BlockCopy(BitConverter.GetBytes(Top10KeyCode[i]), 0, bb, byteIndex, 4); byteIndex += 4;//keyboard stroke key code
                Buffer.BlockCopy(BitConverter.GetBytes(Top10KeyCount[i]), 0, bb, byteIndex, 4); byteIndex += 4;//keyboard stroke key count
            }

            // After the 164-byte fixed part comes the mouse snapshot count, then 8 bytes per
            // snapshot.
            Buffer.BlockCopy(BitConverter.GetBytes(MINData.Count), 0, bb, byteIndex, 4); byteIndex += 4;//mouse record length
            // Snapshots are cumulative, so each minute is stored as the difference from the
            // previous snapshot, and the first is stored as-is: totals 100, 130 and 175 become
            // 100, 30 and 45. Distance deltas go through convertToRealUnits one minute at a time.
            for (int i = 0; i < MINData.Count; i++)
            {
                int recVal = 0;
                int distVal = 0;
                if (i == 0)
                {
                    recVal = Function.ConvertToInt32(MINData[0]);
                    distVal = Function.ConvertToInt32(MINDistData[0]);
                }
                else
                {
                    recVal = Function.ConvertToInt32(MINData[i]) - Function.ConvertToInt32(MINData[i - 1]);
                    distVal = Function.ConvertToInt32(MINDistData[i]) - Function.ConvertToInt32(MINDistData[i - 1]);
                }
                Buffer.BlockCopy(BitConverter.GetBytes(recVal), 0, bb, byteIndex, 4); byteIndex += 4;//click in a min
                Buffer.BlockCopy(BitConverter.GetBytes(convertToRealUnits(distVal)), 0, bb, byteIndex, 4); byteIndex += 4;//distance in a min
            }

            // Keyboard minutes follow the same delta scheme at 4 bytes each, and this count is not
            // capped here. With 2 mouse and 3 keyboard minutes the record ends at 164 + 4 + 16 + 4
            // + 12 = 200, the value written at offset 0. Every write must stay within
            // kMaxBufferSize, since Buffer.BlockCopy throws past the end of the array.
            Buffer.BlockCopy(BitConverter.GetBytes(MINKeyboardData.Count), 0, bb, byteIndex, 4); byteIndex += 4;//keyboard record length
            for (int i = 0; i < MINKeyboardData.Count; i++)
            {
                int recVal = 0;
                if (i == 0)
                {
                    recVal = Function.ConvertToInt32(MINKeyboardData[0]);
                }
                else
                {
                    recVal = Function.ConvertToInt32(MINKeyboardData[i]) - Function.ConvertToInt32(MINKeyboardData[i - 1]);
                }
                Buffer.BlockCopy(BitConverter.GetBytes(recVal), 0, bb, byteIndex, 4); byteIndex += 4;//click in a min
            }
            // The length is written last, once byteIndex marks the end of the data; bytes after it
            // stay zero.
            Buffer.BlockCopy(BitConverter.GetBytes(byteIndex), 0, bb, 0, 4);
            return bb;
        }

        /// <summary>
        /// Builds a record in the collectingDeviceData layout from one synced entry. It returns
        /// null when the sync type is neither update nor add, compared case-insensitively, and
        /// record.Sync and its type are dereferenced without checks. The record stops after the
        /// top-ten block, so its length prefix is always 164 and it carries no per-minute lists.
        /// </summary>
        public byte[] parsingDeviceRecord(syncDetail record)
        {
            byte[] bb = new byte[ProjectSettings.kMaxBufferSize]; //40kbyte, (40byte * 1024 record => 40byte*1024*365)
            int byteIndex = 4;
            //Check string and copy the data
            if (!record.Sync.type.Equals("update", StringComparison.OrdinalIgnoreCase) &&
                !record.Sync.type.Equals("add", StringComparison.OrdinalIgnoreCase))
                return null;
            ActiveUpdate active = record.Active;
            // The range in seconds fills the same 8-byte double slot that collectingDeviceData
            // fills with elapsed seconds.
            Buffer.BlockCopy(BitConverter.GetBytes(Function.ConvertToDouble(active.range)), 0, bb, byteIndex, 8); byteIndex += 8;//global timer
            // If update_date does not parse, TryParse sets dataTime to DateTime.MinValue,
            // replacing the Now assigned here. The date fields then read year 1, month 1, day 1.
            DateTime dataTime = DateTime.Now;
            DateTime.TryParse(active.update_date, out dataTime);
            Buffer.BlockCopy(BitConverter.GetBytes(dataTime.Year), 0, bb, byteIndex, 4); byteIndex += 4;//year  //US
            Buffer.BlockCopy(BitConverter.GetBytes(dataTime.Month), 0, bb, byteIndex, 4); byteIndex += 4;//month
            Buffer.BlockCopy(BitConverter.GetBytes(dataTime.Day), 0, bb, byteIndex, 4); byteIndex += 4;//day
            // Fields the synced entry does not carry, such as APM, maximum APM and the lift
            // counter, are written as 0.
            Buffer.BlockCopy(BitConverter.GetBytes(0), 0, bb, byteIndex, 4); byteIndex += 4;//mouse apm
            int clickCount = Function.ConvertToInt32(active.clicks);
            Buffer.BlockCopy(BitConverter.GetBytes(clickCount), 0, bb, byteIndex, 4); byteIndex += 4;//mouse click count
            // Range is rounded up to whole minutes: 125 s gives (125 + 59) / 60 = 3, so 300 clicks
            // are stored as 100 per minute. A range under 1 s gives 0 minutes, which is raised to
            // 1 so the divisions below stay valid.
            int minCount = (Function.ConvertToInt32(active.range) + 59) / 60; //min.
            if (minCount == 0) minCount = 1;//protect divide by zero
            Buffer.BlockCopy(BitConverter.GetBytes(clickCount / minCount), 0, bb, byteIndex, 4); byteIndex += 4;//mouse hottest moment count
            Buffer.BlockCopy(BitConverter.GetBytes(0), 0, bb, byteIndex, 4); byteIndex += 4;//mouse hottest moment apm

            Buffer.BlockCopy(BitConverter.GetBytes(Function.ConvertToInt32(active.click_nitro)), 0, bb, byteIndex, 4); byteIndex += 4;//mouse click nitro
            // Distance is stored as given, without convertToRealUnits, and divided by the same
            // minute count for the per-minute slot.
            int distance = Function.ConvertToInt32(active.distance);
            Buffer.BlockCopy(BitConverter.GetBytes(distance), 0, bb, byteIndex, 4); byteIndex += 4;//mouse distance in meter
            Buffer.BlockCopy(BitConverter.GetBytes(distance / minCount), 0, bb, byteIndex, 4); byteIndex += 4;//mouse hottest distance
            Buffer.BlockCopy(BitConverter.GetBytes(0), 0, bb, byteIndex, 4); byteIndex += 4;//mouse lift counter
            Buffer.BlockCopy(BitConverter.GetBytes(Function.ConvertToInt32(active.move_nitro)), 0, bb, byteIndex, 4); byteIndex += 4;//mouse distance nitro

            Buffer.BlockCopy(BitConverter.GetBytes(0), 0, bb, byteIndex, 4); byteIndex += 4;//keyboard apm
            // clickCount is reused for the keyboard total, so the per-minute keyboard value uses
            // the same rounded minute count.
            clickCount = Function.ConvertToInt32(active.k_clicks);
            Buffer.BlockCopy(BitConverter.GetBytes(clickCount), 0, bb, byteIndex, 4); byteIndex += 4;//keyboard Total key count
            Buffer.BlockCopy(BitConverter.GetBytes(clickCount / minCount), 0, bb, byteIndex, 4); byteIndex += 4;//keyboard hottest moment count
            Buffer.BlockCopy(BitConverter.GetBytes(0), 0, bb, byteIndex, 4); byteIndex += 4;//keyboard hottest moment apm
            Buffer.BlockCopy(BitConverter.GetBytes(Function.ConvertToInt32(active.k_click_nitro)), 0, bb, byteIndex, 4); byteIndex += 4;//keyboard key nitro
            Buffer.BlockCopy(BitConverter.GetBytes(0), 0, bb, byteIndex, 4); byteIndex += 4;//keyboard stroke apm 
            // The top-ten block is zero-filled so the fixed part has the same length as in
            // collectingDeviceData.
            for (int i = 0; i < 10; i++)
            {
                Buffer.BlockCopy(BitConverter.GetBytes(0), 0, bb, byteIndex, 4); byteIndex += 4;//keyboard stroke key code
                Buffer.BlockCopy(BitConverter.GetBytes(0), 0, bb, byteIndex, 4); byteIndex += 4;//keyboard stroke key count
            }

            Buffer.BlockCopy(BitConverter.GetBytes(byteIndex), 0, bb, 0, 4);
            return bb;
        }

        /// <summary>
        /// Shows one record in the Stat1 labels and the second top-ten table, reading fields at the
        /// offsets collectingDeviceData writes. Only the fixed part is read; any per-minute lists
        /// that follow are ignored.
        /// </summary>
        public void showDeviceStatRecords(ref byte[] byBuffer)
        {
            #region SettingUpData
            int tempLen = BitConverter.ToInt32(byBuffer, 0);
            int byteIndex = 4;
            // When the stored length is below kMaxStatBlockSize, 168 bytes after the length prefix
            // are cleared first, so every label below shows zero. The array is modified in place,
            // so the caller's buffer is cleared too. A buffer shorter than 172 bytes makes this
            // loop throw.
            if (tempLen < ProjectSettings.kMaxStatBlockSize)
            {
                for (int i = 0; i < 168; i++)
                    byBuffer[byteIndex + i] = 0;
            }
            // Only the Hours, Minutes and Seconds components are shown, so whole days drop out:
            // 90061 s (1 day, 1 h, 1 min, 1 s) appears as 01.01.01.
            TimeSpan tsSettingTimer = TimeSpan.FromSeconds(BitConverter.ToDouble(byBuffer, byteIndex)); byteIndex += 8;
            ActivityTime.Content = string.Format("{0:00}", tsSettingTimer.Hours) + "." + string.Format("{0:00}", tsSettingTimer.Minutes) + "." + string.Format("{0:00}", tsSettingTimer.Seconds);
            // The date and the mouse APM slot are skipped purely by offset, so these skips must
            // match the writer's field sizes.
            byteIndex += 4;//Year
            byteIndex += 4;//Month
            byteIndex += 4;//Day

            byteIndex += 4;//apm
            TOTALCLICKS_Stat1.Content = BitConverter.ToInt32(byBuffer, byteIndex); byteIndex += 4;//Click count
            CLICKMIN_Stat1.Content = BitConverter.ToInt32(byBuffer, byteIndex); byteIndex += 4;//Click / Min
            MAXAPM_Stat1.Content = BitConverter.ToInt32(byBuffer, byteIndex); byteIndex += 4;//MAX. Click count / min
            CLICKNITRO_Stat1.Content = BitConverter.ToInt32(byBuffer, byteIndex); byteIndex += 4;//Click nitro
            TOTALDISTANCE_Stat1.Content = BitConverter.ToInt32(byBuffer, byteIndex); byteIndex += 4;//Distance
            DISTANCEMIN_Stat1.Content = BitConverter.ToInt32(byBuffer, byteIndex); byteIndex += 4;//Cm./ Min
            LIFTOFFCOUNT_Stat1.Content = BitConverter.ToInt32(byBuffer, byteIndex); byteIndex += 4;//Lift Off Count
            MOVENITRO_Stat1.Content = BitConverter.ToInt32(byBuffer, byteIndex); byteIndex += 4;//Move nitro

            // The keyboard APM slot is skipped as well. The sixth keyboard slot, stroke APM in the
            // writer, goes to ActivityAPM.
            byteIndex += 4;//apm
            TOTALCLICKS_KBD_Stat1.Content = BitConverter.ToInt32(byBuffer, byteIndex); byteIndex += 4;//Key Count
            MINCLICKS_KBD_Stat1.Content = BitConverter.ToInt32(byBuffer, byteIndex); byteIndex += 4;//Key / min
            MAXAPM_KBD_Stat1.Content = BitConverter.ToInt32(byBuffer, byteIndex); byteIndex += 4;//Max. Key Count / min
            CLICKNITRO_KBD_Stat1.Content = BitConverter.ToInt32(byBuffer, byteIndex); byteIndex += 4;//Key Nitro
            ActivityAPM.Content = BitConverter.ToInt32(byBuffer, byteIndex); byteIndex += 4;//Key Stroke
            // Each key code is truncated to a byte before GetKeyData, so a stored code of 260 is
            // looked up as 4. Element 0 of the result is shown beside its count.
            TKey21.Content = MainPage.Macro.GetKeyData((Byte)BitConverter.ToInt32(byBuffer, byteIndex))[0]; byteIndex += 4; //KeyStroke 1
            TKeyC21.Content = BitConverter.ToInt32(byBuffer, byteIndex); byteIndex += 4;
            TKey22.Content = MainPage.Macro.GetKeyData((Byte)BitConverter.ToInt32(byBuffer, byteIndex))[0]; byteIndex += 4; //KeyStroke 2
            TKeyC22.Content = BitConverter.ToInt32(byBuffer, byteIndex); byteIndex += 4;
            TKey23.Content = MainPage.Macro.GetKeyData((Byte)BitConverter.ToInt32(byBuffer, byteIndex))[0]; byteIndex += 4; //KeyStroke 3
            TKeyC23.Content = BitConverter.ToInt32(byBuffer, byteIndex); byteIndex += 4;
            TKey24.Content = MainPage.Macro.GetKeyData((Byte)BitConverter.ToInt32(byBuffer, byteIndex))[0]; byteIndex += 4; //KeyStroke 4
            TKeyC24.Content = BitConverter.ToInt32(byBuffer, byteIndex); byteIndex += 4;
            TKey25.Content = MainPage.Macro.GetKeyData((Byte)BitConverter.ToInt32(byBuffer, byteIndex))[0]; byteIndex += 4; //KeyStroke 5
            TKeyC25.Content = BitConverter.ToInt32(byBuffer, byteIndex); byteIndex += 4;
            TKey26.Content = MainPage.Macro.GetKeyData((Byte)BitConverter.ToInt32(byBuffer, byteIndex))[0]; byteIndex += 4; //KeyStroke 6
            TKeyC26.Content = BitConverter.ToInt32(byBuffer, byteIndex); byteIndex += 4;
            TKey27.Content = MainPage.Macro.GetKeyData((Byte)BitConverter.ToInt32(byBuffer, byteIndex))[0]; byteIndex += 4; //KeyStroke 7
            TKeyC27.Content = BitConverter.ToInt32(byBuffer, byteIndex); byteIndex += 4;
            TKey28.Content = MainPage.Macro.GetKeyData((Byte)BitConverter.ToInt32(byBuffer, byteIndex))[0]; byteIndex += 4; //KeyStroke 8
            TKeyC28.Content = BitConverter.ToInt32(byBuffer, byteIndex); byteIndex += 4;
            TKey29.Content = MainPage.Macro.GetKeyData((Byte)BitConverter.ToInt32(byBuffer, byteIndex))[0]; byteIndex += 4; //KeyStroke 9
            TKeyC29.Content = BitConverter.ToInt32(byBuffer, byteIndex); byteIndex += 4;
            TKey30.Content = MainPage.Macro.GetKeyData((Byte)BitConverter.ToInt32(byBuffer, byteIndex))[0]; byteIndex += 4; //KeyStroke 10
            TKeyC30.Content = BitConverter.ToInt32(byBuffer, byteIndex); byteIndex += 4;
            #endregion
        }
    }
}
