using System.Linq;
using Xunit;

public class SessionTests
{
    const string Settings = "SettingView/content/list/Viewport/Content/";

    /// <summary>
    /// Settings: the music and sound switches turn off and stay off when the screen opens again; switching account
    /// returns to the login screen, whose login button then uses the saved account.
    /// </summary>
    [Fact]
    public void SettingsKeepSoundSwitchesAndSwitchAccount()
    {
        using var session = new GameSession();
        session.EnterGame();
        session.Run("click MainView/bg/normal/btnSetting");
        var screen = session.Screen();
        Assert.Contains(Settings + "btnVoice/Text \"背景音乐：开\"", screen);
        Assert.Contains(Settings + "btnSound/Text \"音效：开\"", screen);

        session.Run("click " + Settings + "btnVoice");
        session.Run("click " + Settings + "btnSound");
        session.Run("click SettingView/btnBack");
        session.Run("click MainView/bg/normal/btnSetting");
        screen = session.Screen();
        Assert.Contains(Settings + "btnVoice/Text \"背景音乐：关\"", screen);
        Assert.Contains(Settings + "btnSound/Text \"音效：关\"", screen);

        session.Run("click " + Settings + "btnAccount");
        screen = session.WaitFor("LoginView/bg/btnLogin");
        Assert.DoesNotContain("MainView", screen);
        Assert.DoesNotContain("SettingView", screen);
        session.Run("click NoticeView/bg/btnSure");
        session.Run("click LoginView/bg/btnLogin");
        session.WaitFor("MainView");
        Assert.Equal("POST http://login.example/user/login", session.Server.HttpRequests.Last(r => r.StartsWith("POST")));
    }

    /// <summary>
    /// Heartbeat: after login a Ping goes out every ten seconds of frames, and the Pong is taken.
    /// </summary>
    [Fact]
    public void PingEveryTenSecondsAfterLogin()
    {
        using var session = new GameSession();
        session.EnterGame();
        session.Run("wait 8");
        Assert.DoesNotContain(session.Server.Requests, r => r.Code == "Ping");
        session.Run("wait 3");
        Assert.Single(session.Server.Requests, r => r.Code == "Ping");
        session.Run("wait 10");
        Assert.Equal(2, session.Server.Requests.Count(r => r.Code == "Ping"));
        Assert.Contains("on receive pong message", session.Errors);
    }

    /// <summary>
    /// Disconnect: the server drops the connection during the main game; the prompt shows and its OK returns to
    /// the login screen, and no more pings go out.
    /// </summary>
    [Fact]
    public void DisconnectShowsPromptAndReturnsToLogin()
    {
        using var session = new GameSession();
        session.EnterGame();
        session.Server.CloseConnections();

        var screen = session.WaitFor("PromptView");
        Assert.Contains("PromptView/content/title \"网络异常\"", screen);
        Assert.Contains("PromptView/content/info \"服务器连接断开，请重新登录\"", screen);
        session.Run("click PromptView/content/btnSure");
        screen = session.WaitFor("LoginView/bg/btnLogin");
        Assert.DoesNotContain("MainView", screen);
        Assert.DoesNotContain("PromptView", screen);
        session.Run("wait 11");
        Assert.DoesNotContain(" send message to server id = 100", session.Errors.Split('\n').Select(l => l.TrimEnd('\r')));
    }
}
