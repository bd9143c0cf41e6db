using System.Linq;
using System.Text.Json.Nodes;
using Protobuf;
using Xunit;

public class LoginTests
{
    /// <summary>
    /// Startup, guest login and creating a hero: the background and tools windows open with the login screen,
    /// which fills its server button from the server list while the notice shows; the player picks the test server in
    /// the server list, logs in as a guest, the game server answers AuthLogin with LoginNoRole and the create screen
    /// opens. A name longer than six characters is refused there; the chosen gender, sect and name go out in
    /// CreateChar and its LoginSuccess opens the main game with the hero.
    /// </summary>
    [Fact]
    public void GuestLoginCreatesHeroAndEntersGame()
    {
        using var session = new GameSession(s =>
        {
            s.Script["CreateChar"][0]["fields"]["name"] = "小虾米";
            s.Script["CreateChar"][0]["fields"]["menpai"] = 4;
        });

        var screen = session.WaitFor("江湖一区");
        Assert.Contains("BackgroundView", screen);
        Assert.Contains("ToolsView", screen);
        Assert.Contains(screen, l => l.StartsWith("LoginView/bg/btnServer/Text \"江湖一区"));
        Assert.Contains("GET http://update.example/update_wuxia/server_list_test.txt", session.Server.HttpRequests);
        screen = session.WaitFor("欢迎各位少侠");
        Assert.Contains(screen, l => l.StartsWith("NoticeView/") && l.Contains("欢迎各位少侠"));

        session.Run("click NoticeView/bg/btnSure");
        session.Run("click LoginView/bg/btnServer");
        session.Run("click ServerView/bg/left/Viewport/Content/item(Clone)#2");
        screen = session.Screen();
        Assert.Contains(screen, l => l == "ServerView/bg/right/Viewport/Content/item(Clone)/name \"测试服  <color=#009600><正常></color>\"");
        session.Run("click ServerView/bg/right/Viewport/Content/item(Clone)#1");
        screen = session.Screen();
        Assert.DoesNotContain("ServerView", screen);
        Assert.Contains(screen, l => l.StartsWith("LoginView/bg/btnServer/Text \"测试服"));

        session.Run("click LoginView/bg/btnLogin");
        screen = session.WaitFor("CreateView");
        Assert.Contains(session.Server.HttpRequests, r => r == "POST http://login.example/user/guest_login");
        var auth = (PBPairIntString)session.Server.WaitForRequest("AuthLogin").Message;
        Assert.Equal(0, auth.Key);
        Assert.Equal("token-guest1", auth.Value);
        Assert.DoesNotContain(screen, l => l.StartsWith("LoginView"));

        session.Run("input CreateView/bg/role_name 七个字的名字啊");
        session.Run("click CreateView/bg/btnCreate");
        session.WaitFor("请输入6位以下的字符");
        session.Run("input CreateView/bg/role_name 小虾米");
        session.Run("click CreateView/bg/role_female");
        session.Run("click CreateView/bg/jobs/job4");
        session.Run("click CreateView/bg/btnCreate");

        var create = (PBCreateChar)session.Server.WaitForRequest("CreateChar").Message;
        Assert.Equal((1, "小虾米", 4), (create.Gender, create.Name, create.Job));
        screen = session.WaitFor("MainView");
        Assert.Contains("MainView/bg/info/name \"昵称：<color=#009600>小虾米</color>\"", screen);
        Assert.Contains("MainView/bg/info/items/menpai/desc \"门派：<color=#009600>少林寺</color>\"", screen);
        Assert.DoesNotContain("CreateView", screen);
        Assert.Equal(new[] { "AuthLogin", "CreateChar" }, session.Server.Requests.Select(r => r.Code).Where(c => c != "Ping"));
    }

    /// <summary>
    /// Account login: the account screen logs in with a name and password and enters the game. After switching
    /// account, a wrong password shows the login failure and clears the saved account, so the next login is a guest's.
    /// </summary>
    [Fact]
    public void AccountLoginAndWrongPasswordClearsSavedAccount()
    {
        using var session = new GameSession(s => s.MergeScript(new JsonObject { ["AuthLogin"] = s.Script["CreateChar"].DeepClone() }));
        session.WaitFor("LoginView/bg/btnServer/Text");
        session.Run("click NoticeView/bg/btnSure");
        session.Run("click LoginView/bg/btnAccount");
        session.Run("input AccountView/bg/userName hero");
        session.Run("input AccountView/bg/password secret");
        session.Run("click AccountView/bg/btnSure");
        session.WaitFor("MainView");
        Assert.Equal("token-hero", ((PBPairIntString)session.Server.WaitForRequest("AuthLogin").Message).Value);

        session.Run("click MainView/bg/normal/btnSetting");
        session.Run("click SettingView/content/list/Viewport/Content/btnAccount");
        session.WaitFor("LoginView/bg/btnLogin");
        session.Run("click NoticeView/bg/btnSure");
        session.Run("click LoginView/bg/btnAccount");
        session.Run("input AccountView/bg/userName hero");
        session.Run("input AccountView/bg/password wrong");
        session.Run("click AccountView/bg/btnSure");
        var screen = session.WaitFor("登录失败，请检查账号密码");
        Assert.Contains("LoginView/bg/btnLogin", screen);
        Assert.DoesNotContain("MainView", screen);

        session.Run("click AccountView/btnBack");
        session.Run("click LoginView/bg/btnLogin");
        session.WaitFor("MainView");
        Assert.Equal(new[] { "POST http://login.example/user/login", "POST http://login.example/user/login", "POST http://login.example/user/guest_login" },
            session.Server.HttpRequests.Where(r => r.StartsWith("POST")));
        Assert.Equal("token-guest1", ((PBPairIntString)session.Server.WaitForRequest("AuthLogin", 2).Message).Value);
    }

    /// <summary>
    /// Bind a guest account: after a bottom-tab switch the guest's register button opens the bind screen;
    /// /user/register with the guest's and the new credentials succeeds, AccountBind goes out and the button disappears.
    /// </summary>
    [Fact]
    public void GuestBindsAccount()
    {
        using var session = new GameSession();
        session.EnterGame();
        session.Run("click MainBottomView/bg/btns/btn2");
        session.Run("click MainBottomView/bg/btns/btn1");
        var screen = session.Screen();
        Assert.Contains("MainView/bg/activity/btnRegister", screen);

        session.Run("click MainView/bg/activity/btnRegister");
        session.Run("input RegisterView/bg/userName hero");
        session.Run("input RegisterView/bg/password1 secret");
        session.Run("input RegisterView/bg/password2 secret");
        session.Run("click RegisterView/bg/btnSure");
        screen = session.WaitFor("绑定成功！");

        Assert.Contains("POST http://login.example/user/register", session.Server.HttpRequests);
        session.Server.WaitForRequest("AccountBind");
        Assert.DoesNotContain("RegisterView", screen);
        Assert.DoesNotContain("MainView/bg/activity/btnRegister", screen);
    }
}
