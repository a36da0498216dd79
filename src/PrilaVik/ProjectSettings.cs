/*
 * Gathers the project's activity kinds and its fixed limits, sizes, formats, delays and version
 * strings as compile-time constants shared across the project.
 */
namespace PrilaVik
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Serialization;

    using PrilaVik.Properties;

    /// <summary>
    /// Each member has an explicit value, so reordering leaves stored numbers unchanged, and an
    /// unset or zeroed value reads as kOTHERS.
    /// </summary>
    public enum kActivities
    {
        kOTHERS = 0,

        kACT = 1,

        kAVG = 2,

        kFPS = 3,

        kRPG = 4,

        kRTS = 5,

        kSLG = 6,

        kSPG = 7,

        kARPG = 8
    }

    /// <summary>
    /// Definition of all constants and settings used by the project.
    /// </summary>
    static class ProjectSettings
    {
        public const int kMaxStatisticRecords = 1440;
        /// <summary>
        /// 40 * 1024 works out to 40960.
        /// </summary>
        public const int kMaxBufferSize = 40 * 1024;

        public const int kMaxStatBlockSize = 160;
        public const int kFileHeader = 168;
        public const int kFileID = 0x01034346;

        public const int kHttpTimeout = 20000;

        public const string kFacebookAppID = "YOUR_FACEBOOK_APP_ID";
        public const string kFacebookAppSecret = "YOUR_FACEBOOK_APP_SECRET";

        //Mouse Occurred setting
        public const int kMouseEepromSize = 44;//single profile
        public const int kEepromStartAddress_200 = 0x80B8;
        public const int kEepromStartAddress_321 = 0x03B8;

        public const int kFeatureReportSize = 9;
        /// <summary>
        /// HH is a 24-hour clock, so afternoon hours show as 13 to 23 and no AM/PM marker is
        /// needed.
        /// </summary>
        public const string kTimeStringFormat = "yyyy-MM-dd HH:mm:ss";
        public const string kTalkTimeStringFormat = "HH:mm";

        /// <summary>
        /// Declared as a double, so it could take a fractional day count, but it is zero now.
        /// </summary>
        public const double kHoldDays = 0;

        public const string kVersionNumber = "1.0.5";
        /// <summary>
        /// Repeats kVersionNumber with a leading V as a separate literal, so a version change must
        /// edit both.
        /// </summary>
        public const string kCurrentVersion = "V1.0.5";
        public const string kReleaseDownloadLock = "ok";

        public const int kMaxReadEepromDelay = 220;
        public const int kDataProcessDelay = 270;
        public const int kBackgroundProcessDelay = 5;
        public const string kInstallFile = "Setup.exe";
        public const int kAutoLoginAfterSeconds = 5;
    }


    static class UIConstants
    {
        public const int kMinBarDigitsWidth = 100;//調整游標條太短問題
    }
}
