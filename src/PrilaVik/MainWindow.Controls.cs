/*
 * Builds the whole window in code: every control on the login, settings, start, keyboard and mouse
 * recording, statistics, activity list and detail, friends, tab and popup screens is a field with
 * its own initializer, and each initializer sets Name to the field's own name. InitializeComponent
 * first calls placingControls, then subscribes Window_Loaded to Loaded, then attaches Click,
 * KeyDown or GotKeyboardFocus handlers to some of the controls. Six handlers serve two or more
 * controls each, so they tell their sources apart by sender. Each += adds another subscription, so
 * calling InitializeComponent twice on one window makes every handler fire twice per event.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Shapes;

namespace PrilaVik
{
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
    #region PUBLIC - Layout
        //로그인 화면
        internal Grid Main = new Grid { Name = "Main" };
        /// <summary>
        /// Login holds the login screen. Setting Name in an object initializer only assigns
        /// FrameworkElement.Name and does not register the element in any name scope. FindName on
        /// the window therefore returns null for these controls unless RegisterName is called for
        /// them, and the fields are the direct way to reach them.
        /// </summary>
        internal Grid Login = new Grid { Name = "Login" };
        /// <summary>
        /// Login_C1, Login_C2 and Login_C3 are three separate grids. Declaring fields one after
        /// another nests nothing: an element gets a parent only when it is added to a panel's
        /// Children or set as a control's Content.
        /// </summary>
        internal Grid Login_C1 = new Grid { Name = "Login_C1" };
        internal TextBlock userTitle = new TextBlock { Name = "userTitle" };
        /// <summary>
        /// user is a plain TextBox whose typed value is in Text, while the password next to it
        /// lives in a PasswordBox, which keeps its value in Password instead.
        /// </summary>
        internal TextBox user = new TextBox { Name = "user" };
        /// <summary>
        /// InitializeComponent sends passwordBox's KeyDown to OnKeyDownHandler, and no other login
        /// field gets a key handler there. PasswordBox.Password is a plain CLR property, not a
        /// dependency property, so it cannot be data-bound and has to be read in code.
        /// </summary>
        internal PasswordBox passwordBox = new PasswordBox { Name = "passwordBox" };
        internal TextBlock passwordTitle = new TextBlock { Name = "passwordTitle" };
        /// <summary>
        /// LOGINB, FBB, TWB and SWB all send Click to the single handler ButtonClicked_ToLogin,
        /// which receives the pressed Button as sender and uses it to tell the four apart. Each
        /// Name string repeats its field name by hand, so renaming a field without editing the
        /// string leaves the two out of step.
        /// </summary>
        internal Button LOGINB = new Button { Name = "LOGINB" };
        internal Button FBB = new Button { Name = "FBB" };
        internal Button TWB = new Button { Name = "TWB" };
        internal Button SWB = new Button { Name = "SWB" };
        internal Button FPB = new Button { Name = "FPB" };
        internal Button SUB = new Button { Name = "SUB" };
        internal Grid Login_C2 = new Grid { Name = "Login_C2" };
        internal TextBox email = new TextBox { Name = "email" };
        internal Button SUBMIT = new Button { Name = "SUBMIT" };
        /// <summary>
        /// forgotPassword and enterMail are TextBlocks, not Labels. A TextBlock takes a string
        /// through Text, while a Label takes any object through Content, so code that fills them
        /// must use the matching property.
        /// </summary>
        internal TextBlock forgotPassword = new TextBlock { Name = "forgotPassword" };
        internal TextBlock enterMail = new TextBlock { Name = "enterMail" };
        internal Grid Login_C3 = new Grid { Name = "Login_C3" };
        /// <summary>
        /// FBB3, TWB3, SWB3 and SUB3 share the signUp handler for Click, so signUp has to tell them
        /// apart by sender, just as ButtonClicked_ToLogin does for the first login group.
        /// </summary>
        internal Button FBB3 = new Button { Name = "FBB3" };
        internal Button TWB3 = new Button { Name = "TWB3" };
        internal Button SWB3 = new Button { Name = "SWB3" };
        internal Button LOGIN3 = new Button { Name = "LOGIN3" };
        internal Button SUB3 = new Button { Name = "SUB3" };
        /// <summary>
        /// SIGNUP is a TextBlock, which has no Click event and takes no keyboard focus by default.
        /// Reacting to a press on it needs a mouse event such as MouseLeftButtonUp.
        /// </summary>
        internal TextBlock SIGNUP = new TextBlock { Name = "SIGNUP" };

        //설정 화면
        internal Grid PageSettings = new Grid { Name = "PageSettings" };
        internal Label MY_ACCOUNT = new Label { Name = "MY_ACCOUNT" };
        internal Label ABOUT = new Label { Name = "ABOUT" };
        /// <summary>
        /// SEMAIL's GotKeyboardFocus runs NAME_TextChanged, the same handler NAME uses. It fires
        /// when the box gains keyboard focus, whether by click, by Tab or from a Focus call, and
        /// again each time focus comes back. Typing into the box does not raise it.
        /// </summary>
        internal TextBox SEMAIL = new TextBox { Name = "SEMAIL" };
        internal Label MEASUREMENT_UNIT = new Label { Name = "MEASUREMENT_UNIT" };
        /// <summary>
        /// MEASUREMENT_CM and MEASUREMENT_INCH send Click to memberInformationChanged. A
        /// RadioButton raises Click on every press, including a press on the one already checked,
        /// so the handler can run even when the unit has not changed. The two exclude each other
        /// only if they share a GroupName or, with no GroupName, sit in the same parent panel.
        /// </summary>
        internal RadioButton MEASUREMENT_CM = new RadioButton { Name = "MEASUREMENT_CM" };
        internal RadioButton MEASUREMENT_INCH = new RadioButton { Name = "MEASUREMENT_INCH" };
        internal Label FULL_NAME = new Label { Name = "FULL_NAME" };
        /// <summary>
        /// NAME also runs NAME_TextChanged through GotKeyboardFocus, so that handler runs when
        /// focus arrives, not while the text is being edited. An edit that is made and then left
        /// without the box gaining focus again raises nothing through this wiring.
        /// </summary>
        internal TextBox NAME = new TextBox { Name = "NAME" };
        internal Label GENDER1 = new Label { Name = "GENDER1" };
        /// <summary>
        /// GENDER, BIRTHDAY and LOCATION are display-only TextBlocks, unlike the NAME and SEMAIL
        /// TextBoxes, so the user cannot type into them, and InitializeComponent attaches no
        /// handler to them.
        /// </summary>
        internal TextBlock GENDER = new TextBlock { Name = "GENDER" };
        internal Label BIRTHDAY1 = new Label { Name = "BIRTHDAY1" };
        internal TextBlock BIRTHDAY = new TextBlock { Name = "BIRTHDAY" };
        internal Label LOCATION1 = new Label { Name = "LOCATION1" };
        internal TextBlock LOCATION = new TextBlock { Name = "LOCATION" };
        internal Label VERSION1 = new Label { Name = "VERSION1" };
        /// <summary>
        /// VERSION and SYNC_TIME are Labels. Whatever is assigned to Content is shown through its
        /// ToString when no template applies, so a date or number should be formatted before
        /// assignment or through ContentStringFormat.
        /// </summary>
        internal Label VERSION = new Label { Name = "VERSION" };
        internal Label SYNC_TIME1 = new Label { Name = "SYNC_TIME1" };
        internal Label SYNC_TIME = new Label { Name = "SYNC_TIME" };
        internal Label ACTIVITES_VIEWABLE = new Label { Name = "ACTIVITES_VIEWABLE" };
        /// <summary>
        /// EVERYONE, FRIENDS and ME also send Click to memberInformationChanged. That one handler
        /// therefore hears from five radio buttons across the unit and visibility choices and must
        /// check its sender to know which setting was pressed.
        /// </summary>
        internal RadioButton EVERYONE = new RadioButton { Name = "EVERYONE" };
        internal RadioButton FRIENDS = new RadioButton { Name = "FRIENDS" };
        internal RadioButton ME = new RadioButton { Name = "ME" };
        internal Label activityTitle = new Label { Name = "activityTitle" };

        //시작 화면
        internal Grid PageStart = new Grid { Name = "PageStart" };
        internal Label deviceTitle = new Label { Name = "deviceTitle" };
        internal Label mouseTitle = new Label { Name = "mouseTitle" };
        internal Label keyboardTitle = new Label { Name = "keyboardTitle" };
        /// <summary>
        /// The start page has nine genre buttons, and the activities page has one RadioButton per
        /// genre for the same nine genres. Adding or removing a genre means changing both screens.
        /// The nine genre prefixes ARPG, ACT, OTHERS, FPS, SPG, SLG, RTS, AVG and RPG recur in the
        /// S1 buttons, the St radio buttons and the groups of nine labels per genre below. Adding a
        /// genre means adding matching names in all three sets.
        /// </summary>
        internal Button S1ARPG = new Button { Name = "S1ARPG" };
        internal Button S1ACT = new Button { Name = "S1ACT" };
        internal Button S1OTHERS = new Button { Name = "S1OTHERS" };
        internal Button S1FPS = new Button { Name = "S1FPS" };
        internal Button S1SPG = new Button { Name = "S1SPG" };
        internal Button S1SLG = new Button { Name = "S1SLG" };
        internal Button S1RTS = new Button { Name = "S1RTS" };
        internal Button S1AVG = new Button { Name = "S1AVG" };
        internal Button S1RPG = new Button { Name = "S1RPG" };
        /// <summary>
        /// MDevice is a TextBlock while KDevice is a Label, so the two device names are set
        /// differently: MDevice.Text takes a string, and KDevice.Content takes any object.
        /// </summary>
        internal TextBlock MDevice = new TextBlock { Name = "MDevice" };
        internal Label KDevice = new Label { Name = "KDevice" };

        //키보드 기록 화면
        internal Grid PageKeyboardSet_KB = new Grid { Name = "PageKeyboardSet_KB" };
        internal Button Arrow = new Button { Name = "Arrow" };
        internal Grid ContentKeyboard = new Grid { Name = "ContentKeyboard" };
        internal Label TIME3 = new Label { Name = "TIME3" };
        internal Label CURRENT3 = new Label { Name = "CURRENT3" };
        /// <summary>
        /// APM_KBD, like APM_MS and APM_KS on the mouse and statistics pages, is a Label. A numeric
        /// value assigned to Content is shown through its ToString, so for example 12.3456 shows
        /// with all its digits unless it is formatted first or ContentStringFormat is set.
        /// </summary>
        internal Label APM_KBD = new Label { Name = "APM_KBD" };
        /// <summary>
        /// KeyboardBar3 is an Image with no Source. An Image whose Source is null measures to zero
        /// size and draws nothing, so it takes up no room until a source or an explicit Width and
        /// Height is set.
        /// </summary>
        internal Image KeyboardBar3 = new Image { Name = "KeyboardBar3" };
        internal Label KeyboardCou3 = new Label { Name = "KeyboardCou3" };
        internal Label KeyboardPer3 = new Label { Name = "KeyboardPer3" };
        internal Label KeyboardTot3 = new Label { Name = "KeyboardTot3" };
        internal Label CLICK_NITRO5 = new Label { Name = "CLICK_NITRO5" };
        internal Label TOTAL_KCLICKS1 = new Label { Name = "TOTAL_KCLICKS1" };
        internal Label KCLICK_MIN2 = new Label { Name = "KCLICK_MIN2" };
        internal Label MAX_APM_K1 = new Label { Name = "MAX_APM_K1" };
        internal Label KCLICK_NITRO1 = new Label { Name = "KCLICK_NITRO1" };
        internal Label TOTALCLICKS_KBD = new Label { Name = "TOTALCLICKS_KBD" };
        internal Label CLICKMIN_KBD = new Label { Name = "CLICKMIN_KBD" };
        internal Label MAXAPM_KBD = new Label { Name = "MAXAPM_KBD" };
        internal Label CLICKNITRO_KBD = new Label { Name = "CLICKNITRO_KBD" };
        internal Label TOP_HOT_KEYS2 = new Label { Name = "TOP_HOT_KEYS2" };
        internal Grid Keyboard = new Grid { Name = "Keyboard" };
        /// <summary>
        /// K1 to K105 are 105 Labels numbered without gaps. A Label shows string Content through
        /// AccessText, which takes the first underscore as an access-key marker and hides it. A key
        /// name such as NUM_LOCK would therefore show as NUMLOCK unless the underscore is doubled.
        /// </summary>
        internal Label K1 = new Label { Name = "K1" };
        internal Label K2 = new Label { Name = "K2" };
        internal Label K3 = new Label { Name = "K3" };
        internal Label K4 = new Label { Name = "K4" };
        internal Label K5 = new Label { Name = "K5" };
        internal Label K6 = new Label { Name = "K6" };
        internal Label K7 = new Label { Name = "K7" };
        internal Label K8 = new Label { Name = "K8" };
        internal Label K9 = new Label { Name = "K9" };
        internal Label K10 = new Label { Name = "K10" };
        internal Label K11 = new Label { Name = "K11" };
        internal Label K12 = new Label { Name = "K12" };
        internal Label K13 = new Label { Name = "K13" };
        internal Label K14 = new Label { Name = "K14" };
        internal Label K15 = new Label { Name = "K15" };
        internal Label K16 = new Label { Name = "K16" };
        internal Label K17 = new Label { Name = "K17" };
        internal Label K18 = new Label { Name = "K18" };
        internal Label K19 = new Label { Name = "K19" };
        internal Label K20 = new Label { Name = "K20" };
        internal Label K21 = new Label { Name = "K21" };
        internal Label K22 = new Label { Name = "K22" };
        internal Label K23 = new Label { Name = "K23" };
        internal Label K24 = new Label { Name = "K24" };
        internal Label K25 = new Label { Name = "K25" };
        internal Label K26 = new Label { Name = "K26" };
        internal Label K27 = new Label { Name = "K27" };
        internal Label K28 = new Label { Name = "K28" };
        internal Label K29 = new Label { Name = "K29" };
        internal Label K30 = new Label { Name = "K30" };
        internal Label K31 = new Label { Name = "K31" };
        internal Label K32 = new Label { Name = "K32" };
        internal Label K33 = new Label { Name = "K33" };
        internal Label K34 = new Label { Name = "K34" };
        internal Label K35 = new Label { Name = "K35" };
        internal Label K36 = new Label { Name = "K36" };
        internal Label K37 = new Label { Name = "K37" };
        internal Label K38 = new Label { Name = "K38" };
        internal Label K39 = new Label { Name = "K39" };
        internal Label K40 = new Label { Name = "K40" };
        internal Label K41 = new Label { Name = "K41" };
        internal Label K42 = new Label { Name = "K42" };
        internal Label K43 = new Label { Name = "K43" };
        internal Label K44 = new Label { Name = "K44" };
        internal Label K45 = new Label { Name = "K45" };
        internal Label K46 = new Label { Name = "K46" };
        internal Label K47 = new Label { Name = "K47" };
        internal Label K48 = new Label { Name = "K48" };
        internal Label K49 = new Label { Name = "K49" };
        internal Label K50 = new Label { Name = "K50" };
        internal Label K51 = new Label { Name = "K51" };
        internal Label K52 = new Label { Name = "K52" };
        internal Label K53 = new Label { Name = "K53" };
        internal Label K54 = new Label { Name = "K54" };
        internal Label K55 = new Label { Name = "K55" };
        internal Label K56 = new Label { Name = "K56" };
        internal Label K57 = new Label { Name = "K57" };
        internal Label K58 = new Label { Name = "K58" };
        internal Label K59 = new Label { Name = "K59" };
        internal Label K60 = new Label { Name = "K60" };
        internal Label K61 = new Label { Name = "K61" };
        internal Label K62 = new Label { Name = "K62" };
        internal Label K63 = new Label { Name = "K63" };
        internal Label K64 = new Label { Name = "K64" };
        internal Label K65 = new Label { Name = "K65" };
        internal Label K66 = new Label { Name = "K66" };
        internal Label K67 = new Label { Name = "K67" };
        internal Label K68 = new Label { Name = "K68" };
        internal Label K69 = new Label { Name = "K69" };
        internal Label K70 = new Label { Name = "K70" };
        internal Label K71 = new Label { Name = "K71" };
        internal Label K72 = new Label { Name = "K72" };
        internal Label K73 = new Label { Name = "K73" };
        internal Label K74 = new Label { Name = "K74" };
        internal Label K75 = new Label { Name = "K75" };
        internal Label K76 = new Label { Name = "K76" };
        internal Label K77 = new Label { Name = "K77" };
        internal Label K78 = new Label { Name = "K78" };
        internal Label K79 = new Label { Name = "K79" };
        internal Label K80 = new Label { Name = "K80" };
        internal Label K81 = new Label { Name = "K81" };
        internal Label K82 = new Label { Name = "K82" };
        internal Label K83 = new Label { Name = "K83" };
        internal Label K84 = new Label { Name = "K84" };
        internal Label K85 = new Label { Name = "K85" };
        internal Label K86 = new Label { Name = "K86" };
        internal Label K87 = new Label { Name = "K87" };
        internal Label K88 = new Label { Name = "K88" };
        internal Label K89 = new Label { Name = "K89" };
        internal Label K90 = new Label { Name = "K90" };
        internal Label K91 = new Label { Name = "K91" };
        internal Label K92 = new Label { Name = "K92" };
        internal Label K93 = new Label { Name = "K93" };
        internal Label K94 = new Label { Name = "K94" };
        internal Label K95 = new Label { Name = "K95" };
        internal Label K96 = new Label { Name = "K96" };
        internal Label K97 = new Label { Name = "K97" };
        internal Label K98 = new Label { Name = "K98" };
        internal Label K99 = new Label { Name = "K99" };
        internal Label K100 = new Label { Name = "K100" };
        internal Label K101 = new Label { Name = "K101" };
        internal Label K102 = new Label { Name = "K102" };
        internal Label K103 = new Label { Name = "K103" };
        internal Label K104 = new Label { Name = "K104" };
        internal Label K105 = new Label { Name = "K105" };
        /// <summary>
        /// TKey1 to TKey10 each pair with the TKeyC label of the same number. The list here holds
        /// exactly ten entries, so any ranking shown must be cut to ten.
        /// TKey and TKeyC come in pairs, a key label and its count label with the same number. The
        /// numbering is shared across pages: 1 to 10 here, 11 to 20 after PageStatistics and 21 to
        /// 30 after PageActivityStat. Each page's set therefore starts at a different offset.
        /// </summary>
        internal Label TKey1 = new Label { Name = "TKey1" };
        internal Label TKeyC1 = new Label { Name = "TKeyC1" };
        internal Label TKey2 = new Label { Name = "TKey2" };
        internal Label TKeyC2 = new Label { Name = "TKeyC2" };
        internal Label TKey3 = new Label { Name = "TKey3" };
        internal Label TKeyC3 = new Label { Name = "TKeyC3" };
        internal Label TKey4 = new Label { Name = "TKey4" };
        internal Label TKeyC4 = new Label { Name = "TKeyC4" };
        internal Label TKey5 = new Label { Name = "TKey5" };
        internal Label TKeyC5 = new Label { Name = "TKeyC5" };
        internal Label TKey6 = new Label { Name = "TKey6" };
        internal Label TKeyC6 = new Label { Name = "TKeyC6" };
        internal Label TKey7 = new Label { Name = "TKey7" };
        internal Label TKeyC7 = new Label { Name = "TKeyC7" };
        internal Label TKey8 = new Label { Name = "TKey8" };
        internal Label TKeyC8 = new Label { Name = "TKeyC8" };
        internal Label TKey9 = new Label { Name = "TKey9" };
        internal Label TKeyC9 = new Label { Name = "TKeyC9" };
        internal Label TKey10 = new Label { Name = "TKey10" };
        internal Label TKeyC10 = new Label { Name = "TKeyC10" };
        /// <summary>
        /// KeyboardDataList is a StackPanel, which stacks its children in one direction and gives
        /// them unlimited room along it. It does not scroll by itself, so rows beyond its visible
        /// area are clipped unless it sits inside a ScrollViewer.
        /// </summary>
        internal StackPanel KeyboardDataList = new StackPanel { Name = "KeyboardDataList" };
        internal Grid KeyboardScaler = new Grid { Name = "KeyboardScaler" };
        internal Label MIN2 = new Label { Name = "MIN2" };
        /// <summary>
        /// KeyboardBarChart is also a StackPanel, so its bars appear on screen in the order code
        /// adds them to Children. Inserting at an index or clearing and refilling are the ways to
        /// change that order.
        /// </summary>
        internal StackPanel KeyboardBarChart = new StackPanel { Name = "KeyboardBarChart" };
        internal Grid PageKeyboard = new Grid { Name = "PageKeyboard" };
        internal Button KeyboardSTOP = new Button { Name = "KeyboardSTOP" };
        internal Button KeyboardPAUSE = new Button { Name = "KeyboardPAUSE" };

        //마우스 기록 화면
        internal Grid PageMouse = new Grid { Name = "PageMouse" };
        internal Image MouseBar = new Image { Name = "MouseBar" };
        internal Image MouseTITIMG = new Image { Name = "MouseTITIMG" };
        internal Label STN = new Label { Name = "STN" };
        internal Label TIME2 = new Label { Name = "TIME2" };
        /// <summary>
        /// Time differs from TIME, TIME1, TIME2 and TIME3 only by case or digit. C# names are
        /// case-sensitive, so Time and TIME are separate Label fields on different pages.
        /// </summary>
        internal Label Time = new Label { Name = "Time" };
        internal Label CURRENT2 = new Label { Name = "CURRENT2" };
        internal Label APM_MS = new Label { Name = "APM_MS" };
        internal Image MouseBar1 = new Image { Name = "MouseBar1" };
        /// <summary>
        /// MouseBar1 and MouseBar2 each come with a Cou, a Per and a Tot label that carry the same
        /// digit, and the keyboard page has a single such set numbered 3. Keeping the digits in
        /// step keeps each bar with its own three labels.
        /// </summary>
        internal Label MouseCou1 = new Label { Name = "MouseCou1" };
        internal Label MousePer1 = new Label { Name = "MousePer1" };
        internal Label MouseTot1 = new Label { Name = "MouseTot1" };
        internal Label CLICK_NITRO4 = new Label { Name = "CLICK_NITRO4" };
        internal Image MouseBar2 = new Image { Name = "MouseBar2" };
        internal Label MouseCou2 = new Label { Name = "MouseCou2" };
        internal Label MousePer2 = new Label { Name = "MousePer2" };
        internal Label MouseTot2 = new Label { Name = "MouseTot2" };
        internal Label MOVE_NITRO4 = new Label { Name = "MOVE_NITRO4" };
        internal Label TOTAL_MCLICKS3 = new Label { Name = "TOTAL_MCLICKS3" };
        internal Label CLICK_MIN3 = new Label { Name = "CLICK_MIN3" };
        internal Label MAX_APM3 = new Label { Name = "MAX_APM3" };
        internal Label CLICK_NITRO3 = new Label { Name = "CLICK_NITRO3" };
        internal Label TOTAL_DISTANCE3 = new Label { Name = "TOTAL_DISTANCE3" };
        internal Label DISTANCE_MIN3 = new Label { Name = "DISTANCE_MIN3" };
        internal Label LIFT_OFF_COUNT3 = new Label { Name = "LIFT_OFF_COUNT3" };
        internal Label MOVE_NITRO3 = new Label { Name = "MOVE_NITRO3" };
        /// <summary>
        /// TOTALCLICKS to MOVENITRO are eight Labels, the same count as the TOTAL_MCLICKS3 to
        /// MOVE_NITRO3 labels just above. The activity page has a matching run of eight, from
        /// TOTALCLICKS_Stat1 to MOVENITRO_Stat1.
        /// </summary>
        internal Label TOTALCLICKS = new Label { Name = "TOTALCLICKS" };
        internal Label CLICKMIN = new Label { Name = "CLICKMIN" };
        internal Label MAXAPM = new Label { Name = "MAXAPM" };
        internal Label CLICKNITRO = new Label { Name = "CLICKNITRO" };
        internal Label TOTALDISTANCE = new Label { Name = "TOTALDISTANCE" };
        internal Label DISTANCEMIN = new Label { Name = "DISTANCEMIN" };
        internal Label LIFTOFFCOUNT = new Label { Name = "LIFTOFFCOUNT" };
        internal Label MOVENITRO = new Label { Name = "MOVENITRO" };
        internal Button MouseSTOP = new Button { Name = "MouseSTOP" };
        internal Button MousePAUSE = new Button { Name = "MousePAUSE" };
        internal Grid MouseScaler = new Grid { Name = "MouseScaler" };
        internal Label MIN3 = new Label { Name = "MIN3" };
        internal StackPanel MouseBarChart = new StackPanel { Name = "MouseBarChart" };
        /// <summary>
        /// MouseDataList is a StackPanel like KeyboardDataList and likewise has no scrolling of its
        /// own.
        /// </summary>
        internal StackPanel MouseDataList = new StackPanel { Name = "MouseDataList" };

        //통계 화면
        internal Grid PageStatistics = new Grid { Name = "PageStatistics" };
        internal Image image2 = new Image { Name = "image2" };
        internal Image image1 = new Image { Name = "image1" };
        internal Label TIME1 = new Label { Name = "TIME1" };
        internal Label CURRENT1 = new Label { Name = "CURRENT1" };
        internal Label APM_KS = new Label { Name = "APM_KS" };
        internal Label TOTAL_MCLICKS2 = new Label { Name = "TOTAL_MCLICKS2" };
        internal Label CLICK_MIN2 = new Label { Name = "CLICK_MIN2" };
        internal Label MAX_APM2 = new Label { Name = "MAX_APM2" };
        internal Label CLICK_NITRO2 = new Label { Name = "CLICK_NITRO2" };
        internal Label TOTAL_DISTANCE2 = new Label { Name = "TOTAL_DISTANCE2" };
        internal Label DISTANCE_MIN2 = new Label { Name = "DISTANCE_MIN2" };
        internal Label LIFT_OFF_COUNT2 = new Label { Name = "LIFT_OFF_COUNT2" };
        internal Label MOVE_NITRO2 = new Label { Name = "MOVE_NITRO2" };
        internal Button BtnDeleteCurrent = new Button { Name = "BtnDeleteCurrent" };
        internal Button BtnSaveCurrent = new Button { Name = "BtnSaveCurrent" };
        internal Label MOUSE1 = new Label { Name = "MOUSE1" };
        internal Label KEYBOARD1 = new Label { Name = "KEYBOARD1" };
        internal Image image3 = new Image { Name = "image3" };
        /// <summary>
        /// TKey11 to TKey20 repeat the ten-pair top-key layout on the statistics page. Index n of
        /// TKey goes with index n of TKeyC, just as on the keyboard page.
        /// Continues the shared pair numbering at 11; the pairs for this page run to 20.
        /// </summary>
        internal Label TKey11 = new Label { Name = "TKey11" };
        internal Label TKeyC11 = new Label { Name = "TKeyC11" };
        internal Label TKey12 = new Label { Name = "TKey12" };
        internal Label TKeyC12 = new Label { Name = "TKeyC12" };
        internal Label TKey13 = new Label { Name = "TKey13" };
        internal Label TKeyC13 = new Label { Name = "TKeyC13" };
        internal Label TKey14 = new Label { Name = "TKey14" };
        internal Label TKeyC14 = new Label { Name = "TKeyC14" };
        internal Label TKey15 = new Label { Name = "TKey15" };
        internal Label TKeyC15 = new Label { Name = "TKeyC15" };
        internal Label TKey16 = new Label { Name = "TKey16" };
        internal Label TKeyC16 = new Label { Name = "TKeyC16" };
        internal Label TKey17 = new Label { Name = "TKey17" };
        internal Label TKeyC17 = new Label { Name = "TKeyC17" };
        internal Label TKey18 = new Label { Name = "TKey18" };
        internal Label TKeyC18 = new Label { Name = "TKeyC18" };
        internal Label TKey19 = new Label { Name = "TKey19" };
        internal Label TKeyC19 = new Label { Name = "TKeyC19" };
        internal Label TKey20 = new Label { Name = "TKey20" };
        internal Label TKeyC20 = new Label { Name = "TKeyC20" };
        internal Label TOP_HOT_KEYS1 = new Label { Name = "TOP_HOT_KEYS1" };
        internal Label TOTAL_MCLICKS1 = new Label { Name = "TOTAL_MCLICKS1" };
        internal Label KCLICK_MIN1 = new Label { Name = "KCLICK_MIN1" };
        internal Label MAX_APM1 = new Label { Name = "MAX_APM1" };
        internal Label CLICK_NITRO1 = new Label { Name = "CLICK_NITRO1" };
        internal Label TOTALDISTANCE_Copy1 = new Label { Name = "TOTALDISTANCE_Copy1" };
        internal Label DISTANCEMIN_Copy1 = new Label { Name = "DISTANCEMIN_Copy1" };
        internal Label LIFTOFFCOUNT_Copy1 = new Label { Name = "LIFTOFFCOUNT_Copy1" };
        internal Label MOVENITRO_Copy1 = new Label { Name = "MOVENITRO_Copy1" };
        /// <summary>
        /// NOTE_STAT shares ClickToEnter with NOTE_ACTIVITY and MESSAGE through GotKeyboardFocus.
        /// The event also fires when focus arrives by Tab or from a Focus call, not only on a mouse
        /// click, and it fires again each time focus returns.
        /// </summary>
        internal TextBox NOTE_STAT = new TextBox { Name = "NOTE_STAT" };
        internal Button Publish = new Button { Name = "Publish" };
        /// <summary>
        /// SWB2, TWB2 and FBB2 are RadioButtons, unlike the SWB, TWB and FBB Buttons on the login
        /// screen. Once one is checked, pressing it again does not uncheck it; only checking
        /// another button in its group clears it.
        /// </summary>
        internal RadioButton SWB2 = new RadioButton { Name = "SWB2" };
        internal RadioButton TWB2 = new RadioButton { Name = "TWB2" };
        internal RadioButton FBB2 = new RadioButton { Name = "FBB2" };

        //활동 목록 화면
        internal Grid PageActivies = new Grid { Name = "PageActivies" };
        /// <summary>
        /// StACT opens the ACT block of a radio button and nine labels, from TIME to KCLICK. Each
        /// of the nine genre blocks repeats that shape with its own prefix, in the order ACT, RTS,
        /// ARPG, SLG, FPS, AVG, RPG, SPG, OTHERS, which differs from the S1 button order on the
        /// start page.
        /// </summary>
        internal RadioButton StACT = new RadioButton { Name = "StACT" };
        internal Label ACT_TIME = new Label { Name = "ACT_TIME" };
        internal Label ACT_DATE = new Label { Name = "ACT_DATE" };
        internal Label ACT_MOUSE = new Label { Name = "ACT_MOUSE" };
        internal Label ACT_MOUSE_CLICK = new Label { Name = "ACT_MOUSE_CLICK" };
        internal Label ACT_MCLICK = new Label { Name = "ACT_MCLICK" };
        internal Label ACT_MOUSE_MOVE = new Label { Name = "ACT_MOUSE_MOVE" };
        internal Label ACT_KEYBOARD = new Label { Name = "ACT_KEYBOARD" };
        internal Label ACT_KEYBOARD_CLICK = new Label { Name = "ACT_KEYBOARD_CLICK" };
        internal Label ACT_KCLICK = new Label { Name = "ACT_KCLICK" };
        /// <summary>
        /// None of the nine St radio buttons has a GroupName set here, so they clear one another
        /// only if they end up in the same parent panel.
        /// </summary>
        internal RadioButton StRTS = new RadioButton { Name = "StRTS" };
        internal Label RTS_TIME = new Label { Name = "RTS_TIME" };
        internal Label RTS_DATE = new Label { Name = "RTS_DATE" };
        internal Label RTS_MOUSE = new Label { Name = "RTS_MOUSE" };
        internal Label RTS_MOUSE_CLICK = new Label { Name = "RTS_MOUSE_CLICK" };
        internal Label RTS_MCLICK = new Label { Name = "RTS_MCLICK" };
        internal Label RTS_MOUSE_MOVE = new Label { Name = "RTS_MOUSE_MOVE" };
        internal Label RTS_KEYBOARD = new Label { Name = "RTS_KEYBOARD" };
        internal Label RTS_KEYBOARD_CLICK = new Label { Name = "RTS_KEYBOARD_CLICK" };
        internal Label RTS_KCLICK = new Label { Name = "RTS_KCLICK" };
        internal RadioButton StARPG = new RadioButton { Name = "StARPG" };
        internal Label ARPG_TIME = new Label { Name = "ARPG_TIME" };
        internal Label ARPG_DATE = new Label { Name = "ARPG_DATE" };
        internal Label ARPG_MOUSE = new Label { Name = "ARPG_MOUSE" };
        internal Label ARPG_MOUSE_CLICK = new Label { Name = "ARPG_MOUSE_CLICK" };
        internal Label ARPG_MCLICK = new Label { Name = "ARPG_MCLICK" };
        internal Label ARPG_MOUSE_MOVE = new Label { Name = "ARPG_MOUSE_MOVE" };
        internal Label ARPG_KEYBOARD = new Label { Name = "ARPG_KEYBOARD" };
        internal Label ARPG_KEYBOARD_CLICK = new Label { Name = "ARPG_KEYBOARD_CLICK" };
        internal Label ARPG_KCLICK = new Label { Name = "ARPG_KCLICK" };
        internal RadioButton StSLG = new RadioButton { Name = "StSLG" };
        internal Label SLG_TIME = new Label { Name = "SLG_TIME" };
        internal Label SLG_DATE = new Label { Name = "SLG_DATE" };
        internal Label SLG_MOUSE = new Label { Name = "SLG_MOUSE" };
        internal Label SLG_MOUSE_CLICK = new Label { Name = "SLG_MOUSE_CLICK" };
        internal Label SLG_MCLICK = new Label { Name = "SLG_MCLICK" };
        internal Label SLG_MOUSE_MOVE = new Label { Name = "SLG_MOUSE_MOVE" };
        internal Label SLG_KEYBOARD = new Label { Name = "SLG_KEYBOARD" };
        internal Label SLG_KEYBOARD_CLICK = new Label { Name = "SLG_KEYBOARD_CLICK" };
        internal Label SLG_KCLICK = new Label { Name = "SLG_KCLICK" };
        internal RadioButton StFPS = new RadioButton { Name = "StFPS" };
        internal Label FPS_TIME = new Label { Name = "FPS_TIME" };
        internal Label FPS_DATE = new Label { Name = "FPS_DATE" };
        internal Label FPS_MOUSE = new Label { Name = "FPS_MOUSE" };
        internal Label FPS_MOUSE_CLICK = new Label { Name = "FPS_MOUSE_CLICK" };
        internal Label FPS_MCLICK = new Label { Name = "FPS_MCLICK" };
        internal Label FPS_MOUSE_MOVE = new Label { Name = "FPS_MOUSE_MOVE" };
        internal Label FPS_KEYBOARD = new Label { Name = "FPS_KEYBOARD" };
        internal Label FPS_KEYBOARD_CLICK = new Label { Name = "FPS_KEYBOARD_CLICK" };
        internal Label FPS_KCLICK = new Label { Name = "FPS_KCLICK" };
        internal RadioButton StAVG = new RadioButton { Name = "StAVG" };
        internal Label AVG_TIME = new Label { Name = "AVG_TIME" };
        internal Label AVG_DATE = new Label { Name = "AVG_DATE" };
        internal Label AVG_MOUSE = new Label { Name = "AVG_MOUSE" };
        internal Label AVG_MOUSE_CLICK = new Label { Name = "AVG_MOUSE_CLICK" };
        internal Label AVG_MCLICK = new Label { Name = "AVG_MCLICK" };
        internal Label AVG_MOUSE_MOVE = new Label { Name = "AVG_MOUSE_MOVE" };
        internal Label AVG_KEYBOARD = new Label { Name = "AVG_KEYBOARD" };
        internal Label AVG_KEYBOARD_CLICK = new Label { Name = "AVG_KEYBOARD_CLICK" };
        internal Label AVG_KCLICK = new Label { Name = "AVG_KCLICK" };
        internal RadioButton StRPG = new RadioButton { Name = "StRPG" };
        internal Label RPG_TIME = new Label { Name = "RPG_TIME" };
        internal Label RPG_DATE = new Label { Name = "RPG_DATE" };
        internal Label RPG_MOUSE = new Label { Name = "RPG_MOUSE" };
        internal Label RPG_MOUSE_CLICK = new Label { Name = "RPG_MOUSE_CLICK" };
        internal Label RPG_MCLICK = new Label { Name = "RPG_MCLICK" };
        internal Label RPG_MOUSE_MOVE = new Label { Name = "RPG_MOUSE_MOVE" };
        internal Label RPG_KEYBOARD = new Label { Name = "RPG_KEYBOARD" };
        internal Label RPG_KEYBOARD_CLICK = new Label { Name = "RPG_KEYBOARD_CLICK" };
        internal Label RPG_KCLICK = new Label { Name = "RPG_KCLICK" };
        internal RadioButton StSPG = new RadioButton { Name = "StSPG" };
        internal Label SPG_TIME = new Label { Name = "SPG_TIME" };
        internal Label SPG_DATE = new Label { Name = "SPG_DATE" };
        internal Label SPG_MOUSE = new Label { Name = "SPG_MOUSE" };
        internal Label SPG_MOUSE_CLICK = new Label { Name = "SPG_MOUSE_CLICK" };
        internal Label SPG_MCLICK = new Label { Name = "SPG_MCLICK" };
        internal Label SPG_MOUSE_MOVE = new Label { Name = "SPG_MOUSE_MOVE" };
        internal Label SPG_KEYBOARD = new Label { Name = "SPG_KEYBOARD" };
        internal Label SPG_KEYBOARD_CLICK = new Label { Name = "SPG_KEYBOARD_CLICK" };
        internal Label SPG_KCLICK = new Label { Name = "SPG_KCLICK" };
        internal RadioButton StOTHERS = new RadioButton { Name = "StOTHERS" };
        internal Label OTHERS_TIME = new Label { Name = "OTHERS_TIME" };
        internal Label OTHERS_DATE = new Label { Name = "OTHERS_DATE" };
        internal Label OTHERS_MOUSE = new Label { Name = "OTHERS_MOUSE" };
        internal Label OTHERS_MOUSE_CLICK = new Label { Name = "OTHERS_MOUSE_CLICK" };
        internal Label OTHERS_MCLICK = new Label { Name = "OTHERS_MCLICK" };
        internal Label OTHERS_MOUSE_MOVE = new Label { Name = "OTHERS_MOUSE_MOVE" };
        internal Label OTHERS_KEYBOARD = new Label { Name = "OTHERS_KEYBOARD" };
        internal Label OTHERS_KEYBOARD_CLICK = new Label { Name = "OTHERS_KEYBOARD_CLICK" };
        internal Label OTHERS_KCLICK = new Label { Name = "OTHERS_KCLICK" };

        //활동 상세 화면
        internal Grid PageActivity = new Grid { Name = "PageActivity" };
        internal Grid PageActivityHeader = new Grid { Name = "PageActivityHeader" };
        internal Image ActivitiesBar = new Image { Name = "ActivitiesBar" };
        internal Image ActivitesBarIcon = new Image { Name = "ActivitesBarIcon" };
        internal Label SplitsTitle = new Label { Name = "SplitsTitle" };
        internal Label TIME = new Label { Name = "TIME" };
        internal Label ActivityTime = new Label { Name = "ActivityTime" };
        internal Label CURRENT = new Label { Name = "CURRENT" };
        internal Label ActivityAPM = new Label { Name = "ActivityAPM" };
        /// <summary>
        /// Splits and Charts have no GroupName, so they exclude each other only when placed in one
        /// panel. Checked is raised only when a button actually becomes checked, while Click is
        /// raised on every press.
        /// </summary>
        internal RadioButton Splits = new RadioButton { Name = "Splits" };
        internal RadioButton Charts = new RadioButton { Name = "Charts" };
        internal Grid PageActivityStat = new Grid { Name = "PageActivityStat" };
        internal Image image4 = new Image { Name = "image4" };
        internal Image image5 = new Image { Name = "image5" };
        internal Label TOTAL_MCLICKS = new Label { Name = "TOTAL_MCLICKS" };
        internal Label CLICK_MIN = new Label { Name = "CLICK_MIN" };
        internal Label MAX_APM = new Label { Name = "MAX_APM" };
        internal Label CLICK_NITRO = new Label { Name = "CLICK_NITRO" };
        internal Label TOTAL_DISTANCE = new Label { Name = "TOTAL_DISTANCE" };
        internal Label DISTANCE_MIN = new Label { Name = "DISTANCE_MIN" };
        internal Label LIFT_OFF_COUNT = new Label { Name = "LIFT_OFF_COUNT" };
        internal Label MOVE_NITRO = new Label { Name = "MOVE_NITRO" };
        internal Label TOTALCLICKS_Stat1 = new Label { Name = "TOTALCLICKS_Stat1" };
        internal Label CLICKMIN_Stat1 = new Label { Name = "CLICKMIN_Stat1" };
        internal Label MAXAPM_Stat1 = new Label { Name = "MAXAPM_Stat1" };
        internal Label CLICKNITRO_Stat1 = new Label { Name = "CLICKNITRO_Stat1" };
        internal Label TOTALDISTANCE_Stat1 = new Label { Name = "TOTALDISTANCE_Stat1" };
        internal Label DISTANCEMIN_Stat1 = new Label { Name = "DISTANCEMIN_Stat1" };
        internal Label LIFTOFFCOUNT_Stat1 = new Label { Name = "LIFTOFFCOUNT_Stat1" };
        internal Label MOVENITRO_Stat1 = new Label { Name = "MOVENITRO_Stat1" };
        internal Label MOUSE_AREA1 = new Label { Name = "MOUSE_AREA1" };
        internal Label KEYBOARD_AREA1 = new Label { Name = "KEYBOARD_AREA1" };
        internal Image image6 = new Image { Name = "image6" };
        /// <summary>
        /// TKey21 to TKey30 form the third ten-pair top-key block, this one on the activity detail
        /// page. The pairing of TKey and TKeyC by index holds here as well.
        /// Continues the shared pair numbering at 21; the pairs for this page run to 30.
        /// </summary>
        internal Label TKey21 = new Label { Name = "TKey21" };
        internal Label TKeyC21 = new Label { Name = "TKeyC21" };
        internal Label TKey22 = new Label { Name = "TKey22" };
        internal Label TKeyC22 = new Label { Name = "TKeyC22" };
        internal Label TKey23 = new Label { Name = "TKey23" };
        internal Label TKeyC23 = new Label { Name = "TKeyC23" };
        internal Label TKey24 = new Label { Name = "TKey24" };
        internal Label TKeyC24 = new Label { Name = "TKeyC24" };
        internal Label TKey25 = new Label { Name = "TKey25" };
        internal Label TKeyC25 = new Label { Name = "TKeyC25" };
        internal Label TKey26 = new Label { Name = "TKey26" };
        internal Label TKeyC26 = new Label { Name = "TKeyC26" };
        internal Label TKey27 = new Label { Name = "TKey27" };
        internal Label TKeyC27 = new Label { Name = "TKeyC27" };
        internal Label TKey28 = new Label { Name = "TKey28" };
        internal Label TKeyC28 = new Label { Name = "TKeyC28" };
        internal Label TKey29 = new Label { Name = "TKey29" };
        internal Label TKeyC29 = new Label { Name = "TKeyC29" };
        internal Label TKey30 = new Label { Name = "TKey30" };
        internal Label TKeyC30 = new Label { Name = "TKeyC30" };
        internal Label TOP_HOT_KEYS = new Label { Name = "TOP_HOT_KEYS" };
        internal Label TOTAL_KCLICKS = new Label { Name = "TOTAL_KCLICKS" };
        internal Label KCLICK_MIN = new Label { Name = "KCLICK_MIN" };
        internal Label MAX_APM_K = new Label { Name = "MAX_APM_K" };
        internal Label KCLICK_NITRO = new Label { Name = "KCLICK_NITRO" };
        internal Label TOTALCLICKS_KBD_Stat1 = new Label { Name = "TOTALCLICKS_KBD_Stat1" };
        internal Label MINCLICKS_KBD_Stat1 = new Label { Name = "MINCLICKS_KBD_Stat1" };
        internal Label MAXAPM_KBD_Stat1 = new Label { Name = "MAXAPM_KBD_Stat1" };
        internal Label CLICKNITRO_KBD_Stat1 = new Label { Name = "CLICKNITRO_KBD_Stat1" };
        /// <summary>
        /// NOTE_ACTIVITY is the second of the three boxes wired to ClickToEnter, so that handler
        /// uses its sender to know whether the statistics note, this activity note or the friends
        /// MESSAGE box took focus.
        /// </summary>
        internal TextBox NOTE_ACTIVITY = new TextBox { Name = "NOTE_ACTIVITY" };
        internal Button Publish1 = new Button { Name = "Publish1" };
        internal Grid PageActivitySplits = new Grid { Name = "PageActivitySplits" };
        /// <summary>
        /// MouseActivity here and MouseActivity_Copy in the charts block are separate Grid
        /// instances. The _Copy suffix makes a distinct field, and a change to one is not mirrored
        /// in the other.
        /// </summary>
        internal Grid MouseActivity = new Grid { Name = "MouseActivity" };
        internal Label MOUSE_AREA2 = new Label { Name = "MOUSE_AREA2" };
        internal StackPanel ActivityMouseDataList = new StackPanel { Name = "ActivityMouseDataList" };
        internal Grid KeyboardActivity = new Grid { Name = "KeyboardActivity" };
        internal Label KEYBOARD_AREA2 = new Label { Name = "KEYBOARD_AREA2" };
        internal StackPanel ActivityKeyboardDataList = new StackPanel { Name = "ActivityKeyboardDataList" };

        //마우스 차트, 키보드 차트
        internal Grid PageActivityCharts = new Grid { Name = "PageActivityCharts" };
        internal Grid MouseActivity_Copy = new Grid { Name = "MouseActivity_Copy" };
        internal Label MOUSE_AREA = new Label { Name = "MOUSE_AREA" };
        internal Label ClickChar = new Label { Name = "ClickChar" };
        /// <summary>
        /// MouseClickChart is a Canvas. It places children by the Canvas.Left and Canvas.Top
        /// attached properties and reports no size from them, so it takes its size from its parent
        /// or from Width and Height. A Line inside it uses coordinates relative to the canvas with
        /// Y growing downward, so a bar of height 30 rising from y = 100 runs from Y1 = 100 to Y2 =
        /// 70.
        /// </summary>
        internal Canvas MouseClickChart = new Canvas { Name = "MouseClickChart" };
        internal Grid Chart = new Grid { Name = "Chart" };
        /// <summary>
        /// A new Line has X1, Y1, X2 and Y2 all at 0 and no Stroke, so it stays invisible until
        /// both its coordinates and a stroke are set.
        /// There are ten mouse chart lines here and ten keyboard chart lines, KeyboardCharLine1 to
        /// KeyboardCharLine10, further down. Code that addresses them by index relies on both sets
        /// staying at ten.
        /// </summary>
        internal Line MouseCharLine1 = new Line { Name = "MouseCharLine1" };
        internal Line MouseCharLine2 = new Line { Name = "MouseCharLine2" };
        internal Line MouseCharLine3 = new Line { Name = "MouseCharLine3" };
        internal Line MouseCharLine4 = new Line { Name = "MouseCharLine4" };
        internal Line MouseCharLine5 = new Line { Name = "MouseCharLine5" };
        internal Line MouseCharLine6 = new Line { Name = "MouseCharLine6" };
        internal Line MouseCharLine7 = new Line { Name = "MouseCharLine7" };
        internal Line MouseCharLine8 = new Line { Name = "MouseCharLine8" };
        internal Line MouseCharLine9 = new Line { Name = "MouseCharLine9" };
        internal Line MouseCharLine10 = new Line { Name = "MouseCharLine10" };
        internal Label Min_Click = new Label { Name = "Min_Click" };
        internal Label MoveChar = new Label { Name = "MoveChar" };
        /// <summary>
        /// MouseMoveChart is another Canvas with the same rules: child positions are
        /// canvas-relative and Y grows downward.
        /// </summary>
        internal Canvas MouseMoveChart = new Canvas { Name = "MouseMoveChart" };
        /// <summary>
        /// MotionChart is a Polygon with an empty Points collection and no Fill or Stroke, so it
        /// draws nothing until both are set. It closes its outline from the last point back to the
        /// first, so tops at (0, 60), (10, 40) and (20, 50) plus corners (20, 100) and (0, 100)
        /// enclose the area down to y = 100.
        /// </summary>
        internal Polygon MotionChart = new Polygon { Name = "MotionChart" };
        internal Label Min_Move = new Label { Name = "Min_Move" };
        internal Grid KeyboardActivity_Copy = new Grid { Name = "KeyboardActivity_Copy" };
        internal Label KEYBOARD_AREA = new Label { Name = "KEYBOARD_AREA" };
        internal Label KClickChar = new Label { Name = "KClickChar" };
        /// <summary>
        /// KeyboardClickChart is a Canvas laid out like MouseClickChart, and KeyboardCharLine1 to
        /// KeyboardCharLine10 below it follow the same coordinate rules.
        /// </summary>
        internal Canvas KeyboardClickChart = new Canvas { Name = "KeyboardClickChart" };
        internal Line KeyboardCharLine1 = new Line { Name = "KeyboardCharLine1" };
        internal Line KeyboardCharLine2 = new Line { Name = "KeyboardCharLine2" };
        internal Line KeyboardCharLine3 = new Line { Name = "KeyboardCharLine3" };
        internal Line KeyboardCharLine4 = new Line { Name = "KeyboardCharLine4" };
        internal Line KeyboardCharLine5 = new Line { Name = "KeyboardCharLine5" };
        internal Line KeyboardCharLine6 = new Line { Name = "KeyboardCharLine6" };
        internal Line KeyboardCharLine7 = new Line { Name = "KeyboardCharLine7" };
        internal Line KeyboardCharLine8 = new Line { Name = "KeyboardCharLine8" };
        internal Line KeyboardCharLine9 = new Line { Name = "KeyboardCharLine9" };
        internal Line KeyboardCharLine10 = new Line { Name = "KeyboardCharLine10" };
        internal Label Min_KClick = new Label { Name = "Min_KClick" };
        internal Grid PageActivityFoot = new Grid { Name = "PageActivityFoot" };
        /// <summary>
        /// BtnDeleteEntry and BtnReShare share Action_Clicked, so a delete and a re-share arrive at
        /// the same handler and are told apart by sender.
        /// </summary>
        internal Button BtnDeleteEntry = new Button { Name = "BtnDeleteEntry" };
        internal Button BtnReShare = new Button { Name = "BtnReShare" };

        //친구 화면
        internal Grid PageFriends = new Grid { Name = "PageFriends" };
        /// <summary>
        /// MessgaeText and MESSAGE are two separate TextBoxes on the friends page, and only MESSAGE
        /// is wired to ClickToEnter through GotKeyboardFocus.
        /// </summary>
        internal TextBox MessgaeText = new TextBox { Name = "MessgaeText" };
        internal Button BtnDeleteFriend = new Button { Name = "BtnDeleteFriend" };
        internal Button BtnSearchFriend = new Button { Name = "BtnSearchFriend" };
        internal Button BtnRefresh = new Button { Name = "BtnRefresh" };
        internal Grid ContentFriends = new Grid { Name = "ContentFriends" };
        internal TextBox MESSAGE = new TextBox { Name = "MESSAGE" };
        internal Button BtnSend = new Button { Name = "BtnSend" };
        /// <summary>
        /// FriendsList and MessagesList are StackPanels, so each list grows with its Children and
        /// scrolls only inside a ScrollViewer. Removing a row means removing its element from
        /// Children.
        /// </summary>
        internal StackPanel FriendsList = new StackPanel { Name = "FriendsList" };
        internal StackPanel MessagesList = new StackPanel { Name = "MessagesList" };
        internal Grid ContentSocialClub = new Grid { Name = "ContentSocialClub" };
        /// <summary>
        /// WebIONear through WebIOCONTACT are five RadioButtons with no GroupName, so which of them
        /// clear one another depends on the panel they are placed in. InitializeComponent attaches
        /// no handler to any of them.
        /// </summary>
        internal RadioButton WebIONear = new RadioButton { Name = "WebIONear" };
        internal RadioButton WebIOFB = new RadioButton { Name = "WebIOFB" };
        internal RadioButton WebIOSINA = new RadioButton { Name = "WebIOSINA" };
        internal RadioButton WebIOTEN = new RadioButton { Name = "WebIOTEN" };
        internal RadioButton WebIOCONTACT = new RadioButton { Name = "WebIOCONTACT" };
        internal StackPanel ContactList = new StackPanel { Name = "ContactList" };

        //탭, 상단 버튼
        internal Grid Tab = new Grid { Name = "Tab" };
        /// <summary>
        /// TabStart, TabACT, TabFR, TabSet and TanLOG are RadioButtons, so at most one per group
        /// stays checked. Checked is raised only on a change to checked, whereas Click is raised on
        /// every press, so pressing the current tab again raises Click but not Checked.
        /// </summary>
        internal RadioButton TabStart = new RadioButton { Name = "TabStart" };
        internal RadioButton TabACT = new RadioButton { Name = "TabACT" };
        internal RadioButton TabFR = new RadioButton { Name = "TabFR" };
        internal RadioButton TabSet = new RadioButton { Name = "TabSet" };
        internal RadioButton TanLOG = new RadioButton { Name = "TanLOG" };
        internal Grid MainButtons = new Grid { Name = "MainButtons" };
        internal Image image = new Image { Name = "image" };
        internal Label appverion_logo = new Label { Name = "appverion_logo" };
        internal Button MyClose = new Button { Name = "MyClose" };
        internal Button Question = new Button { Name = "Question" };
        internal Button Narrow = new Button { Name = "Narrow" };

        //팝업
        internal Grid SavePopup = new Grid { Name = "SavePopup" };
        internal Label MouseDesc = new Label { Name = "MouseDesc" };
        internal Label KeyboardDesc = new Label { Name = "KeyboardDesc" };
        internal Button BtnDone = new Button { Name = "BtnDone" };
        internal Grid ErrorPopup = new Grid { Name = "ErrorPopup" };
        internal Label MessageTitle = new Label { Name = "MessageTitle" };
        /// <summary>
        /// ErrorDesc is a TextBlock, so a long error message stays on one line and is cut off at
        /// the edge unless TextWrapping is set.
        /// </summary>
        internal TextBlock ErrorDesc = new TextBlock { Name = "ErrorDesc" };
        internal Button BtnDone1 = new Button { Name = "BtnDone1" };
        internal Grid AlterPopup = new Grid { Name = "AlterPopup" };
        internal Label Alter_MESSAGE = new Label { Name = "Alter_MESSAGE" };
        /// <summary>
        /// BtnAbort and BtnUpdate each have a handler of their own, BtnAbort_Clicked and
        /// BtnUpdate_Clicked. They are the only buttons in InitializeComponent whose Click handler
        /// is not shared with another control.
        /// </summary>
        internal Button BtnAbort = new Button { Name = "BtnAbort" };
        internal Button BtnUpdate = new Button { Name = "BtnUpdate" };
        internal TextBlock AlterDesc = new TextBlock { Name = "AlterDesc" };
        /// <summary>
        /// WebPopup is a real Popup. Its content shows only while IsOpen is true, which is false on
        /// creation, and it is rendered in a separate top-level window placed by its Placement
        /// settings, so it can extend past the edges of MainWindow.
        /// </summary>
        internal Popup WebPopup = new Popup { Name = "WebPopup" };
        /// <summary>
        /// WEBBROWER hosts a native browser control in its own window handle, so WPF elements in
        /// the same window cannot be drawn over it. Inside the Popup it lives in that popup's
        /// window. Like every control here it must be used from the UI thread.
        /// </summary>
        internal WebBrowser WEBBROWER = new WebBrowser { Name = "WEBBROWER" };
        internal Grid WaitingPopup = new Grid { Name = "WaitingPopup" };
        internal Image Waiting = new Image { Name = "Waiting" };
        internal Label noDevice = new Label { Name = "noDevice" };
        /// <summary>
        /// Every field above is created by its initializer in declaration order when a MainWindow
        /// is constructed, before the Window base constructor and any constructor body run. Until
        /// something adds it to a panel, each element has no parent, and because a WPF element can
        /// have only one parent, each field can appear in just one place in the tree.
        /// </summary>
        internal Image LockAP = new Image { Name = "LockAP" };
    #endregion

    #region PUBLIC - Event trigger
        //화면 요소의 이벤트 연결.
        public void InitializeComponent()
        {
            placingControls();
            Loaded += Window_Loaded;

            passwordBox.KeyDown += OnKeyDownHandler;

            LOGINB.Click += ButtonClicked_ToLogin;
            FBB.Click += ButtonClicked_ToLogin;
            TWB.Click += ButtonClicked_ToLogin;
            SWB.Click += ButtonClicked_ToLogin;

            FBB3.Click += signUp;
            TWB3.Click += signUp;
            SWB3.Click += signUp;
            SUB3.Click += signUp;

            SEMAIL.GotKeyboardFocus += NAME_TextChanged;
            MEASUREMENT_CM.Click += memberInformationChanged;
            MEASUREMENT_INCH.Click += memberInformationChanged;
            NAME.GotKeyboardFocus += NAME_TextChanged;
            EVERYONE.Click += memberInformationChanged;
            FRIENDS.Click += memberInformationChanged;
            ME.Click += memberInformationChanged;

            NOTE_STAT.GotKeyboardFocus += ClickToEnter;
            NOTE_ACTIVITY.GotKeyboardFocus += ClickToEnter;

            BtnDeleteEntry.Click += Action_Clicked;
            BtnReShare.Click += Action_Clicked;

            MESSAGE.GotKeyboardFocus += ClickToEnter;

            BtnAbort.Click += BtnAbort_Clicked;
            BtnUpdate.Click += BtnUpdate_Clicked;
        }
    #endregion
    }
}
