/*
 * A static gateway to the remote service. Each API call builds a URL or a JSON body and sends it
 * through one of two generic helpers: httpCommandGET downloads and deserializes the reply;
 * httpCommandPOST serializes the record, base64-encodes it behind a form field name and posts it.
 * Both helpers return the caller's fresh result object, with ConnectFailure set, when the network
 * call fails, so callers check IsCommandSuccess and ConnectFailure instead of catching exceptions.
 * The file also has download helpers, an IP-based location lookup and a Shell32 unzip. The result
 * classes at the end are the typed reply shapes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using System.Net.Mail;
using Shell32;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows;
using Microsoft.Win32;

namespace PrilaVik
{
    class eSPORTSAPI
    {
        #region Login and register
        /// <summary>
        /// Builds a GET URL of three path segments in the order name, email, base64 of the
        /// password. The values are appended as-is, without URL escaping.
        /// </summary>
        public static APIV2Result registeringMember( string UserName, string EMail, string Password )
        {
            // This empty instance is what comes back if the request or parsing fails; on success
            // httpCommandGET returns a newly deserialized object instead.
            APIV2Result result = new APIV2Result();

            return httpCommandGET<APIV2Result>( Define.urlRegisterMember + UserName + "/" + EMail + "/" + Function.encodingBase64(Password ), result );
        }
        /// <summary>
        /// The id comes before the email in the URL even though the parameters are declared email
        /// first. The Sina and TenCenter variants below use the same order.
        /// </summary>
        public static APIV2Result registeringMemberByFacebook( string EMail, string ID )
        {
            APIV2Result result = new APIV2Result();

            return httpCommandGET<APIV2Result>( Define.urlRegisterMemberByFacebook + ID + "/" + EMail, result );
        }
        public static APIV2Result registeringMemberBySina(string EMail, string ID)
        {
            APIV2Result result = new APIV2Result();

            return httpCommandGET<APIV2Result>(Define.urlRegisterMemberBySina + ID + "/" + EMail, result);
        }
        public static APIV2Result registeringMemberByTenCenter(string EMail, string ID)
        {
            APIV2Result result = new APIV2Result();

            return httpCommandGET<APIV2Result>(Define.urlRegisterMemberByTenCenter + ID + "/" + EMail, result);
        }
        public static APIV2Result login( string EMail, string Password )
        {
            APIV2Result result = new APIV2Result();

            // Same password encoding as registration, so the server can compare the two encoded
            // forms.
            return httpCommandGET<APIV2Result>( Define.urlLogin + EMail + "/" + Function.encodingBase64( Password ), result );
        }
        public static APIV2Result loginByFacebook( string EMail, string ID )
        {
            APIV2Result result = new APIV2Result();

            return httpCommandGET<APIV2Result>( Define.urlLoginByFacebook + ID + "/" + EMail, result );
        }
        public static APIV2Result loginBySina(string EMail, string ID)
        {
            APIV2Result result = new APIV2Result();

            return httpCommandGET<APIV2Result>(Define.urlLoginBySina + ID + "/" + EMail, result);
        }
        public static APIV2Result loginByTenCenter(string EMail, string ID)
        {
            APIV2Result result = new APIV2Result();

            return httpCommandGET<APIV2Result>(Define.urlLoginByTenCenter + ID + "/" + EMail, result);
        }
        /// <summary>
        /// Reply binds into APIV2MemberInfo, whose payload property is lowercase data; Newtonsoft's
        /// default case-insensitive matching lets it bind either "data" or "Data".
        /// </summary>
        public static APIV2MemberInfo getMemberInformation( string ID )
        {
            APIV2MemberInfo result = new APIV2MemberInfo();

            return httpCommandGET<APIV2MemberInfo>( Define.urlMemberInfo + ID, result );
        }
        #endregion

        #region Member Information
        public static APIV2FriendsResult getFriendsList( string ID )
        {
            APIV2FriendsResult result = new APIV2FriendsResult();

            return httpCommandGET<APIV2FriendsResult>( Define.urlGetMyFriendList+ID, result );
        }
        public static APIV2FriendMessage getFriendMessage(string ID, string FID)
        {
            APIV2FriendMessage result = new APIV2FriendMessage();

            // Member id then friend id as two path segments; deleteFriend uses the same layout
            // against a different base URL.
            return httpCommandGET<APIV2FriendMessage>(Define.urlGetFriendMessage + ID+"/"+FID, result);
        }
        public static APIV2ActiveMessage getActiveMessageList(string ID)
        {
            APIV2ActiveMessage result = new APIV2ActiveMessage();

            return httpCommandGET<APIV2ActiveMessage>(Define.urlGetMessageGroupList + ID, result);
        }
        public static APIV2Result deleteFriend(string ID, string FID)
        {
            APIV2Result result = new APIV2Result();

            return httpCommandGET<APIV2Result>(Define.urlRemoveFriend + ID+"/"+FID, result);
        }

        public static APIV2CountryList getCountryList()
        {
            APIV2CountryList result = new APIV2CountryList();

            return httpCommandGET<APIV2CountryList>( Define.urlCountryList, result );
        }
        public static APIV2CityList getCityList( string countryID )
        {
            APIV2CityList result = new APIV2CityList();

            return httpCommandGET<APIV2CityList>( Define.urlCityList + countryID, result );
        }
        /// <summary>
        /// Without an id the bare version URL is requested and downloadCompleted is ignored.
        /// Otherwise the id gets "V1.0.5" appended directly: id "abc" with downloadCompleted true
        /// gives urlGetServerVersion + "/abcV1.0.5/ok".
        /// </summary>
        public static APIV2Version getServerVersion(String id=null , Boolean downloadCompleted=false)
        {
            APIV2Version result = new APIV2Version();
            String url=Define.urlGetServerVersion;

            if (id != null)
            {
                url = url + "/" + id + "V1.0.5";
                if (downloadCompleted == true)
                {
                    url += "/ok";
                }
            }
            return httpCommandGET<APIV2Version>(url, result);
        }
        #endregion
        #region Edit Member info, update activity
        /// <summary>
        /// Wrapping the data in editMemberInfo makes the serialized body {"Data":{...}} instead of
        /// the bare field object.
        /// </summary>
        public static APIV2Result updatingMemberInfo( MemberVariableData data )
        {
            APIV2Result result = new APIV2Result();
            editMemberInfo editData = new editMemberInfo();
            editData.Data = data;   

            return httpCommandPOST<APIV2Result>( Define.urlUpdateMemberInfo, Define.MemberField, editData, result );
        }
        public static APIV2ActiveResult postingActivityRecord( ActivityRecord Record )
        {
            APIV2ActiveResult result = new APIV2ActiveResult();

            return httpCommandPOST<APIV2ActiveResult>( Define.urlSaveActivePer, Define.ActiveDataField, Record, result );
        }
        public static APIV2SyncResult syncAll( syncData Record )
        {
            APIV2SyncResult result = new APIV2SyncResult();

            return httpCommandPOST<APIV2SyncResult>( Define.urlSyncAll, Define.ActiveDataField, Record, result );
        }
        /// <summary>
        /// The three arguments are copied into a messageContent, so the posted JSON keys are m_id,
        /// f_id and content.
        /// </summary>
        public static APIV2MessageResult postChatMessage( string ID, string FID, string message )
        {
            APIV2MessageResult result = new APIV2MessageResult();
            messageContent pData = new messageContent();
            pData.m_id = ID; pData.f_id = FID; pData.content = message;
            return httpCommandPOST<APIV2MessageResult>( Define.urlPostMessage, Define.ActiveDataField, pData, result );
        }
        #endregion
        /// <summary>
        /// Returns a GeoLocation whose hasValue is true only when every field was read. A network
        /// error, bad JSON, a missing key (indexer returns null, then ToString throws) or an
        /// unparsable number all end in a catch that returns the partly filled object with hasValue
        /// still false.
        /// </summary>
        public static GeoLocation fetchMyComputerLocation()
        {
            GeoLocation result = new GeoLocation();

            try
            {
                WebClient c = new WebClient();
                c.Encoding = Encoding.UTF8;
                // Sent on every lookup, so the language of the returned city and country strings
                // depends on what the service does with this header.
                c.Headers.Add("Accept-Language:zh-tw");
                JObject jObjData = JsonConvert.DeserializeObject<JObject>(c.DownloadString(Define.urlFetchHostLocationByIP));
                result.latitude = Convert.ToDouble(jObjData["latitude"].ToString());
                result.longitude = Convert.ToDouble(jObjData["longitude"].ToString());
                result.city = jObjData["city"].ToString();
                result.country = jObjData["country_name"].ToString();
                result.hasValue = true;
            }
            catch (System.Net.WebException ecp){
                return result;
            }
            catch (Exception) {
                return result;
            }
            return result;
        }
        #region Download function for picture, torrent and software.

        /// <summary>
        /// Joins folder and fileName by plain concatenation, so folder must end with a path
        /// separator. Any failure, including a missing folder, yields false instead of an
        /// exception.
        /// </summary>
        public static Boolean downloadPicture( string fileName, string folder)
        {
            try{
                WebClient c = new WebClient();
                c.DownloadFile(Define.urlPictures+fileName, folder+fileName);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public static Boolean downloadFile(string url, string folder = null, string fileName = null)
        {
            try
            {
                if ( url == null )
                {
                    return false;
                }
                if (fileName == null)
                {
                    fileName = System.IO.Path.GetFileName(url); //Get filename + ext for url
                }
                WebClient c = new WebClient();
                c.DownloadFile(url, folder + fileName);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Streams the response into path in 8 KB chunks. FileMode.Create truncates any existing
        /// file first. Read returning 0 marks the end of the body and stops the loop. Every
        /// exception becomes a false return.
        /// </summary>
        public static Boolean downloadFileByHttp(string url, string path)
        {
            try
            {
                using (HttpWebResponse res = (HttpWebResponse)((HttpWebRequest)System.Net.WebRequest.Create( url )).GetResponse())
                using (System.IO.Stream resSt = res.GetResponseStream())
                using (System.IO.FileStream so = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                {
                    byte[] buf = new byte[ 8192 ];
                    int read = 0;
                    do
                    {
                        read = resSt.Read(buf, 0, buf.Length);
                        if (read > 0)
                        {
                            so.Write(buf, 0, read);
                        }
                    }
                    while (read > 0);
                }
            }
            catch (Exception e)
            {
                return false;
            }
            return true;
        }
        #endregion Download function for picture, torrent and software.

        #region API calls HTTP command function group.
        // GET
        public static T httpCommandGET<T>( string url, T result ) where T : APIResult
        {
            // On a WebException the caller's instance gets ConnectFailure set; any other
            // exception, such as a JSON parse error, returns that instance untouched. A reply of
            // literal JSON null deserializes to null, and that null is what gets returned.
            try
            {
                using (WebClient wc = new WebClient())
                {
                    wc.Encoding = Encoding.UTF8;
                    result = JsonConvert.DeserializeObject<T>(wc.DownloadString(url));
                }
            }
            catch (System.Net.WebException ecp)
            {
                // result is still the caller's instance here because the assignment above runs
                // only after deserialization succeeds.
                result.ConnectFailure = true;
                return result;
            }
            catch (Exception)
            {
                return result;
            }
            return result;
        }
        // POST
        public static T httpCommandPOST<T>( string url, string field, object record, T result ) where T : APIResult
        {
            // record is serialized to JSON, encoded with Function.encodingUrlBase64 and prefixed
            // with field, forming the form body. Exceptions are handled the same way as in
            // httpCommandGET.
            try
            {
                string parameter = JsonConvert.SerializeObject( record );
                string param = field + Function.encodingUrlBase64( parameter );

                result = JsonConvert.DeserializeObject<T>( postingByWeb( url, param ) );
            }
            catch (System.Net.WebException ecp)
            {
                result.ConnectFailure = true;
                return result;
            }
            catch (Exception)
            {
                return result;
            }
            return result;
        }
        
        #endregion API calls HTTP command function group.

        #region POST Methods group.       
        
        /// <summary>
        /// Has no try/catch: WebClient errors propagate, which is how httpCommandPOST sees them as
        /// WebException and sets ConnectFailure.
        /// </summary>
        public static string postingByWeb( string url, string data )
        {
            string strResult = null;

            using ( WebClient webClient = new WebClient() )
            {
                webClient.Headers[ "Content-Type" ] = Define.httpContentType;
                strResult = webClient.UploadString( url, "POST", data );
            }
            return strResult;
        }

        /// <summary>
        /// Same POST as postingByWeb through HttpWebRequest, with an explicit timeout from
        /// ProjectSettings and HTTP/1.1; exceptions also propagate to the caller.
        /// </summary>
        public static string postingByHttp( string url, string data )
        {
            string strResult = null;
            HttpWebRequest webRq = (HttpWebRequest)System.Net.WebRequest.Create( url );
            webRq.Timeout               = ProjectSettings.kHttpTimeout;
            webRq.ContentType           = Define.httpContentType;
            webRq.ProtocolVersion       = HttpVersion.Version11;
            webRq.Method                = "POST";

            // The request body must be fully written and the stream closed before GetResponse,
            // otherwise the request is not complete.
            using ( StreamWriter writer = new StreamWriter( webRq.GetRequestStream() ) )
            {
                writer.Write( data );
                writer.Flush();
            }
            using ( StreamReader reader = new StreamReader( ((HttpWebResponse)webRq.GetResponse()).GetResponseStream() ) )
            {
                strResult = reader.ReadToEnd();
            }
            return strResult;
        }

        /// <summary>
        /// Sends data as one multipart/form-data part named field. The boundary is the current tick
        /// count in hex (a tick value of 255 would give "FF"), so it changes on each call. The
        /// Define format strings place it in the Content-Type header, the opening part header and
        /// the closing marker.
        /// </summary>
        public static string postingByFormData( string url, string field, string data )
        {
            string strResult = null;
            
            string boundary = DateTime.Now.Ticks.ToString( "X" );
            string contentType = string.Format( Define.httpContentTypeFormData, boundary );
            string urlPartBoundary = string.Format( Define.formatUrlPartBoundary, boundary, field );
            string endBoundary = string.Format( Define.formatEndBoundary, boundary );
            
            HttpWebRequest webRq = (HttpWebRequest)System.Net.WebRequest.Create( url );
            webRq.Timeout               = ProjectSettings.kHttpTimeout;
            webRq.ContentType           = contentType;
            webRq.ProtocolVersion       = HttpVersion.Version11;
            webRq.Method                = "POST";

            // Order matters: the part header, then the raw data, then the end boundary. Swapping
            // them produces a body the server cannot split into parts.
            using ( StreamWriter writer = new StreamWriter( webRq.GetRequestStream() ) )
            {
                writer.Write( urlPartBoundary );
                writer.Write( data );
                writer.Write( endBoundary );
                writer.Flush();
            }
            using ( StreamReader reader = new StreamReader( ((HttpWebResponse)webRq.GetResponse()).GetResponseStream() ) )
            {
                strResult = reader.ReadToEnd();
            }
            return strResult;
        }
        #endregion POST Methods group.


        /// <summary>
        /// Returns false when zipFile does not exist and creates folderPath if needed. Shell32
        /// opens the zip as a folder namespace, and each top-level item is copied into the target
        /// with option 20. Any COM or IO exception yields false.
        /// </summary>
        public static Boolean UnZip(string zipFile, string folderPath)
        {
            try
            {
                if (!System.IO.File.Exists(zipFile)) return false;
                if (!System.IO.Directory.Exists(folderPath)) System.IO.Directory.CreateDirectory(folderPath);
                var shell = new Shell32.Shell();
                Shell32.Folder fd = shell.NameSpace(folderPath);
                foreach (Shell32.FolderItem i in shell.NameSpace(zipFile).Items())
                    fd.CopyHere(i, 20);
                return true;
            }
            catch (Exception e) { return false; }
        }
    }
    // return result when server return from API http command.
    public class APIResult
    {
        public string Result { get; set; }
        public Boolean ConnectFailure {get;set;}
        /// <summary>
        /// Success means Result equals "YES" in any letter case, so "yes" and "Yes" both count;
        /// null counts as failure. ConnectFailure is not looked at here.
        /// </summary>
        public virtual Boolean IsCommandSuccess()
        {
            if ( this.Result != null && this.Result.ToString().ToUpper() == "YES" )
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    };
    public class APIV2Result : APIResult
    {
        /// <summary>
        /// Typed as Object, so the payload arrives as whatever Newtonsoft builds for untyped JSON,
        /// and callers must inspect it themselves.
        /// </summary>
        public Object Data { get; set; }
    };
    public class APIV2SyncResult : APIResult
    {
        public syncDetail[] Data { get; set; }
    };
    public class APIV2FriendsResult : APIResult
    {
        public friendInformation[] Data { get; set; }
    };
    public class APIV2MessageResult : APIResult
    {
        public messageContentWithTime Data { get; set; }
    };
    public class APIV2ActiveResult : APIResult
    {
        public ActiveResult Data { get; set; }
    };
    public class APIV2MemberInfo : APIResult
    {
        /// <summary>
        /// Named data in lowercase, unlike the Data property of the other result classes.
        /// </summary>
        public MemberData data { get; set; }

    };

    public class APIV2FriendMessage : APIResult
    {
        public friendMessage[] Data { get; set; }

    };
    public class APIV2ActiveMessage : APIResult
    {
        public MessageGroup[] Data { get; set; }

    };
    public class APIV2CountryList : APIResult
    {
        public List<CountryData> Data { get; set; }
    };
    public class APIV2CityList : APIResult
    {
        public List<CityData> Data { get; set; }
    };
    /// <summary>
    /// Payload of a posted activity: the server-assigned c_id and a delete flag as an int.
    /// </summary>
    public class ActiveResult
    {
        public string c_id { get; set; }
        public int delete { get; set; }
    }

    public class APIV2Version: APIResult
    {
        public string Result_Code { get; set; }
        public VersionData Data { get; set; }
        /// <summary>
        /// Replaces the base "YES" check: version replies count as successful only when Result_Code
        /// is exactly "001", whatever Result holds.
        /// </summary>
        public override Boolean IsCommandSuccess()
        {
            if (this.Result_Code != null && this.Result_Code == "001")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Returns null unless Result_Code is "001"; with that code, Data must be present or
        /// reading Data.version throws. url() follows the same rule.
        /// </summary>
        public String version()
        {
            if (this.Result_Code == "001")
            {
                return Data.version;
            }
            else
            {
                return null;
            }
        }
        public String url()
        {
            if (this.Result_Code == "001")
            {
                return Data.url;
            }
            else
            {
                return null;
            }
        }
    }
    public class VersionData
    {
        public string version { get; set; }
        public string url { get; set; }
    }
    public class CountryData
    {
        public int country_id { get; set; }
        public string country_name { get; set; }
        public string abbreviation { get; set; }
    }
    public class CityData
    {
        public int city_id { get; set; }
        public string city_name { get; set; }
    }
    /// <summary>
    /// hasValue defaults to false and is set only by fetchMyComputerLocation after every field has
    /// been read.
    /// </summary>
    public class GeoLocation
    {
        public double latitude { get; set; }
        public double longitude { get; set; }
        public string city { get; set; }
        public string country { get; set; }
        public Boolean hasValue { get; set; }
    }
    public class editMemberInfo
    {
        /// <summary>
        /// A public field, serialized under the key "Data", which gives the wrapper shape used by
        /// updatingMemberInfo.
        /// </summary>
        public MemberVariableData Data;

    }


}
