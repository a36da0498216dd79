/*
 * Shared enums and constants for the program. The enums supply list indexes, message indexes and
 * dialog codes. There is also a default column-width set, plus Windows device-change and language
 * numbers as integer constants. FsItemWidth's constructor is the only code that runs: it copies
 * three widths and leaves Weight at its default of 10.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Web;

namespace PrilaVik
{
    #region Enum List

    public enum pageContent
    {
        CONTENT_NONE = 0,
        CONTENT_FILETYPE,
        CONTENT_FILESIZE,
        CONTENT_FUNCTION_AVAILABLE,
        CONTENT_FIRMWARE,
    };

    /// <summary>
    /// Values run 0 to 13 in this order and index both m_PageSetting and m_PageSetting_Font in
    /// translatingPageSetting, which applies text only when the list holds exactly 14 entries;
    /// adding or reordering a member shifts every later index.
    /// </summary>
    public enum kSettingItem
    {
        kSettingDevice = 0,
        kSettingAcct,
        kSettingMeasure,
        kSettingFullName,
        kSettingGender,
        kSettingBirthday,
        kSettingLocation,
        kSettingActivityViewable,
        kSettingEveryone,
        kSettingFriends,
        kSettingMe,
        kSettingAbout,
        kSettingVersion,
        kSettingSyncTime,
    };

    /// <summary>
    /// Indexes into the message list (Languages.m_Messages).
    /// </summary>
    public enum kMessageID
    {
        /// <summary>
        /// Index into m_Messages for the alert shown when a recording is too short to save.
        /// </summary>
        LESS_THAN_2MINS = 4,
    };

    public enum LanguageCodes
    {
        EnterComment = 14,
    };

    /// <summary>
    /// The AlertType of ShowAlertMessage: 1 offers ABORT (back to the start page) or OK (back to
    /// the recording).
    /// </summary>
    public enum kMessageForm
    {
        FORM_COMMON_POPUP = 1,
    };

    #endregion

    #region Definitions

    /// <summary>
    /// Column widths; the constructor sets three of them, so Weight stays 10 unless assigned
    /// afterward.
    /// </summary>
    public class FsItemWidth
    {
        public int Device;
        public int Firmware;
        public int Start;
        public int Weight = 10;
        public FsItemWidth(int deviceWidth, int firmwareWidth, int devicestartWidth)
        {
            Device = deviceWidth;
            Firmware = firmwareWidth;
            Start = devicestartWidth;
        }
    }

    public partial class Define
    {
        /// <summary>
        /// One static instance shared by every reader; its fields are public and writable, so a
        /// change made anywhere is seen everywhere.
        /// </summary>
        public static FsItemWidth wFsItemWidth = new FsItemWidth(90, 60, 90);

        /* 預設本機端檔案路徑 */
        public const string INI_FOLDER_PATH       = "";//本機執行路徑
        public const string INI_RECEIVE_FILE_PATH  = "";//暫存att1檔案路徑

        /* 宣告自訂義Message */
        public const int WM_DEVICECHANGE         = 0x0219;              //用以偵測USB插拔變化
        /// <summary>
        /// Event codes carried in wParam of the WM_DEVICECHANGE message.
        /// </summary>
        public const int DBT_DEVICEARRIVAL       = 0X8000;
        public const int DBT_DEVICEREMOVECOMPLETE= 0X8004;
        public const int DBT_DEVNODES_CHANGED     = 0X0007;

        /* 宣告語系切換參數 */
        public const int LANGUAGE_ENGLISH         = 1;
        public const int LANGUAGE_TAIWAN          = 2;
        public const int LANGUAGE_CHINA           = 3;
        public const int LANGUAGE_JAPAN           = 4;
        public const int LANGUAGE_FRANCE          = 5;
        public const int LANGUAGE_GERMANY         = 6;
        public const int LANGUAGE_SPAIN           = 7;
        public const int LANGUAGE_RUSSIA          = 8;
        public const int LANGUAGE_PORTUGAL        = 9;

        /* 宣告偵測週邊設備常數 */
        public const int DBT_DEVTYP_DEVICEINTERFACE = 0x0005;
        public const int DBT_DEVTYP_DEVICEINTERFACE_NAME = 0x6100;
        public const int DBT_DEVTYP_DEVICEINTERFACE_SERIAL_NUMBER = 0x6103;
        /// <summary>
        /// Same values as DBT_DEVICEARRIVAL and DBT_DEVICEREMOVECOMPLETE above, under second names.
        /// </summary>
        public const int DBT_DEVICE_ARRIVAL = 0x8000;
        public const int DBT_DEVICE_REMOVE_COMPLETE = 0x8004;
        public const int DBT_DEVTYP_DEVICEINTERFACE_CLASSGUID = 0x6101; 

        public const int TWO_HOURS_PER_DAY = 120;

        public const string PRODUCT_NAME = "E-SPORTS";
        public const string OWNER = "";
        public const string COMPANY = "PelbeRex";
        public const string COMPANY_2 = "範例公司";
        public const string VENDOR_NAME = "EXAMPLEVENDOR";

    }

    #endregion


}
