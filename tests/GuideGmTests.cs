using System.Linq;
using System.Text.Json.Nodes;
using Protobuf;
using Xunit;

public class GuideGmTests
{
    /// <summary>
    /// A7 GM tool, from the settings on this platform: a mail with typed and picked rewards, a ban and a mute go out
    /// in GMInfo; the server's ServerMessageBox text shows as a toast.
    /// </summary>
    [Fact]
    public void GmToolSendsMailBanAndMute()
    {
        using var session = HubTests.Start();
        session.Server.MergeScript(new JsonObject
        {
            ["GMInfo"] = new JsonArray(new JsonObject { ["code"] = "ServerMessageBox", ["type"] = "PBString", ["fields"] = new JsonObject { ["value"] = "操作成功" } }),
        });
        session.EnterGame();
        session.Run("click MainView/bg/normal/btnSetting");
        session.Run("click SettingView/content/list/Viewport/Content/btnGm");
        session.WaitFor("GmView");
        session.Run("input GmView/content/serverId 1");
        session.Run("input GmView/content/playerId 10002");
        session.Run("input GmView/content/mailContent 补偿");
        session.Run("input GmView/content/mailReward 102:50");

        session.Run("click GmView/content/btnChoose");
        var screen = session.WaitFor("GmChooseView");
        Assert.Contains(screen, l => l.StartsWith("GmChooseView/content/list/Viewport/Content/101/Text \"铜币"));
        session.Run("click GmChooseView/content/list/Viewport/Content/101");
        session.Run("input GmChooseView/content/countText 5");
        session.Run("click GmChooseView/content/btnOK");
        session.Run("click GmView/content/btnFenghao");
        session.Run("click GmView/content/btnJinyan");
        screen = session.Screen();
        Assert.DoesNotContain(screen, l => l.StartsWith("GmChooseView"));
        Assert.Contains(screen, l => l.StartsWith("GmView/content/list/Viewport/Content/101/name \"铜币") && l.EndsWith("数量：x5\""));
        Assert.Contains("GmView/content/btnFenghao/state", screen);
        Assert.Contains("GmView/content/btnJinyan/state", screen);

        session.Run("click GmView/content/btnSure");
        var gm = (PBGmInfo)session.Server.WaitForRequest("GMInfo").Message;
        Assert.Equal((1, 10002L, "补偿", "102:50,101:5", 1, 1),
            (gm.ServerId, gm.PlayerId, gm.MailContent, gm.MailReward, gm.FenghaoState, gm.JinyanState));
        session.WaitFor("message(Clone)/Text \"操作成功\"");
    }
}
