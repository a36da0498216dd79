/*
 * Turns the recording just made into an ActivityRecord: buildingCurrentActivityRecord collects raw
 * device data, lets showDeviceStatRecords fill the stats labels from it, then
 * buildingActivityRecord reads those labels back. The summary values are parsed from label Content
 * rather than from the raw bytes, so the labels must be filled before buildingActivityRecord runs.
 * Its other inputs are window state shared with the rest of the class: the mouse and keyboard
 * device lists, the user ID, the current activity, the geolocation, the ME check box and
 * CollectedRecords. showBrowser separately opens or closes a web popup.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Resources;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.ComponentModel;
using Newtonsoft.Json;
using SELTEVIA.PLUS;

namespace PrilaVik
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// The record of the recording just made: the stats labels are filled from its own data,
        /// then the summary is built from them.
        /// </summary>
        public ActivityRecord buildingCurrentActivityRecord()
        {
            byte[] current = collectingDeviceData();
            // Passed by ref, so the callee may replace the array; only the labels it fills matter
            // to the next step.
            showDeviceStatRecords(ref current);
            return buildingActivityRecord();
        }

        public ActivityRecord buildingActivityRecord()
        {
            // If there are active mouse and keyboard movements it's genre will be 3 
            // only mouse movements 1, keboard is only 2
            int genre_code;
            // Mouse input is never tested alone, so a recording with neither mouse nor keyboard
            // entries also falls through to 1.
            if(MouseDevice.Count > 0 && KeyboardDevice.Count > 0)
            {
                genre_code = 3;
            }
            else if( KeyboardDevice.Count > 0)
            {
                genre_code = 2;
            }
            else
            {
                genre_code = 1;
            }

            ActivityRecord ar = new ActivityRecord();

            ar.Active = new Active();
            ar.Active.m_id = g_UserID;
            ar.Active.type = convertActivityToTypeCode(((kActivities)g_nCurrentActivity));

            // The note box holds the localized placeholder until the user types, and a note left
            // at the placeholder is stored as null instead of as that text.
            if (NOTE_STAT.Text.Equals(languageManager.m_Messages[(int)LanguageCodes.EnterComment].ToString()))
            {
                ar.Active.note = null;
            }
            else
            {
                ar.Active.note = NOTE_STAT.Text;
            }

            // These counts come from what is shown in the labels, so they match the screen rather
            // than the raw device data.
            ar.Active.clicks = Function.ConvertToInt32(TOTALCLICKS_Stat1.Content);
            ar.Active.distance = Function.ConvertToInt32(TOTALDISTANCE_Stat1.Content);
            ar.Active.range = recordedSeconds();
            // Checked ME gives publish 0; unchecked or indeterminate gives 1.
            if (ME.IsChecked == true)
                ar.Active.publish = 0;
            else
                ar.Active.publish = 1;

            ar.Active.delete = 0;

            ar.Active.update_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            ar.Active.create_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // px takes the longitude and py the latitude.
            ar.Active.px = g_GeoLocation.longitude;
            ar.Active.py = g_GeoLocation.latitude;

            ar.Active.click_nitro = Function.ConvertToInt32(CLICKNITRO_Stat1.Content);
            ar.Active.move_nitro = Function.ConvertToInt32(MOVENITRO_Stat1.Content);
            ar.Active.genre = genre_code;

            ar.Active.k_clicks = Function.ConvertToInt32(TOTALCLICKS_KBD_Stat1.Content);
            ar.Active.k_click_nitro = Function.ConvertToInt32(CLICKNITRO_KBD_Stat1.Content);

            // Slots 21 to 30 each pair a key label with a count label. A zero first count leaves
            // the field empty, whatever the later slots hold.
            if (Function.ConvertToUInt32(TKeyC21.Content) == 0)
            {
                ar.Active.all_keyboard = "";
            }
            else
            {
                // The first pair is always written and later pairs only when their count is above
                // zero, each value quoted as a string. With "A" at 5, "B" at 0 and "C" at 2 the
                // result is {"A":"5","C":"2"}.
                ar.Active.all_keyboard = "{";
                ar.Active.all_keyboard += String.Format("\"{0}\":\"{1}\"", TKey21.Content.ToString(), TKeyC21.Content.ToString());
                if (Function.ConvertToUInt32(TKeyC22.Content) > 0)
                    ar.Active.all_keyboard += String.Format(",\"{0}\":\"{1}\"", TKey22.Content.ToString(), TKeyC22.Content.ToString());
                if (Function.ConvertToUInt32(TKeyC23.Content) > 0)
                    ar.Active.all_keyboard += String.Format(",\"{0}\":\"{1}\"", TKey23.Content.ToString(), TKeyC23.Content.ToString());
                if (Function.ConvertToUInt32(TKeyC24.Content) > 0)
                    ar.Active.all_keyboard += String.Format(",\"{0}\":\"{1}\"", TKey24.Content.ToString(), TKeyC24.Content.ToString());
                if (Function.ConvertToUInt32(TKeyC25.Content) > 0)
                    ar.Active.all_keyboard += String.Format(",\"{0}\":\"{1}\"", TKey25.Content.ToString(), TKeyC25.Content.ToString());
                if (Function.ConvertToUInt32(TKeyC26.Content) > 0)
                    ar.Active.all_keyboard += String.Format(",\"{0}\":\"{1}\"", TKey26.Content.ToString(), TKeyC26.Content.ToString());
                if (Function.ConvertToUInt32(TKeyC27.Content) > 0)
                    ar.Active.all_keyboard += String.Format(",\"{0}\":\"{1}\"", TKey27.Content.ToString(), TKeyC27.Content.ToString());
                if (Function.ConvertToUInt32(TKeyC28.Content) > 0)
                    ar.Active.all_keyboard += String.Format(",\"{0}\":\"{1}\"", TKey28.Content.ToString(), TKeyC28.Content.ToString());
                if (Function.ConvertToUInt32(TKeyC29.Content) > 0)
                    ar.Active.all_keyboard += String.Format(",\"{0}\":\"{1}\"", TKey29.Content.ToString(), TKeyC29.Content.ToString());
                if (Function.ConvertToUInt32(TKeyC30.Content) > 0)
                    ar.Active.all_keyboard += String.Format(",\"{0}\":\"{1}\"", TKey30.Content.ToString(), TKeyC30.Content.ToString());

                ar.Active.all_keyboard += "}";
            }

            // With no collected records, Detail stays null rather than becoming an empty array.
            if (CollectedRecords.Count > 0)
            {
                ar.Detail = new Detail[CollectedRecords.Count];
                for (int index = 0; index < CollectedRecords.Count; index++ )
                {
                    // The cast uses as, so any element that is not a Detail becomes a null entry
                    // instead of throwing.
                    ar.Detail[index] = CollectedRecords[index] as Detail;
                }
            }

            return ar;
        }

        public void showBrowser(string url = null)
        {
            // A null url, the default, closes the popup without navigating.
            if (url == null)
            {
                WebPopup.IsOpen = false;
                return;
            }

            WebPopup.IsOpen = true;
            WEBBROWER.Navigate(url);
        }
    }

}
