/*
 * Runs the account side of the main window: provider login and sign-up, logout confirmation,
 * loading and collecting member settings, and checking for, downloading and launching a newer
 * installer. A single alert popup serves every confirmation: ShowAlertMessage records a type in
 * g_AlertType and sets the captions, and BtnAbort_Clicked and BtnUpdate_Clicked dispatch on that
 * type. g_bLogOn and g_UserID hold login state, and registryManager keeps saved credentials and
 * provider IDs. initializingApplicationEnvironment runs first: it wires events, restores saved
 * credentials and may schedule an automatic login on JobScheduleTimer, which also carries the
 * deferred download step.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows.Interop;

namespace PrilaVik
{
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        #region Login & Logout


        /// <summary>
        /// Logs in with the provider chosen by the clicked button's name (FBB, TWB, SWB or LOGINB)
        /// and, on success, loads the user's data and may remember the account. Any other name
        /// returns false at once without touching the UI. A rejected login unlocks the UI, clears
        /// g_bLogOn and shows an error; the success path does not call LockUI. True means g_UserID
        /// is set and the friends, messages and activities have been rebuilt.
        /// </summary>
        public bool loginToServer(Button X)
        {
            APIV2Result result = new APIV2Result();

            // Stays false when a social login reuses the stored ID, so the registry is rewritten
            // only for a value the user typed.
            bool bSaveAccount = false;

            if (X.Name == "FBB")
            {
                // An empty password box is filled from the value stored under the provider's
                // registry key before the call, while a typed password marks the account for
                // saving; the other two social providers follow the same pattern.
                if( "" == passwordBox.Password )
                    passwordBox.Password = registryManager.GetValue(Define.REG_FACEBOOKID) .ToString();
                else
                    bSaveAccount = true;

                result = eSPORTSAPI.loginByFacebook(user.Text, passwordBox.Password);
            }
            else if (X.Name == "TWB")
            {
                if ("" == passwordBox.Password)
                    passwordBox.Password = registryManager.GetValue(Define.REG_TENCENTERID).ToString();
                else
                    bSaveAccount = true;
                result = eSPORTSAPI.loginByTenCenter( user.Text, passwordBox.Password);
            }
            else if (X.Name == "SWB")
            {
                if ("" == passwordBox.Password)
                    passwordBox.Password = registryManager.GetValue(Define.REG_SINAID).ToString();
                else
                    bSaveAccount = true;
                result = eSPORTSAPI.loginBySina(user.Text, passwordBox.Password);
            }
            else if (X.Name == "LOGINB")
            {
                // The plain email login marks the account for saving in every case, even when the
                // password box was empty.
                result = eSPORTSAPI.login(user.Text, passwordBox.Password);
                bSaveAccount = true;
            }
            
            else
                return false;

            // A connection failure gets the generic message m_Messages[9]; otherwise the server's
            // Data, if present, is shown as the reason. With neither, the failure only unlocks the
            // UI and clears g_bLogOn.
            if (!result.IsCommandSuccess())
            {
                LockUI(false);
                g_bLogOn = false;
                if (result.ConnectFailure == true)
                    ShowErrorMessage(languageManager.m_Messages[9].ToString());
                else if(result.Data != null)
                    ShowErrorMessage(result.Data.ToString());

                return false;
            }

            // Any exception from here on returns false and skips saving the account.
            try
            {
                // On success Data carries the user's ID, which also keys the per-user file path
                // set up below.
                g_UserID = result.Data.ToString();

                g_bLogOn = true;
                // The computer's location is fetched once and reused by later logins for as long
                // as g_GeoLocation has a value.
                if (!g_GeoLocation.hasValue)
                    g_GeoLocation = eSPORTSAPI.fetchMyComputerLocation();
                
                fileManager.initializeUserPath(g_UserID);

                buildingFriendsList();
                buildingMessageList(null);
                buildingActivities();
            }
            catch (Exception ex)
            {
                return false;
            }

            // Social logins store the typed user name under the provider's key; the email login
            // stores both email and password, which initializingApplicationEnvironment reads back
            // to pre-fill the form and schedule an automatic login.
            if (bSaveAccount)
            {
                if (X.Name == "FBB")
                    registryManager.SetValue(Define.REG_FACEBOOKID, user.Text.ToString());
                else if (X.Name == "TWB")
                    registryManager.SetValue(Define.REG_TENCENTERID, user.Text.ToString());
                else if (X.Name == "SWB")
                    registryManager.SetValue(Define.REG_SINAID, user.Text.ToString());
                else if (X.Name == "LOGINB")
                {
                    registryManager.SetValue(Define.REG_USER_EMAIL, user.Text.ToString());

                    registryManager.SetValue(Define.REG_USER_PASSWORD, passwordBox.Password);
                }
            }
            return true;
        }
        
        /// <summary>
        /// Registers a new member through the provider named by the clicked button (FBB3, SWB3,
        /// TWB3 or SUB3), keeping the UI locked only for the server call. On success it clears the
        /// password box, remembers the typed user name under the provider's key and then loads
        /// account settings and the device list through startupDeviceUI.
        /// </summary>
        public void signUp(object sender, RoutedEventArgs e)
        {
            APIV2Result result = new APIV2Result();
            Button As = (Button)sender;
            // Not changed anywhere below, so the save block after a successful sign-up runs every
            // time.
            bool bSaveAccount = true;

            LockUI(true);

            if (As.Name == "FBB3")
            {
                result = eSPORTSAPI.registeringMemberByFacebook( user.Text, passwordBox.Password);
            }
            else if (As.Name == "SWB3")
            {
                result = eSPORTSAPI.registeringMemberBySina( user.Text, passwordBox.Password);
            }
            else if (As.Name == "TWB3")
            {
                result = eSPORTSAPI.registeringMemberByTenCenter( user.Text, passwordBox.Password);
            }
            else if (As.Name == "SUB3")
            {
                // The email sign-up passes the typed text as both of its first two arguments.
                result = eSPORTSAPI.registeringMember( user.Text, user.Text, passwordBox.Password);
            }
            else
            {
                // An unknown button unlocks right away, so the LockUI(true) above is undone on
                // every exit path.
                LockUI(false);
                return;
            }
            LockUI(false);

            // Failure shows result.Data as the message; unlike loginToServer, there is no separate
            // connection-failure branch here.
            if (!result.IsCommandSuccess() )
            {
                ShowErrorMessage( result.Data.ToString() );
                return;
            }

            registryManager.SetValue(g_UserID, result.Data.ToString());
            passwordBox.Password = "";

            if (bSaveAccount)
            {
                if (As.Name == "FBB3")
                    registryManager.SetValue(Define.REG_FACEBOOKID, user.Text.ToString());
                else if (As.Name == "TWB3")
                    registryManager.SetValue(Define.REG_TENCENTERID, user.Text.ToString());
                else if (As.Name == "SWB3")
                    registryManager.SetValue(Define.REG_SINAID, user.Text.ToString());
                else if (As.Name == "SUB3")
                    registryManager.SetValue(Define.REG_USER_EMAIL, user.Text.ToString());
            }

            startupDeviceUI();
        }
        
        /// <summary>
        /// Asks for confirmation instead of logging out: when logged in it clears the password box,
        /// opens alert type 2 and returns false, and the logout itself happens in continueLogout
        /// once the user confirms. Returns true only when no user is logged in.
        /// </summary>
        public bool signOut()
        {
            if (g_bLogOn)
            {
                passwordBox.Password = "";

                ShowAlertMessage(languageManager.m_Messages[5].ToString(), 2);

                return false;
            }
            return     true;
        }

        #endregion Login & Logout

        #region UI_Event_Handling
        //UI event Handling
        #region Login submit

        public System.Diagnostics.Process proc { get; set; }
        /// <summary>
        /// Handles the forgot-password and sign-up buttons on the login screen; every click first
        /// cancels a pending automatic login.
        /// </summary>
        private void LoginUI_Button_Click(object sender, RoutedEventArgs e)
        {
            Button As = (Button)sender;

            CancelAutoLogin_Tick();

            if (As.Name == "FPB")
            {
                Function.gotoWebSite(Define.urlForgotPassword);
            }
            else if (As.Name == "SUB" && Login_C3.Visibility == Visibility.Hidden)
            {
                Login_C1.Visibility = Visibility.Hidden;
                Login_C2.Visibility = Visibility.Hidden;
                Login_C3.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Switches back to the login panel C1. LOGIN3 also starts a login, but only when C1 was
        /// hidden; SUBMIT only shows C1 and focuses the password box.
        /// </summary>
        private void SubmitUI_Button_Click(object sender, RoutedEventArgs e)
        {
            Button As = (Button)sender;

            if (As.Name == "LOGIN3" && Login_C1.Visibility == Visibility.Hidden)
            {// to login
                Login_C1.Visibility = Visibility.Visible;
                Login_C2.Visibility = Visibility.Hidden;
                Login_C3.Visibility = Visibility.Hidden;
                passwordBox.Focus();

                // The panels are switched first so the login panel is visible when
                // ButtonClicked_ToLogin runs with LOGINB as its sender.
                ButtonClicked_ToLogin(LOGINB, e);
                return;
            }
            else if (As.Name == "SUBMIT")
            {// to login or resgister
                Login_C1.Visibility = Visibility.Visible;
                Login_C2.Visibility = Visibility.Hidden;
                Login_C3.Visibility = Visibility.Hidden;

                passwordBox.Focus();
            }
        }

        #endregion Login submit

        #region Normal Function

        /// <summary>
        /// Converts a stored value to what the screen shows: unchanged in centimeter mode, divided
        /// by 2.5 and rounded to the nearest integer when MEASUREMENT_INCH is checked. For example
        /// 7 becomes 2.8 and shows as 3, and 25 shows as 10.
        /// </summary>
        public int convertToDisplayUnits(int value)
        {
            if ( MEASUREMENT_INCH.IsChecked == true )
                return Convert.ToInt32(value / 2.5);

            return  value;
        }
        /// <summary>
        /// Inverse of convertToDisplayUnits in inch mode, multiplying by 2.5. Convert.ToInt32
        /// rounds halves to the even integer, so 3 gives 7.5 and becomes 8 while 5 gives 12.5 and
        /// becomes 12; a round trip is not exact, as 7 shows as 3 and comes back as 8.
        /// </summary>
        public int convertToRealUnits(int value)
        {
            if (MEASUREMENT_INCH.IsChecked == true)
                return Convert.ToInt32(value * 2.5);

            return value;
        }
       

        #endregion Normal Function

        #region 2nd Popup

        /// <summary>
        /// Abort action for alert type 2: closes the popup and returns to where the user was. With
        /// no current sheet it falls back to the login screen; otherwise it re-activates g_CurTab
        /// by calling Sheet_Activated directly. Any exception is caught and ignored.
        /// </summary>
        private void cancelLogout(object sender, RoutedEventArgs e)
        {
            try
            {
                AlterPopup.Visibility = System.Windows.Visibility.Hidden;

                if (g_CurTab == null)
                {
                    dismissAllPages(false);
                    Tab.Visibility = Visibility.Hidden;
                    Login.Visibility = Visibility.Visible;
                    Login_C1.Visibility = Visibility.Visible;
                }
                else
                    Sheet_Activated(g_CurTab, null);

                
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Confirm action for alert type 2: hides every page, shows the login panel and clears
        /// g_bLogOn; g_UserID is not changed here.
        /// </summary>
        private void continueLogout(object sender, RoutedEventArgs e)
        {
            try
            {
                AlterPopup.Visibility = System.Windows.Visibility.Hidden;
                dismissAllPages(false);
                Tab.Visibility = Visibility.Hidden;
                Login.Visibility = Visibility.Visible;
                Login_C1.Visibility = Visibility.Visible;
                g_bLogOn = false;
            }
            catch (Exception ex)
            {
            }
        }

        #endregion 2nd Popup

        #endregion UI_Event_Handling

        /// <summary>
        /// Loads the member's account settings from the server when a user ID is known, then lists
        /// devices in either case; a failed member query only skips the settings.
        /// </summary>
        private void startupDeviceUI()
        {
            if (g_UserID != null)
            {
                APIV2MemberInfo resultMemberInfo = eSPORTSAPI.getMemberInformation(g_UserID);
                if (resultMemberInfo.IsCommandSuccess())
                    loadingUserAccountSettings(resultMemberInfo.data);
            }

            ListDevice();
        }

        /// <summary>
        /// Shows the error popup with msg and a title, defaulting to m_PopupPage[0]. An open alert
        /// popup is hidden first so the two don't show together, and its captions are reset to the
        /// type 0 pair while g_AlertType keeps its old value.
        /// </summary>
        public void ShowErrorMessage( string msg, string title = null)
        {
            if (null == title)
                title = languageManager.m_PopupPage[0].ToString();

            MessageTitle.Content = title;
            ErrorDesc.Text = msg;
            if (AlterPopup.IsVisible == true)
            {
                AlterPopup.Visibility = System.Windows.Visibility.Hidden;

                BtnAbort.Content = languageManager.m_PopupPage[2];
                BtnUpdate.Content = languageManager.m_PopupPage[1];
            }
            ErrorPopup.Visibility = System.Windows.Visibility.Visible;
        }


        /// <summary>
        /// Shows the shared alert popup and stores AlertType in g_AlertType, which picks both the
        /// captions here and the action of each button. Types pair with handlers as 1
        /// cancelSave/continueSave, 2 cancelLogout/continueLogout, 3
        /// abortMemberInformation/updatingMemberInformation, 4 keepOlderVersion/the deferred
        /// download, 5 cancelUpdate/updateNow, while 0 has no action. Types 0 and 3 share captions
        /// 2 and 1; any other value leaves the previous captions in place.
        /// </summary>
        public void ShowAlertMessage( string msg , int AlertType = 0)
        {
            AlterDesc.Text = msg;
            if (ErrorPopup.IsVisible == true)
            {
                ErrorPopup.Visibility = System.Windows.Visibility.Hidden;
            }

            AlterPopup.Visibility = System.Windows.Visibility.Visible;

            g_AlertType = AlertType;
            if ( AlertType == 0)
            {
                BtnAbort.Content = languageManager.m_PopupPage[2];
                BtnUpdate.Content = languageManager.m_PopupPage[1];
            }
            else if (g_AlertType == 1)
            {
                BtnAbort.Content = languageManager.m_PopupPage[2];
                BtnUpdate.Content = languageManager.m_PopupPage[5];
            }
            else if (g_AlertType == 2)
            {
                BtnAbort.Content = languageManager.m_PopupPage[4];
                BtnUpdate.Content = languageManager.m_PopupPage[6];
            }
            else if (g_AlertType == 3)
            {
                BtnAbort.Content = languageManager.m_PopupPage[2];
                BtnUpdate.Content = languageManager.m_PopupPage[1];
            }
            else if (g_AlertType == 4)
            {
                BtnAbort.Content = languageManager.m_PopupPage[2];
                BtnUpdate.Content = languageManager.m_PopupPage[6];
            }
            else if (g_AlertType == 5)
            {
                BtnAbort.Content = languageManager.m_PopupPage[2];
                BtnUpdate.Content = languageManager.m_PopupPage[7];
            }
        }
        /// <summary>
        /// Left button of the alert popup, dispatching on the g_AlertType set by the last
        /// ShowAlertMessage. Type 0 and unknown types do nothing, so the popup stays open.
        /// </summary>
        private void BtnAbort_Clicked(object sender, RoutedEventArgs e)
        {
            if (g_AlertType == 0)
                return;
            else if (g_AlertType == 1)
            {// on Cancel
                cancelSave(sender, e);
            }
            else if (g_AlertType == 2)
            {
                cancelLogout(sender, e);
            }
            else if (g_AlertType == 3)
            {
                abortMemberInformation(sender, e);
            }
            else if (g_AlertType == 4)
            {
                keepOlderVersion(sender, e);
            }
            else if( g_AlertType == 5)
            {
                cancelUpdate( sender, e);
            }
        }

        /// <summary>
        /// Right button of the alert popup, dispatching on g_AlertType like BtnAbort_Clicked; type
        /// 0 and unknown types leave the popup open.
        /// </summary>
        private void BtnUpdate_Clicked(object sender, RoutedEventArgs e)
        {
            if (g_AlertType == 0)
                return;
            else if (g_AlertType == 1)
            {// on Continue
                continueSave(sender, e);
            }
            else if (g_AlertType == 2)
            {
                continueLogout(sender, e);
            }
            else if (g_AlertType == 3)
            {
                updatingMemberInformation(sender, e);
            }
            else if (g_AlertType == 4)
            {
                // Type 4 does not download inline: it locks the UI and hooks
                // downloadingNewerVersion onto JobScheduleTimer with a 1 ms interval, so this
                // click handler returns first and the download runs on a later tick.
                LockUI(true);
                JobScheduleTimer.Interval = new TimeSpan(0, 0, 0, 0, 1);
                JobScheduleTimer.Tick += new EventHandler(downloadingNewerVersion);
                JobScheduleTimer.Start();
            }
            else if (g_AlertType == 5)
            {
                updateNow(sender, e);
            }
        }

        /// <summary>
        /// Fills the settings sheet from the server's member data and clears
        /// g_memberSettingsChanged. Codes map as unit 1 to centimeters and anything else to inches,
        /// viewable_by 1 to everyone, 2 to friends and anything else to only me, gender 1 to male
        /// and anything else to female; collectingUserAccountSettings writes the same codes back.
        /// </summary>
        public void loadingUserAccountSettings( MemberData memberData )
        {
            g_memberSettingsChanged = false;
            // An empty email from the server leaves the box empty; any other value shows the email
            // saved in the registry rather than the server's.
            if ( memberData.email == ""  )
                SEMAIL.Text = memberData.email;
            else
                SEMAIL.Text = registryManager.GetValue( Define.REG_USER_EMAIL).ToString() ;
            if (memberData.unit == "1") // Centimeter
            {
                MEASUREMENT_CM.IsChecked = true;
                MEASUREMENT_INCH.IsChecked = false;
            }
            else
            {
                MEASUREMENT_CM.IsChecked = false;
                MEASUREMENT_INCH.IsChecked = true;
            }
            if (memberData.viewable_by == "1") // everyone
            {
                EVERYONE.IsChecked = true;
                FRIENDS.IsChecked = false;
                ME.IsChecked = false;
            }
            else if (memberData.viewable_by == "2") // Friends
            {
                EVERYONE.IsChecked = false;
                FRIENDS.IsChecked = true;
                ME.IsChecked = false;
            }
            else     // Personal
            {
                EVERYONE.IsChecked = false;
                FRIENDS.IsChecked = false;
                ME.IsChecked = true;
            }

            NAME.Text = memberData.fullname;
            if (memberData.gender == "1") // male
                GENDER.Text = "Male";
            else
                GENDER.Text = "Female";

            // The birthday is rebuilt as month, day and year, reading like March 5, 1990 when the
            // month is an English name as collectingUserAccountSettings sends it; that is the text
            // it later parses back. An empty month blanks the field.
            if (memberData.month == "")
                BIRTHDAY.Text = "";
            else
                BIRTHDAY.Text = memberData.month + " " + memberData.day + ", " + memberData.year;

            // LOCATION first shows the raw country ID; the lookup below replaces it with a name
            // only when that ID is found in the country list.
            g_country_id = memberData.country_id;
            LOCATION.Text = memberData.country_id;

            // The country list is fetched once and cached in g_countryList; a failed fetch leaves
            // it null so the next call tries again.
            if (g_countryList == null)
            {
                try
                {
                    APIV2CountryList resultCountryList = eSPORTSAPI.getCountryList();
                    if (resultCountryList.IsCommandSuccess())
                    {
                        g_countryList = resultCountryList.Data;
                    }
                }
                catch (Exception ex)
                {
                }
            }

            if (g_countryList != null )
            {
                int countryCode = Convert.ToInt32(memberData.country_id);
                for (int i = 0; i < g_countryList.Count; i++)
                {
                    if (g_countryList[i].country_id == countryCode)
                    {
                        LOCATION.Text = g_countryList[i].country_name;
                        break;
                    }
                }
            }

            // VERSION shows the server's version string, or V1.0.5 when the server reports
            // failure; an exception leaves the label unchanged.
            try
            {
                APIV2Version resultVersion = eSPORTSAPI.getServerVersion(null, false);
                if (resultVersion.IsCommandSuccess())
                    VERSION.Content = resultVersion.version();
                else
                    VERSION.Content = "V1.0.5";
            }
            catch (Exception ex)
            {
            }

            SYNC_TIME.Content = memberData.syne_date;
        }

        /// <summary>
        /// Compares the built-in version V1.0.5 with a server version string; if the server's
        /// number is higher it opens the download offer (alert type 4) and returns true. An equal
        /// or lower version returns false with no popup.
        /// </summary>
        public bool checkingNewVersion(string version)
        {
            uint dwCurrVersion = convertToVersionNumber( "V1.0.5" );
            uint dwServerVersion = convertToVersionNumber( version ); 

            if (dwCurrVersion < dwServerVersion)
            {
                queryForDownloadNewVersion();
                return true;
            }

            return false;
        }
        /// <summary>
        /// Packs a version string into one number with two decimal digits per part: it splits on
        /// spaces, V and dots and, for each piece, multiplies the running total by 100 and adds
        /// that piece's value. Pieces 1, 0, 5 give (1*100+0)*100+5 = 10005, and 1, 2, 10 give
        /// 10210. The ordering holds only when every part is below 100 and both strings have the
        /// same number of parts, since 1.0 gives just 100.
        /// </summary>
        public uint convertToVersionNumber( string version )
        {
            Char[] cDivideChar = { ' ', 'V', '.' };
            string[] sVersions = version.Split(cDivideChar);
            uint uVersion = 0;
            foreach (string s in sVersions)
            {
                uVersion = uVersion * 100 + Function.ConvertToUInt32(s);
            }

            return uVersion;
        }

        /// <summary>
        /// Builds the update payload from the settings sheet, the inverse of
        /// loadingUserAccountSettings: unit 1 or 2, viewable_by 1, 2 or 3, and gender 1 only when
        /// the box reads Male in any letter case. Birthday and country are turned from display text
        /// back into the fields the server receives.
        /// </summary>
        public MemberVariableData collectingUserAccountSettings()
        {
            MemberVariableData memberVarData = new MemberVariableData();
            memberVarData.m_id = g_UserID;

            DateTime curDT = new DateTime();
            if (MEASUREMENT_CM.IsChecked == true)
                memberVarData.unit = "1";
            else
                memberVarData.unit = "2";
            if (EVERYONE.IsChecked == true)
                memberVarData.viewable_by = "1"; // everyone   friends  protected
            else if (FRIENDS.IsChecked == true)
                memberVarData.viewable_by = "2"; // everyone   friends  protected
            else
                memberVarData.viewable_by = "3"; // everyone   friends  protected

            memberVarData.fullname = NAME.Text.ToString() ;
            if (GENDER.Text.ToString().Equals("Male", StringComparison.OrdinalIgnoreCase ))
                memberVarData.gender = "1"; // Male , Female
            else
                memberVarData.gender = "2"; // Male , Female

            memberVarData.year = memberVarData.month = memberVarData.day = "";
            // The text is parsed with Convert.ToDateTime under the current culture and then split:
            // March 5, 1990 gives year 1990, month March (full en-US name) and day 5. Text that
            // does not parse throws out of this method, and updatingMemberInformation catches it
            // and sends nothing.
            if (BIRTHDAY.Text.ToString() != "")   // an empty birthday stays empty
            {
                curDT = Convert.ToDateTime(BIRTHDAY.Text.ToString());

                memberVarData.year = curDT.Year.ToString();
                memberVarData.month = curDT.ToString("MMMM", CultureInfo.CreateSpecificCulture("en-US"));
                memberVarData.day = curDT.Day.ToString();
            }

            // city_id takes the country ID kept from the last loadingUserAccountSettings, not
            // anything edited on screen.
            memberVarData.city_id = g_country_id;

            if (g_countryList == null)
            {
                try
                {
                    APIV2CountryList resultCountryList = eSPORTSAPI.getCountryList();
                    if (resultCountryList.IsCommandSuccess())
                    {
                        g_countryList = resultCountryList.Data;
                    }
                }
                catch (Exception ex)
                {
                }
            }

            // country_id is found by matching the LOCATION text to a country name, ignoring case;
            // with no list or no match it keeps MemberVariableData's default.
            if (g_countryList != null)
            {
                for (int i = 0; i < g_countryList.Count; i++)
                {
                    if (g_countryList[i].country_name.Equals(LOCATION.Text.ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        memberVarData.country_id = g_countryList[i].country_id.ToString();
                        break;
                    }
                }
            }

            return memberVarData;
        }

        /// <summary>
        /// Marks the settings as edited; checkingMemberSettingsChanged reads this flag.
        /// </summary>
        private void memberInformationChanged(object sender, RoutedEventArgs e)
        {
            g_memberSettingsChanged = true;
        }

        /// <summary>
        /// Confirm action for alert type 3: sends the collected settings, clears the edited flag,
        /// closes the popup and re-shows the current sheet. If collecting or sending throws, none
        /// of the later steps run and the popup stays open.
        /// </summary>
        private void updatingMemberInformation(object sender, RoutedEventArgs e)
        {
            try
            {
                eSPORTSAPI.updatingMemberInfo(collectingUserAccountSettings());
                g_memberSettingsChanged = false;
                AlterPopup.Visibility = System.Windows.Visibility.Hidden;
                showCurrentSheet();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Abort action for alert type 3: clears the edited flag without sending anything, so
        /// checkingMemberSettingsChanged returns false until another edit sets it.
        /// </summary>
        private void abortMemberInformation(object sender, RoutedEventArgs e)
        {
            try
            {
                g_memberSettingsChanged = false;
                AlterPopup.Visibility = System.Windows.Visibility.Hidden;
                showCurrentSheet();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Returns true, after opening the save prompt (alert type 3), when settings were edited
        /// and the target sheet is not TabSet; a move to TabSet itself, or with no edits, returns
        /// false without a popup.
        /// </summary>
        private bool checkingMemberSettingsChanged(string sheetTag)
        {
            if (sheetTag == "TabSet" || g_memberSettingsChanged == false)
            {
                return false;
            }
            else if (g_memberSettingsChanged == true)
            {
                ShowAlertMessage(languageManager.m_Messages[6].ToString(), 3);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Deferred download step scheduled by BtnUpdate_Clicked for alert type 4. It stops
        /// JobScheduleTimer and unhooks itself first so it runs once per scheduling; removing a
        /// freshly created EventHandler works because delegates compare by target and method. It
        /// then fetches the version record, downloads its URL into the personal download folder,
        /// unzips it there and offers to run Setup.exe (alert type 5) when that file exists.
        /// </summary>
        private void downloadingNewerVersion(object sender, EventArgs e)
        {
            JobScheduleTimer.Stop();
            JobScheduleTimer.Tick -= new EventHandler(downloadingNewerVersion);

            try
            {
                // A failed version query unlocks the UI and shows the connection error
                // m_Messages[9] before returning.
                APIV2Version resultVersion = eSPORTSAPI.getServerVersion(g_UserID, false);
                if (!resultVersion.IsCommandSuccess())
                {
                    LockUI(false);
                    ShowErrorMessage(languageManager.m_Messages[9].ToString());
                    return;
                }

                if (eSPORTSAPI.downloadFile(resultVersion.url(), fileManager.PersonalDownloadFolder, null))
                {// succeess. then update it now ~
                    LockUI(false);

                    eSPORTSAPI.getServerVersion(g_UserID, true);
                    // The folder path is joined to the file names by plain concatenation, so it
                    // has to end with a separator for these paths to fall inside it.
                    string downFileName = fileManager.PersonalDownloadFolder + Path.GetFileName(resultVersion.url());
                    string upgFileName = fileManager.PersonalDownloadFolder + "Setup.exe";
                    if ( eSPORTSAPI.UnZip( downFileName, fileManager.PersonalDownloadFolder ) && File.Exists(upgFileName))
                    {
                        queryForUpdateNow();
                    }
                    else
                    {
                        // A failed unzip or a missing Setup.exe shows m_Messages[13] followed by
                        // the archive path, titled with m_Messages[11].
                        string msg = languageManager.m_Messages[13].ToString() + downFileName;
                        ShowErrorMessage(msg, languageManager.m_Messages[11].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void keepOlderVersion(object sender, RoutedEventArgs e)
        {
            try
            {
                AlterPopup.Visibility = System.Windows.Visibility.Hidden;
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Opens the download offer as alert type 4, whose right button schedules
        /// downloadingNewerVersion; returns true in every case.
        /// </summary>
        private bool queryForDownloadNewVersion()
        {
            ShowAlertMessage(languageManager.m_Messages[7].ToString(), 4);

            return true;
        }

        /// <summary>
        /// Opens the install offer as alert type 5, whose right button runs updateNow.
        /// </summary>
        private void queryForUpdateNow()
        {
            try
            {
                ShowAlertMessage(languageManager.m_Messages[8].ToString(), 5);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Hides the popup and starts the unpacked Setup.exe from the personal download folder; a
        /// failure to start it is caught and ignored.
        /// </summary>
        private void updateNow(object sender, RoutedEventArgs e)
        {
            try
            {
                AlterPopup.Visibility = System.Windows.Visibility.Hidden;

                System.Diagnostics.Process.Start(fileManager.PersonalDownloadFolder + "Setup.exe");
            }
            catch (Exception ex)
            {
            }
        }

        private void cancelUpdate(object sender, RoutedEventArgs e)
        {
            AlterPopup.Visibility = System.Windows.Visibility.Hidden;
        }
        #region Waiting Popup

        /// <summary>
        /// Shows or hides the waiting spinner together with its rotation timer;
        /// initializingWaitPopup has to run first so the timer has its Tick handler.
        /// </summary>
        public void showPopupWait(bool bShow)
        {
            if (bShow == true)
            {
                WaitingPopup.Visibility = System.Windows.Visibility.Visible;
                TimeWaiting.Start();
            }
            else
            {
                TimeWaiting.Stop();
                WaitingPopup.Visibility = System.Windows.Visibility.Hidden;
            }
        }
        /// <summary>
        /// Hooks the spinner's tick at startup; calling it a second time would attach the handler
        /// twice and double the rotation speed.
        /// </summary>
        public void initializingWaitPopup()
        {
            WaitingPopup.Visibility = System.Windows.Visibility.Hidden;
            TimeWaiting.Interval = new TimeSpan(0, 0, 0, 0, 200);
            TimeWaiting.Tick += new EventHandler(TimeWaiting_Tick);
        }

        /// <summary>
        /// Turns the spinner 22.5 degrees per 200 ms tick, so 16 ticks make a full turn every 3.2
        /// seconds; g_angle keeps growing rather than wrapping at 360.
        /// </summary>
        private void TimeWaiting_Tick(object sender, EventArgs e)
        {
            g_angle += 22.5;
            RotateTransform rt = new RotateTransform(g_angle);
            Waiting.RenderTransform = rt;
        }

        #endregion Waiting Popup

        #region DEFs & Initialization

        /// <summary>
        /// Returns the main window handle of the first process whose main window title contains
        /// Define.productName, or IntPtr.Zero when none matches. Every running process is searched,
        /// so the match is whichever one the enumeration reaches first and need not be this
        /// process.
        /// </summary>
        private IntPtr getMainWindowHandle()
        {
            IntPtr hwnd = IntPtr.Zero;
            Process[] processList = Process.GetProcesses();
            foreach (Process pro in processList)
            {
                if( true == pro .MainWindowTitle.Contains( Define.productName )  )
                {
                    hwnd = pro.MainWindowHandle;
                    break;
                }
            }
            return hwnd;
        }


        /// <summary>
        /// Wires the window's click, check and close handlers to their controls, makes the window
        /// its own data context for bindings, and applies either the selected language to every
        /// page or the built-in messages. Each += adds another handler, so this must run only once
        /// per window.
        /// </summary>
        private void InitCommentEvent()
        {
            Closed += Window_Closed;//关闭窗口后执行的方法

            this.MouseMove += new MouseEventHandler(Window_MouseMove);
            //UpperBar Event
            this.Narrow.Click += new RoutedEventHandler (Narrow_Click);
            this.MyClose.Click += new RoutedEventHandler(Close_Click);
            this.Question.Click += new RoutedEventHandler(Help_Click);
            //Event on Title
            this.MouseSTOP.Click += new RoutedEventHandler (Button_Click);
            this.MousePAUSE.Click += new RoutedEventHandler(Button_Click);
            this.KeyboardSTOP.Click += new RoutedEventHandler(Button_Click);
            this.KeyboardPAUSE.Click += new RoutedEventHandler(Button_Click);
            this.Arrow.Click += new RoutedEventHandler(Button_Click);

            this.FPB.Click += new RoutedEventHandler(LoginUI_Button_Click);
            this.SUB.Click += new RoutedEventHandler(LoginUI_Button_Click);
            this.LOGIN3.Click += new RoutedEventHandler(SubmitUI_Button_Click);
            this.SUBMIT.Click += new RoutedEventHandler(SubmitUI_Button_Click);

            this.StACT.Click += new RoutedEventHandler(Statistic_Activated);
            this.StRTS.Click += new RoutedEventHandler(Statistic_Activated);
            this.StARPG.Click += new RoutedEventHandler(Statistic_Activated);
            this.StSLG.Click += new RoutedEventHandler(Statistic_Activated);
            this.StFPS.Click += new RoutedEventHandler(Statistic_Activated);
            this.StAVG.Click += new RoutedEventHandler(Statistic_Activated);
            this.StRPG.Click += new RoutedEventHandler(Statistic_Activated);
            this.StSPG.Click += new RoutedEventHandler(Statistic_Activated);
            this.StOTHERS.Click += new RoutedEventHandler(Statistic_Activated);

            this.BtnDeleteCurrent.Click += new RoutedEventHandler (Action_Clicked);
            this.BtnSaveCurrent.Click += new RoutedEventHandler(Action_Clicked);
            this.BtnDone.Click += new RoutedEventHandler(Action_Clicked);
            this.BtnDone1.Click += new RoutedEventHandler(Action_Clicked);

            this.TabStart.Checked += new RoutedEventHandler(Sheet_Activated);
            this.TabACT.Checked += new RoutedEventHandler(Sheet_Activated);
            this.TabFR.Checked += new RoutedEventHandler(Sheet_Activated);
            this.TabSet.Checked += new RoutedEventHandler(Sheet_Activated);
            this.TanLOG.Checked += new RoutedEventHandler(Sheet_Activated);

            this.BtnDeleteFriend.Click += new RoutedEventHandler(Friends_Clicked);
            this.BtnSearchFriend.Click += new RoutedEventHandler(Friends_Clicked);
            this.BtnSend.Click += new RoutedEventHandler(Friends_Clicked);
            this.BtnRefresh.Click += new RoutedEventHandler(Friends_Clicked);

            this.S1ACT.Click += new RoutedEventHandler(ACTIVITYTYPE_Clicked);
            this.S1ARPG.Click += new RoutedEventHandler(ACTIVITYTYPE_Clicked);
            this.S1AVG.Click += new RoutedEventHandler(ACTIVITYTYPE_Clicked);
            this.S1FPS.Click += new RoutedEventHandler(ACTIVITYTYPE_Clicked);
            this.S1OTHERS.Click += new RoutedEventHandler(ACTIVITYTYPE_Clicked);
            this.S1RPG.Click += new RoutedEventHandler(ACTIVITYTYPE_Clicked);
            this.S1RTS.Click += new RoutedEventHandler(ACTIVITYTYPE_Clicked);
            this.S1SLG.Click += new RoutedEventHandler(ACTIVITYTYPE_Clicked);
            this.S1SPG.Click += new RoutedEventHandler(ACTIVITYTYPE_Clicked);

            this.Splits.Checked += new RoutedEventHandler (Statistic_DataPresentation);
            this.Charts.Checked += new RoutedEventHandler(Statistic_DataPresentation);

            this.DataContext = this;

            // This caption is replaced with V1.0.5 by initializingApplicationEnvironment right
            // after this method returns.
            appverion_logo.Content = "Ver. 1.0.5";

            if ( languageManager.selectingLanguage() )
            {
                translatingAllPages();
            }
            else
            {
                createNativeMessages();
            } 
        }

        /// <summary>
        /// Startup sequence for the window. Application paths and registries are prepared before
        /// anything reads or writes them, the window handle is recorded in the registry, events are
        /// wired, the login panel is shown with the social provider buttons hidden, and timers and
        /// the background loader are configured. Finally the saved email and password decide focus
        /// and whether an automatic login is scheduled.
        /// </summary>
        private void initializingApplicationEnvironment()
        {
            fileManager.initializeApplicationPath();
            registryManager.initializeApplicationRegistries();
            
            registryManager.SetValue(Define.ApplicationIDRegistry, getMainWindowHandle().ToInt64());

            InitCommentEvent();

            appverion_logo.Content = "V1.0.5";

            initializingFriendsPage();
            initializingWaitPopup();

            dismissAllPages(bHide: true);
            Login_C1.Visibility = Visibility.Visible ;

            SWB.Visibility = Visibility.Hidden;
            SWB2.Visibility = Visibility.Hidden;
            SWB3.Visibility = Visibility.Hidden;

            TWB.Visibility = Visibility.Hidden;
            TWB2.Visibility = Visibility.Hidden;
            TWB3.Visibility = Visibility.Hidden;

            FBB.Visibility = Visibility.Hidden;
            FBB2.Visibility = Visibility.Hidden;
            FBB3.Visibility = Visibility.Hidden;

            // Load is replaced by a fresh BackgroundWorker that reports progress and supports
            // cancellation; LoadDataProgress does the work and LoadProgressChanged receives
            // progress reports.
            this.Load = null ;
            this.Load = new BackgroundWorker();
            this.Load.WorkerReportsProgress = true;
            this.Load.WorkerSupportsCancellation = true;
            this.Load.DoWork += new DoWorkEventHandler(LoadDataProgress);
            this.Load.ProgressChanged += new ProgressChangedEventHandler(LoadProgressChanged);

            // Only intervals and handlers are set here; neither StartListDevice nor TimeWatch is
            // started in this method.
            StartListDevice.Interval = new TimeSpan(0, 0, 0, 0, 1);
            StartListDevice.Tick += new EventHandler(StartListDevice_Tick);

            TimeWatch.Interval = new TimeSpan(0, 0, 0, 0, ProjectSettings.kDataProcessDelay);
            TimeWatch.Tick += new EventHandler(TimeWatch_Tick);

            g_IsActivatedApp = true;
            this.Activated += new EventHandler(MainWindow_Activated);

            Arrow.RenderTransform = new RotateTransform(0);

            this.Width = 800;

            // Focusing the user or password box cancels a pending automatic login through
            // CancelAutoLogin_Click.
            this.user.GotFocus += new RoutedEventHandler(CancelAutoLogin_Click);
            this.passwordBox.GotFocus += new RoutedEventHandler(CancelAutoLogin_Click);

            LockUI(false);

            // No saved email leaves both fields blank for typing; an email without a saved
            // password fills the name and focuses the password box.
            if (null == registryManager.GetValue(Define.REG_USER_EMAIL))
            {
                user.Text = "";
                passwordBox.Password = "";
                user.Focus();
            }
            else
            {
                user.Text    = registryManager.GetValue(Define.REG_USER_EMAIL).ToString();
                if (null == registryManager.GetValue(Define.REG_USER_PASSWORD))
                {
                    passwordBox.Password = "";
                    passwordBox.Focus();
                }
                else
                {
                    // With both email and password saved, the form is filled, LOGINB gets focus
                    // and AutoLogin_Tick is scheduled 5 seconds out unless the user focuses a text
                    // box first.
                    passwordBox.Password = registryManager.GetValue(Define.REG_USER_PASSWORD).ToString();
                    LOGINB.Focus();
                    JobScheduleTimer.Interval = new TimeSpan(0, 0, 0, 5, 0);
                    JobScheduleTimer.Tick += new EventHandler(AutoLogin_Tick);
                    JobScheduleTimer.Start();
                }
            }

            g_bLogOn = false;

            WinFormComment.Comments.InitNotifyIcon("PrilaVik+", "", this);
        }
        /// <summary>
        /// Stops JobScheduleTimer and detaches AutoLogin_Tick; removing a handler that is not
        /// attached does nothing, so repeated calls have no further effect.
        /// </summary>
        private void CancelAutoLogin_Click( object sender, EventArgs e)
        {
            JobScheduleTimer.Stop();
            JobScheduleTimer.Tick -= new EventHandler(AutoLogin_Tick);
        }
        private void MainWindow_Activated(object sender, EventArgs e)
        {
            ProcessStatChanged();
        }

        /// <summary>
        /// Picks the screen from device and login state: with a device and a logged-in user it
        /// shows the tabs and the start sheet; with a device but no login it shows the login panel;
        /// with no device it shows the noDevice page. In each case the other four tabs are
        /// unchecked and every tab button is redrawn.
        /// </summary>
        private void InitUI(bool HasDevice)
        {
            this.dismissAllPages(false);
            if (HasDevice)
            {// Device has been connected. Processing x 
                if (g_bLogOn != false)
                {
                    this.Tab.Visibility = Visibility.Visible;
                    TabStart.IsChecked = true;
                    showConnectedDeviceList();

                    // Sheet_Activated is also called directly because setting IsChecked to the
                    // value it already has raises no Checked event, so the start sheet would not
                    // be shown when TabStart was already checked.
                    Sheet_Activated(TabStart, null);
                }
                else
                {
                    this.Tab.Visibility = Visibility.Hidden;
                    Login.Visibility = Visibility.Visible;
                    Login_C1.Visibility = Visibility.Visible;
                    noDevice.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                this.Tab.Visibility = Visibility.Hidden;
                dismissAllPages(true);
                noDevice.Visibility = Visibility.Visible;
                TabStart.IsChecked = false;
            }

            TabACT.IsChecked = false;
            TabFR.IsChecked = false;
            TabSet.IsChecked = false;
            TanLOG.IsChecked = false;

            this.TabStart.InvalidateVisual();
            this.TabACT.InvalidateVisual();
            this.TabFR.InvalidateVisual();
            this.TabSet.InvalidateVisual();
            this.TanLOG.InvalidateVisual();
        }
        #endregion DEFs & Initialization

    }
}
