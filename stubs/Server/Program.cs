// Stand-in for the online services that the two programs call: the activity service under
// /api_v2/ (members, social sign-in, countries and cities, version, friends, messages, activities,
// sync), the geo-location service (/json/), pictures (/public/upload/), the update download
// (/download/*.zip), the update check of PritaTix (/download/getVersionV1/) and a plain
// forgot-password page (/en/site/forgetPwd). Everything is kept
// in memory while it runs. The social sign-in is a plain handler: the id and e-mail that the
// program sends are taken as signed in. Every other registered member counts as a friend.
//   StubServer.exe [port] [PrilaVik version] [PritaTix version]   (defaults: 8650 V1.0.5 1.0000)
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StubServer
{
    public class Program
    {
        class Member
        {
            public string Id, Name, Email, Password, SocialId;
            public JObject Settings = new JObject();
        }

        readonly List<Member> members = new List<Member>();
        readonly List<JObject> messages = new List<JObject>();
        readonly List<JObject> activities = new List<JObject>();
        readonly HashSet<string> removedFriends = new HashSet<string>();
        readonly HttpListener listener = new HttpListener();
        readonly string baseUrl, version, centerVersion;

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8650;
            Program server = Start(port, args.Length > 1 ? args[1] : "V1.0.5", args.Length > 2 ? args[2] : "1.0000");
            Console.WriteLine("Listening on " + server.baseUrl + " ; set SERVER_BASE_URL=" + server.baseUrl);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }

        public static Program Start(int port, string version, string centerVersion)
        {
            Program server = new Program("http://localhost:" + port, version, centerVersion);
            server.listener.Prefixes.Add(server.baseUrl + "/");
            server.listener.Start();
            new System.Threading.Thread(server.Serve) { IsBackground = true }.Start();
            return server;
        }

        Program(string baseUrl, string version, string centerVersion)
        {
            this.baseUrl = baseUrl;
            this.version = version;
            this.centerVersion = centerVersion;
        }

        public void Stop()
        {
            listener.Close();
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                try
                {
                    byte[] body;
                    lock (members) body = Answer(context.Request, context.Response);
                    context.Response.OutputStream.Write(body, 0, body.Length);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        byte[] Answer(HttpListenerRequest request, HttpListenerResponse response)
        {
            string path = request.Url.AbsolutePath;
            string form = new StreamReader(request.InputStream).ReadToEnd();
            if (path.StartsWith("/public/upload/"))
                return PlaceholderPng();
            if (path.StartsWith("/download/") && path.EndsWith(".zip"))
                return SetupZip();
            if (path.EndsWith("/site/forgetPwd"))
            {
                response.ContentType = "text/html; charset=utf-8";
                return Encoding.UTF8.GetBytes("<html><body><h1>Forgot password</h1><p>This stand-in server sends no e-mail.</p></body></html>");
            }
            object answer;
            if (path.StartsWith("/download/getVersionV1"))
                answer = UpdateCheck(form);
            else if (path.StartsWith("/json"))
                answer = new { latitude = 25.03, longitude = 121.56, city = "Taipei", country_name = "Taiwan", ip = request.RemoteEndPoint.Address.ToString() };
            else if (path.StartsWith("/api_v2/"))
                answer = Api(path.Substring("/api_v2/".Length).Split('/').Select(Uri.UnescapeDataString).ToArray(), form);
            else
            {
                response.StatusCode = 404;
                return new byte[0];
            }
            response.ContentType = "application/json; charset=utf-8";
            return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer));
        }

        object Api(string[] p, string form)
        {
            switch (p[0])
            {
                case "regMemberV2":
                    return Register(p[1], p[2], string.Join("/", p.Skip(3)), null);
                case "FBregMember":
                    return Register(p[2], p[2], null, p[1]);
                case "login":
                    {
                        Member m = members.FirstOrDefault(x => x.Email == p[1] && x.Password != null);
                        if (m == null || m.Password != string.Join("/", p.Skip(2)))
                            return No("Wrong e-mail or password.");
                        return Yes(m.Id);
                    }
                case "FBlogin":
                    {
                        Member m = members.FirstOrDefault(x => x.SocialId == p[1] && x.Email == p[2]);
                        return m == null ? No("This account is not registered.") : Yes(m.Id);
                    }
                case "MemberInfo":
                    {
                        Member m = Find(p[1]);
                        if (m == null) return No("No such member.");
                        JObject data = new JObject { ["m_id"] = m.Id, ["email"] = m.Email, ["fullname"] = m.Name, ["unit"] = "1",
                            ["viewable_by"] = "1", ["gender"] = "1", ["year"] = "", ["month"] = "", ["day"] = "", ["country_id"] = "1",
                            ["city_id"] = "1", ["syne_date"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") };
                        data.Merge(m.Settings);
                        return new { Result = "YES", data = data };
                    }
                case "EditMember":
                    {
                        JObject data = (JObject)Decode(form, "member=")["Data"];
                        Member m = Find((string)data["m_id"]);
                        if (m == null) return No("No such member.");
                        m.Settings.Merge(data);
                        if (data["fullname"] != null) m.Name = (string)data["fullname"];
                        return Yes(m.Id);
                    }
                case "CountryList":
                    return Yes(new[] { new { country_id = 1, country_name = "Taiwan", abbreviation = "TW" },
                                       new { country_id = 2, country_name = "United States", abbreviation = "US" } });
                case "CityList":
                    return Yes(p[1] == "1" ? new[] { new { city_id = 1, city_name = "Taipei" } }
                                           : new[] { new { city_id = 2, city_name = "New York" } });
                case "getVersion":
                    return new { Result = "YES", Result_Code = "001", Data = new { version = version, url = baseUrl + "/download/Setup.zip" } };
                case "GetMyFriendList":
                    return Yes(members.Where(x => x.Id != p[1] && !removedFriends.Contains(p[1] + "/" + x.Id))
                        .Select(x => new { id = x.Id, m_id = p[1], f_id = x.Id, email = x.Email, fullname = x.Name, pic = "", pic_status = "0" }).ToArray());
                case "DeleteFriend":
                    removedFriends.Add(p[1] + "/" + p[2]);
                    return Yes(p[2]);
                case "FriendMessagePer":
                    return Yes(messages.Where(x => ((string)x["m_id"] == p[1] && (string)x["f_id"] == p[2]) ||
                                                   ((string)x["m_id"] == p[2] && (string)x["f_id"] == p[1])).ToArray());
                case "MessageGroupList":
                    return Yes(messages.Where(x => (string)x["f_id"] == p[1]).GroupBy(x => (string)x["m_id"]).Select(g => g.Last()).ToArray());
                case "SendMessage":
                    {
                        JObject message = Decode(form, "ActiveData=");
                        Member from = Find((string)message["m_id"]);
                        if (from == null || Find((string)message["f_id"]) == null) return No("No such member.");
                        message["create_date"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        message["fullname"] = from.Name;
                        messages.Add(message);
                        return Yes(message);
                    }
                case "SaveActivePer":
                    {
                        JObject active = (JObject)Decode(form, "ActiveData=")["Active"];
                        if (Find((string)active["m_id"]) == null) return No("No such member.");
                        active["c_id"] = (activities.Count + 1).ToString();
                        activities.Add(active);
                        return Yes(new { c_id = (string)active["c_id"], delete = 0 });
                    }
                case "SyneActiveAll":
                    {
                        string id = (string)Decode(form, "ActiveData=")["m_id"];
                        return Yes(activities.Where(x => (string)x["m_id"] == id)
                            .Select(x => new { Sync = new { idx = (string)x["c_id"], type = "add" }, Active = x }).ToArray());
                    }
            }
            return No("Unknown command " + p[0]);
        }

        object Register(string name, string email, string password, string socialId)
        {
            if (members.Any(x => x.Email == email))
                return No("This e-mail is already registered.");
            Member m = new Member { Id = (members.Count + 1).ToString(), Name = name, Email = email, Password = password, SocialId = socialId };
            members.Add(m);
            return Yes(m.Id);
        }

        /// <summary>
        /// A report of a finished update (status ok) is taken note of; any other request is
        /// answered with the newest version of that product.
        /// </summary>
        object UpdateCheck(string form)
        {
            JObject request = JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(form.Substring("ActiveData=".Length))));
            if ((string)request["status"] == "ok")
                return new { Result_Code = "002", Data = "updated to " + (string)request["currentVersion"] };
            return new { Result_Code = "001", Data = new { version = "V" + centerVersion, url = baseUrl + "/download/" + (string)request["command_type"] + ".zip" } };
        }

        Member Find(string id)
        {
            return members.FirstOrDefault(x => x.Id == id);
        }

        static JObject Decode(string form, string field)
        {
            string data = form.Substring(field.Length).Replace('-', '+').Replace('_', '/');
            data = data.PadRight(data.Length + (4 - data.Length % 4) % 4, '=');
            return JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(data)));
        }

        static object Yes(object data) { return new { Result = "YES", Data = data }; }

        static object No(string message) { return new { Result = "NO", Data = message }; }

        static byte[] PlaceholderPng()
        {
            return Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII=");
        }

        /// <summary>
        /// The update package: a zip holding Setup.exe, which is a placeholder file.
        /// </summary>
        static byte[] SetupZip()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                using (ZipArchive zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
                using (StreamWriter writer = new StreamWriter(zip.CreateEntry("Setup.exe").Open()))
                    writer.Write("placeholder of the setup program");
                return stream.ToArray();
            }
        }
    }
}
