/*
 * Loads localized captions and optional font sizes into the window's controls, and seeds built-in
 * English strings for messages and popups. translatingAllPages runs every page routine in a fixed
 * sequence. Each page routine in this file reads two lists from languageManager that match by
 * position: one of captions and one of font-size strings. It applies them only when the caption
 * list has exactly the number of entries that page expects. createNativeMessages appends defaults
 * to the message and popup lists, adding a "0" font entry with each string so every text list
 * stays the same length as its font list.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Net.NetworkInformation;
using System.Windows.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.IO.Compression;

namespace PrilaVik
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, System.ComponentModel.INotifyPropertyChanged
    {  
        /// <summary>
        /// The page routines read languageManager lists that are filled elsewhere, so run this
        /// after those lists are loaded. For the routines shown here, if a count does not match,
        /// nothing is assigned and the controls keep their XAML captions.
        /// </summary>
        private void translatingAllPages()
        {
            translatingMainPage();
            translatingPageRegister();
            translatingPageStart();
            translatingPageActivity();
            translatingPageFriend();
            translatingPageSetting();
            translatingPageLogout();
            translatingPopupPage();
        }

        /// <summary>
        /// This only appends and never clears, so a second call duplicates every entry. Entries are
        /// identified by position alone, so inserting or reordering a line shifts the index of
        /// every later string. The "0" font values follow the page routines' convention that only a
        /// size above zero overrides the control's font size.
        /// </summary>
        private void createNativeMessages()
        {
            languageManager.m_Messages.Add("MIN ");
            languageManager.m_Messages_Font.Add("0");
            languageManager.m_Messages.Add("MIN/CLICK");
            languageManager.m_Messages_Font.Add("0");
            languageManager.m_Messages.Add("MIN/INCH");
            languageManager.m_Messages_Font.Add("0");
            languageManager.m_Messages.Add("MIN/CM");
            languageManager.m_Messages_Font.Add("0");
            languageManager.m_Messages.Add("Recording duration has to exceed 1 minute to save logs.");
            languageManager.m_Messages_Font.Add("0");
            languageManager.m_Messages.Add("You are about to be logged off.\n\nPress OK to continue, or Cancel to stay logged in.");
            languageManager.m_Messages_Font.Add("0");
            languageManager.m_Messages.Add("Your' personal settings have been changed, update to server?");
            languageManager.m_Messages_Font.Add("0");
            languageManager.m_Messages.Add("A new version is available.\n You must install the newer version in order to continue.\n Would you like to do this now?");
            languageManager.m_Messages_Font.Add("0");
            languageManager.m_Messages.Add("Install new version.");
            languageManager.m_Messages_Font.Add("0");
            languageManager.m_Messages.Add("Can't connect to server!");
            languageManager.m_Messages_Font.Add("0");
            languageManager.m_Messages.Add("Post Record failure!");
            languageManager.m_Messages_Font.Add("0");
            languageManager.m_Messages.Add("MESSAGE");
            languageManager.m_Messages_Font.Add("0");
            languageManager.m_Messages.Add("Please Connect PelbeRex Smart Device");
            languageManager.m_Messages_Font.Add("0");
            languageManager.m_Messages.Add("Download Completed: \n");
            languageManager.m_Messages_Font.Add("0");
            languageManager.m_Messages.Add("(Something to share?)");
            languageManager.m_Messages_Font.Add("0");
            //pop up page
            languageManager.m_PopupPage.Add("ERROR MESSAGE");
            languageManager.m_PopupPage_Font.Add("0");
            languageManager.m_PopupPage.Add("SAVE");
            languageManager.m_PopupPage_Font.Add("0");
            languageManager.m_PopupPage.Add("ABORT");
            languageManager.m_PopupPage_Font.Add("0");
            languageManager.m_PopupPage.Add("DELETE");
            languageManager.m_PopupPage_Font.Add("0");
            languageManager.m_PopupPage.Add("CANCEL");
            languageManager.m_PopupPage_Font.Add("0");
            languageManager.m_PopupPage.Add("OK");
            languageManager.m_PopupPage_Font.Add("0");
            // This second "OK" holds its own slot. Removing it as a duplicate would move DOWNLOAD
            // and every later popup string down one index.
            languageManager.m_PopupPage.Add("OK");
            languageManager.m_PopupPage_Font.Add("0");
            languageManager.m_PopupPage.Add("DOWNLOAD");
            languageManager.m_PopupPage_Font.Add("0");
            languageManager.m_PopupPage.Add("Now To Update");
            languageManager.m_PopupPage_Font.Add("0");
            languageManager.m_PopupPage.Add("CLOSE");
            languageManager.m_PopupPage_Font.Add("0");
            languageManager.m_PopupPage.Add("STOP");
            languageManager.m_PopupPage_Font.Add("0");
            languageManager.m_PopupPage.Add("PAUSE");
            languageManager.m_PopupPage_Font.Add("0");
            languageManager.m_PopupPage.Add("RESUME");
            languageManager.m_PopupPage_Font.Add("0");
        }

        //访问main page中的语言设置
        private void translatingMainPage()
        {
            // The check is for an exact count, so it works as all or nothing: a list of 4 or 6
            // entries leaves all five controls untranslated rather than partly translated. Only
            // the caption list is counted. If m_MainPage_Font has fewer entries than that, the
            // indexing below fails with an exception.
            int len1 = languageManager.m_MainPage.Count;

            if (len1 == 5)
            {
                int size = 0;

                userTitle.Text = languageManager.m_MainPage[0].ToString();
                // Convert.ToInt32 turns "14" into 14, which is applied. "0" or a negative value
                // leaves the XAML size unchanged. A non-numeric string throws FormatException, and
                // that aborts the rest of this page.
                size = Convert.ToInt32(languageManager.m_MainPage_Font[0].ToString());
                if (size > 0)
                {
                    userTitle.FontSize = size;
                }

                passwordTitle.Text = languageManager.m_MainPage[1].ToString();
                size = Convert.ToInt32(languageManager.m_MainPage_Font[1].ToString());
                if (size > 0)
                {
                    passwordTitle.FontSize = size;
                }

                // Buttons take their caption through Content, while the two titles above are set
                // through Text.
                LOGINB.Content = languageManager.m_MainPage[2].ToString();
                size = Convert.ToInt32(languageManager.m_MainPage_Font[2].ToString());
                if (size > 0)
                {
                    LOGINB.FontSize = size;
                }

                FPB.Content = languageManager.m_MainPage[3].ToString();
                size = Convert.ToInt32(languageManager.m_MainPage_Font[3].ToString());
                if (size > 0)
                {
                    FPB.FontSize = size;
                }

                SUB.Content = languageManager.m_MainPage[4].ToString();
                size = Convert.ToInt32(languageManager.m_MainPage_Font[4].ToString());
                if (size > 0)
                {
                    SUB.FontSize = size;
                }
            }
        }

        //访问register page中的语言设置
        private void translatingPageRegister()
        {
            int len1 = languageManager.m_PageRegister.Count;

            // The register page expects exactly three captions. Any other count skips the whole
            // page.
            if (len1 == 3)
            {
                int size = 0;

                SIGNUP.Text = languageManager.m_PageRegister[0].ToString();
                // As on the main page, the font list length is not checked, so a shorter font list
                // fails here even though the caption count passed.
                size = Convert.ToInt32(languageManager.m_PageRegister_Font[0].ToString());
                if (size > 0)
                {
                    SIGNUP.FontSize = size;
                }

                SUB3.Content = languageManager.m_PageRegister[1].ToString();
                size = Convert.ToInt32(languageManager.m_PageRegister_Font[1].ToString());
                if (size > 0)
                {
                    SUB3.FontSize = size;
                }

                LOGIN3.Content = languageManager.m_PageRegister[2].ToString();
                size = Convert.ToInt32(languageManager.m_PageRegister_Font[2].ToString());
                if (size > 0)
                {
                    LOGIN3.FontSize = size;
                }

            }
        }

        //访问start page中的语言设置
        private void translatingPageStart()
        {
            int len1 = languageManager.m_PageStart.Count;

            // The start page expects exactly five captions, the same count as the main page, but
            // the two lists are checked separately. Loading one page's data does not affect the
            // other.
            if (len1 == 5)
            {
                int size = 0;

                // The tab header and the four titles are content controls, so every caption on
                // this page is assigned through Content.
                TabStart.Content = languageManager.m_PageStart[0].ToString();
                size = Convert.ToInt32(languageManager.m_PageStart_Font[0].ToString());
                if (size > 0)
                {
                    TabStart.FontSize = size;
                }

                deviceTitle.Content = languageManager.m_PageStart[1].ToString();
                size = Convert.ToInt32(languageManager.m_PageStart_Font[1].ToString());
                if (size > 0)
                {
                    deviceTitle.FontSize = size;
                }

                mouseTitle.Content = languageManager.m_PageStart[2].ToString();
                size = Convert.ToInt32(languageManager.m_PageStart_Font[2].ToString());
                if (size > 0)
                {
                    mouseTitle.FontSize = size;
                }

                keyboardTitle.Content = languageManager.m_PageStart[3].ToString();
                size = Convert.ToInt32(languageManager.m_PageStart_Font[3].ToString());
                if (size > 0)
                {
                    keyboardTitle.FontSize = size;
                }

                activityTitle.Content = languageManager.m_PageStart[4].ToString();
                size = Convert.ToInt32(languageManager.m_PageStart_Font[4].ToString());
                if (size > 0)
                {
                    activityTitle.FontSize = size;
                }
            }
        }

    }
}
