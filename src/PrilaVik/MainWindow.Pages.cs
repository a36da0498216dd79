using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Shapes;

namespace PrilaVik
{
    /// <summary>
    /// The window's layout, page switching and recording session: the members that the other
    /// MainWindow files call.
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Each entry names a parent panel, then its children in the order they are drawn. Each
        /// child gets its own cell of the parent's grid; children joined by "|" share one cell,
        /// as pages that replace each other, popups over them and the lines of a chart do.
        /// </summary>
        private static readonly string[] kLayout =
        {
            "Main: MainButtons Tab Login|PageSettings|PageStart|PageMouse|PageKeyboardSet_KB|PageKeyboard|" +
                "PageStatistics|PageActivies|PageActivity|PageFriends|noDevice|SavePopup|ErrorPopup|AlterPopup|" +
                "WebPopup|WaitingPopup|LockAP",
            "Login: Login_C1|Login_C2|Login_C3",
            "Login_C1: userTitle user passwordTitle passwordBox LOGINB FBB TWB SWB FPB SUB",
            "Login_C2: email SUBMIT forgotPassword enterMail",
            "Login_C3: FBB3 TWB3 SWB3 LOGIN3 SUB3 SIGNUP",
            "PageSettings: MY_ACCOUNT ABOUT SEMAIL MEASUREMENT_UNIT MEASUREMENT_CM MEASUREMENT_INCH FULL_NAME " +
                "NAME GENDER1 GENDER BIRTHDAY1 BIRTHDAY LOCATION1 LOCATION VERSION1 VERSION SYNC_TIME1 " +
                "SYNC_TIME ACTIVITES_VIEWABLE EVERYONE FRIENDS ME activityTitle",
            "PageStart: deviceTitle mouseTitle keyboardTitle S1ARPG S1ACT S1OTHERS S1FPS S1SPG S1SLG S1RTS " +
                "S1AVG S1RPG MDevice KDevice",
            "PageKeyboardSet_KB: Arrow ContentKeyboard KeyboardDataList KeyboardScaler KeyboardBarChart",
            "ContentKeyboard: TIME3 CURRENT3 APM_KBD KeyboardBar3 KeyboardCou3 KeyboardPer3 KeyboardTot3 " +
                "CLICK_NITRO5 TOTAL_KCLICKS1 KCLICK_MIN2 MAX_APM_K1 KCLICK_NITRO1 TOTALCLICKS_KBD CLICKMIN_KBD " +
                "MAXAPM_KBD CLICKNITRO_KBD TOP_HOT_KEYS2 Keyboard TKey1 TKeyC1 TKey2 TKeyC2 TKey3 TKeyC3 TKey4 " +
                "TKeyC4 TKey5 TKeyC5 TKey6 TKeyC6 TKey7 TKeyC7 TKey8 TKeyC8 TKey9 TKeyC9 TKey10 TKeyC10",
            "Keyboard: K1 K2 K3 K4 K5 K6 K7 K8 K9 K10 K11 K12 K13 K14 K15 K16 K17 K18 K19 K20 K21 K22 K23 K24 " +
                "K25 K26 K27 K28 K29 K30 K31 K32 K33 K34 K35 K36 K37 K38 K39 K40 K41 K42 K43 K44 K45 K46 K47 " +
                "K48 K49 K50 K51 K52 K53 K54 K55 K56 K57 K58 K59 K60 K61 K62 K63 K64 K65 K66 K67 K68 K69 K70 " +
                "K71 K72 K73 K74 K75 K76 K77 K78 K79 K80 K81 K82 K83 K84 K85 K86 K87 K88 K89 K90 K91 K92 K93 " +
                "K94 K95 K96 K97 K98 K99 K100 K101 K102 K103 K104 K105",
            "KeyboardScaler: MIN2",
            "PageKeyboard: KeyboardSTOP KeyboardPAUSE",
            "PageMouse: MouseBar MouseTITIMG STN TIME2 Time CURRENT2 APM_MS MouseBar1 MouseCou1 MousePer1 " +
                "MouseTot1 CLICK_NITRO4 MouseBar2 MouseCou2 MousePer2 MouseTot2 MOVE_NITRO4 TOTAL_MCLICKS3 " +
                "CLICK_MIN3 MAX_APM3 CLICK_NITRO3 TOTAL_DISTANCE3 DISTANCE_MIN3 LIFT_OFF_COUNT3 MOVE_NITRO3 " +
                "TOTALCLICKS CLICKMIN MAXAPM CLICKNITRO TOTALDISTANCE DISTANCEMIN LIFTOFFCOUNT MOVENITRO " +
                "MouseSTOP MousePAUSE MouseScaler MouseBarChart MouseDataList",
            "MouseScaler: MIN3",
            "PageStatistics: image2 image1 TIME1 CURRENT1 APM_KS TOTAL_MCLICKS2 CLICK_MIN2 MAX_APM2 " +
                "CLICK_NITRO2 TOTAL_DISTANCE2 DISTANCE_MIN2 LIFT_OFF_COUNT2 MOVE_NITRO2 BtnDeleteCurrent " +
                "BtnSaveCurrent MOUSE1 KEYBOARD1 image3 TKey11 TKeyC11 TKey12 TKeyC12 TKey13 TKeyC13 TKey14 " +
                "TKeyC14 TKey15 TKeyC15 TKey16 TKeyC16 TKey17 TKeyC17 TKey18 TKeyC18 TKey19 TKeyC19 TKey20 " +
                "TKeyC20 TOP_HOT_KEYS1 TOTAL_MCLICKS1 KCLICK_MIN1 MAX_APM1 CLICK_NITRO1 TOTALDISTANCE_Copy1 " +
                "DISTANCEMIN_Copy1 LIFTOFFCOUNT_Copy1 MOVENITRO_Copy1 NOTE_STAT Publish SWB2 TWB2 FBB2",
            "PageActivies: StACT ACT_TIME ACT_DATE ACT_MOUSE ACT_MOUSE_CLICK ACT_MCLICK ACT_MOUSE_MOVE " +
                "ACT_KEYBOARD ACT_KEYBOARD_CLICK ACT_KCLICK StRTS RTS_TIME RTS_DATE RTS_MOUSE RTS_MOUSE_CLICK " +
                "RTS_MCLICK RTS_MOUSE_MOVE RTS_KEYBOARD RTS_KEYBOARD_CLICK RTS_KCLICK StARPG ARPG_TIME " +
                "ARPG_DATE ARPG_MOUSE ARPG_MOUSE_CLICK ARPG_MCLICK ARPG_MOUSE_MOVE ARPG_KEYBOARD " +
                "ARPG_KEYBOARD_CLICK ARPG_KCLICK StSLG SLG_TIME SLG_DATE SLG_MOUSE SLG_MOUSE_CLICK SLG_MCLICK " +
                "SLG_MOUSE_MOVE SLG_KEYBOARD SLG_KEYBOARD_CLICK SLG_KCLICK StFPS FPS_TIME FPS_DATE FPS_MOUSE " +
                "FPS_MOUSE_CLICK FPS_MCLICK FPS_MOUSE_MOVE FPS_KEYBOARD FPS_KEYBOARD_CLICK FPS_KCLICK StAVG " +
                "AVG_TIME AVG_DATE AVG_MOUSE AVG_MOUSE_CLICK AVG_MCLICK AVG_MOUSE_MOVE AVG_KEYBOARD " +
                "AVG_KEYBOARD_CLICK AVG_KCLICK StRPG RPG_TIME RPG_DATE RPG_MOUSE RPG_MOUSE_CLICK RPG_MCLICK " +
                "RPG_MOUSE_MOVE RPG_KEYBOARD RPG_KEYBOARD_CLICK RPG_KCLICK StSPG SPG_TIME SPG_DATE SPG_MOUSE " +
                "SPG_MOUSE_CLICK SPG_MCLICK SPG_MOUSE_MOVE SPG_KEYBOARD SPG_KEYBOARD_CLICK SPG_KCLICK StOTHERS " +
                "OTHERS_TIME OTHERS_DATE OTHERS_MOUSE OTHERS_MOUSE_CLICK OTHERS_MCLICK OTHERS_MOUSE_MOVE " +
                "OTHERS_KEYBOARD OTHERS_KEYBOARD_CLICK OTHERS_KCLICK",
            "PageActivity: PageActivityHeader PageActivityStat|PageActivitySplits|PageActivityCharts " +
                "PageActivityFoot",
            "PageActivityHeader: ActivitiesBar ActivitesBarIcon SplitsTitle TIME ActivityTime CURRENT " +
                "ActivityAPM Splits Charts",
            "PageActivityStat: image4 image5 TOTAL_MCLICKS CLICK_MIN MAX_APM CLICK_NITRO TOTAL_DISTANCE " +
                "DISTANCE_MIN LIFT_OFF_COUNT MOVE_NITRO TOTALCLICKS_Stat1 CLICKMIN_Stat1 MAXAPM_Stat1 " +
                "CLICKNITRO_Stat1 TOTALDISTANCE_Stat1 DISTANCEMIN_Stat1 LIFTOFFCOUNT_Stat1 MOVENITRO_Stat1 " +
                "MOUSE_AREA1 KEYBOARD_AREA1 image6 TKey21 TKeyC21 TKey22 TKeyC22 TKey23 TKeyC23 TKey24 TKeyC24 " +
                "TKey25 TKeyC25 TKey26 TKeyC26 TKey27 TKeyC27 TKey28 TKeyC28 TKey29 TKeyC29 TKey30 TKeyC30 " +
                "TOP_HOT_KEYS TOTAL_KCLICKS KCLICK_MIN MAX_APM_K KCLICK_NITRO TOTALCLICKS_KBD_Stat1 " +
                "MINCLICKS_KBD_Stat1 MAXAPM_KBD_Stat1 CLICKNITRO_KBD_Stat1 NOTE_ACTIVITY Publish1",
            "PageActivitySplits: MouseActivity KeyboardActivity",
            "MouseActivity: MOUSE_AREA2 ActivityMouseDataList",
            "KeyboardActivity: KEYBOARD_AREA2 ActivityKeyboardDataList",
            "PageActivityCharts: MouseActivity_Copy KeyboardActivity_Copy",
            "MouseActivity_Copy: MOUSE_AREA ClickChar MouseClickChart|Chart Min_Click MoveChar MouseMoveChart " +
                "Min_Move",
            "Chart: MouseCharLine1|MouseCharLine2|MouseCharLine3|MouseCharLine4|MouseCharLine5|MouseCharLine6|" +
                "MouseCharLine7|MouseCharLine8|MouseCharLine9|MouseCharLine10",
            "MouseMoveChart: MotionChart",
            "KeyboardActivity_Copy: KEYBOARD_AREA KClickChar KeyboardClickChart|KeyboardCharLine1|" +
                "KeyboardCharLine2|KeyboardCharLine3|KeyboardCharLine4|KeyboardCharLine5|KeyboardCharLine6|" +
                "KeyboardCharLine7|KeyboardCharLine8|KeyboardCharLine9|KeyboardCharLine10 Min_KClick",
            "PageActivityFoot: BtnDeleteEntry BtnReShare",
            "PageFriends: MessgaeText BtnDeleteFriend BtnSearchFriend BtnRefresh ContentFriends|" +
                "ContentSocialClub",
            "ContentFriends: MESSAGE BtnSend FriendsList MessagesList",
            "ContentSocialClub: WebIONear WebIOFB WebIOSINA WebIOTEN WebIOCONTACT ContactList",
            "Tab: TabStart TabACT TabFR TabSet TanLOG",
            "MainButtons: image appverion_logo MyClose Question Narrow",
            "SavePopup: MouseDesc KeyboardDesc BtnDone",
            "ErrorPopup: MessageTitle ErrorDesc BtnDone1",
            "AlterPopup: Alter_MESSAGE BtnAbort BtnUpdate AlterDesc",
            "WaitingPopup: Waiting",
        };

        /// <summary>
        /// Puts every control created in MainWindow.Controls.cs under its parent and Main into the window.
        /// A Grid parent gets one column for up to three cells and a square of columns above
        /// that; the page area of Main takes the rest of the window. MessagesList sits in a
        /// ScrollViewer, which the message list scrolls to its end.
        /// </summary>
        private void placingControls()
        {
            Title = Define.productName + "+";   // the title that a second instance looks for
            Content = Main;
            WebPopup.Child = WEBBROWER;
            foreach (string entry in kLayout)
            {
                string[] cells = entry.Split(new[] { ' ', ':' }, StringSplitOptions.RemoveEmptyEntries);
                Panel parent = (Panel)controlByName(cells[0]);
                Grid grid = parent as Grid;
                int columns = cells.Length - 1 <= 3 ? 1 : (int)Math.Ceiling(Math.Sqrt(cells.Length - 1));
                for (int i = 0; grid != null && i < columns; i++)
                    grid.ColumnDefinitions.Add(new ColumnDefinition());
                for (int i = 1; i < cells.Length; i++)
                {
                    if (grid != null && (i - 1) % columns == 0)
                        grid.RowDefinitions.Add(new RowDefinition { Height = parent == Main && i == cells.Length - 1 ? new GridLength(1, GridUnitType.Star) : GridLength.Auto });
                    foreach (string name in cells[i].Split('|'))
                    {
                        UIElement child = (UIElement)controlByName(name);
                        if (child == MessagesList)
                            child = new ScrollViewer { Content = MessagesList, Height = 300 };
                        Grid.SetRow(child, (i - 1) / columns);
                        Grid.SetColumn(child, (i - 1) % columns);
                        parent.Children.Add(child);
                    }
                }
            }
            SavePopup.Visibility = ErrorPopup.Visibility = AlterPopup.Visibility = Visibility.Hidden;
            MEASUREMENT_CM.GroupName = MEASUREMENT_INCH.GroupName = "MEASUREMENT_UNIT";
            EVERYONE.GroupName = FRIENDS.GroupName = ME.GroupName = "ACTIVITES_VIEWABLE";
            drawingCharts();
        }

        /// <summary>
        /// The charts: bars and points are placed by valueToPointPosition from Chart.Height, the
        /// bars 30 apart from x = 10 as the motion points are, and the motion line follows
        /// MOTIONPOINTS through the window's DataContext.
        /// </summary>
        private void drawingCharts()
        {
            Chart.Height = MouseClickChart.Height = MouseMoveChart.Height = KeyboardClickChart.Height = 140;
            Chart.Width = MouseClickChart.Width = MouseMoveChart.Width = KeyboardClickChart.Width = 300;
            Line[] bars = { MouseCharLine1, MouseCharLine2, MouseCharLine3, MouseCharLine4, MouseCharLine5, MouseCharLine6, MouseCharLine7, MouseCharLine8, MouseCharLine9, MouseCharLine10,
                            KeyboardCharLine1, KeyboardCharLine2, KeyboardCharLine3, KeyboardCharLine4, KeyboardCharLine5, KeyboardCharLine6, KeyboardCharLine7, KeyboardCharLine8, KeyboardCharLine9, KeyboardCharLine10 };
            for (int i = 0; i < bars.Length; i++)
            {
                bars[i].X1 = bars[i].X2 = 10 + (i % 10) * 30;
                bars[i].Y1 = bars[i].Y2 = Chart.Height;
                bars[i].Stroke = Brushes.SteelBlue;
                bars[i].StrokeThickness = 12;
            }
            MotionChart.Stroke = Brushes.SteelBlue;
            MotionChart.SetBinding(Polygon.PointsProperty, "MOTIONPOINTS");
        }

        private object controlByName(string name)
        {
            return typeof(MainWindow).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(this);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            IntPtr hwnd = new WindowInteropHelper(this).Handle;
            HwndSource.FromHwnd(hwnd).AddHook(WndProc);
            MainPage.Functions.RegRawInput(hwnd);
            StartListDevice.Start();
        }

        private void LockUI(bool bLock)
        {
            Login.IsEnabled = !bLock;
            Tab.IsEnabled = !bLock;
            LockAP.Visibility = bLock ? Visibility.Visible : Visibility.Hidden;
            showPopupWait(bLock);
        }

        /// <summary>
        /// Hides every page and the login panels; bHide also hides the tab bar.
        /// </summary>
        private void dismissAllPages(bool bHide)
        {
            UIElement[] pages = { Login, Login_C1, Login_C2, Login_C3, PageStart, PageMouse, PageKeyboardSet_KB, PageKeyboard,
                                  PageStatistics, PageActivies, PageActivity, PageActivityStat, PageActivitySplits,
                                  PageActivityCharts, PageFriends, PageSettings, noDevice };
            foreach (UIElement page in pages)
                page.Visibility = Visibility.Hidden;
            if (bHide)
                Tab.Visibility = Visibility.Hidden;
        }

        private void Sheet_Activated(object sender, RoutedEventArgs e)
        {
            RadioButton tab = (RadioButton)sender;
            if (tab == TanLOG)
            {
                signOut();
                return;
            }
            g_CurTab = tab;
            if (checkingMemberSettingsChanged(tab.Name))
                return;
            if (tab.IsChecked != true)
            {
                tab.IsChecked = true;   // raises Checked, which comes back here
                return;
            }
            dismissAllPages(false);
            Tab.Visibility = Visibility.Visible;
            if (tab == TabStart)
                PageStart.Visibility = Visibility.Visible;
            else if (tab == TabACT)
                PageActivies.Visibility = Visibility.Visible;
            else if (tab == TabFR)
            {
                PageFriends.Visibility = Visibility.Visible;
                ContentFriends.Visibility = Visibility.Visible;
                ContentSocialClub.Visibility = Visibility.Hidden;
            }
            else if (tab == TabSet)
                PageSettings.Visibility = Visibility.Visible;
        }

        private void showCurrentSheet()
        {
            Sheet_Activated(g_CurTab, null);
        }

        /// <summary>
        /// The start page's genre buttons are named S1 + the genre of kActivities.
        /// </summary>
        private void ACTIVITYTYPE_Clicked(object sender, RoutedEventArgs e)
        {
            string genre = ((Button)sender).Name.Substring(2);
            g_nCurrentActivity = (int)Enum.Parse(typeof(kActivities), "k" + genre);
            dismissAllPages(false);
            showDeviceStat(true);
        }

        /// <summary>
        /// Shows the live pages of the connected devices and runs the session clock; a new
        /// recording starts from zero.
        /// </summary>
        private void showDeviceStat(bool bNewRecording)
        {
            if (bNewRecording)
            {
                recordingReset();
                initStatisticForMouseAndKeyboard();
            }
            PageMouse.Visibility = MouseDevice.Count > 0 ? Visibility.Visible : Visibility.Hidden;
            PageKeyboard.Visibility = KeyboardDevice.Count > 0 ? Visibility.Visible : Visibility.Hidden;
            PageKeyboardSet_KB.Visibility = KeyboardDevice.Count > 0 ? Visibility.Visible : Visibility.Hidden;
            showCollapseFrame();
            TimeCount.Start();
            TimeWatch.Start();
            if (bNewRecording)
            {
                ShowMouseData(true);
                ShowKeyboardData(true);
            }
        }

        private void recordingReset()
        {
            TimeWatch.Stop();
            TimeCount.Reset();
            MIN = "00";
            Time.Content = "00.00.00";
            MINData.Clear();
            MINDistData.Clear();
            MINKeyboardData.Clear();
            CollectedRecords.Clear();
            g_accumulatedRecord = new Accumulator();
            MouseDataList.Children.Clear();
            MouseBarChart.Children.Clear();
            KeyboardDataList.Children.Clear();
            KeyboardBarChart.Children.Clear();
            g_RecordCreatedDate = DateTime.Now;
        }

        private void recordingStop()
        {
            TimeCount.Stop();
            TimeWatch.Stop();
            BtnSaveCurrent.IsEnabled = true;
        }

        private void recordingPause()
        {
            if (TimeCount.IsRunning)
            {
                TimeCount.Stop();
                TimeWatch.Stop();
            }
            else
            {
                TimeCount.Start();
                TimeWatch.Start();
            }
        }

        private void initStatisticForMouseAndKeyboard()
        {
            InitMouseData();
            InitKeyboardData();
            Label[] counters = { TOTALCLICKS, CLICKMIN, APM_MS, MAXAPM, CLICKNITRO, TOTALDISTANCE, DISTANCEMIN, LIFTOFFCOUNT,
                                 MOVENITRO, TOTALCLICKS_KBD, CLICKMIN_KBD, APM_KBD, MAXAPM_KBD, CLICKNITRO_KBD };
            foreach (Label counter in counters)
                counter.Content = 0;
            for (int i = 0; i < 10; i++)
                SetKeyboardTop10(0, 0, "", i);
        }

        private int recordedSeconds()
        {
            return Convert.ToInt32(TimeCount.Elapsed.TotalSeconds);
        }

        private bool IsLargerThanMinRequiredRecordingTime()
        {
            return recordedSeconds() > 60;
        }

        /// <summary>
        /// One Detail per recorded minute; the mouse and keyboard minute lists both call this.
        /// </summary>
        private void addingNewRecord(int n)
        {
            if (CollectedRecords.Count < n)
                CollectedRecords.Add(new Detail { record_time = n, create_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
        }

        /// <summary>
        /// The session totals less what the earlier minutes hold give the current minute.
        /// </summary>
        private void updatingMouseDetailRecord(int clicks, int scroll, int distance, int liftoff)
        {
            if (CollectedRecords.Count == 0)
                return;
            g_accumulatedRecord.accumulating(CollectedRecords.Count - 1, CollectedRecords);
            Detail current = (Detail)CollectedRecords[CollectedRecords.Count - 1];
            current.clicks_min = clicks - g_accumulatedRecord.clicks_min;
            current.scroller_min = scroll - g_accumulatedRecord.scroller_min;
            current.distance_min = distance - g_accumulatedRecord.distance_min;
            current.up_min = liftoff - g_accumulatedRecord.up_min;
        }

        private void updatingKeyboardDetailRecord(int keysPerMin)
        {
            if (CollectedRecords.Count > 0)
                ((Detail)CollectedRecords[CollectedRecords.Count - 1]).k_clicks_min = keysPerMin;
        }

        private void showExpansionFrame()
        {
            this.Width = 1200;
            Arrow.RenderTransform = new RotateTransform(180);
        }

        private void showCollapseFrame()
        {
            this.Width = 906;
            Arrow.RenderTransform = new RotateTransform(0);
        }

        private void NAME_TextChanged(object sender, KeyboardFocusChangedEventArgs e)
        {
            g_memberSettingsChanged = true;
        }

        /// <summary>
        /// Clears the "(Something to share?)" prompt when the box is entered.
        /// </summary>
        private void ClickToEnter(object sender, KeyboardFocusChangedEventArgs e)
        {
            TextBox box = (TextBox)sender;
            if (box.Text == languageManager.m_Messages[(int)LanguageCodes.EnterComment].ToString())
                box.Text = "";
        }
    }
}
