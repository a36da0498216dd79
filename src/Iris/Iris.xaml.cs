using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using MainPage;
using Microsoft.Win32;

namespace Iris
{
    /// <summary>
    /// The settings and macro pages of the bound mouse. The device is reached with the feature
    /// reports of MainPage.Functions: report 0 with command CommandProfile reads (sub-command 0)
    /// or selects (sub-command 1) the active profile, which the device answers in byte 2.
    /// </summary>
    public partial class Iris : UserControl
    {
        public delegate void LanguageCallBack(int Old, int New);

        internal const byte CommandProfile = 0x0C;
        internal const string LinkModel = "Iris JP";
        static readonly int[] Locales = { 1033, 1028, 2052, 1029, 1036, 1031, 1040, 1041, 1042, 1045, 1046, 1049, 3082, 1055, 1054 };
        static readonly string[] LocaleNames = { "English", "繁體中文", "简体中文", "Čeština", "Français", "Deutsch", "Italiano", "日本語", "한국어", "Polski", "Português", "Русский", "Español", "Türkçe", "ไทย" };

        private LanguageCallBack LanguageChangedCallBack;
        private string MousePath = "";
        private string HidPath = "";
        private DispatcherTimer ProfileTimer = new DispatcherTimer();

        public Iris()
        {
            InitializeComponent();
            ProfileTimer.Interval = new TimeSpan(0, 0, 2);
            ProfileTimer.Tick += (s, e) => ShowProfile();
            AddingLinkRows();
        }

        /// <summary>
        /// One row per profile: the switch and the name of the program (its process name) that
        /// selects the profile while it has the focus. Each change is stored under GAMING
        /// MOUSE\Iris JP as ProfileNLinkON ("TRUE" or "FALSE") and ProfileNLinkName, where the main
        /// window's link check reads them.
        /// </summary>
        private void AddingLinkRows()
        {
            RegistryKey Key = Registry.CurrentUser.OpenSubKey(@"Software\PelbeRex\GAMING MOUSE\" + LinkModel);
            for (int i = 0; i < 10; i++)
            {
                string NameValue = "Profile" + i + "LinkName", OnValue = "Profile" + i + "LinkON";
                TextBox App = new TextBox { Width = 160, Text = Key == null ? "" : (Key.GetValue(NameValue) ?? "").ToString() };
                CheckBox Link = new CheckBox { Content = (i + 1).ToString(), IsChecked = Key != null && (Key.GetValue(OnValue) ?? "").ToString() == "TRUE" };
                App.TextChanged += (s, e) => Functions.SetRegSetting(NameValue, App.Text.Trim(), LinkModel);
                Link.Click += (s, e) => Functions.SetRegSetting(OnValue, Link.IsChecked == true ? "TRUE" : "FALSE", LinkModel);
                StackPanel Row = new StackPanel { Orientation = Orientation.Horizontal };
                Row.Children.Add(Link);
                Row.Children.Add(App);
                LinkList.Children.Add(Row);
            }
        }

        public void SetLanCallBack(LanguageCallBack CallBack)
        {
            LanguageChangedCallBack = CallBack;
        }

        public void UpdateUILanguage(int Old, int New)
        {
            MainPage.Language.SetLanguage(Main.Children, Old, New);
        }

        public void LanguageChanged(int Old, int New)
        {
            UpdateUILanguage(Old, New);
        }

        /// <summary>
        /// Binds the device and reads its profile; false when the device does not answer. Reset
        /// clears the macro page for the new device.
        /// </summary>
        public bool SetDevicePath(string mousePath, string hidPath, int SN, bool Reset)
        {
            MousePath = mousePath;
            HidPath = hidPath;
            DeviceText.Content = string.Format("{0:X4}", SN);
            if (Reset)
            {
                MacroList.Items.Clear();
            }
            bool Answered = ShowProfile();
            ProfileTimer.Start();
            return Answered;
        }

        private bool ShowProfile()
        {
            Functions.SetFeature(new byte[] { 0x00, CommandProfile, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 }, HidPath, 9);
            byte[] Reply = Functions.GetFeature(0x00, HidPath, 9);
            if (Reply[0] == 0xFF || Reply.Length < 3)
            {
                return false;
            }
            ProfileText.Content = MainPage.Language.PathTextUI("Profile") + " " + (Reply[2] + 1);
            return true;
        }

        /// <summary>
        /// Shows what a raw input report holds: the key label of a keyboard report, the button
        /// flags and motion of a mouse report, or the bytes of a HID report. Key strokes are also
        /// listed on the macro page.
        /// </summary>
        public void processUIRawInputMessage(ArrayList[] Data)
        {
            int Type = Convert.ToInt32(Data[0][(int)eRawData.Type]);
            if (Type == (int)eRIM_TYPE.Keyboard && Data[2].Count >= 5)
            {
                int Flags = Convert.ToInt32(Data[2][1]);
                string[] Key = Functions.ReturnKeyboardHScanCode(Convert.ToInt32(Data[2][3]), Convert.ToInt32(Data[2][0]), Flags, Convert.ToInt32(Data[2][4]));
                InputText.Content = Key[0];
                if (Key[0] != null && PageMacro.Visibility == Visibility.Visible)
                {
                    MacroList.Items.Add(Key[0] + ((Flags & 1) == 0 ? " ↓" : " ↑"));
                }
            }
            else if (Type == (int)eRIM_TYPE.Mouse && Data[1].Count >= 7)
            {
                InputText.Content = string.Format("{0:X4} {1},{2}", Data[1][1], Data[1][5], Data[1][6]);
            }
            else if (Type == (int)eRIM_TYPE.HID)
            {
                string Bytes = "";
                foreach (object B in Data[4]) { Bytes += string.Format("{0:X2} ", B); }
                InputText.Content = Bytes.Trim();
            }
        }

        public void ShowPageForSettings()
        {
            PageSettings.Visibility = Visibility.Visible;
            PageMacro.Visibility = Visibility.Hidden;
        }

        public void ShowPageForMacro()
        {
            PageSettings.Visibility = Visibility.Hidden;
            PageMacro.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// The settings dialog, where the language is picked. A new language is stored and
        /// handed to the callback with the one before it.
        /// </summary>
        public void ShowDialogForSettings(bool Modal)
        {
            ComboBox LanguageBox = new ComboBox();
            for (int i = 0; Locales.Length > i; i++)
            {
                LanguageBox.Items.Add(new ComboBoxItem { Content = LocaleNames[i], Tag = Locales[i] });
                if (Locales[i] == MainPage.Language.Lan) { LanguageBox.SelectedIndex = i; }
            }
            Window Dialog = new Window { Title = MainPage.Language.PathTextUI("Settings"), Content = LanguageBox, Width = 240, SizeToContent = SizeToContent.Height, Owner = Window.GetWindow(this) };
            LanguageBox.SelectionChanged += (s, e) =>
            {
                int Old = MainPage.Language.Lan;
                int New = (int)((ComboBoxItem)LanguageBox.SelectedItem).Tag;
                MainPage.Language.LanguageSelect(New, true);
                if (LanguageChangedCallBack != null) { LanguageChangedCallBack(Old, New); }
                UpdateUILanguage(Old, New);
            };
            if (Modal) { Dialog.ShowDialog(); } else { Dialog.Show(); }
        }

        /// <summary>
        /// Selects profile Profile (counted from 0) on the device and shows it.
        /// </summary>
        public void switchingUIProfile(byte Profile)
        {
            Functions.SetFeature(new byte[] { 0x00, CommandProfile, 0x01, Profile, 0x00, 0x00, 0x00, 0x00, 0x00 }, HidPath, 9);
            Dispatcher.BeginInvoke(new Action(() => ShowProfile()));
        }

        public void StopTimer()
        {
            ProfileTimer.Stop();
        }
    }
}
