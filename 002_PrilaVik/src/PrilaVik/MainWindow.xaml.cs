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
        private int g_AlterType;
        private List<CountryData> g_countryList;
        private string g_country_id;
        private bool g_memberSettingsChanged;
        public double g_angle;
        /// <summary>
        /// These counters are int, so in unchecked arithmetic a total past int.MaxValue
        /// (2,147,483,647) wraps to a negative number.
        /// </summary>
        private int g_nMouseClicksBySoftware;
        private int g_nMouseScrollBySoftware;
        private int g_nMouseDistanceBySoftware;
        private int g_nMouseLeftOffBySoftware;
        private MainPage.Macro.Macrox KeyData;
        private bool g_bSupportStatic;
        private int MouseCount;
        private int KeyboardCount;
        private int C;
        private System.Windows.Media.Color m_BarColor;
        private Label g_CurMSDISMIN;
        private Label g_CurMSCLCMIN;
        private Label g_CurKBCLCMIN;
        private RadioButton g_CurTab;
        /// <summary>
        /// Static, so this reference lasts as long as the type is loaded rather than as long as one
        /// window; a Mutex that becomes unreachable can be finalized and its handle closed.
        /// </summary>
        private static Mutex m_Mutex;
        /// <summary>
        /// The internal fields from here down to _contentLoaded hold the elements given an x:Name
        /// in the window's markup, and InitializeComponent fills them. If a name is changed on only
        /// one side, the field stays null.
        /// </summary>
        internal Grid Main;
        internal Grid Login;
        internal Grid Login_C1;
        internal TextBlock userTitle;
        internal TextBox user;
        internal PasswordBox passwordBox;
        internal TextBlock passwordTitle;
        internal Button LOGINB;
        internal Button FBB;
        internal Button TWB;
        internal Button SWB;
        internal Button FPB;
        internal Button SUB;
        internal Grid Login_C2;
        internal TextBox email;
        internal Button SUBMIT;
        internal TextBlock forgotPassword;
        internal TextBlock enterMail;
        internal Grid Login_C3;
        internal Button FBB3;
        internal Button TWB3;
        internal Button SWB3;
        internal Button LOGIN3;
        internal Button SUB3;
        internal TextBlock SIGNUP;
        internal Grid PageSettings;
        internal Label MY_ACCOUNT;
        internal Label ABOUT;
        internal TextBox SEMAIL;
        internal Label MEASUREMENT_UNIT;
        internal RadioButton MEASUREMENT_CM;
        internal RadioButton MEASUREMENT_INCH;
        internal Label FULL_NAME;
        internal TextBox NAME;
        internal Label GENDER1;
        internal TextBlock GENDER;
        internal Label BIRTHDAY1;
        internal TextBlock BIRTHDAY;
        internal Label LOCATION1;
        internal TextBlock LOCATION;
        internal Label VERSION1;
        internal Label VERSION;
        internal Label SYNC_TIME1;
        internal Label SYNC_TIME;
        internal Label ACTIVITES_VIEWABLE;
        internal RadioButton EVERYONE;
        internal RadioButton FRIENDS;
        internal RadioButton ME;
        internal Label activityTitle;
        internal Grid PageStart;
        internal Label deviceTitle;
        internal Label mouseTitle;
        internal Label keyboardTitle;
        /// <summary>
        /// The nine genre prefixes ARPG, ACT, OTHERS, FPS, SPG, SLG, RTS, AVG and RPG recur in the
        /// S1 buttons, the St radio buttons and the groups of nine labels per genre below. Adding a
        /// genre means adding matching names in all three sets.
        /// </summary>
        internal Button S1ARPG;
        internal Button S1ACT;
        internal Button S1OTHERS;
        internal Button S1FPS;
        internal Button S1SPG;
        internal Button S1SLG;
        internal Button S1RTS;
        internal Button S1AVG;
        internal Button S1RPG;
        internal TextBlock MDevice;
        internal Label KDevice;
        internal Grid PageKeyboardSet_KB;
        internal Button Arrow;
        internal Grid ContentKeyboard;
        internal Label TIME3;
        internal Label CURRENT3;
        internal Label APM_KBD;
        internal Image KeyboardBar3;
        internal Label KeyboardCou3;
        internal Label KeyboardPer3;
        internal Label KeyboardTot3;
        internal Label CLICK_NITRO5;
        internal Label TOTAL_KCLICKS1;
        internal Label KCLICK_MIN2;
        internal Label MAX_APM_K1;
        internal Label KCLICK_NITRO1;
        internal Label TOTALCLICKS_KBD;
        internal Label CLICKMIN_KBD;
        internal Label MAXAPM_KBD;
        internal Label CLICKNITRO_KBD;
        internal Label TOP_HOT_KEYS2;
        internal Grid Keyboard;
        /// <summary>
        /// K1 to K105 are 105 labels numbered without gaps. Any code that builds these names from a
        /// number must stay within 1 to 105.
        /// </summary>
        internal Label K1;
        internal Label K2;
        internal Label K3;
        internal Label K4;
        internal Label K5;
        internal Label K6;
        internal Label K7;
        internal Label K8;
        internal Label K9;
        internal Label K10;
        internal Label K11;
        internal Label K12;
        internal Label K13;
        internal Label K14;
        internal Label K15;
        internal Label K16;
        internal Label K17;
        internal Label K18;
        internal Label K19;
        internal Label K20;
        internal Label K21;
        internal Label K22;
        internal Label K23;
        internal Label K24;
        internal Label K25;
        internal Label K26;
        internal Label K27;
        internal Label K28;
        internal Label K29;
        internal Label K30;
        internal Label K31;
        internal Label K32;
        internal Label K33;
        internal Label K34;
        internal Label K35;
        internal Label K36;
        internal Label K37;
        internal Label K38;
        internal Label K39;
        internal Label K40;
        internal Label K41;
        internal Label K42;
        internal Label K43;
        internal Label K44;
        internal Label K45;
        internal Label K46;
        internal Label K47;
        internal Label K48;
        internal Label K49;
        internal Label K50;
        internal Label K51;
        internal Label K52;
        internal Label K53;
        internal Label K54;
        internal Label K55;
        internal Label K56;
        internal Label K57;
        internal Label K58;
        internal Label K59;
        internal Label K60;
        internal Label K61;
        internal Label K62;
        internal Label K63;
        internal Label K64;
        internal Label K65;
        internal Label K66;
        internal Label K67;
        internal Label K68;
        internal Label K69;
        internal Label K70;
        internal Label K71;
        internal Label K72;
        internal Label K73;
        internal Label K74;
        internal Label K75;
        internal Label K76;
        internal Label K77;
        internal Label K78;
        internal Label K79;
        internal Label K80;
        internal Label K81;
        internal Label K82;
        internal Label K83;
        internal Label K84;
        internal Label K85;
        internal Label K86;
        internal Label K87;
        internal Label K88;
        internal Label K89;
        internal Label K90;
        internal Label K91;
        internal Label K92;
        internal Label K93;
        internal Label K94;
        internal Label K95;
        internal Label K96;
        internal Label K97;
        internal Label K98;
        internal Label K99;
        internal Label K100;
        internal Label K101;
        internal Label K102;
        internal Label K103;
        internal Label K104;
        internal Label K105;
        /// <summary>
        /// TKey and TKeyC come in pairs, a key label and its count label with the same number. The
        /// numbering is shared across pages: 1 to 10 here, 11 to 20 after PageStatistics and 21 to
        /// 30 after PageActivityStat. Each page's set therefore starts at a different offset.
        /// </summary>
        internal Label TKey1;
        internal Label TKeyC1;
        internal Label TKey2;
        internal Label TKeyC2;
        internal Label TKey3;
        internal Label TKeyC3;
        internal Label TKey4;
        internal Label TKeyC4;
        internal Label TKey5;
        internal Label TKeyC5;
        internal Label TKey6;
        internal Label TKeyC6;
        internal Label TKey7;
        internal Label TKeyC7;
        internal Label TKey8;
        internal Label TKeyC8;
        internal Label TKey9;
        internal Label TKeyC9;
        internal Label TKey10;
        internal Label TKeyC10;
        internal StackPanel KeyboardDataList;
        internal Grid KeyboardScaler;
        internal Label MIN2;
        internal StackPanel KeyboardBarChart;
        internal Grid PageKeyboard;
        internal Button KeyboardSTOP;
        internal Button KeyboardPAUSE;
        internal Grid PageMouse;
        internal Image MouseBar;
        internal Image MouseTITIMG;
        internal Label STN;
        internal Label TIME2;
        internal Label Time;
        internal Label CURRENT2;
        internal Label APM_MS;
        internal Image MouseBar1;
        internal Label MouseCou1;
        internal Label MousePer1;
        internal Label MouseTot1;
        internal Label CLICK_NITRO4;
        internal Image MouseBar2;
        internal Label MouseCou2;
        internal Label MousePer2;
        internal Label MouseTot2;
        internal Label MOVE_NITRO4;
        internal Label TOTAL_MCLICKS3;
        internal Label CLICK_MIN3;
        internal Label MAX_APM3;
        internal Label CLICK_NITRO3;
        internal Label TOTAL_DISTANCE3;
        internal Label DISTANCE_MIN3;
        internal Label LIFT_OFF_COUNT3;
        internal Label MOVE_NITRO3;
        internal Label TOTALCLICKS;
        internal Label CLICKMIN;
        internal Label MAXAPM;
        internal Label CLICKNITRO;
        internal Label TOTALDISTANCE;
        internal Label DISTANCEMIN;
        internal Label LIFTOFFCOUNT;
        internal Label MOVENITRO;
        internal Button MouseSTOP;
        internal Button MousePAUSE;
        internal Grid MouseScaler;
        internal Label MIN3;
        internal StackPanel MouseBarChart;
        internal StackPanel MouseDataList;
        internal Grid PageStatistics;
        internal Image image2;
        internal Image image1;
        internal Label TIME1;
        internal Label CURRENT1;
        internal Label APM_KS;
        internal Label TOTAL_MCLICKS2;
        internal Label CLICK_MIN2;
        internal Label MAX_APM2;
        internal Label CLICK_NITRO2;
        internal Label TOTAL_DISTANCE2;
        internal Label DISTANCE_MIN2;
        internal Label LIFT_OFF_COUNT2;
        internal Label MOVE_NITRO2;
        internal Button BtnDeleteCurrent;
        internal Button BtnSaveCurrent;
        internal Label MOUSE1;
        internal Label KEYBOARD1;
        internal Image image3;
        /// <summary>
        /// Continues the shared pair numbering at 11; the pairs for this page run to 20.
        /// </summary>
        internal Label TKey11;
        internal Label TKeyC11;
        internal Label TKey12;
        internal Label TKeyC12;
        internal Label TKey13;
        internal Label TKeyC13;
        internal Label TKey14;
        internal Label TKeyC14;
        internal Label TKey15;
        internal Label TKeyC15;
        internal Label TKey16;
        internal Label TKeyC16;
        internal Label TKey17;
        internal Label TKeyC17;
        internal Label TKey18;
        internal Label TKeyC18;
        internal Label TKey19;
        internal Label TKeyC19;
        internal Label TKey20;
        internal Label TKeyC20;
        internal Label TOP_HOT_KEYS1;
        internal Label TOTAL_MCLICKS1;
        internal Label KCLICK_MIN1;
        internal Label MAX_APM1;
        internal Label CLICK_NITRO1;
        internal Label TOTALDISTANCE_Copy1;
        internal Label DISTANCEMIN_Copy1;
        internal Label LIFTOFFCOUNT_Copy1;
        internal Label MOVENITRO_Copy1;
        internal TextBox NOTE_STAT;
        internal Button Publish;
        internal RadioButton SWB2;
        internal RadioButton TWB2;
        internal RadioButton FBB2;
        internal Grid PageActivies;
        internal RadioButton StACT;
        internal Label ACT_TIME;
        internal Label ACT_DATE;
        internal Label ACT_MOUSE;
        internal Label ACT_MOUSE_CLICK;
        internal Label ACT_MCLICK;
        internal Label ACT_MOUSE_MOVE;
        internal Label ACT_KEYBOARD;
        internal Label ACT_KEYBOARD_CLICK;
        internal Label ACT_KCLICK;
        internal RadioButton StRTS;
        internal Label RTS_TIME;
        internal Label RTS_DATE;
        internal Label RTS_MOUSE;
        internal Label RTS_MOUSE_CLICK;
        internal Label RTS_MCLICK;
        internal Label RTS_MOUSE_MOVE;
        internal Label RTS_KEYBOARD;
        internal Label RTS_KEYBOARD_CLICK;
        internal Label RTS_KCLICK;
        internal RadioButton StARPG;
        internal Label ARPG_TIME;
        internal Label ARPG_DATE;
        internal Label ARPG_MOUSE;
        internal Label ARPG_MOUSE_CLICK;
        internal Label ARPG_MCLICK;
        internal Label ARPG_MOUSE_MOVE;
        internal Label ARPG_KEYBOARD;
        internal Label ARPG_KEYBOARD_CLICK;
        internal Label ARPG_KCLICK;
        internal RadioButton StSLG;
        internal Label SLG_TIME;
        internal Label SLG_DATE;
        internal Label SLG_MOUSE;
        internal Label SLG_MOUSE_CLICK;
        internal Label SLG_MCLICK;
        internal Label SLG_MOUSE_MOVE;
        internal Label SLG_KEYBOARD;
        internal Label SLG_KEYBOARD_CLICK;
        internal Label SLG_KCLICK;
        internal RadioButton StFPS;
        internal Label FPS_TIME;
        internal Label FPS_DATE;
        internal Label FPS_MOUSE;
        internal Label FPS_MOUSE_CLICK;
        internal Label FPS_MCLICK;
        internal Label FPS_MOUSE_MOVE;
        internal Label FPS_KEYBOARD;
        internal Label FPS_KEYBOARD_CLICK;
        internal Label FPS_KCLICK;
        internal RadioButton StAVG;
        internal Label AVG_TIME;
        internal Label AVG_DATE;
        internal Label AVG_MOUSE;
        internal Label AVG_MOUSE_CLICK;
        internal Label AVG_MCLICK;
        internal Label AVG_MOUSE_MOVE;
        internal Label AVG_KEYBOARD;
        internal Label AVG_KEYBOARD_CLICK;
        internal Label AVG_KCLICK;
        internal RadioButton StRPG;
        internal Label RPG_TIME;
        internal Label RPG_DATE;
        internal Label RPG_MOUSE;
        internal Label RPG_MOUSE_CLICK;
        internal Label RPG_MCLICK;
        internal Label RPG_MOUSE_MOVE;
        internal Label RPG_KEYBOARD;
        internal Label RPG_KEYBOARD_CLICK;
        internal Label RPG_KCLICK;
        internal RadioButton StSPG;
        internal Label SPG_TIME;
        internal Label SPG_DATE;
        internal Label SPG_MOUSE;
        internal Label SPG_MOUSE_CLICK;
        internal Label SPG_MCLICK;
        internal Label SPG_MOUSE_MOVE;
        internal Label SPG_KEYBOARD;
        internal Label SPG_KEYBOARD_CLICK;
        internal Label SPG_KCLICK;
        internal RadioButton StOTHERS;
        internal Label OTHERS_TIME;
        internal Label OTHERS_DATE;
        internal Label OTHERS_MOUSE;
        internal Label OTHERS_MOUSE_CLICK;
        internal Label OTHERS_MCLICK;
        internal Label OTHERS_MOUSE_MOVE;
        internal Label OTHERS_KEYBOARD;
        internal Label OTHERS_KEYBOARD_CLICK;
        internal Label OTHERS_KCLICK;
        internal Grid PageActivity;
        internal Grid PageActivityHeader;
        internal Image ActivitiesBar;
        internal Image ActivitesBarIcon;
        internal Label SplitsTitle;
        internal Label TIME;
        internal Label ActivityTime;
        internal Label CURRENT;
        internal Label ActivityAPM;
        internal RadioButton Splits;
        internal RadioButton Charts;
        internal Grid PageActivityStat;
        internal Image image4;
        internal Image image5;
        internal Label TOTAL_MCLICKS;
        internal Label CLICK_MIN;
        internal Label MAX_APM;
        internal Label CLICK_NITRO;
        internal Label TOTAL_DISTANCE;
        internal Label DISTANCE_MIN;
        internal Label LIFT_OFF_COUNT;
        internal Label MOVE_NITRO;
        internal Label TOTALCLICKS_Stat1;
        internal Label CLICKMIN_Stat1;
        internal Label MAXAPM_Stat1;
        internal Label CLICKNITRO_Stat1;
        internal Label TOTALDISTANCE_Stat1;
        internal Label DISTANCEMIN_Stat1;
        internal Label LIFTOFFCOUNT_Stat1;
        internal Label MOVENITRO_Stat1;
        internal Label MOUSE_AREA1;
        internal Label KEYBOARD_AREA1;
        internal Image image6;
        /// <summary>
        /// Continues the shared pair numbering at 21; the pairs for this page run to 30.
        /// </summary>
        internal Label TKey21;
        internal Label TKeyC21;
        internal Label TKey22;
        internal Label TKeyC22;
        internal Label TKey23;
        internal Label TKeyC23;
        internal Label TKey24;
        internal Label TKeyC24;
        internal Label TKey25;
        internal Label TKeyC25;
        internal Label TKey26;
        internal Label TKeyC26;
        internal Label TKey27;
        internal Label TKeyC27;
        internal Label TKey28;
        internal Label TKeyC28;
        internal Label TKey29;
        internal Label TKeyC29;
        internal Label TKey30;
        internal Label TKeyC30;
        internal Label TOP_HOT_KEYS;
        internal Label TOTAL_KCLICKS;
        internal Label KCLICK_MIN;
        internal Label MAX_APM_K;
        internal Label KCLICK_NITRO;
        internal Label TOTALCLICKS_KBD_Stat1;
        internal Label MINCLICKS_KBD_Stat1;
        internal Label MAXAPM_KBD_Stat1;
        internal Label CLICKNITRO_KBD_Stat1;
        internal TextBox NOTE_ACTIVITY;
        internal Button Publish1;
        internal Grid PageActivitySplits;
        internal Grid MouseActivity;
        internal Label MOUSE_AREA2;
        internal StackPanel ActivityMouseDataList;
        internal Grid KeyboardActivity;
        internal Label KEYBOARD_AREA2;
        internal StackPanel ActivityKeyboardDataList;
        internal Grid PageActivityCharts;
        internal Grid MouseActivity_Copy;
        internal Label MOUSE_AREA;
        internal Label ClickChar;
        internal Canvas MouseClickChart;
        internal Grid Chart;
        /// <summary>
        /// There are ten mouse chart lines here and ten keyboard chart lines, KeyboardCharLine1 to
        /// KeyboardCharLine10, further down. Code that addresses them by index relies on both sets
        /// staying at ten.
        /// </summary>
        internal System.Windows.Shapes.Line MouseCharLine1;
        internal System.Windows.Shapes.Line MouseCharLine2;
        internal System.Windows.Shapes.Line MouseCharLine3;
        internal System.Windows.Shapes.Line MouseCharLine4;
        internal System.Windows.Shapes.Line MouseCharLine5;
        internal System.Windows.Shapes.Line MouseCharLine6;
        internal System.Windows.Shapes.Line MouseCharLine7;
        internal System.Windows.Shapes.Line MouseCharLine8;
        internal System.Windows.Shapes.Line MouseCharLine9;
        internal System.Windows.Shapes.Line MouseCharLine10;
        internal Label Min_Click;
        internal Label MoveChar;
        internal Canvas MouseMoveChart;
        internal System.Windows.Shapes.Polygon MotionChart;
        internal Label Min_Move;
        internal Grid KeyboardActivity_Copy;
        internal Label KEYBOARD_AREA;
        internal Label KClickChar;
        internal Canvas KeyboardClickChart;
        internal System.Windows.Shapes.Line KeyboardCharLine1;
        internal System.Windows.Shapes.Line KeyboardCharLine2;
        internal System.Windows.Shapes.Line KeyboardCharLine3;
        internal System.Windows.Shapes.Line KeyboardCharLine4;
        internal System.Windows.Shapes.Line KeyboardCharLine5;
        internal System.Windows.Shapes.Line KeyboardCharLine6;
        internal System.Windows.Shapes.Line KeyboardCharLine7;
        internal System.Windows.Shapes.Line KeyboardCharLine8;
        internal System.Windows.Shapes.Line KeyboardCharLine9;
        internal System.Windows.Shapes.Line KeyboardCharLine10;
        internal Label Min_KClick;
        internal Grid PageActivityFoot;
        internal Button BtnDeleteEntry;
        internal Button BtnReShare;
        internal Grid PageFriends;
        internal TextBox MessgaeText;
        internal Button BtnDeleteFriend;
        internal Button BtnSearchFriend;
        internal Button BtnRefresh;
        internal Grid ContentFriends;
        internal TextBox MESSAGE;
        internal Button BtnSend;
        internal StackPanel FriendsList;
        internal StackPanel MessagesList;
        internal Grid ContentSocialClub;
        internal RadioButton WebIONear;
        internal RadioButton WebIOFB;
        internal RadioButton WebIOSINA;
        internal RadioButton WebIOTEN;
        internal RadioButton WebIOCONTACT;
        internal StackPanel ContactList;
        internal Grid Tab;
        internal RadioButton TabStart;
        internal RadioButton TabACT;
        internal RadioButton TabFR;
        internal RadioButton TabSet;
        internal RadioButton TanLOG;
        internal Grid MainButtons;
        internal Image image;
        internal Label appverion_logo;
        internal Button MyClose;
        internal Button Question;
        internal Button Narrow;
        internal Grid SavePopup;
        internal Label MouseDesc;
        internal Label KeyboardDesc;
        internal Button BtnDone;
        internal Grid ErrorPopup;
        internal Label MessageTitle;
        internal TextBlock ErrorDesc;
        internal Button BtnDone1;
        internal Grid AlterPopup;
        internal Label Alter_MESSAGE;
        internal Button BtnAbort;
        internal Button BtnUpdate;
        internal TextBlock AlterDesc;
        internal System.Windows.Controls.Primitives.Popup WebPopup;
        internal System.Windows.Controls.WebBrowser WEBBROWER;
        internal Grid WaitingPopup;
        internal System.Windows.Controls.Image Waiting;
        internal Label noDevice;
        internal System.Windows.Controls.Image LockAP;
        /// <summary>
        /// InitializeComponent checks and sets this so the markup is loaded only once per instance.
        /// </summary>
        private bool _contentLoaded;

        /// <summary>
        /// This can return IntPtr.Zero, for example while activation is moving between windows, so
        /// callers must handle a zero handle.
        /// </summary>
        [DllImport("user32.dll", ExactSpelling=true, CharSet=CharSet.Auto)]
        private static extern IntPtr GetForegroundWindow();
        /// <summary>
        /// The return value is the id of the thread that created the window, and the process id
        /// comes back through the out parameter. With SetLastError set, Marshal.GetLastWin32Error
        /// gives the cause when the result is 0.
        /// </summary>
        [DllImport("user32.dll", CharSet=CharSet.Auto, SetLastError=true)]
        private static extern int GetWindowThreadProcessId(IntPtr handle, out int processId);
        /// <summary>
        /// Either argument may be null to match any class or any title. IntPtr.Zero means no
        /// top-level window matched.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        /// <summary>
        /// Windows may refuse to bring a window forward and flash its taskbar button instead, so a
        /// false result is an ordinary outcome rather than an exception.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
        /// <summary>
        /// ShowWindowAsync posts the show request to the window's own thread and returns at once. A
        /// true result only means the request was started, not that the window has changed yet.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);
        /// <summary>
        /// Win32 SendMessage runs the target window's procedure and does not return until that
        /// window has handled the message, so a target whose thread is blocked also blocks the
        /// caller.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern long SendMessage(IntPtr hWnd, uint Msg, uint wParam, uint lParam);
        /// <summary>
        /// ExactSpelling makes the loader bind only to the entry point named exactly MoveWindow.
        /// For a top-level window the coordinates are screen coordinates, and a false Repaint
        /// leaves the exposed area unpainted until the next redraw.
        /// </summary>
        [DllImport("User32.dll", ExactSpelling=true, CharSet=CharSet.Ansi, SetLastError=true)]
        private static extern bool MoveWindow(IntPtr hWnd, int x, int y, int w, int h, bool Repaint);
        /// <summary>
        /// ShowWindow command that restores a minimized or maximized window to its normal size and
        /// position.
        /// </summary>
        private const int SW_RESTORE = 9;
        /// <summary>
        /// ShowWindow command that activates and shows the window, restoring it first if it is
        /// minimized or maximized.
        /// </summary>
        private const int SW_SHOWNORMAL = 1;
        private MainWindow.Accumulator g_accumulatedRecord;
    }
}
