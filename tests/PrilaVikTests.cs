extern alias PrilaVik;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;
using eSPORTSAPI = PrilaVik::PrilaVik.eSPORTSAPI;
using RegistryManager = PrilaVik::PrilaVik.RegistryManager;
using ActivityRecord = PrilaVik::PrilaVik.ActivityRecord;
using Active = PrilaVik::PrilaVik.Active;
using Detail = PrilaVik::PrilaVik.Detail;
using syncData = PrilaVik::PrilaVik.syncData;
using Macro = PrilaVik::MainPage.Macro;

namespace Tests
{
    /// <summary>
    /// PrilaVik's network jobs against the stub server, which SERVER_BASE_URL points at before the
    /// program's URLs are first read.
    /// </summary>
    public class PrilaVikTests
    {
        static readonly StubServer.Program server = StartServer();

        static StubServer.Program StartServer()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            Environment.SetEnvironmentVariable("SERVER_BASE_URL", "http://localhost:" + port);
            return StubServer.Program.Start(port, "V1.0.6", "1.0001");
        }

        static string NewEmail()
        {
            return Guid.NewGuid().ToString("N") + "@example.com";
        }

        [Fact]
        public void RegisterThenLoginGivesTheMembersInformation()
        {
            Assert.NotNull(server);
            string email = NewEmail();
            var registered = eSPORTSAPI.registeringMember(email, email, "secret/+pass");
            Assert.True(registered.IsCommandSuccess());

            var login = eSPORTSAPI.login(email, "secret/+pass");
            Assert.True(login.IsCommandSuccess());
            Assert.Equal(registered.Data.ToString(), login.Data.ToString());

            var info = eSPORTSAPI.getMemberInformation(login.Data.ToString());
            Assert.True(info.IsCommandSuccess());
            Assert.Equal(email, info.data.email);
        }

        [Fact]
        public void WrongPasswordAndSecondRegistrationAreRefused()
        {
            Assert.NotNull(server);
            string email = NewEmail();
            Assert.True(eSPORTSAPI.registeringMember(email, email, "right").IsCommandSuccess());

            var login = eSPORTSAPI.login(email, "wrong");
            Assert.False(login.IsCommandSuccess());
            Assert.False(login.ConnectFailure);
            Assert.Equal("Wrong e-mail or password.", login.Data.ToString());
            Assert.False(eSPORTSAPI.registeringMember(email, email, "other").IsCommandSuccess());
        }

        [Fact]
        public void SocialSignInLogsInTheRegisteredIdOnly()
        {
            Assert.NotNull(server);
            string email = NewEmail();
            Assert.True(eSPORTSAPI.registeringMemberByFacebook(email, "fb-1").IsCommandSuccess());
            Assert.True(eSPORTSAPI.loginByFacebook(email, "fb-1").IsCommandSuccess());
            Assert.False(eSPORTSAPI.loginBySina(email, "other-id").IsCommandSuccess());
        }

        [Fact]
        public void UnreachableServerIsReportedAsConnectFailure()
        {
            var result = eSPORTSAPI.httpCommandGET("http://localhost:1/api_v2/login/a/b", new PrilaVik::PrilaVik.APIV2Result());
            Assert.True(result.ConnectFailure);
            Assert.False(result.IsCommandSuccess());
        }

        [Fact]
        public void PostedActivityComesBackBySync()
        {
            Assert.NotNull(server);
            string email = NewEmail();
            string id = eSPORTSAPI.registeringMember(email, email, "pw").Data.ToString();
            ActivityRecord record = new ActivityRecord
            {
                Active = new Active { m_id = id, type = 3, clicks = 120, note = "first" },
                Detail = new[] { new Detail { record_time = 1, clicks_min = 120 } }
            };
            var posted = eSPORTSAPI.postingActivityRecord(record);
            Assert.True(posted.IsCommandSuccess());

            var synced = eSPORTSAPI.syncAll(new syncData { m_id = id });
            Assert.True(synced.IsCommandSuccess());
            var active = Assert.Single(synced.Data).Active;
            Assert.Equal(posted.Data.c_id, active.c_id);
            Assert.Equal("120", active.clicks);
            Assert.Equal("3", active.type);
        }

        /// <summary>
        /// A form-data post returns the server's answer with no dialog in between.
        /// </summary>
        [Fact]
        public void FormDataPostReturnsTheServersAnswer()
        {
            Assert.NotNull(server);
            string answer = eSPORTSAPI.postingByFormData(Environment.GetEnvironmentVariable("SERVER_BASE_URL") + "/api_v2/CountryList", "data", "");
            Assert.Contains("Taiwan", answer);
        }

        [Fact]
        public void MessageToAFriendShowsInBothConversations()
        {
            Assert.NotNull(server);
            string a = eSPORTSAPI.registeringMember("a", NewEmail(), "pw").Data.ToString();
            string b = eSPORTSAPI.registeringMember("b", NewEmail(), "pw").Data.ToString();
            Assert.Contains(eSPORTSAPI.getFriendsList(a).Data, f => f.f_id == b);

            Assert.True(eSPORTSAPI.postChatMessage(a, b, "hello").IsCommandSuccess());
            Assert.Equal("hello", Assert.Single(eSPORTSAPI.getFriendMessage(b, a).Data).content);
            Assert.Contains(eSPORTSAPI.getActiveMessageList(b).Data, m => m.m_id == a && m.content == "hello");

            Assert.True(eSPORTSAPI.deleteFriend(a, b).IsCommandSuccess());
            Assert.DoesNotContain(eSPORTSAPI.getFriendsList(a).Data, f => f.f_id == b);
        }

        [Fact]
        public void NewerVersionIsDownloadedAndUnpacked()
        {
            Assert.NotNull(server);
            var version = eSPORTSAPI.getServerVersion("1", false);
            Assert.True(version.IsCommandSuccess());
            Assert.Equal("V1.0.6", version.version());

            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            Assert.True(eSPORTSAPI.downloadFile(version.url(), folder, null));
            Assert.True(eSPORTSAPI.UnZip(folder + Path.GetFileName(version.url()), folder));
            Assert.True(File.Exists(folder + "Setup.exe"));
            Assert.False(eSPORTSAPI.UnZip(folder + "missing.zip", folder));
        }

        [Fact]
        public void VersionAnswerWithoutCode001IsNoVersion()
        {
            var answer = Newtonsoft.Json.JsonConvert.DeserializeObject<PrilaVik::PrilaVik.APIV2Version>("{\"Result_Code\":\"002\",\"Data\":{\"version\":\"V9\"}}");
            Assert.False(answer.IsCommandSuccess());
            Assert.Null(answer.version());
        }

        [Fact]
        public void RememberedAccountIsReadBack()
        {
            RegistryManager registry = new RegistryManager();
            registry.initializeApplicationRegistries();
            registry.SetValue("UserEmailTest", "me@example.com");
            RegistryManager again = new RegistryManager();
            again.initializeApplicationRegistries();
            Assert.Equal("me@example.com", again.GetValue("UserEmailTest"));
        }

        /// <summary>
        /// A key with no label gets a number that the recording's range check skips, so it can't
        /// stop the recording; a labelled key keeps its HID usage.
        /// </summary>
        [Fact]
        public void KeyWithoutLabelIsSkippedByTheRecording()
        {
            LanguageTests.LoadTable();
            Assert.True(Convert.ToInt32(Macro.KeyStroke(0x07, 0, 0, 0x100).No, 16) < 0);
            Assert.Equal("04", Macro.KeyStroke(0x41, 0, 0, 0x100).No);
        }
    }
}
