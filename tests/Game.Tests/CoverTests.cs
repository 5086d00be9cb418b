using System.Linq;
using System.Text.Json.Nodes;
using Server;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The start and the login, run from the cover scene by typed input against the stand-in servers.</summary>
    public class CoverTests
    {
        const string Init = "UI/Main/Cover/Account.Init/";

        /// <summary>
        /// Uses activeInHierarchy, so a view under a hidden parent counts as not shown, and a
        /// missing object counts as not shown instead of throwing.
        /// </summary>
        static bool Shown(string path)
        {
            return World.Find(path)?.activeInHierarchy == true;
        }

        [Fact]
        public void LoginListsTheServersAndEnteringTakesThePlayerToHisTown()
        {
            var world = World.Cover(out var servers);
            using (servers)
            {
                // Commands run in the order given, so both fields are filled before Login is
                // clicked.
                world.Run("type " + Init + "Account player1", "type " + Init + "Password 123456", "click " + Init + "Login");
                world.WaitFor(() => Shown("UI/Main/Cover/Account.Start"));
                Assert.Equal("Server 1", World.Find<Text>("UI/Main/Cover/Account.Start/Server/Name").text);
                world.WaitFor(() => Shown("UI/Main/Cover/SceneCover/Title"));
                // The account reaches the saved list only after the login succeeds.
                Assert.Equal("player1", World.Find<Dropdown>(Init + "Accounts").options[0].text);
                world.Run("click UI/Main/Cover/Account.Start/Enter");
                world.WaitFor(() => World.Find("Town") != null);
                // The uid shown in the town is the one the server returned.
                Assert.Equal(100001, DataPort.user.data.uid);
                Assert.Equal("100001", World.Find<Text>("TextUID").text);
                Assert.NotNull(World.Find("UI/Main"));
            }
        }

        [Fact]
        public void LoginChecksTheFieldsAndRefusesAWrongPassword()
        {
            var world = World.Cover(out var servers);
            using (servers)
            {
                // "pl" has 2 characters, under the 4 the tip asks for, so the request is refused
                // before anything is sent.
                world.Run("type " + Init + "Account pl", "click " + Init + "Login");
                Assert.Equal("账号至少4位", World.Find<Text>("UI/Front/TipGoto/Info").text);
                // "123" has 3 characters, under the 6 the tip asks for.
                world.Run("type " + Init + "Account player1", "type " + Init + "Password 123", "click " + Init + "Login");
                Assert.Equal("密码至少6位", World.Find<Text>("UI/Front/TipGoto/Info").text);
                world.Run("type " + Init + "Password 654321", "click " + Init + "Login");
                // A wrong password is refused by the server, so the tip arrives later and must be
                // waited for.
                world.WaitFor(() => World.Find<Text>("UI/Front/TipGoto/Info").text == "密码错误!");
                Assert.True(Shown("UI/Main/Cover/Account.Init"));
                // A refused login saves no account.
                Assert.Empty(World.Find<Dropdown>(Init + "Accounts").options);
            }
        }

        [Fact]
        public void LoginSendsThePasswordInTheRequestsBodyAndNotInItsAddress()
        {
            var world = new World();
            // The login goes out over a real socket, so the world runs on the real clock.
            world.Host.RealTime = true;
            // Port 0 lets the system pick a free port.
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            // authURL is static, so it is restored in the finally block to keep it from leaking
            // into other tests.
            string authURL = GameVO.authURL;
            GameVO.authURL = "http://127.0.0.1:" + ((System.Net.IPEndPoint)listener.LocalEndpoint).Port + "/";
            try
            {
                bool refused = false;
                SDK.Instance.Login("player1", "123456", (uid, key) => { }, err => refused = true);
                // Blocks until the login connects.
                using (var client = listener.AcceptTcpClient())
                {
                    var reader = new System.IO.StreamReader(client.GetStream());
                    string address = reader.ReadLine(), header;
                    int length = 0;
                    // Headers end at the first empty line. Substring(15) skips "Content-Length:",
                    // which is 15 characters, and int.Parse accepts the leading space.
                    while ((header = reader.ReadLine()) != "")
                        if (header.StartsWith("Content-Length:"))
                            length = int.Parse(header.Substring(15));
                    var body = new char[length];
                    // ReadBlock keeps reading until all of the body has arrived. A single Read may
                    // return part of it.
                    reader.ReadBlock(body, 0, length);
                    // The request line carries the address, so the password must appear only in
                    // the body.
                    Assert.DoesNotContain("123456", address);
                    Assert.Equal("password=123456", new string(body));
                    // Content-Length 26 is exactly the length of the JSON body. "Connection:
                    // close" tells the client that no more data follows.
                    client.GetStream().Write(System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 26\r\nConnection: close\r\n\r\n{\"err\":\"refused\",\"code\":1}"));
                }
                // A reply with err must reach the error callback.
                world.WaitFor(() => refused);
            }
            finally
            {
                GameVO.authURL = authURL;
                listener.Stop();
            }
        }

        [Fact]
        public void GuestLoginSavesTheMadeAccount()
        {
            var world = World.Cover(out var servers);
            using (servers)
            {
                world.Run("click " + Init + "Guest");
                world.WaitFor(() => Shown("UI/Main/Cover/Account.Start"));
                Assert.Equal("guest100002", World.Find<Dropdown>(Init + "Accounts").options[0].text);
                // The guest account is written to state.json, so it outlives the session.
                Assert.Contains("guest100002", System.IO.File.ReadAllText(System.IO.Path.Combine(Application.persistentDataPath, "state.json")));
            }
        }

        [Fact]
        public void RegisterChecksEachFieldAndTheAgreementThenEnters()
        {
            const string Reg = "UI/Main/Cover/Account.Register/";
            var world = World.Cover(out var servers);
            using (servers)
            {
                // The length check runs as the name is typed, before any request.
                world.Run("click " + Init + "Register", "type " + Reg + "Account ab");
                Assert.Contains("账号至少4位", World.Find<Text>(Reg + "Reminder0").text);
                world.Run("type " + Reg + "Account player1");
                // The taken-name reply comes from the server and is accepted in either of its two
                // forms.
                world.WaitFor(() => World.Find<Text>(Reg + "Reminder0").text.Contains("1009") || World.Find<Text>(Reg + "Reminder0").text.Contains("exists"));
                world.Run("type " + Reg + "Account newbie");
                world.WaitFor(() => World.Find<Text>(Reg + "Reminder0").text == "账号可用");
                world.Run("type " + Reg + "Password 12345");
                Assert.Contains("密码至少6位", World.Find<Text>(Reg + "Reminder1").text);
                world.Run("type " + Reg + "Password 123456", "type " + Reg + "Password2 123457");
                // The mismatch marks only the repeat field. The password itself still passes.
                Assert.Equal(("<color=red>两次密码不一致</color>", "wrong", "ok"), (World.Text(Reg + "Reminder2"), World.Find<Image>(Reg + "Check2").sprite.name, World.Find<Image>(Reg + "Check1").sprite.name));
                world.Run("click " + Reg + "Submit");
                // Submit is also stopped by the mismatch.
                Assert.Equal("两次密码不一致", World.Find<Text>("UI/Front/TipGoto/Info").text);
                // The agreement starts ticked, so this click unticks it and Submit is refused.
                world.Run("type " + Reg + "Password2 123456", "click " + Reg + "Agree", "click " + Reg + "Submit");
                Assert.Equal("请同意用户协议", World.Find<Text>("UI/Front/TipGoto/Info").text);
                world.Run("click " + Reg + "Agree", "click " + Reg + "Submit");
                world.WaitFor(() => Shown("UI/Main/Cover/Account.Start"));
                // A registered account is saved to the history.
                Assert.True(SDK.Instance.getHistory().ContainsKey("newbie"));
            }
        }

        [Fact]
        public void ForgottenPasswordSendsACodeCountsDownAndResetsWithTheChecksAgreeing()
        {
            const string Pwd = "UI/Main/Cover/Account.ForgetPwd/";
            var world = World.Cover(out var servers);
            using (servers)
            {
                world.Run("click " + Init + "Forget", "type " + Pwd + "Account player1", "click " + Pwd + "SendCode");
                world.WaitFor(() => World.Find<Text>(Pwd + "SendCode/Label").text.EndsWith("秒后重发"));
                // The button stays disabled while the countdown runs.
                Assert.False(World.Find<Button>(Pwd + "SendCode").interactable);
                world.Run("wait 2");
                // Two seconds after the send, the 60-second count reads 58.
                Assert.StartsWith("58", World.Find<Text>(Pwd + "SendCode/Label").text);
                // SendCode3 checks the password fields first, and its countdown is separate from
                // SendCode's.
                world.Run("type " + Pwd + "Account player1", "type " + Pwd + "Password 1234", "type " + Pwd + "Password2 12345", "click " + Pwd + "SendCode3");
                Assert.Contains("密码至少6位", World.Find<Text>(Pwd + "Reminder2").text);
                Assert.Contains("两次密码不一致", World.Find<Text>(Pwd + "Reminder3").text);
                world.WaitFor(() => World.Find<Text>(Pwd + "SendCode3/Label").text == "60秒后重发");
                world.Run("type " + Pwd + "Code 1234");
                world.WaitFor(() => World.Find<Text>(Pwd + "Reminder1").text == "验证码正确");
                Assert.Equal("账号存在", World.Find<Text>(Pwd + "Reminder0").text);
                // "ab12" passes the 4-character account check, but the password "1234" still
                // fails, so the tip shows the password rule.
                world.Run("type " + Pwd + "Account ab12", "click " + Pwd + "Submit");
                Assert.Equal("密码至少6位", World.Find<Text>("UI/Front/TipGoto/Info").text);
                world.Run("type " + Pwd + "Password 654321", "type " + Pwd + "Password2 654321", "click " + Pwd + "Submit");
                // Once the fields pass, an unknown account is refused by the server.
                world.WaitFor(() => World.Find<Text>("UI/Front/TipGoto/Info").text == "用户不存在!");
                world.Run("type " + Pwd + "Account player1", "click " + Pwd + "Submit");
                world.WaitFor(() => World.Find<Text>("UI/Front/TipGoto/Info").text == "密码已重置");
                // After the reset, the new password fills the login form.
                Assert.Equal("654321", World.Find<InputField>(Init + "Password").text);
            }
        }

        [Fact]
        public void SavedAccountsCanBePickedChangedAndRemoved()
        {
            var world = World.Cover(out var servers);
            using (servers)
            {
                world.Run("click " + Init + "Guest");
                world.WaitFor(() => Shown("UI/Main/Cover/Account.Start"));
                // The guest password is generated, so it is read back instead of being assumed.
                string guestPassword = World.Find<InputField>(Init + "Password").text;
                world.Run("click UI/Main/Cover/Account.Start/Change");
                Assert.True(Shown("UI/Main/Cover/Account.Init"));
                world.Run("type " + Init + "Account player1", "type " + Init + "Password 123456", "click " + Init + "Login");
                world.WaitFor(() => Shown("UI/Main/Cover/Account.Start"));
                // The latest login is listed first, so index 1 picks the older guest account.
                world.Run("click UI/Main/Cover/Account.Start/Change", "choose " + Init + "Accounts 1");
                Assert.Equal("guest100002", World.Find<InputField>(Init + "Account").text);
                Assert.Equal(guestPassword, World.Find<InputField>(Init + "Password").text);
                // Removing asks first, and only Enter on the dialog removes the account.
                world.Run("click " + Init + "Remove", "click UI/Front/TipDialog/Enter");
                Assert.Equal(new[] { "player1" }, SDK.Instance.getHistory().Keys);
                // The caption moves to the account that remains.
                Assert.Equal("player1", World.Find<Text>(Init + "Accounts/Caption").text);
                world.Run("click " + Init + "Remove", "click UI/Front/TipDialog/Enter", "type " + Init + "Account ");
                Assert.Empty(SDK.Instance.getHistory());
                // Emptying the account field also clears the password.
                Assert.Equal("", World.Find<InputField>(Init + "Password").text);
            }
        }

        [Fact]
        public void RegisterByMobileChecksTheNumberCountsDownTheCodeAndEntersTheServerList()
        {
            const string Reg = "UI/Main/Cover/Account.Register2/";
            var world = World.Cover(out var servers);
            using (servers)
            {
                // "1234" is not a valid number. The reminder and the tip both report it.
                world.Run("click " + Init + "RegisterMobile", "type " + Reg + "Mobile 1234", "click " + Reg + "SendCode");
                Assert.Contains("请输入正确的手机号", World.Find<Text>(Reg + "Reminder0").text);
                Assert.Equal("请输入正确的手机号", World.Find<Text>("UI/Front/TipGoto/Info").text);
                world.Run("type " + Reg + "Mobile 13800000001");
                // 13800000001 is already registered, and the server says so.
                world.WaitFor(() => World.Find<Text>(Reg + "Reminder0").text.Contains("the account exists"));
                world.Run("type " + Reg + "Mobile 13900000009", "click " + Reg + "SendCode");
                world.WaitFor(() => World.Find<Text>(Reg + "SendCode/Label").text == "60秒后重发");
                Assert.Equal("手机号可用", World.Find<Text>(Reg + "Reminder0").text);
                world.Run("type " + Reg + "Code 1234", "type " + Reg + "Password 123456", "type " + Reg + "Password2 123455");
                world.WaitFor(() => World.Find<Text>(Reg + "Reminder1").text == "验证码正确");
                Assert.Contains("两次密码不一致", World.Find<Text>(Reg + "Reminder3").text);
                world.Run("type " + Reg + "Password2 123456", "click " + Reg + "Submit");
                world.WaitFor(() => Shown("UI/Main/Cover/Account.Start"));
                // The history is keyed by the mobile number and stores the password.
                Assert.Equal("123456", SDK.Instance.getHistory()["13900000009"]);
            }
        }

        [Fact]
        public void BindingAMobileNeedsASavedAccountAndSavesTheNumber()
        {
            const string Bind = "UI/Main/Cover/Account.BoundMobile/";
            var world = World.Cover(out var servers);
            using (servers)
            {
                // Binding before any login is refused.
                world.Run("click " + Init + "Bind", "type " + Bind + "Mobile 13900000008", "type " + Bind + "Code 1234", "click " + Bind + "Submit");
                Assert.Equal("请先登录账号", World.Find<Text>("UI/Front/TipGoto/Info").text);
                world.Run("click " + Bind + "Back", "type " + Init + "Account player1", "type " + Init + "Password 123456", "click " + Init + "Login");
                world.WaitFor(() => Shown("UI/Main/Cover/Account.Start"));
                world.Run("click UI/Main/Cover/Account.Start/Change", "click " + Init + "Bind", "type " + Bind + "Mobile 13900000008");
                world.WaitFor(() => World.Find<Text>(Bind + "Reminder0").text == "手机号可用");
                world.Run("type " + Bind + "Code 1234", "click " + Bind + "Submit");
                world.WaitFor(() => World.Find<Text>("UI/Front/TipGoto/Info").text == "手机绑定成功");
                // The bound number is saved with the password of the logged-in account.
                Assert.Equal("123456", SDK.Instance.getHistory()["13900000008"]);
                Assert.Equal("player1", World.Find<InputField>(Init + "Account").text);
            }
        }

        [Fact]
        public void TheNoticeOpensByHandAndByItselfOnTheDaysSecondLoginAndTheDeclarationOpensItsPage()
        {
            var world = World.Cover(out var servers);
            using (servers)
            {
                var printed = new System.IO.StringWriter();
                var console = System.Console.Out;
                // OpenURL is printed to standard output, so output is captured around the click
                // only.
                System.Console.SetOut(printed);
                world.Run("click " + Init + "Declare");
                System.Console.SetOut(console);
                var settings = JsonNode.Parse(System.IO.File.ReadAllText(System.IO.Path.Combine(Application.streamingAssetsPath, "settings.json")));
                // The address comes from settings.json, under env.t.URL_DECLARE.
                Assert.Contains("OpenURL " + (string)settings["env"]["t"]["URL_DECLARE"] + "\n", printed.ToString());
                world.Run("type " + Init + "Account player1", "type " + Init + "Password 123456", "click " + Init + "Login");
                world.WaitFor(() => Shown("UI/Main/Cover/Account.Start"));
                // The day's first login does not open the notice.
                Assert.Null(World.Find("UI/Main/Notice"));
                world.Run("click UI/Main/Cover/Account.Start/Notice");
                Assert.True(Shown("UI/Main/Notice"));
                world.Run("click UI/Main/Notice/Close");
                Assert.False(Shown("UI/Main/Notice"));
                world.Run("click UI/Main/Cover/Account.Start/Change", "click " + Init + "Login");
                // The second login of the day opens it without a click.
                world.WaitFor(() => Shown("UI/Main/Notice"));
            }
        }

        [Fact]
        public void ErrorRepliesShowTheirDialogsAndASystemErrorLogsOutToLogInAgainWithASession()
        {
            // Each call gets an error reply of one kind: err, err1 or syserr.
            var world = World.Cover(out var servers, replies =>
            {
                replies["Zone.err"] = new JsonObject { ["err"] = "The zone is full" };
                replies["Zone.err1"] = new JsonObject { ["err1"] = "Try later" };
                replies["Zone.syserr"] = new JsonObject { ["syserr"] = "Session expired" };
            });
            using (servers)
            {
                string seen = "";
                world.Run("type " + Init + "Account player1", "type " + Init + "Password 123456", "click " + Init + "Login");
                world.WaitFor(() => Shown("UI/Main/Cover/Account.Start"));
                // An err reply shows the top dialog and does not run the callback.
                SocketController.api("Zone.err", null, data => seen += "err ");
                world.WaitFor(() => World.Find("UI/Front/TipDialogTop")?.activeSelf == true);
                Assert.Equal("The zone is full", World.Find<Text>("UI/Front/TipDialogTop/Content").text);
                SocketController.api("Zone.err1", null, data => seen += "err1 ");
                world.WaitFor(() => World.Find("UI/Front/TipGoto") != null && World.Find<Text>("UI/Front/TipGoto/Info").text == "Try later");
                SocketController.api("Zone.syserr", null, data => seen += "syserr ");
                world.WaitFor(() => World.Find("UI/Front/TipDialog") != null && World.Find<Text>("UI/Front/TipDialog/Content").text == "Session expired");
                // None of the error replies ran its callback.
                Assert.Equal("", seen);
                // A syserr reply drops the connection.
                Assert.False(SocketServer.connected);
                world.Run("click UI/Front/TipDialog/Back");
                // Back does not close the system error dialog; only Enter does.
                Assert.True(World.Find("UI/Front/TipDialog").activeSelf);
                world.Run("click UI/Front/TipDialog/Enter");
                // Enter logs in again, which sends World.servers a second time.
                world.WaitFor(() => World.Sent(servers, "World.servers", out int n) != null && n == 2 && Shown("UI/Main/Cover/Account.Start"));
                // The new login sends a 32-character sessionkey.
                Assert.Equal(32, World.Sent(servers, "World.servers", out _)["sessionkey"].ToString().Length);
            }
        }

        [Fact]
        public void ALostConnectionIsMadeAgainEachTime()
        {
            var world = World.Cover(out var servers);
            using (servers)
            {
                int answered = 0;
                // Two rounds show that reconnecting works more than once.
                for (int i = 1; i <= 2; i++)
                {
                    servers.Drop();
                    SocketController.api("World.servers", null, data => answered++);
                    world.WaitFor(() => answered == i);
                }
            }
        }

        [Fact]
        public void TheSpinnerShowsWhileACallWaitsAndItsReplyHidesIt()
        {
            var world = World.Cover(out var servers);
            // With the servers gone, the call cannot be answered and stays waiting.
            servers.Dispose();
            string seen = "";
            SocketController.api("World.servers", null, data => seen += "first ");
            world.Run("wait 1");
            Assert.True(Shown("Loader(Clone)"));
            // After one second the loader is shown but its spinner is not yet.
            Assert.False(Shown("Loader(Clone)/Spinner"));
            world.Run("wait 1");
            Assert.True(Shown("Loader(Clone)/Spinner"));
            using (servers = GameServer.Servers.OnSettings(System.IO.Path.Combine(Application.persistentDataPath, "state.json"), System.IO.Path.Combine(Application.streamingAssetsPath, "settings.json")))
            {
                // Once the servers return, the waiting call is answered before the one sent after
                // it.
                SocketController.api2("World.servers", null, data => seen += "second ");
                world.WaitFor(() => seen == "first second ");
                Assert.False(SocketController.loadingStatus());
                Assert.False(Shown("Loader(Clone)"));
            }
        }

        [Fact]
        public void BuyingAnOfferOfTheChargeViewAsksThePayUrlAndReportsThatItIsUnpaid()
        {
            var world = World.InTown(out var servers);
            using (servers)
            {
                world.Run("open Charge");
                // Offer2 shows 300 spar at 30.00.
                Assert.Equal(("spar:300", "30.00"), (World.Text("UI/Main/Charge/Offers/Offer2/Award"), World.Text("UI/Main/Charge/Offers/Offer2/Price")));
                world.Run("click UI/Main/Charge/Offers/Offer1");
                world.WaitFor(() => World.Find("UI/Front/TipDialog") != null && World.Find("UI/Front/TipDialog").activeSelf);
                Assert.Equal("payerr:unpaid", World.Find<Text>("UI/Front/TipDialog/Content").text);
                // Reporting the unpaid order clears the paying flag.
                Assert.False(VelvaRaSDK.isPaying);
            }
        }

        [Fact]
        public void PausingInTheTownSetsTheRemindersAndResumingCancelsThem()
        {
            var world = World.InTown(out var servers);
            using (servers)
            {
                world.Run("pause");
                var reminders = com.pelsalio.starutil.StarUtil.Notifications;
                // Reminder 5 fires after 259200 seconds, that is 3 days.
                Assert.Contains(reminders, n => n.id == 5 && n.seconds == 259200 && n.content == "好久不见，快回来看看吧");
                // Ids 20 to 26 give seven reminders.
                Assert.Equal(7, reminders.Count(n => n.id >= 20 && n.id <= 26));
                world.Run("resume");
                // Resuming cancels every reminder, not only those set in the town.
                Assert.Empty(com.pelsalio.starutil.StarUtil.Notifications);
            }
        }

        [Fact]
        public void TestChatsGoToTheServerOnlyWithTheirFieldsFilled()
        {
            const string Chat = "UI/Main/ChatTest/";
            var world = World.InTown(out var servers, replies =>
            {
                replies["Chat.TestWorldChat"] = new JsonObject { ["err1"] = "world" };
                replies["Chat.TestUserChat"] = new JsonObject { ["err1"] = "user" };
                replies["Chat.TestSysChat"] = new JsonObject { ["err1"] = "system" };
            });
            using (servers)
            {
                // The system chat needs only the message.
                world.Run("type " + Chat + "Msg hello", "click " + Chat + "Sys");
                world.WaitFor(() => World.Find("UI/Front/TipGoto") != null && World.Find<Text>("UI/Front/TipGoto/Info").text == "system");
                // This World send reaches no server: after half a second the tip still reads
                // "system".
                world.Run("click " + Chat + "World", "wait 0.5");
                Assert.Equal("system", World.Find<Text>("UI/Front/TipGoto/Info").text);
                // The user chat also needs a uid and a name.
                world.Run("type " + Chat + "Uid 100002", "type " + Chat + "Name Ann", "click " + Chat + "User");
                world.WaitFor(() => World.Find<Text>("UI/Front/TipGoto/Info").text == "user");
                // After the user chat, the World send does reach the server.
                world.Run("click " + Chat + "World");
                world.WaitFor(() => World.Find<Text>("UI/Front/TipGoto/Info").text == "world");
            }
        }

        [Fact]
        public void ANewPlayerGetsTheOpening()
        {
            // newuser set to 1 sends the player to the opening instead of the town.
            var world = World.Cover(out var servers, replies => replies["Main.test"]["newuser"] = 1);
            using (servers)
            {
                world.Run("type " + Init + "Account player1", "type " + Init + "Password 123456", "click " + Init + "Login");
                world.WaitFor(() => Shown("UI/Main/Cover/Account.Start"));
                world.Run("click UI/Main/Cover/Account.Start/Enter");
                world.WaitFor(() => World.Find("Opening") != null);
                Assert.Null(World.Find("Town"));
            }
        }
    }
}
