using System.Linq;
using System.Text.Json.Nodes;
using Protobuf;
using Xunit;
using static GameSession;

public class GuideGmTests
{
    /// <summary>
    /// GM tool, from the settings on this platform: a mail with typed and picked rewards, a ban and a mute go out
    /// in GMInfo; the server's ServerMessageBox text shows as a toast.
    /// </summary>
    [Fact]
    public void GmToolSendsMailBanAndMute()
    {
        using var session = Enter(replies: new JsonObject
        {
            ["GMInfo"] = Reply("ServerMessageBox", "PBString", new JsonObject { ["value"] = "操作成功" }),
        });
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

    /// <summary>A new account (still at the first stage) with a second martial art to place; guide 1 starts on login.</summary>
    static GameSession NewAccount()
    {
        var session = new GameSession(s =>
        {
            var login = s.Script["CreateChar"].AsArray();
            var art = new JsonObject { ["entityId"] = 1002, ["confId"] = 121, ["level"] = 1 };
            login[0]["fields"]["wugongs"].AsArray().Add(art.DeepClone());
            login.First(r => (string)r["code"] == "WugongSync")["fields"]["list"].AsArray().Add(art);
            s.MergeScript(new JsonObject
            {
                ["WugongInFormation"] = Reply("WgIntoFormation", "PBLongList", new JsonObject { ["list"] = new JsonArray(1001, 1002, 0, 0, 0, 0, 0, 0, 0) }),
            });
        });
        session.EnterGame();
        return session;
    }

    /// <summary>
    /// Tutorial: a dialog naming the sect's first art, a click step pressing the sect tab and waiting for its
    /// screen, a dialog, a delay, a click step to the martial-arts tab, the drag step sending WugongInFormation and
    /// waiting for the server's reply, a last dialog; then the guide closes.
    /// </summary>
    [Fact]
    public void GuideLeadsANewAccountThroughItsSteps()
    {
        using var session = NewAccount();
        // The dialog types its text, naming the sect's first art.
        session.WaitFor("GuideView/dialog/Text \"少侠初入江湖，本门绝学基础刀法可在门派中修习。\"");
        session.Run("click GuideView/dialog");
        var screen = session.WaitFor("GuideView/click(Clone)/tip/Text");
        Assert.Contains("GuideView/click(Clone)/tip/Text \"点击进入门派\"", screen);
        Assert.Contains("GuideView/btn4(Clone)", screen);

        session.Run("click GuideView/click(Clone)/clickBtn");
        screen = session.WaitFor("GuideView/dialog/Text \"在门派");
        Assert.Contains("MenpaiView", screen);
        session.Run("click GuideView/dialog");
        // After the delay step (500 ms), the next click step.
        screen = session.WaitFor("GuideView/btn5(Clone)");
        Assert.Contains("GuideView/click(Clone)/tip/Text \"点击进入武学\"", screen);

        session.Run("click GuideView/click(Clone)/clickBtn");
        screen = session.WaitFor("GuideView/currentGuideObj");
        Assert.Contains("WugongView", screen);
        Assert.Contains("GuideView/currentGuideObj/name \"血刀刀法\"", screen);
        session.Run("drag GuideView/currentGuideObj 0 0");
        var put = (PBPairIntLong)session.Server.WaitForRequest("WugongInFormation").Message;
        Assert.Equal((1, 1002L), (put.Key, put.Value));
        screen = session.WaitFor("武学上阵后即可在战斗中施展。");
        Assert.Contains("WugongView/bg/top/formation/item2/name \"血刀刀法\"", screen);

        session.Run("click GuideView/dialog");
        session.Run("wait 0.3");
        Assert.DoesNotContain(session.Screen(), l => l.StartsWith("GuideView"));
    }

    /// <summary>Skip ends the guide at its first step.</summary>
    [Fact]
    public void GuideSkipEndsIt()
    {
        using var session = NewAccount();
        session.WaitFor("GuideView/dialog/Text");
        session.Run("click GuideView/btnSkip");
        session.Run("click MainBottomView/bg/btns/btn4");
        session.Run("wait 0.5");
        var screen = session.Screen();
        Assert.Contains("MenpaiView", screen);
        Assert.DoesNotContain(screen, l => l.StartsWith("GuideView"));
    }
}
