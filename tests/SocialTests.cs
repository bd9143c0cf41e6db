using System;
using System.Linq;
using System.Text.Json.Nodes;
using Protobuf;
using Xunit;

public class SocialTests
{
    /// <summary>Starts a session whose login hero carries the given LoginSuccess fields, and enters the main screen.</summary>
    static GameSession Enter(JsonObject fields)
    {
        var session = new GameSession(s =>
        {
            var login = s.Script["CreateChar"][0]["fields"].AsObject();
            foreach (var kv in fields.ToList()) login[kv.Key] = kv.Value?.DeepClone();
        });
        session.EnterGame();
        return session;
    }

    static void Reply(GameSession session, string request, string code, string type, string fields)
    {
        session.Server.MergeScript(new JsonObject { [request] = new JsonArray(new JsonObject
            { ["code"] = code, ["type"] = type, ["fields"] = fields == null ? null : JsonNode.Parse(fields) }) });
    }

    /// <summary>
    /// B52 mail: the newest mail shows first; deleting a read mail, claiming one, the NewMail push, claim-all and
    /// delete-all each change the list the panel shows.
    /// </summary>
    [Fact]
    public void MailClaimDeleteAndPush()
    {
        using var session = Enter(new JsonObject
        {
            ["mails"] = JsonNode.Parse("[{\"entityId\":1,\"rewardType\":0,\"time\":100,\"reward\":[{\"key\":101,\"value\":50}]},"
                + "{\"entityId\":2,\"rewardType\":1,\"time\":200,\"read\":true}]"),
        });
        session.Run("click MainView/bg/normal/btnMail");
        var screen = session.WaitFor("MailView/bg/top/title \"系统补偿\"");
        Assert.Contains("MailView/bg/obj/btnDelete", screen);

        Reply(session, "MailDelete", "MailDelete", "PBLong", "{\"value\":2}");
        session.Run("click MailView/bg/obj/btnDelete");
        Assert.Equal(2, ((PBLong)session.Server.WaitForRequest("MailDelete").Message).Value);
        screen = session.WaitFor("MailView/bg/top/title \"系统邮件\"");
        Assert.DoesNotContain("MailView/bg/list/Viewport/Content/2", screen);
        Assert.Contains("MailView/bg/obj/btnReward", screen);
        Assert.Contains(screen, l => l.StartsWith("MailView/bg/obj/list/Viewport/Content/item(Clone)/name") && l.Contains("x50"));

        Reply(session, "MailGain", "MailGain", "PBLongGainLose", "{\"id\":1,\"gainLose\":{\"resChange\":[{\"key\":101,\"value\":10050}]}}");
        session.Run("click MailView/bg/obj/btnReward");
        Assert.Equal(1, ((PBLong)session.Server.WaitForRequest("MailGain").Message).Value);
        screen = session.WaitFor("获得铜币x50");
        Assert.Contains("MailView/bg/obj/btnDelete", screen);
        Assert.Contains("MailView/bg/list/Viewport/Content/1/read", screen);

        // The pushed mail joins the list; claiming all marks it read and redraws both rows.
        session.Server.Push("NewMail", "PBMailEntity", JsonNode.Parse("{\"entityId\":3,\"rewardType\":7,\"time\":300,\"params\":[\"帮会发放\"]}"));
        Reply(session, "MailGainAll", "MailGainAll", "PBGainLose", "{\"resChange\":[{\"key\":102,\"value\":210}]}");
        session.Run("wait 0.2");
        session.Run("click MailView/btnAllReward");
        session.Server.WaitForRequest("MailGainAll");
        screen = session.WaitFor("获得元宝x10");
        Assert.Contains("MailView/bg/top/title \"帮会邮件\"", screen);
        Assert.Contains(screen, l => l.StartsWith("MailView/bg/top/dis \"帮会发放"));
        Assert.Contains("MailView/bg/list/Viewport/Content/3/read", screen);

        Reply(session, "MailDeleteAll", "MailDeleteAll", null, null);
        session.Run("click MailView/btnAllDelete");
        session.Server.WaitForRequest("MailDeleteAll");
        screen = session.WaitFor("MailView/empty");
        Assert.DoesNotContain(screen, l => l.StartsWith("MailView/bg/list/Viewport/Content/1") || l.StartsWith("MailView/bg/top"));
    }

    /// <summary>
    /// B53 chat: each channel's history loads once, an empty message is refused on the client, the player's own
    /// message and another player's ChatRs join the open channel.
    /// </summary>
    [Fact]
    public void ChatHistorySendAndReceive()
    {
        using var session = Enter(new JsonObject { ["guildId"] = 50 });
        Reply(session, "ChatHistory", "ChatHistory", "PBChatHistory",
            "{\"channel\":1,\"list\":[{\"channel\":1,\"content\":\"大家好\",\"playerId\":20002,\"name\":\"路人\",\"selfWorld\":2}]}");
        session.Run("click MainView/bg/normal/btnChat");
        Assert.Equal(1, ((PBInt)session.Server.WaitForRequest("ChatHistory").Message).Value);
        var screen = session.WaitFor("\"大家好\"");
        Assert.Contains("ChatView/content/list/Viewport/Content/item1(Clone)/name \"s2.<b><i>路人</i></b>\"", screen);

        session.Run("click ChatView/content/btnSend");
        session.WaitFor("请输入聊天内容");
        Reply(session, "ChatWithChannel", "ChatRs", "PBChatRs", "{\"channel\":1,\"content\":\"在下无名\",\"playerId\":10001,\"name\":\"无名\",\"selfWorld\":1}");
        session.Run("input ChatView/content/InputField 在下无名");
        session.Run("click ChatView/content/btnSend");
        var rq = (PBChatRq)session.Server.WaitForRequest("ChatWithChannel").Message;
        Assert.Equal((1, "在下无名"), (rq.Channel, rq.Content));
        screen = session.WaitFor("ChatView/content/list/Viewport/Content/item(Clone)/Image/Text \"在下无名\"");

        session.Server.Push("ChatRs", "PBChatRs", JsonNode.Parse("{\"channel\":1,\"content\":\"幸会\",\"playerId\":20003,\"name\":\"过客\",\"selfWorld\":3}"));
        screen = session.WaitFor("ChatView/content/list/Viewport/Content/item1(Clone)/Image/Text \"幸会\"");
        Assert.Equal(2, screen.Count(l => l.StartsWith("ChatView/content/list/Viewport/Content/item1(Clone)/name")));

        Reply(session, "ChatHistory", "ChatHistory", "PBChatHistory",
            "{\"channel\":2,\"list\":[{\"channel\":2,\"content\":\"帮主威武\",\"playerId\":20004,\"name\":\"帮众\",\"selfWorld\":1}]}");
        session.Run("click ChatView/content/btns/btn2");
        Assert.Equal(2, ((PBInt)session.Server.WaitForRequest("ChatHistory", 2).Message).Value);
        screen = session.WaitFor("\"帮主威武\"");
        Assert.DoesNotContain(screen, l => l.StartsWith("ChatView/content/list") && (l.Contains("幸会") || l.Contains("在下无名")));
        Assert.Equal(0, session.Server.Requests.Count(r => r.Code == "ChatWithChannel" && ((PBChatRq)r.Message).Content == ""));
    }
}
