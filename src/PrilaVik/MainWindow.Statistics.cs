/*
 * Drives the statistics pages of the main window: it translates labels from the language lists,
 * switches between game genres, and shows recorded mouse and keyboard data. Choosing a genre sets
 * g_nCurrentActivity, which then picks the stat file through Define.StatFileName for reading,
 * saving, deleting and summarizing. A stat file is a byte array: a 164-byte header, an int32 mouse
 * count with 8-byte entries, then an int32 keyboard count with 4-byte entries. creatingSplitsSheet
 * and the three chart builders each parse it from offset 164 on their own. Records synced from the
 * server are saved into the same files, then every genre's summary board is reloaded.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Web;
using System.Windows.Media.Animation;
using System.Net.Sockets;
using System.ComponentModel;

namespace PrilaVik
{
    /* ***************************************************************************** */

    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        #region 切換語系程序
        /// <summary>
        /// Fills the setting page's labels from m_PageSetting, indexed by kSettingItem, and sets
        /// each font size from the matching m_PageSetting_Font entry. Nothing changes unless the
        /// text list holds exactly 14 entries, one per kSettingItem member. A font entry of 0 or
        /// less keeps the label's current size, and a non-numeric entry makes Convert.ToInt32
        /// throw.
        /// </summary>
        private void translatingPageSetting()
        {
            if(languageManager.m_PageSetting.Count == 14)
            {
                int iFontSize = 0;
                TabSet.Content     = languageManager.m_PageSetting[(int)kSettingItem.kSettingDevice].ToString();
                iFontSize = Convert.ToInt32(languageManager.m_PageSetting_Font[(int)kSettingItem.kSettingDevice].ToString());
                if (iFontSize > 0) TabSet.FontSize = iFontSize;
                MY_ACCOUNT.Content = languageManager.m_PageSetting[(int)kSettingItem.kSettingAcct].ToString();
                iFontSize = Convert.ToInt32(languageManager.m_PageSetting_Font[(int)kSettingItem.kSettingAcct].ToString());
                if (iFontSize > 0) MY_ACCOUNT.FontSize = iFontSize;
                MEASUREMENT_UNIT.Content = languageManager.m_PageSetting[(int)kSettingItem.kSettingMeasure].ToString();
                iFontSize = Convert.ToInt32(languageManager.m_PageSetting_Font[(int)kSettingItem.kSettingMeasure].ToString());
                if (iFontSize > 0) MEASUREMENT_UNIT.FontSize = iFontSize;
                FULL_NAME.Content = languageManager.m_PageSetting[(int)kSettingItem.kSettingFullName].ToString();
                iFontSize = Convert.ToInt32(languageManager.m_PageSetting_Font[(int)kSettingItem.kSettingFullName].ToString());
                if (iFontSize > 0) FULL_NAME.FontSize = iFontSize;
                GENDER1.Content = languageManager.m_PageSetting[(int)kSettingItem.kSettingGender].ToString();
                iFontSize = Convert.ToInt32(languageManager.m_PageSetting_Font[(int)kSettingItem.kSettingGender].ToString());
                if (iFontSize > 0) GENDER1.FontSize = iFontSize;
                BIRTHDAY1.Content = languageManager.m_PageSetting[(int)kSettingItem.kSettingBirthday].ToString();
                iFontSize = Convert.ToInt32(languageManager.m_PageSetting_Font[(int)kSettingItem.kSettingBirthday].ToString());
                if (iFontSize > 0) BIRTHDAY1.FontSize = iFontSize;
                LOCATION1.Content = languageManager.m_PageSetting[(int)kSettingItem.kSettingLocation].ToString();
                iFontSize = Convert.ToInt32(languageManager.m_PageSetting_Font[(int)kSettingItem.kSettingLocation].ToString());
                if (iFontSize > 0) LOCATION1.FontSize = iFontSize;
                ACTIVITES_VIEWABLE.Content = languageManager.m_PageSetting[(int)kSettingItem.kSettingActivityViewable].ToString();
                iFontSize = Convert.ToInt32(languageManager.m_PageSetting_Font[(int)kSettingItem.kSettingActivityViewable].ToString());
                if (iFontSize > 0) ACTIVITES_VIEWABLE.FontSize = iFontSize;
                EVERYONE.Content   = languageManager.m_PageSetting[(int)kSettingItem.kSettingEveryone].ToString();
                iFontSize = Convert.ToInt32(languageManager.m_PageSetting_Font[(int)kSettingItem.kSettingEveryone].ToString());
                if (iFontSize > 0) EVERYONE.FontSize = iFontSize;
                FRIENDS.Content    = languageManager.m_PageSetting[(int)kSettingItem.kSettingFriends].ToString();
                iFontSize = Convert.ToInt32(languageManager.m_PageSetting_Font[(int)kSettingItem.kSettingFriends].ToString());
                if (iFontSize > 0) FRIENDS.FontSize = iFontSize;
                ME.Content = languageManager.m_PageSetting[(int)kSettingItem.kSettingMe].ToString();
                iFontSize = Convert.ToInt32(languageManager.m_PageSetting_Font[(int)kSettingItem.kSettingMe].ToString());
                if (iFontSize > 0) ME.FontSize = iFontSize;
                ABOUT.Content = languageManager.m_PageSetting[(int)kSettingItem.kSettingAbout].ToString();
                iFontSize = Convert.ToInt32(languageManager.m_PageSetting_Font[(int)kSettingItem.kSettingAbout].ToString());
                if (iFontSize > 0) ABOUT.FontSize = iFontSize;
                VERSION1.Content = languageManager.m_PageSetting[(int)kSettingItem.kSettingVersion].ToString();
                iFontSize = Convert.ToInt32(languageManager.m_PageSetting_Font[(int)kSettingItem.kSettingVersion].ToString());
                if (iFontSize > 0) VERSION1.FontSize = iFontSize;
                SYNC_TIME1.Content = languageManager.m_PageSetting[(int)kSettingItem.kSettingSyncTime].ToString();
                iFontSize = Convert.ToInt32(languageManager.m_PageSetting_Font[(int)kSettingItem.kSettingSyncTime].ToString());
                if (iFontSize > 0) SYNC_TIME1.FontSize = iFontSize;
            }
        }

        /// <summary>
        /// The list must hold exactly 6 entries, but only entries 0 and 5 are used: 0 for the tab
        /// and 5 for the alert message, each with its font size when that is above 0.
        /// </summary>
        private void translatingPageLogout()
        {
            if (languageManager.m_PageLogout.Count == 6)
            {
                TanLOG.Content      = languageManager.m_PageLogout[0].ToString();
                int iFontSize = Convert.ToInt32(languageManager.m_PageLogout_Font[0].ToString());
                if (iFontSize > 0) TanLOG.FontSize = iFontSize;
                Alter_MESSAGE.Content = languageManager.m_PageLogout[5].ToString();
                iFontSize = Convert.ToInt32(languageManager.m_PageLogout_Font[5].ToString());
                if (iFontSize > 0) Alter_MESSAGE.FontSize = iFontSize;
            }
        }

        /// <summary>
        /// Only the popup title is set, from entry 0, and only when the list holds exactly 13
        /// entries.
        /// </summary>
        private void translatingPopupPage()
        {
            if (languageManager.m_PopupPage.Count == 13)
            {
                MessageTitle.Content = languageManager.m_PopupPage[0].ToString();
                int iFontSize = Convert.ToInt32(languageManager.m_PopupPage_Font[0].ToString());
                if (iFontSize > 0) MessageTitle.FontSize = iFontSize;
            }
        }
        #endregion

        #region 統計圖表:子項目活動分類
        /// <summary>
        /// Handles the genre radio buttons. A recognized button name sets the genre icon, title
        /// text, title position and g_nCurrentActivity; any other name returns before a file is
        /// read. The chosen genre's stat file is then loaded once and passed by reference to the
        /// record, splits and chart builders. Finally the view switches from the genre list to that
        /// genre's page.
        /// </summary>
        private void Statistic_Activated(object sender, RoutedEventArgs e)
        {
            RadioButton button = (RadioButton)sender;
            if (button.Name == "StACT")
            {
                MainPage.LabelSet.SetImage(ActivitesBarIcon, new Uri("pack://application:,,,/Resources/START2/ACT_LOGO.png"));
                SplitsTitle.Content = "ACT";
                SplitsTitle.Margin = new Thickness(86, 143, 0, 0);
                SplitsTitle.Width = 45;
                g_nCurrentActivity = (int)kActivities.kACT;
            }
            else if (button.Name == "StRTS")
            {
                MainPage.LabelSet.SetImage(ActivitesBarIcon, new Uri("pack://application:,,,/Resources/START2/RTS_LOGO.png"));
                SplitsTitle.Content = "RTS";
                SplitsTitle.Margin = new Thickness(86, 143, 0, 0);
                SplitsTitle.Width = 45;
                g_nCurrentActivity = (int)kActivities.kRTS;
            }
            else if (button.Name == "StARPG")
            {
                MainPage.LabelSet.SetImage(ActivitesBarIcon, new Uri("pack://application:,,,/Resources/START2/ARPG_LOGO.png"));
                SplitsTitle.Content = "A-RPG";
                // Longer titles get a wider label that starts further left: A-RPG uses left 80 and
                // width 51 instead of 86 and 45.
                SplitsTitle.Margin = new Thickness(80, 143, 0, 0);
                SplitsTitle.Width = 51;
                g_nCurrentActivity = (int)kActivities.kARPG;
            }
            else if (button.Name == "StSLG")
            {
                MainPage.LabelSet.SetImage(ActivitesBarIcon, new Uri("pack://application:,,,/Resources/START2/SLG_LOGO.png"));
                SplitsTitle.Content = "SLG";
                SplitsTitle.Margin = new Thickness(86, 143, 0, 0);
                SplitsTitle.Width = 45;
                g_nCurrentActivity = (int)kActivities.kSLG;
            }
            else if (button.Name == "StFPS")
            {
                MainPage.LabelSet.SetImage(ActivitesBarIcon, new Uri("pack://application:,,,/Resources/START2/FPS_LOGO.png"));
                SplitsTitle.Content = "FPS";
                SplitsTitle.Margin = new Thickness(86, 143, 0, 0);
                SplitsTitle.Width = 45;
                g_nCurrentActivity = (int)kActivities.kFPS;
            }
            else if (button.Name == "StAVG")
            {
                MainPage.LabelSet.SetImage(ActivitesBarIcon, new Uri("pack://application:,,,/Resources/START2/AVG_LOGO.png"));
                SplitsTitle.Content = "AVG";
                SplitsTitle.Margin = new Thickness(86, 143, 0, 0);
                SplitsTitle.Width = 45;
                g_nCurrentActivity = (int)kActivities.kAVG;
            }
            else if (button.Name == "StRPG")
            {
                MainPage.LabelSet.SetImage(ActivitesBarIcon, new Uri("pack://application:,,,/Resources/START2/RPG_LOGO.png"));
                SplitsTitle.Content = "RPG";
                SplitsTitle.Margin = new Thickness(86, 143, 0, 0);
                SplitsTitle.Width = 45;
                g_nCurrentActivity = (int)kActivities.kRPG;
            }
            else if (button.Name == "StSPG")
            {
                MainPage.LabelSet.SetImage(ActivitesBarIcon, new Uri("pack://application:,,,/Resources/START2/SPG_LOGO.png"));
                SplitsTitle.Content = "SPG";
                SplitsTitle.Margin = new Thickness(86, 143, 0, 0);
                SplitsTitle.Width = 45;
                g_nCurrentActivity = (int)kActivities.kSPG;
            }
            else if (button.Name == "StOTHERS")
            {
                MainPage.LabelSet.SetImage(ActivitesBarIcon, new Uri("pack://application:,,,/Resources/START2/OTHERS_LOGO.png"));
                SplitsTitle.Content = "OTHERS";
                // OTHERS is the longest title, so its label starts at 56 with width 85.
                SplitsTitle.Margin = new Thickness(56, 143, 0, 0);
                SplitsTitle.Width = 85;
                g_nCurrentActivity = (int)kActivities.kOTHERS;
            }
            else return;

            // g_nCurrentActivity is used directly as the index into Define.StatFileName, so each
            // kActivities value set above must be a valid index of that array.
            byte[] stat = fileManager.loadingStatFile(Define.StatFileName[g_nCurrentActivity]);
            showDeviceStatRecords(ref stat);
            creatingSplitsSheet(ref stat);
            creatingChartSheet(ref stat);

            // The genre list is hidden and the genre page opens on its stat view; the splits and
            // chart views are left as they were.
            PageActivies.Visibility = Visibility.Hidden;
            PageActivity.Visibility = Visibility.Visible;
            PageActivityStat.Visibility = Visibility.Visible;
        }
        #endregion

        #region 統計作業 - 鍵盤滑鼠分析統計
        /// <summary>
        /// Handles the recording page's buttons by name; a name not listed does nothing.
        /// </summary>
        private void Action_Clicked(object sender, RoutedEventArgs e)
        {
            Button button = (Button)sender;
            //Reset
            if (button.Name == "BtnDeleteCurrent")
            {
                // Reset clears the timer text, recording state, counters and note, disables saving
                // and returns to the start page without writing any file.
                Time.Content = "00.00.00";
                recordingReset();
                initStatisticForMouseAndKeyboard();
                NOTE_STAT.Text = "";
                BtnSaveCurrent.IsEnabled = false;
                dismissAllPages(false);
                PageStart.Visibility = Visibility.Visible;
            }
            else if (button.Name == "BtnSaveCurrent")
            {
                // A recording below the minimum time shows the message at m_Messages index 4 and
                // returns before the save popup opens.
                if (!IsLargerThanMinRequiredRecordingTime())
                {
			  ShowAlertMessage(languageManager.m_Messages[(int)kMessageID.LESS_THAN_2MINS].ToString(), 
                                   (int)kMessageForm.FORM_COMMON_POPUP);
                    return;
                }
                //顯示資訊彈跳畫面
                SavePopup.Visibility = Visibility.Visible;
                // Both summaries are built from the labels as they stand when the popup opens.
                ShowMouseStatistic();
                ShowKeyboardStatistic();
            }
            else if (button.Name == "BtnDone")
            {
                SavePopup.Visibility = Visibility.Hidden;
                // The collected data is saved under the current genre's file name, then only that
                // genre's board is reloaded so its summary reflects the new file.
                byte[] buffer = collectingDeviceData();     //收集麼入數據
                fileManager.savingStatFile(Define.StatFileName[g_nCurrentActivity], ref buffer);  //儲存成檔
                loadingActivityBulletinBoard((kActivities)g_nCurrentActivity);
                // Saving is disabled only when posting succeeds; if posting fails the button stays
                // enabled so the same recording can be saved again. The page returns to start
                // either way.
                if (postingCurrentActivity())
                {
                    BtnSaveCurrent.IsEnabled = false;
                }
                dismissAllPages(false);
                PageStart.Visibility = Visibility.Visible;
            }
            else if (button.Name == "BtnDone1")
            {
                // Only hides the error popup; nothing is saved or reloaded.
                ErrorPopup.Visibility = Visibility.Hidden;
            }
            else if (button.Name == "BtnDeleteEntry")
            {
                // After the current record is deleted, the file is read again so the record list
                // and splits sheet show what remains.
                fileManager.deletingCurrentStatRecord(Define.StatFileName[g_nCurrentActivity]);
                byte[] stat = fileManager.loadingStatFile(Define.StatFileName[g_nCurrentActivity]);
                showDeviceStatRecords(ref stat);
                creatingSplitsSheet(ref stat);
            }
        }

        /// <summary>
        /// Builds the mouse summary text from the labels on screen. The average divides TOTALCLICKS
        /// by the elapsed whole seconds with integer division: 300 clicks over 120 seconds gives 2.
        /// A zero duration gives 0 instead of dividing by zero, and non-numeric label text makes
        /// Convert.ToInt32 throw.
        /// </summary>
        private void ShowMouseStatistic()
        {
            // Convert.ToInt32 rounds the seconds to the nearest whole number, so 0.4 seconds
            // counts as 0 and the average falls back to 0.
            int duration = Convert.ToInt32(TimeCount.Elapsed.TotalSeconds);
            int nAvgClick = ((duration > 0) ? Convert.ToInt32(TOTALCLICKS.Content) / duration : 0);

            MouseDesc.Content = "ACHIEVED NEW PERSONAL" + Environment.NewLine
                                + "MOUSE RECORDS" + Environment.NewLine
                                + "FOR " + user.Text + Environment.NewLine
                                + Environment.NewLine
                                + " ACTIVITIES:" + Environment.NewLine
                                + "DURING TIME: " + Time.Content + Environment.NewLine
                                + "TOTAL CLICKS: " + TOTALCLICKS.Content + Environment.NewLine
                                + "MAX. APM: " + APM_MS.Content + Environment.NewLine
                                + "AVG. CLICKS: " + nAvgClick.ToString() + Environment.NewLine
                                + "MOVE NITRO: " + MOVENITRO.Content + Environment.NewLine
                                + "CLICK NITRO: " + CLICKNITRO.Content;
            MouseDesc.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Builds the keyboard summary in the same way, dividing TOTALCLICKS_KBD by the elapsed
        /// whole seconds.
        /// </summary>
        private void ShowKeyboardStatistic()
        {
            int duration = Convert.ToInt32(TimeCount.Elapsed.TotalSeconds);
            int nAvgClick = ((duration > 0) ? Convert.ToInt32(TOTALCLICKS_KBD.Content) / duration : 0);

            // The first key is always included, even when empty; each later key is appended after
            // a comma only when its text is not empty, so keys "A", "S", "", "D", "" give "A, S,
            // D".
            string top5KeysWhenUsed = TKey1.Content.ToString();
            if (TKey2.Content.ToString() != "") top5KeysWhenUsed += ", " + TKey2.Content.ToString();
            if (TKey3.Content.ToString() != "") top5KeysWhenUsed += ", " + TKey3.Content.ToString();
            if (TKey4.Content.ToString() != "") top5KeysWhenUsed += ", " + TKey4.Content.ToString();
            if (TKey5.Content.ToString() != "") top5KeysWhenUsed += ", " + TKey5.Content.ToString();

            KeyboardDesc.Content = "ACHIEVED NEW PERSONAL" + Environment.NewLine
                                  + "KEYBOARD RECORDS" + Environment.NewLine
                                  + "FOR " + user.Text + Environment.NewLine
                                  + Environment.NewLine
                                  + " ACTIVITIES:" + Environment.NewLine
                                  + "DURING TIME: " + Time.Content + Environment.NewLine
                                  + "TOTAL CLICKS: " + TOTALCLICKS_KBD.Content + Environment.NewLine
                                  + "MAX. APM: " + APM_KBD.Content + Environment.NewLine
                                  + "AVG. CLICKS " + nAvgClick.ToString() + Environment.NewLine
                                  + "CLICK NITRO: " + CLICKNITRO_KBD.Content + Environment.NewLine
                                  + "TOP 5 HOT KEY: " + top5KeysWhenUsed;
            KeyboardDesc.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Switches the genre page between its splits and chart views; both hide the stat view, and
        /// any other button name changes nothing.
        /// </summary>
        private void Statistic_DataPresentation(object sender, RoutedEventArgs e)
        {
            RadioButton button = (RadioButton)sender;
            if (button.Name == "Splits")
            {
                PageActivityStat.Visibility = Visibility.Hidden;
                PageActivityCharts.Visibility = Visibility.Hidden;
                PageActivitySplits.Visibility = Visibility.Visible;
            }
            else if (button.Name == "Charts")
            {
                PageActivityStat.Visibility = Visibility.Hidden;
                PageActivitySplits.Visibility = Visibility.Hidden;
                PageActivityCharts.Visibility = Visibility.Visible;
            }
        }

        #endregion

        #region 統計作業
        /// <summary>
        /// The logged-in member's id is sent. Downloaded records are written
        /// only when the command succeeds. All boards are reloaded either way, so the local files
        /// show even when sync fails.
        /// </summary>
        public void buildingActivities()
        {
            APIV2SyncResult result = eSPORTSAPI.syncAll(new syncData() { m_id = g_UserID });
            if (result.IsCommandSuccess())
            {
                savingAllRecordsAsFiles(result.Data);
            }
            loadingActivitiesBulletinBoard();
        }

         /* 將下載下等data進行分析並儲存至電腦端 */
        public bool savingAllRecordsAsFiles(syncDetail[] records)
        {
            // Returns true when at least one record is written; a null array, an empty array, or
            // records that all fail savingRecordAsStatFile's checks give false.
            if (records == null) return false;

            bool isSavingSuccess = false;
            try
            {
                // Every record is tried even after one succeeds, so several genres can be written
                // in one call.
                for (int i = 0; i < records.Length; i++)
                {
                    if (savingRecordAsStatFile(records[i])) isSavingSuccess = true;
                }
            }
            catch (Exception)
            {
                // An exception from any record ends the loop and returns false, even though files
                // written for earlier records stay on disk.
                return false;
            }
            return isSavingSuccess;
        }

        /// <summary>
        /// Writes one downloaded record as a local stat file, returning false when it is skipped.
        /// It is skipped when the record's member id differs from g_UserID (ignoring case), or when
        /// its type number falls outside Define.StatFileName. It is also skipped when
        /// isExistNewerStatFile reports a newer local file for the record's create_date. Otherwise
        /// parsingDeviceRecord converts it and the bytes are saved under the file name its type
        /// selects.
        /// </summary>
        public bool savingRecordAsStatFile(syncDetail record)
        {
            if (!record.Active.m_id.Equals(g_UserID, StringComparison.OrdinalIgnoreCase)) return false;
            // The type number is the index into Define.StatFileName: type 3 selects the fourth
            // file name.
            int nType = Function.ConvertToInt32(record.Active.type);
            if (nType < 0 || nType >= Define.StatFileName.Length) return false;
            string fileName = Define.StatFileName[nType];
            if (fileManager.isExistNewerStatFile(fileName, record.Active.create_date)) return false;
            byte[] buffer = parsingDeviceRecord(record);
            fileManager.savingStatFile(fileName, ref buffer);
            return true;
        }

        /// <summary>
        /// Rebuilds the two split lists from a stat buffer. After the 164-byte header come an int32
        /// mouse count, that many 8-byte entries of two int32 values, then an int32 keyboard count
        /// and that many 4-byte entries. With 3 mouse entries they fill bytes 168 to 191, the
        /// keyboard count sits at 192 and the first keyboard value at 196.
        /// </summary>
        public void creatingSplitsSheet(ref byte[] byBuffer)
        {
            int btIndex = 164;// skip 164 bytes

            // MOUSE_DATA:
            int listCount = BitConverter.ToInt32(byBuffer, btIndex); btIndex += 4;

            ActivityMouseDataList.Children.Clear();
            // The mouse list is filled only for counts from 1 up to kMaxStatisticRecords minus 1;
            // rows are numbered from 1 and show both values of each entry.
            if (listCount > 0 && listCount < ProjectSettings.kMaxStatisticRecords)
            {
                for (int i = 0; i < listCount; i++)
                {
                    int aps = BitConverter.ToInt32(byBuffer, btIndex);
                    int umv = BitConverter.ToInt32(byBuffer, btIndex + 4);

                    ActivityMouseDataList.Children.Add(CreateDataList(i + 1, aps.ToString(), umv.ToString(), true));

                    // Each 8-byte step covers both values of an entry, so after the loop the
                    // offset rests on the keyboard count.
                    btIndex += 8;
                }
            }

            // KEYBOARD_DATA_INIT:
            listCount = BitConverter.ToInt32(byBuffer, btIndex); btIndex += 4;

            ActivityKeyboardDataList.Children.Clear();
            // A keyboard count of 0 is accepted and leaves the list empty; rows show one value and
            // an empty second column.
            if (listCount >= 0 && listCount < ProjectSettings.kMaxStatisticRecords)
            {
                for (int i = 0; i < listCount; i++)
                {
                    // Each keyboard entry is one int32, so the offset moves 4 bytes after each read.
                    int aps = BitConverter.ToInt32(byBuffer, btIndex); btIndex += 4;

                    ActivityKeyboardDataList.Children.Add(CreateDataList(i + 1, aps.ToString(), "", false));
                }
            }
        }

        /// <summary>
        /// Maps a value to a Y coordinate inside Chart, where 0 is the top: value 0 gives
        /// Chart.Height (the bottom) and 700 gives 0. With a height of 200, a value of 350 gives
        /// 200 - 200 * 350 / 700 = 100. Values above 700 are pinned to the top; negative values are
        /// not limited and land below the bottom.
        /// </summary>
        public double valueToPointPosition(int value)
        {
            if (value > 700) return 0;
            return this.Chart.Height - (this.Chart.Height * value / 700);
        }

        /// <summary>
        /// Each chart builder parses the buffer again from offset 164 and keeps no shared offset,
        /// so the three calls do not depend on each other's order.
        /// </summary>
        public void creatingChartSheet(ref byte[] byBuffer)
        {
            creatingMouseClickChart(ref byBuffer);
            creatingMouseMovingChart(ref byBuffer);
            creatingKeyboardClickChart(ref byBuffer);
        }

        /// <summary>
        /// Sets the ten mouse bars from the first int32 of each 8-byte mouse entry, in entry order.
        /// Bars with no entry are set to valueToPointPosition(0), the chart bottom, and entries
        /// past the tenth are not read.
        /// </summary>
        public void creatingMouseClickChart(ref byte[] byBuffer)
        {
            int btIndex = 164;// skip 164 bytes

            // MOUSE_DATA:
            int listCount = BitConverter.ToInt32(byBuffer, btIndex); btIndex += 4;
            if (listCount >= 1)
            {
                this.MouseCharLine1.Y2 = valueToPointPosition(BitConverter.ToInt32(byBuffer, btIndex));
                // Stepping 8 bytes skips the entry's second int32, so the next read lands on the
                // next entry's first value.
                btIndex += 8;
            }
            else this.MouseCharLine1.Y2 = valueToPointPosition(0);

            if (listCount >= 2)
            {
                this.MouseCharLine2.Y2 = valueToPointPosition(BitConverter.ToInt32(byBuffer, btIndex));
                btIndex += 8;
            }
            else this.MouseCharLine2.Y2 = valueToPointPosition(0);

            if (listCount >= 3)
            {
                this.MouseCharLine3.Y2 = valueToPointPosition(BitConverter.ToInt32(byBuffer, btIndex));
                btIndex += 8;
            }
            else this.MouseCharLine3.Y2 = valueToPointPosition(0);

            if (listCount >= 4)
            {
                this.MouseCharLine4.Y2 = valueToPointPosition(BitConverter.ToInt32(byBuffer, btIndex));
                btIndex += 8;
            }
            else this.MouseCharLine4.Y2 = valueToPointPosition(0);

            if (listCount >= 5)
            {
                this.MouseCharLine5.Y2 = valueToPointPosition(BitConverter.ToInt32(byBuffer, btIndex));
                btIndex += 8;
            }
            else this.MouseCharLine5.Y2 = valueToPointPosition(0);

            if (listCount >= 6)
            {
                this.MouseCharLine6.Y2 = valueToPointPosition(BitConverter.ToInt32(byBuffer, btIndex));
                btIndex += 8;
            }
            else this.MouseCharLine6.Y2 = valueToPointPosition(0);

            if (listCount >= 7)
            {
                this.MouseCharLine7.Y2 = valueToPointPosition(BitConverter.ToInt32(byBuffer, btIndex));
                btIndex += 8;
            }
            else this.MouseCharLine7.Y2 = valueToPointPosition(0);

            if (listCount >= 8)
            {
                this.MouseCharLine8.Y2 = valueToPointPosition(BitConverter.ToInt32(byBuffer, btIndex));
                btIndex += 8;
            }
            else this.MouseCharLine8.Y2 = valueToPointPosition(0);

            if (listCount >= 9)
            {
                this.MouseCharLine9.Y2 = valueToPointPosition(BitConverter.ToInt32(byBuffer, btIndex));
                btIndex += 8;
            }
            else this.MouseCharLine9.Y2 = valueToPointPosition(0);

            if (listCount >= 10)
            {
                this.MouseCharLine10.Y2 = valueToPointPosition(BitConverter.ToInt32(byBuffer, btIndex));
                btIndex += 8;
            }
            else this.MouseCharLine10.Y2 = valueToPointPosition(0);
        }

        /// <summary>
        /// Raised by the MOTIONPOINTS setter so bindings to that property refresh.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Bindable point list for the mouse-moving line. The event fires only when a different
        /// collection object is assigned; points added to the current collection do not pass
        /// through the setter.
        /// </summary>
        public PointCollection MOTIONPOINTS
        {
            get { return motionPoints; }
            set
            {
                if (this.motionPoints != value)
                {
                    this.motionPoints = value;
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs("MOTIONPOINTS"));
                    }
                }
            }
        }

        /// <summary>
        /// Builds the moving line from the second int32 of each mouse entry. The offset jumps 8
        /// bytes from 164 to 172, past the count and the first entry's first value, then steps 8
        /// bytes per entry. A new collection is assigned first, raising PropertyChanged once, and
        /// starts at (10, bottom). Entry i is then placed at x = 10 + i * 30, so entry 2 lands at x
        /// = 70.
        /// </summary>
        public void creatingMouseMovingChart(ref byte[] byBuffer)
        {
            int btIndex = 164;// skip 164 bytes

            int listCount = BitConverter.ToInt32(byBuffer, btIndex);// MOUSE_DATA:
            btIndex += 8;

            MOTIONPOINTS = new PointCollection(new Point[]
                {
                   new Point(10, valueToPointPosition(0))
                });

            for (int i = 0; i < listCount; i++)
            {
                MOTIONPOINTS.Add(new Point(10 + i * 30, valueToPointPosition(BitConverter.ToInt32(byBuffer, btIndex))));
                btIndex += 8;
            }
        }

        public void creatingKeyboardClickChart(ref byte[] byBuffer)
        {
            int btIndex = 164;// skip 164 bytes

            // SKIP MOUSE_DATA:
            int listCount = BitConverter.ToInt32(byBuffer, btIndex); btIndex += 4;

            // The mouse section is skipped by its count: with 3 mouse entries the offset moves
            // from 168 to 168 + 3 * 8 = 192, where the keyboard count is read.
            btIndex = btIndex + (listCount * 8);

            // KEYBOARD_DATA:
            listCount = BitConverter.ToInt32(byBuffer, btIndex); btIndex += 4;
            // Like the mouse bars, there are ten fixed bars, one per 4-byte keyboard entry. Missing
            // entries are drawn at 0, and entries past the tenth are not shown.
            if (listCount >= 1)
            {
                this.KeyboardCharLine1.Y2 = valueToPointPosition(BitConverter.ToInt32(byBuffer, btIndex));
                btIndex += 4;
            }
            else this.KeyboardCharLine1.Y2 = valueToPointPosition(0);


            if (listCount >= 2)
            {
                this.KeyboardCharLine2.Y2 = valueToPointPosition(BitConverter.ToInt32(byBuffer, btIndex));
                btIndex += 4;
            }
            else this.KeyboardCharLine2.Y2 = valueToPointPosition(0);

            if (listCount >= 3)
            {
                this.KeyboardCharLine3.Y2 = valueToPointPosition(BitConverter.ToInt32(byBuffer, btIndex));
                btIndex += 4;
            }
            else this.KeyboardCharLine3.Y2 = valueToPointPosition(0);

            if (listCount >= 4)
            {
                this.KeyboardCharLine4.Y2 = valueToPointPosition(BitConverter.ToInt32(byBuffer, btIndex));
                btIndex += 4;
            }
            else this.KeyboardCharLine4.Y2 = valueToPointPosition(0);

            if (listCount >= 5)
            {
                this.KeyboardCharLine5.Y2 = valueToPointPosition(BitConverter.ToInt32(byBuffer, btIndex));
                btIndex += 4;
            }
            else this.KeyboardCharLine5.Y2 = valueToPointPosition(0);

            if (listCount >= 6)
            {
                this.KeyboardCharLine6.Y2 = valueToPointPosition(BitConverter.ToInt32(byBuffer, btIndex));
                btIndex += 4;
            }
            else this.KeyboardCharLine6.Y2 = valueToPointPosition(0);

            if (listCount >= 7)
            {
                this.KeyboardCharLine7.Y2 = valueToPointPosition(BitConverter.ToInt32(byBuffer, btIndex));
                btIndex += 4;
            }
            else this.KeyboardCharLine7.Y2 = valueToPointPosition(0);

            if (listCount >= 8)
            {
                this.KeyboardCharLine8.Y2 = valueToPointPosition(BitConverter.ToInt32(byBuffer, btIndex));
                btIndex += 4;
            }
            else this.KeyboardCharLine8.Y2 = valueToPointPosition(0);

            if (listCount >= 9)
            {
                this.KeyboardCharLine9.Y2 = valueToPointPosition(BitConverter.ToInt32(byBuffer, btIndex));
                btIndex += 4;
            }
            else this.KeyboardCharLine9.Y2 = valueToPointPosition(0);

            if (listCount >= 10)
            {
                this.KeyboardCharLine10.Y2 = valueToPointPosition(BitConverter.ToInt32(byBuffer, btIndex));
                btIndex += 4;
            }
            else this.KeyboardCharLine10.Y2 = valueToPointPosition(0);
        }

        /// <summary>
        /// Reloads every genre's summary board in a fixed order, reading one stat file for each.
        /// </summary>
        public void loadingActivitiesBulletinBoard()
        {
            loadingBulletinBorad_ACT();
            loadingBulletinBorad_RTS();
            loadingBulletinBorad_ARPG();
            loadingBulletinBorad_SLG();
            loadingBulletinBorad_FPS();
            loadingBulletinBorad_AVG();
            loadingBulletinBorad_RPG();
            loadingBulletinBorad_SPG();
            loadingBulletinBorad_OTHERS();
        }

        /// <summary>
        /// Reloads only the given genre's board; a value outside the nine listed genres does
        /// nothing.
        /// </summary>
        public void loadingActivityBulletinBoard(kActivities activity)
        {
            switch (activity)
            {
                case kActivities.kACT:
                    loadingBulletinBorad_ACT();
                    break;
                case kActivities.kRTS:
                    loadingBulletinBorad_RTS();
                    break;
                case kActivities.kSLG:
                    loadingBulletinBorad_SLG();
                    break;
                case kActivities.kFPS:
                    loadingBulletinBorad_FPS();
                    break;
                case kActivities.kAVG:
                    loadingBulletinBorad_AVG();
                    break;
                case kActivities.kRPG:
                    loadingBulletinBorad_RPG();
                    break;
                case kActivities.kARPG:
                    loadingBulletinBorad_ARPG();
                    break;
                case kActivities.kSPG:
                    loadingBulletinBorad_SPG();
                    break;
                case kActivities.kOTHERS:
                    loadingBulletinBorad_OTHERS();
                    break;
            }
        }

        /// <summary>
        /// Reads the ACT genre's summary through the out parameter and shows its date, time used,
        /// mouse clicks, mouse distance and keyboard clicks. The other eight board loaders below do
        /// the same for their own genre's file and labels.
        /// </summary>
        public void loadingBulletinBorad_ACT()
        {
            BulletinBoard board;
            fileManager.loadingStatBulletinBoard(Define.StatFileName[(int)kActivities.kACT], out board);
            ACT_DATE.Content = toMyDateFormat(board.date);
            ACT_TIME.Content = toMyTimeElapsedFormat(board.usedMinutes);
            ACT_MOUSE_CLICK.Content = board.clicks.ToString();
            ACT_MOUSE_MOVE.Content = board.distance.ToString();
            ACT_KEYBOARD_CLICK.Content = board.clicks_keyboard.ToString();
        }

        public void loadingBulletinBorad_RTS()
        {
            BulletinBoard board;
            fileManager.loadingStatBulletinBoard(Define.StatFileName[(int)kActivities.kRTS], out board);
            RTS_DATE.Content = toMyDateFormat(board.date);
            RTS_TIME.Content = toMyTimeElapsedFormat(board.usedMinutes);
            RTS_MOUSE_CLICK.Content = board.clicks.ToString();
            RTS_MOUSE_MOVE.Content = board.distance.ToString();
            RTS_KEYBOARD_CLICK.Content = board.clicks_keyboard.ToString();
        }

        public void loadingBulletinBorad_ARPG()
        {
            BulletinBoard board;
            fileManager.loadingStatBulletinBoard(Define.StatFileName[(int)kActivities.kARPG], out board);
            ARPG_DATE.Content = toMyDateFormat(board.date);
            ARPG_TIME.Content = toMyTimeElapsedFormat(board.usedMinutes);
            ARPG_MOUSE_CLICK.Content = board.clicks.ToString();
            ARPG_MOUSE_MOVE.Content = board.distance.ToString();
            ARPG_KEYBOARD_CLICK.Content = board.clicks_keyboard.ToString();
        }

        public void loadingBulletinBorad_SLG()
        {
            BulletinBoard board;
            fileManager.loadingStatBulletinBoard(Define.StatFileName[(int)kActivities.kSLG], out board);
            SLG_DATE.Content = toMyDateFormat(board.date);
            SLG_TIME.Content = toMyTimeElapsedFormat(board.usedMinutes);
            SLG_MOUSE_CLICK.Content = board.clicks.ToString();
            SLG_MOUSE_MOVE.Content = board.distance.ToString();
            SLG_KEYBOARD_CLICK.Content = board.clicks_keyboard.ToString();
        }

        public void loadingBulletinBorad_FPS()
        {
            BulletinBoard board;
            fileManager.loadingStatBulletinBoard(Define.StatFileName[(int)kActivities.kFPS], out board);
            FPS_DATE.Content = toMyDateFormat(board.date);
            FPS_TIME.Content = toMyTimeElapsedFormat(board.usedMinutes);
            FPS_MOUSE_CLICK.Content = board.clicks.ToString();
            FPS_MOUSE_MOVE.Content = board.distance.ToString();
            FPS_KEYBOARD_CLICK.Content = board.clicks_keyboard.ToString();
        }

        public void loadingBulletinBorad_AVG()
        {
            BulletinBoard board;
            fileManager.loadingStatBulletinBoard(Define.StatFileName[(int)kActivities.kAVG], out board);
            AVG_DATE.Content = toMyDateFormat(board.date);
            AVG_TIME.Content = toMyTimeElapsedFormat(board.usedMinutes);
            AVG_MOUSE_CLICK.Content = board.clicks.ToString();
            AVG_MOUSE_MOVE.Content = board.distance.ToString();
            AVG_KEYBOARD_CLICK.Content = board.clicks_keyboard.ToString();
        }

        public void loadingBulletinBorad_RPG()
        {
            BulletinBoard board;
            fileManager.loadingStatBulletinBoard(Define.StatFileName[(int)kActivities.kRPG], out board);
            RPG_DATE.Content = toMyDateFormat(board.date);
            RPG_TIME.Content = toMyTimeElapsedFormat(board.usedMinutes);
            RPG_MOUSE_CLICK.Content = board.clicks.ToString();
            RPG_MOUSE_MOVE.Content = board.distance.ToString();
            RPG_KEYBOARD_CLICK.Content = board.clicks_keyboard.ToString();
        }

        public void loadingBulletinBorad_SPG()
        {
            BulletinBoard board;
            fileManager.loadingStatBulletinBoard(Define.StatFileName[(int)kActivities.kSPG], out board);
            SPG_DATE.Content = toMyDateFormat(board.date);
            SPG_TIME.Content = toMyTimeElapsedFormat(board.usedMinutes);
            SPG_MOUSE_CLICK.Content = board.clicks.ToString();
            SPG_MOUSE_MOVE.Content = board.distance.ToString();
            SPG_KEYBOARD_CLICK.Content = board.clicks_keyboard.ToString();
        }

        public void loadingBulletinBorad_OTHERS()
        {
            BulletinBoard board;
            fileManager.loadingStatBulletinBoard(Define.StatFileName[(int)kActivities.kOTHERS], out board);
            OTHERS_DATE.Content = toMyDateFormat(board.date);
            OTHERS_TIME.Content = toMyTimeElapsedFormat(board.usedMinutes);
            OTHERS_MOUSE_CLICK.Content = board.clicks.ToString();
            OTHERS_MOUSE_MOVE.Content = board.distance.ToString();
            OTHERS_KEYBOARD_CLICK.Content = board.clicks_keyboard.ToString();
        }

        /// <summary>
        /// Joins the short date in the current culture's format with the upper-cased weekday, such
        /// as "MONDAY"; the weekday comes from the DayOfWeek enum name, so it stays English
        /// whatever the culture.
        /// </summary>
        public string toMyDateFormat(DateTime date)
        {
            return date.ToShortDateString() + " " + date.DayOfWeek.ToString().ToUpper();
        }

        public string toMyTimeElapsedFormat(double timeElapsed)
        {
            // The minutes are shown as hours, minutes and seconds: 90.5 shows as "01:30:30".
            TimeSpan elapsed = TimeSpan.FromMinutes(timeElapsed);
            // TotalHours is truncated to a whole number and not limited to 24, so 1500 minutes
            // gives "25:00:00"; Minutes and Seconds are the remainders within the hour and minute.
            return string.Format("{0:00}:{1:00}:{2:00}", (int)elapsed.TotalHours, elapsed.Minutes, elapsed.Seconds);
        }

        /// <summary>
        /// Each genre has a fixed code, the same as its index in Define.StatFileName. Any value not
        /// listed gets 0, the same as kOTHERS.
        /// </summary>
        private int convertActivityToTypeCode(kActivities act)
        {
            // Codes run 0 to 8 with no gaps, one for each of the nine genres handled above.
            switch (act)
            {
                case kActivities.kOTHERS:
                    return 0;
                case kActivities.kACT:
                    return 1;
                case kActivities.kAVG:
                    return 2;
                case kActivities.kFPS:
                    return 3;
                case kActivities.kRPG:
                    return 4;
                case kActivities.kRTS:
                    return 5;
                case kActivities.kSLG:
                    return 6;
                case kActivities.kSPG:
                    return 7;
                case kActivities.kARPG:
                    return 8;
                default:
                    return 0;
            }
        }

        #endregion

    }
    /* ***************************************************************************** */
}
