using System.Linq;
using Protobuf;
using Xunit;

public class LoginTests
{
    /// <summary>
    /// A1 startup and B1 login: the login screen fills its server button from the server list, the notice shows,
    /// a new player logs in as a guest, the game server answers AuthLogin with LoginNoRole and the create screen opens.
    /// </summary>
    [Fact]
    public void GuestLoginWithoutCharacterOpensCreateScreen()
    {
        using var session = new GameSession();

        var screen = session.WaitFor("江湖一区");
        Assert.Contains(screen, l => l.StartsWith("LoginView/bg/btnServer/Text \"江湖一区"));
        Assert.Contains("GET http://update.example/update_wuxia/server_list_test.txt", session.Server.HttpRequests);
        screen = session.WaitFor("欢迎各位少侠");
        Assert.Contains(screen, l => l.StartsWith("NoticeView/") && l.Contains("欢迎各位少侠"));

        session.Run("click NoticeView/bg/btnSure");
        session.Run("click LoginView/bg/btnLogin");
        screen = session.WaitFor("CreateView");

        Assert.Contains(session.Server.HttpRequests, r => r == "POST http://login.example/user/guest_login");
        var auth = (PBPairIntString)session.Server.WaitForRequest("AuthLogin").Message;
        Assert.Equal(1, auth.Key);
        Assert.Equal("token-guest1", auth.Value);
        Assert.DoesNotContain(screen, l => l.StartsWith("LoginView"));
        Assert.Equal(new[] { "AuthLogin" }, session.Server.Requests.Select(r => r.Code).Where(c => c != "Ping"));
    }
}
