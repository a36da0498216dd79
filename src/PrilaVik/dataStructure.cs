/*
 * Plain data classes whose public property names serve as JSON keys for Newtonsoft serialization
 * when talking to the server. Some are sent, such as MemberVariableData wrapped in editMemberInfo,
 * ActivityRecord, syncData and messageContent. Others are filled from server replies inside the
 * APIV2* result wrappers, such as MemberData, friendInformation, friendMessage, MessageGroup and
 * syncDetail. Detail also feeds the per-minute totals in MainWindow.Accumulator. Renaming a
 * property changes its JSON key and breaks that mapping. Keys absent from a reply leave strings
 * null and numbers 0.
 */
namespace PrilaVik
{
    // MemberData
    public class MemberData
    {
        /// <summary>
        /// Every member field is a string, including numeric-looking ones such as coins, grade and
        /// the date parts, so callers must parse them themselves.
        /// </summary>
        public string m_id { get; set; }
        public string fb_id { get; set; }
        public string email { get; set; }
        public string fullname { get; set; }
        public string type{ get; set; }
        public string fbname{ get; set; }
        public string fb_con{ get; set; }
        public string fb_auth{ get; set; }
        public string fb_cid{ get; set; }
        public string fb_gender{ get; set; }
        public string fb_hometown{ get; set; }
        public string fb_location{ get; set; }
        public string fb_locale{ get; set; }
        public string create_date{ get; set; }
        public string update_date{ get; set; }
        public string syne_date{ get; set; }
        public string fb_pic{ get; set; }
        public string pic{ get; set; }
        public string pic_s{ get; set; }
        public string pic_l { get; set; }
        public string pic_m{ get; set; }
        public string pic_status{ get; set; }
        public string firstname{ get; set; }
        public string lastname{ get; set; }
        public string country_id{ get; set; }
        public string city_id { get; set; }
        public string grade{ get; set; }
        public string gender{ get; set; }
        public string year{ get; set; }
        public string month{ get; set; }
        public string day{ get; set; }
        public string unit{ get; set; }
        public string tw_con{ get; set; }
        public string tw_auth{ get; set; }
        public string tw_name{ get; set; }
        public string tw_id{ get; set; }
        public string post_fb{get;set;}
        public string viewable_by{ get; set; }
        public string auth{ get; set; }
        public string coins{ get; set; }
        public string club{ get; set;}
        public string club_invite{ get; set; }
        public string official{ get; set; }
        public string email_status { get; set; }
        public string lang { get; set; }
        public string si_con { get; set; }
        public string si_auth { get; set; }
        public string tc_con { get; set; }
        public string tc_auth { get; set; }
        
    }
    // Varibale data for edit member information
    public class MemberVariableData
    {
        /// <summary>
        /// The subset of member fields sent to the server when editing a profile.
        /// updatingMemberInfo places it under a "Data" key by wrapping it in editMemberInfo.
        /// </summary>
        public string m_id { get; set; }
        public string unit { get; set; }
        public string viewable_by { get; set; }
        public string fullname { get; set; }
        public string gender { get; set; }
        public string year { get; set; }
        public string month { get; set; }
        public string day { get; set; }
        public string country_id { get; set; }
        public string city_id { get; set; }
    };

    /// <summary>
    /// Body posted by postingActivityRecord. It serializes as an object with an "Active" summary
    /// and a "Detail" array of per-minute entries.
    /// </summary>
    public class ActivityRecord
    {
        public Active Active{get; set;}
        public Detail[] Detail{get; set;}
    };
    /// <summary>
    /// Unlike ActiveAdd and ActiveUpdate, the counters here are typed ints and doubles, so they
    /// serialize as JSON numbers rather than quoted strings.
    /// </summary>
    public class Active
    {
        public string m_id{get; set;}
        public int type{get; set;}
        public string note{get; set;}
        public int clicks { get; set; }
        public int distance { get; set; }
        public int range { get; set; }
        public int publish { get; set; }
        public int delete { get; set; }
        public string update_date { get; set; }
        public string create_date { get; set; }
        /// <summary>
        /// Doubles, so fractional coordinates survive serialization unchanged.
        /// </summary>
        public double px { get; set; }
        public double py{get; set;}
        public int click_nitro{get; set;}
        public int move_nitro{get; set;}
        public int genre{get; set;}
        public int k_clicks { get; set; }
        public int k_click_nitro { get; set; }
        /// <summary>
        /// A string field, unlike the numeric counters beside it.
        /// </summary>
        public string all_keyboard { get; set; }
    };
    public class ActiveUpdate
    {
        /// <summary>
        /// Same keys as ActiveAdd plus c_id, all held as strings. This is the shape syncDetail
        /// carries in both the syncAll request and its reply.
        /// </summary>
        public string c_id{get; set;}
        public string m_id{get; set;}
        public string type{get; set;}
        public string note{get; set;}
        public string clicks { get; set; }
        public string distance { get; set; }
        public string range { get; set; }
        public string publish { get; set; }
        public string delete { get; set; }
        public string update_date { get; set; }
        public string create_date { get; set; }
        public string px { get; set; }
        public string py { get; set; }
        public string click_nitro { get; set; }
        public string move_nitro { get; set; }
        public string genre { get; set; }
        public string k_clicks { get; set; }
        public string k_click_nitro { get; set; }
        public string all_keyboard { get; set; }
    };
    public class ActiveAdd
    {
        
        /// <summary>
        /// Mirrors ActiveUpdate without c_id, every value kept as a string.
        /// </summary>
        public string m_id { get; set; }
        public string type { get; set; }
        public string note { get; set; }
        public string clicks { get; set; }
        public string distance { get; set; }
        public string range { get; set; }
        public string publish { get; set; }
        public string delete { get; set; }
        public string update_date { get; set; }
        public string create_date { get; set; }
        public string px { get; set; }
        public string py { get; set; }
        public string click_nitro { get; set; }
        public string move_nitro { get; set; }
        public string genre { get; set; }
        public string k_clicks { get; set; }
        public string k_click_nitro { get; set; }
        public string all_keyboard { get; set; }
    };
    public class Keys
    {
        /// <summary>
        /// Ten fixed key/count slots rather than a collection; each keyN pairs with countN of the
        /// same number.
        /// </summary>
        public string key1{ get; set; }
        public int count1{ get; set; }
        public string key2{ get; set; }
        public int count2{ get; set; }
        public string key3{ get; set; }
        public int count3{ get; set; }
        public string key4{ get; set; }
        public int count4{ get; set; }
        public string key5{ get; set; }
        public int count5{ get; set; }
        public string key6{ get; set; }
        public int count6{ get; set; }
        public string key7{ get; set; }
        public int count7{ get; set; }
        public string key8{ get; set; }
        public int count8{ get; set; }
        public string key9{ get; set; }
        public int count9{ get; set; }
        public string key10{ get; set; }
        public int count10{ get; set; }

    };
    /// <summary>
    /// One per-minute sample. Accumulator.accumulating reads distance_min, clicks_min, scroller_min
    /// and up_min from it; the other fields are not summed there.
    /// </summary>
    public class Detail
    {

        public int distance_min{ get; set; }
        public int clicks_min{ get; set; }
        public int scroller_min{ get; set; }
        public int up_min{ get; set; }
        /// <summary>
        /// An int, while create_time beside it is a string.
        /// </summary>
        public int record_time{ get; set; }
        public string create_time { get; set; }
        public int k_clicks_min { get; set; }
    };

    /// <summary>
    /// Request body for syncAll: one member id with an array of entries, each pairing a SyncType
    /// with an ActiveUpdate.
    /// </summary>
    public class syncData
    {
        public string m_id { get; set; }
        public syncDetail[] Data { get; set; }
    };

    public class syncDetail
    {
        /// <summary>
        /// idx and type are strings, so numeric indexes from the server arrive as text.
        /// </summary>
        public SyncType Sync { get; set; }
        /// <summary>
        /// The same property name, Active, is used here and in ActivityRecord, but with a different
        /// type (ActiveUpdate instead of Active).
        /// </summary>
        public ActiveUpdate Active{ get; set; }
    }
    public class SyncType
    {
        public string idx { get; set; }
        public string type { get; set; }
    };

    // class ActiveTypes
    public class ActiveTypes
    {
        /// <summary>
        /// Public fields rather than properties; Newtonsoft still serializes public fields, under
        /// the names app, add and update.
        /// </summary>
        public ActiveApp app;
        public ActiveAdd add;
        public ActiveUpdate update;
    }
    public class ActiveApp
    {
        /// <summary>
        /// The only field, c_id, which is also what ActiveUpdate and ActiveResult carry to identify
        /// a stored activity.
        /// </summary>
        public string c_id { get; set; }
    }


    /// <summary>
    /// Body built by postChatMessage from the sender id, the recipient id and the text.
    /// </summary>
    public class messageContent
    {
        public string m_id { get; set; }
        public string f_id { get; set; }
        public string content { get; set; }

    }
    /// <summary>
    /// Reply shape for a posted chat message: the same three fields plus the server-side
    /// create_date.
    /// </summary>
    public class messageContentWithTime
    {
        public string m_id { get; set; }
        public string f_id { get; set; }
        public string content { get; set; }
        public string create_date { get; set; }
    };
    /// <summary>
    /// Element type of the friend list reply. It combines the friendship record (id, chk, apply,
    /// agree and delete fields) with the friend's full member profile and resolved country and city
    /// names.
    /// </summary>
    public class friendInformation
    {
        public string id { get; set; }
        public string m_id { get; set; }
        public string f_id { get; set; }
        public string chk { get; set; }
        public string apply_date { get; set; }
        public string del_date { get; set; }
        /// <summary>
        /// A string like every other field here, including this unix-time value.
        /// </summary>
        public string agree_unixtime { get; set; }
        public string agree_date { get; set; }
        public string is_del { get; set; }
        public string shoot { get; set; }
        public string fb_id { get; set; }
        public string email { get; set; }
        public string email2 { get; set; }
        /// <summary>
        /// Present in the reply shape, so a deserialized list may hold this value in memory.
        /// </summary>
        public string password { get; set; }
        public string fullname { get; set; }
        public string type { get; set; }
        public string fbname { get; set; }
        public string fb_con { get; set; }
        public string fb_auth { get; set; }
        public string fb_cid { get; set; }
        public string fb_gender { get; set; }
        public string fb_hometown { get; set; }
        public string fb_location { get; set; }
        public string fb_locale { get; set; }
        public string create_date { get; set; }
        public string update_date { get; set; }
        public string syne_date { get; set; }
        public string fb_pic { get; set; }
        public string pic { get; set; }
        public string pic_s { get; set; }
        public string pic_l { get; set; }
        public string pic_m { get; set; }
        public string pic_status { get; set; }
        public string firstname { get; set; }
        public string lastname { get; set; }
        public string country_id { get; set; }
        public string city_id { get; set; }
        public string grade { get; set; }
        public string gender { get; set; }
        public string year { get; set; }
        public string month { get; set; }
        public string day { get; set; }
        public string unit { get; set; }
        public string tw_con { get; set; }
        public string tw_auth { get; set; }
        public string tw_name { get; set; }
        public string tw_id { get; set; }
        public string post_fb { get; set; }
        public string viewable_by { get; set; }
        public string auth { get; set; }
        public string coins { get; set; }
        public string club { get; set; }
        public string club_invite { get; set; }
        public string official { get; set; }
        public string email_status { get; set; }
        public string lang { get; set; }
        public string si_con { get; set; }
        public string si_auth { get; set; }
        public string tc_con { get; set; }
        public string tc_auth { get; set; }
        public string country_name { get; set; }
        public string abbreviation { get; set; }
        public string city_name { get; set; }
    };
    /// <summary>
    /// One message entry in a friend conversation, as returned by getFriendMessage.
    /// </summary>
    public class friendMessage
    {
        public string pic_status { get; set; }
        public string pic { get; set; }
        public string fb_pic { get; set; }
        public string fullname { get; set; }
        public string create_date { get; set; }
        public string mpic { get; set; }
        public string f_id { get; set; }
        public string ms_id { get; set; }
        public string type { get; set; }
        public string content { get; set; }
        public string m_id { get; set; }
        public string b_id { get; set; }
    };
    public class ActiveMessageGroup
    {
        /// <summary>
        /// Wraps one MessageGroup under an "Active" key.
        /// </summary>
        public MessageGroup Active { get; set; }
    };
    /// \brief define activeity contents in group.
    /// 
    public class MessageGroup
    {
        /// <summary>
        /// Element type of the getActiveMessageList reply: the author's id, picture fields, name,
        /// time and message text.
        /// </summary>
        public string m_id { get; set; }
        public string pic_status { get; set; }
        public string pic { get; set; }
        public string fb_pic { get; set; }
        public string fullname { get; set; }
        public string create_date { get; set; }
        public string content { get; set; }
    };
}
