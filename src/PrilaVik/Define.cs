/*
 * Holds shared constants: service endpoint URLs, HTTP content types and multipart templates, local
 * folder and registry value names, and the statistics file names. The static constructor runs
 * once, after all static field initializers, and can rewrite the service and geo-lookup URLs from
 * an environment setting. Every reader of these fields therefore sees the rewritten values from
 * first use.
 */
using System;

namespace PrilaVik
{
    partial class Define
    {
        /// <summary>
        /// The setting SERVER_BASE_URL (an environment variable such as http://localhost:8650)
        /// points the service and geo-location URLs at that server; without it they stay as written.
        /// </summary>
        static Define()
        {
            // Read once during type initialization; changing the variable later in the process has
            // no effect.
            string server = Environment.GetEnvironmentVariable("SERVER_BASE_URL");
            if (string.IsNullOrEmpty(server)) return;
            // Internal static fields count as non-public, so this visits every field here,
            // including the string array and the non-URL strings.
            foreach (System.Reflection.FieldInfo field in typeof(Define).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic))
            {
                // The as-cast gives null for the file-name array, which the null test skips.
                string url = field.GetValue(null) as string;
                if (url != null && (url.Contains("://plus.gamestats.example/") || url.StartsWith("http://freegeoip.net/")))
                    field.SetValue(null, server.TrimEnd('/') + url.Substring(url.IndexOf('/', "https://".Length)));
            }
        }

        internal static String productName = "PelbeRex PLUS";

        /// <summary>
        /// One .sat file per category, OTHERS first; being an array, it is left alone by the static
        /// constructor.
        /// </summary>
        internal static string[] StatFileName = new string[] {
            "OTHERS.sat", "ACT.sat", "AVG.sat", "FPS.sat", "RPG.sat", "RTS.sat", "SLG.sat", "SPG.sat", "ARPG.sat"
        };
        
        /// <summary>
        /// Some endpoints use https and some http, and some end in a slash and some not; an
        /// override keeps each path as written but replaces the scheme and host.
        /// </summary>
        internal static String urlRegisterMember = "https://plus.gamestats.example/api_v2/regMemberV2/";
        internal static String urlLogin = "https://plus.gamestats.example/api_v2/login/";
        internal static String urlCountryList = "http://plus.gamestats.example/api_v2/CountryList";
        internal static String urlCityList = "http://plus.gamestats.example/api_v2/CityList/";
        internal static String urlMemberInfo = "http://plus.gamestats.example/api_v2/MemberInfo/";
        internal static String urlFetchHostLocationByIP = "http://freegeoip.net/json/";
        internal static String urlGetServerVersion = "http://plus.gamestats.example/api_v2/getVersion/";
        internal static String urlGetMessageGroupList = "http://plus.gamestats.example/api_v2/MessageGroupList/";
        internal static String urlGetActiveDataList = "http://plus.gamestats.example/api_v2/ActiveDataList/";
        internal static String urlGetFriendMessage = "http://plus.gamestats.example/api_v2/FriendMessagePer/";
        internal static String urlGetMyFriendList = "http://plus.gamestats.example/api_v2/GetMyFriendList/";
        internal static String urlRemoveFriend = "http://plus.gamestats.example/api_v2/DeleteFriend/";

        internal static String urlJoinBattle = "http://plus.gamestats.example/api_v2/JoinBattle/";
        internal static String urlUploadData = "http://plus.gamestats.example/api_v2/UploadData/";

        internal static String urlGetUploadedData = "http://plus.gamestats.example/api_v2/GetUploadData/";
        internal static String urlGetBattle = "http://plus.gamestats.example/api_v2/GetBattlePer/";
        internal static String urlGetBattleHistory = "http://plus.gamestats.example/api_v2/GetMyBattleHistory/";
        internal static String urlGetAllBattleList = "http://plus.gamestats.example/api_v2/AllBattleList";
        internal static String urlUpdateMemberInfo = "http://plus.gamestats.example/api_v2/EditMember";

        internal static String urlSaveActivePer = "http://plus.gamestats.example/api_v2/SaveActivePer";
        internal static String urlCreateBattle = "http://plus.gamestats.example/api_v2/CreateBattle";
        internal static String urlPostMessage = "http://plus.gamestats.example/api_v2/SendMessage";
        internal static String urlSyncAll= "http://plus.gamestats.example/api_v2/SyneActiveAll";

        /// <summary>
        /// All three social providers' pairs share the same registration and login paths.
        /// </summary>
        internal static String urlRegisterMemberByFacebook = "https://plus.gamestats.example/api_v2/FBregMember/";
        internal static String urlLoginByFacebook = "https://plus.gamestats.example/api_v2/FBlogin/";


        internal static String urlRegisterMemberBySina = "https://plus.gamestats.example/api_v2/FBregMember/";
        internal static String urlLoginBySina = "https://plus.gamestats.example/api_v2/FBlogin/";

        internal static String urlRegisterMemberByTenCenter = "https://plus.gamestats.example/api_v2/FBregMember/";
        internal static String urlLoginByTenCenter = "https://plus.gamestats.example/api_v2/FBlogin/";

        internal static String httpContentType = "application/x-www-form-urlencoded";
        internal static String httpContentTypeFormData = "multipart/form-data; boundary=\"{0}\"";
        internal static String httpContentTypeJson = "application/json; charset=utf-8";


        
        /// <summary>
        /// {0} is the boundary and {1} the part name. The JSON template starts with CRLF to close
        /// the previous part and ends with the blank line before content; the URL template starts
        /// at the boundary line and ends after a single CRLF.
        /// </summary>
        internal static String formatJsonPartBoundary = "\r\n--{0}\r\nContent-Disposition: form-data; name=\"{1}\"\r\n\r\n";
        internal static String formatUrlPartBoundary = "--{0}\r\nContent-Type: application/x-www-form-urlencoded;charset=utf-8\r\nContent-Disposition: form-data; name=\"{1}\"\r\n";
        internal static String formatEndBoundary = "--{0}--";


        internal static String urlHelp = "http://plus.gamestats.example/en/about";
        internal static String urlForgotPassword = "http://plus.gamestats.example/en/site/forgetPwd";
        internal static String urlForgot = "http://plus.gamestats.example/en/site/forgot/";

        internal static String urlPictures = "http://plus.gamestats.example/public/upload/";





        internal static String StatFileNameFilter = "Statistics File(*.Sat)|*.sat";
        /// <summary>
        /// Leading and trailing backslashes let FileManager join this directly onto the Documents
        /// path and then append a user ID or a storage folder name.
        /// </summary>
        internal static String ApplicationPath = "\\Valtetor\\PelbeRex PLUS\\";
        internal static String DownloadStorage = "Downlaod\\";
        internal static String PictureStorage = "Pictures\\";
        internal static String DeviceStorage = "Statistic\\";
        internal static String SecurityStorage = "Security\\";


        
        internal static String ApplicationRegistryPath = "Valtetor\\PelbeRex PLUS";
        internal static String ApplicationIDRegistry = "Process Handle";

        internal static String MemberField = "member=";
        internal static String ActiveDataField = "ActiveData=";


        internal static String urlFacebookHome = "https://www.facebook.com";
        internal static String urlFacebookLogin = "https://www.facebook.com/dialog/oauth?client_id={0}&type=user_agent&display=popup&response_type=token&redirect_uri=https://www.facebook.com/connect/login_success.html";
        internal static String urlFacebookReqEMail = "https://www.facebook.com/dialog/oauth?client_id={0}&scope={1}&display=popup&redirect_uri=http://www.facebook.com/connect/login_success.html&response_type=token";
        /// <summary>
        /// {0:R} formats a DateTime as an RFC 1123 date for the expiry; the cookie value is empty.
        /// </summary>
        internal static String cookieFacebook = "c_user=; expires={0:R}; path=/; domain=.facebook.com";



        internal static String urlForgetPassword = "http://plus.gamestats.example/tc/site/oindex/#tabs-3";



        /// <summary>
        /// Stored-value names used as they stand; the field name, not the string, tells which entry
        /// each one is.
        /// </summary>
        internal static String REG_USER_EMAIL = "user email";
        internal static String REG_USER_PASSWORD = "user email4";
        internal static String REG_FACEBOOKID = "user mail1";
        internal static String REG_SINAID = "user mail2";
        internal static String REG_TENCENTERID = "user mail3";
        internal static string REG_ID = "member";

        public Define()
        {
        }
    }

}
