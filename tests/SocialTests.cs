/*
 * Drives the mail, chat, friend and title screens end to end through a GameSession started by
 * Enter from player-state JSON, clicking by scene path and reading the screen back as lines of
 * path and quoted text. A typical step arms a scripted answer with Server.MergeScript, keyed by
 * the request code it answers, before the click that sends that request. It then checks the sent
 * message with Server.WaitForRequest and waits with WaitFor for the redraw. Server.Push sends
 * unrequested messages to exercise the client's push handlers. WaitForRequest with a second
 * argument of 2 picks the second request of that code.
 */
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Protobuf;
using Xunit;
using static GameSession;

/// <summary>
/// Four facts, one per social feature, each in its own session disposed by using, so no state
/// carries from one to the next.
/// </summary>
public class SocialTests
{
    /// <summary>
    /// Mail: the newest mail shows first; deleting a read mail, claiming one, the NewMail push, claim-all and
    /// delete-all each change the list the panel shows.
    /// </summary>
    [Fact]
    public void MailClaimDeleteAndPush()
    {
        // Mail 2 is newer (time 200 against 100) and already read, so it is the one opened first,
        // under the title waited for next, and with no attachment it offers delete.
        using var session = Enter("{\"mails\":[{\"entityId\":1,\"rewardType\":0,\"time\":100,\"reward\":[{\"key\":101,\"value\":50}]},"
            + "{\"entityId\":2,\"rewardType\":1,\"time\":200,\"read\":true}]}");
        session.Run("click MainView/bg/normal/btnMail");
        var screen = session.WaitFor("MailView/bg/top/title \"系统补偿\"");
        Assert.Contains("MailView/bg/obj/btnDelete", screen);

        // The reply echoes id 2; after it, row 2 leaves the list and the panel moves to mail 1,
        // whose 50-copper attachment shows with a claim button.
        session.Server.MergeScript(new JsonObject { ["MailDelete"] = Reply("MailDelete", "PBLong", "{\"value\":2}") });
        session.Run("click MailView/bg/obj/btnDelete");
        Assert.Equal(2, ((PBLong)session.Server.WaitForRequest("MailDelete").Message).Value);
        screen = session.WaitFor("MailView/bg/top/title \"系统邮件\"");
        Assert.DoesNotContain("MailView/bg/list/Viewport/Content/2", screen);
        Assert.Contains("MailView/bg/obj/btnReward", screen);
        Assert.Contains(screen, l => l.StartsWith("MailView/bg/obj/list/Viewport/Content/item(Clone)/name") && l.Contains("x50"));

        // resChange carries the new total, not the gain: against copper of 10000 at the start,
        // 10050 gives the toast's x50, as the mission tests' 12000 gives x2000.
        session.Server.MergeScript(new JsonObject { ["MailGain"] = Reply("MailGain", "PBLongGainLose", "{\"id\":1,\"gainLose\":{\"resChange\":[{\"key\":101,\"value\":10050}]}}") });
        session.Run("click MailView/bg/obj/btnReward");
        Assert.Equal(1, ((PBLong)session.Server.WaitForRequest("MailGain").Message).Value);
        screen = session.WaitFor("获得铜币x50");
        // Once claimed, the panel swaps the claim button for delete and row 1 gets its read mark.
        Assert.Contains("MailView/bg/obj/btnDelete", screen);
        Assert.Contains("MailView/bg/list/Viewport/Content/1/read", screen);

        // The pushed mail joins the list; claiming all marks it read and redraws both rows.
        session.Server.Push("NewMail", "PBMailEntity", JsonNode.Parse("{\"entityId\":3,\"rewardType\":7,\"time\":300,\"params\":[\"帮会发放\"]}"));
        // 210 ingots as a total against a start of 200 is the x10 the toast shows after claim-all.
        session.Server.MergeScript(new JsonObject { ["MailGainAll"] = Reply("MailGainAll", "PBGainLose", "{\"resChange\":[{\"key\":102,\"value\":210}]}") });
        // The pause lets the NewMail push be handled first, so mail 3 is already listed when
        // claim-all is clicked.
        session.Run("wait 0.2");
        session.Run("click MailView/btnAllReward");
        session.Server.WaitForRequest("MailGainAll");
        screen = session.WaitFor("获得元宝x10");
        // Mail 3 has the newest time (300), so it becomes the mail shown; its description starts
        // with the pushed param.
        Assert.Contains("MailView/bg/top/title \"帮会邮件\"", screen);
        Assert.Contains(screen, l => l.StartsWith("MailView/bg/top/dis \"帮会发放"));
        Assert.Contains("MailView/bg/list/Viewport/Content/3/read", screen);

        session.Server.MergeScript(new JsonObject { ["MailDeleteAll"] = Reply("MailDeleteAll", null, null) });
        session.Run("click MailView/btnAllDelete");
        session.Server.WaitForRequest("MailDeleteAll");
        // After delete-all, no row and no top panel remain, only the empty marker.
        screen = session.WaitFor("MailView/empty");
        Assert.DoesNotContain(screen, l => l.StartsWith("MailView/bg/list/Viewport/Content/1") || l.StartsWith("MailView/bg/top"));
    }

    /// <summary>
    /// Chat: each channel's history loads once, an empty message is refused on the client, the player's own
    /// message and another player's ChatRs join the open channel.
    /// </summary>
    [Fact]
    public void ChatHistorySendAndReceive()
    {
        // A guild id is set because the second channel checked below is the guild one.
        using var session = Enter("{\"guildId\":50}");
        // Opening chat asks for channel 1's history, so its answer is scripted before the click.
        session.Server.MergeScript(new JsonObject { ["ChatHistory"] = Reply("ChatHistory", "PBChatHistory",
            "{\"channel\":1,\"list\":[{\"channel\":1,\"content\":\"大家好\",\"playerId\":20002,\"name\":\"路人\",\"selfWorld\":2}]}") });
        session.Run("click MainView/bg/normal/btnChat");
        Assert.Equal(1, ((PBInt)session.Server.WaitForRequest("ChatHistory").Message).Value);
        var screen = session.WaitFor("\"大家好\"");
        // Another player's row is a clone of item1, with the name drawn as "s", the world number
        // and a dot, then the name in bold italics.
        Assert.Contains("ChatView/content/list/Viewport/Content/item1(Clone)/name \"s2.<b><i>路人</i></b>\"", screen);

        // Sending with an empty field only shows the toast; the last assertion checks that no
        // empty ChatWithChannel reached the server.
        session.Run("click ChatView/content/btnSend");
        session.WaitFor("请输入聊天内容");
        // The send is answered with a ChatRs carrying the player's own id 10001, which is drawn as
        // an own row, a clone of item rather than item1.
        session.Server.MergeScript(new JsonObject { ["ChatWithChannel"] = Reply("ChatRs", "PBChatRs", "{\"channel\":1,\"content\":\"在下无名\",\"playerId\":10001,\"name\":\"无名\",\"selfWorld\":1}") });
        session.Run("input ChatView/content/InputField 在下无名");
        session.Run("click ChatView/content/btnSend");
        var rq = (PBChatRq)session.Server.WaitForRequest("ChatWithChannel").Message;
        Assert.Equal((1, "在下无名"), (rq.Channel, rq.Content));
        screen = session.WaitFor("ChatView/content/list/Viewport/Content/item(Clone)/Image/Text \"在下无名\"");

        session.Server.Push("ChatRs", "PBChatRs", JsonNode.Parse("{\"channel\":1,\"content\":\"幸会\",\"playerId\":20003,\"name\":\"过客\",\"selfWorld\":3}"));
        screen = session.WaitFor("ChatView/content/list/Viewport/Content/item1(Clone)/Image/Text \"幸会\"");
        // Two other-player rows now: 路人 from history and 过客 from the push.
        Assert.Equal(2, screen.Count(l => l.StartsWith("ChatView/content/list/Viewport/Content/item1(Clone)/name")));

        session.Server.MergeScript(new JsonObject { ["ChatHistory"] = Reply("ChatHistory", "PBChatHistory",
            "{\"channel\":2,\"list\":[{\"channel\":2,\"content\":\"帮主威武\",\"playerId\":20004,\"name\":\"帮众\",\"selfWorld\":1}]}") });
        session.Run("click ChatView/content/btns/btn2");
        // Switching to channel 2 sends a second ChatHistory, this time for channel 2.
        Assert.Equal(2, ((PBInt)session.Server.WaitForRequest("ChatHistory", 2).Message).Value);
        screen = session.WaitFor("\"帮主威武\"");
        // Channel 1's messages do not carry over into channel 2's list.
        Assert.DoesNotContain(screen, l => l.StartsWith("ChatView/content/list") && (l.Contains("幸会") || l.Contains("在下无名")));
        Assert.Equal(0, session.Server.Requests.Count(r => r.Code == "ChatWithChannel" && ((PBChatRq)r.Message).Content == ""));
    }

    /// <summary>
    /// Friends: hearts sent and collected, a recommended player asked (an id that is not a number is asked for
    /// again), a pushed request accepted and another refused, a friend's info pushed and a friend deleted through the
    /// prompt; each reply redraws the lists, and a recycled row can send a heart again.
    /// </summary>
    [Fact]
    public void FriendsGiftsRequestsAndDelete()
    {
        using var session = Enter(
            "{\"friendInfo\":{\"friend\":[{\"id\":20001,\"name\":\"张三\",\"level\":5,\"online\":true,\"sendGift\":true}],"
            + "\"applyFriend\":[{\"id\":20002,\"name\":\"李四\",\"level\":3}]}}");
        // Friend rows are named by friend id, while request rows are clones named from the
        // template "item".
        const string friends = "FriendView/content/obj1/friends/Viewport/Content/";
        const string applys = "FriendView/content/obj3/list/Viewport/Content/";
        session.Run("click MainView/bg/normal/btnFriend");
        var screen = session.WaitFor(friends + "20001/name \"张三\"");
        Assert.Contains("FriendView/content/obj1/count \"好友数量：<color=#00FF00>1/30</color>\"", screen);

        session.Server.MergeScript(new JsonObject { ["FriendSendGift"] = Reply("FriendSendGift", "PBLong", "{\"value\":20001}") });
        // The FriendSendGift reply echoes the friend's id, and the send button's text changes to
        // sent.
        session.Run("click " + friends + "20001/btnSend");
        Assert.Equal(20001, ((PBLong)session.Server.WaitForRequest("FriendSendGift").Message).Value);
        session.WaitFor(friends + "20001/btnSend/Text \"已送爱心\"");
        session.Server.MergeScript(new JsonObject { ["FriendGainGift"] = Reply("FriendGainGift", "PBLong", "{\"value\":20001}") });
        session.Run("click " + friends + "20001/btnGain");
        Assert.Equal(20001, ((PBLong)session.Server.WaitForRequest("FriendGainGift").Message).Value);
        session.WaitFor(friends + "20001/btnGain/Text \"已领爱心\"");

        // The recommend tab requests its list when opened, so its answer is armed first.
        session.Server.MergeScript(new JsonObject { ["FriendRecommend"] = Reply("FriendRecommend", "PBRecommendFriendList", "{\"list\":[{\"playerId\":20005,\"name\":\"王五\",\"level\":9}]}") });
        session.Run("click FriendView/content/btns/btn2");
        session.Server.WaitForRequest("FriendRecommend");
        session.WaitFor("FriendView/content/obj2/list/Viewport/Content/item(Clone)/lv \"Lv.9\"");
        session.Run("click FriendView/content/obj2/list/Viewport/Content/item(Clone)/btnApply");
        // The apply request carries the recommended player's playerId as a PBLong.
        Assert.Equal(20005, ((PBLong)session.Server.WaitForRequest("FriendApply").Message).Value);
        session.WaitFor("\"已申请\"");
        // The empty field (made by the first click) and a name in it both ask for the id.
        screen = session.Run("click FriendView/content/obj2/btnApply\ninput FriendView/content/obj2/InputField 王五\nclick FriendView/content/obj2/btnApply\nwait 0.3\nscreen");
        // Counting two toasts shows both attempts were refused on the client; the final "screen"
        // command makes Run return the screen.
        Assert.Equal(2, screen.Count(l => l == "message(Clone)/Text \"请输入ID\""));

        session.Run("click FriendView/content/btns/btn3");
        // Accepting is answered with a FriendAdd carrying the new friend's item.
        session.Server.MergeScript(new JsonObject { ["FriendApplyRes"] = Reply("FriendAdd", "PBFriendItem", "{\"id\":20002,\"name\":\"李四\",\"level\":3}") });
        session.Run("click " + applys + "item(Clone)/btnAgree");
        var res = (PBPairIntLong)session.Server.WaitForRequest("FriendApplyRes").Message;
        // Agreeing sends key 2 with the applicant's id; refusing, below, sends key 1.
        Assert.Equal((2, 20002L), (res.Key, res.Value));
        // The request count drops to 0 once 李四 is accepted.
        session.WaitFor("收到请求：<color=#00FF00>0</color>");
        session.Server.Push("FriendBeApply", "PBFriendItem", JsonNode.Parse("{\"id\":20006,\"name\":\"赵六\",\"level\":2}"));
        // The row recycled from 李四's is named "item" again, after the template of that name.
        screen = session.WaitFor(applys + "item/name \"赵六\"");
        Assert.Contains("FriendView/content/obj3/Text \"收到请求：<color=#00FF00>1</color>\"", screen);
        // Refusing is answered with a FriendDelete holding the refused id.
        session.Server.MergeScript(new JsonObject { ["FriendApplyRes"] = Reply("FriendDelete", "PBLong", "{\"value\":20006}") });
        session.Run("click " + applys + "item#2/btnRefuse");
        res = (PBPairIntLong)session.Server.WaitForRequest("FriendApplyRes", 2).Message;
        Assert.Equal((1, 20006L), (res.Key, res.Value));
        screen = session.WaitFor("收到请求：<color=#00FF00>0</color>");
        Assert.DoesNotContain(screen, l => l.Contains("赵六"));

        session.Run("click FriendView/content/btns/btn1");
        // The accepted 李四 now has a friend row under id 20002, and the count is 2/30.
        Assert.Contains(friends + "20002/name \"李四\"", session.WaitFor("好友数量：<color=#00FF00>2/30</color>"));
        session.Server.Push("FriendInfoChange", "PBFriendItem", JsonNode.Parse("{\"id\":20002,\"name\":\"李四\",\"level\":4,\"online\":true}"));
        // The FriendInfoChange push redraws that row's level from 3 to 4.
        session.WaitFor(friends + "20002/lv \"4\"");
        session.Server.MergeScript(new JsonObject { ["FriendDelete"] = Reply("FriendDelete", "PBLong", "{\"value\":20001}") });
        // Delete opens a prompt first; FriendDelete is sent only after its OK.
        session.Run("click " + friends + "20001/btnDelete");
        session.WaitFor("PromptView/content/info");
        session.Run("click PromptView/content/btnOK");
        Assert.Equal(20001, ((PBLong)session.Server.WaitForRequest("FriendDelete").Message).Value);
        screen = session.WaitFor("好友数量：<color=#00FF00>1/30</color>");
        Assert.DoesNotContain(screen, l => l.Contains("张三"));
        // 李四's row is the one recycled from 张三's, whose send button was disabled.
        session.Server.MergeScript(new JsonObject { ["FriendSendGift"] = Reply("FriendSendGift", "PBLong", "{\"value\":20002}") });
        // This is the second FriendSendGift, now for 20002, so the recycled row's button works
        // again.
        session.Run("click " + friends + "20002/btnSend");
        Assert.Equal(20002, ((PBLong)session.Server.WaitForRequest("FriendSendGift", 2).Message).Value);
    }

    /// <summary>
    /// Titles: a title earned through the TitleProcessChange push can be equipped from the formation screen,
    /// the detail view lists the passive and active effects, and it can be taken off again.
    /// </summary>
    [Fact]
    public void TitleEarnEquipAndRemove()
    {
        // Title 1 starts at level 0 with no progress, and title 2 at level 1, so title 1 is shown
        // first and cannot be equipped yet.
        using var session = Enter(
            "{\"titles\":[{\"id\":1,\"level\":0,\"process\":0},{\"id\":2,\"level\":1,\"process\":2}]}");
        session.Run("click MainBottomView/bg/btns/btn2");
        session.Run("click FormationView/obj1/levelInfo/btnTitle");
        var screen = session.WaitFor("TitleView/bg/info/name \"初学乍练\"");
        Assert.Contains("TitleView/bg/info/currentLevel \"当前称号等级：<color=#00CB00>Lv.0</color>\"", screen);
        // Run reports a failed click with a line starting "!", so the equip button is not usable
        // at level 0.
        Assert.Contains(session.Run("click TitleView/bg/info/sureBtn"), l => l.StartsWith("!"));

        // The push changes no screen by itself: the title reads it when opened again.
        session.Server.Push("TitleProcessChange", "PBTitleList", JsonNode.Parse("{\"list\":[{\"id\":1,\"level\":1,\"process\":1}]}"));
        session.Run("click TitleView/btnBack");
        session.Run("click FormationView/obj1/levelInfo/btnTitle");
        screen = session.WaitFor("当前称号等级：<color=#00CB00>Lv.1</color>");
        // With the pushed level 1, the progress reads 1/3.
        Assert.Contains("TitleView/bg/info/progressText \"收集进度：<color=#00CB00>1/3</color>\"", screen);
        // EquipTitle is answered with a TitleEquip message carrying the equipped title id.
        session.Server.MergeScript(new JsonObject { ["EquipTitle"] = Reply("TitleEquip", "PBInt", "{\"value\":1}") });
        session.Run("click TitleView/bg/info/sureBtn");
        Assert.Equal(1, ((PBInt)session.Server.WaitForRequest("EquipTitle").Message).Value);
        screen = session.WaitFor("TitleView/bg/info/sureBtn/Text \"卸下\"");
        Assert.Contains("TitleView/bg/activeNameText \"初学乍练\"", screen);
        Assert.Contains("TitleView/bg/activeDescText \"攻击+10\"", screen);

        session.Run("click TitleView/bg/attrBtn");
        screen = session.WaitFor("TitleAttrDetailView");
        // The detail lines with quoted text come in order: the passive header and effect, then the
        // active header and effect.
        Assert.Equal(new[] { "被动效果", "气血+100", "主动效果", "攻击+10" }, screen
            .Where(l => l.StartsWith("TitleAttrDetailView/list/Viewport/Content/") && l.Contains('"')).Select(l => l.Split('"')[1]));
        session.Run("click TitleAttrDetailView/btnBack");

        // Taking the title off sends id 0, and after the reply the view reads 暂无称号 with the button
        // back to 装备.
        session.Server.MergeScript(new JsonObject { ["EquipTitle"] = Reply("TitleEquip", "PBInt", "{\"value\":0}") });
        session.Run("click TitleView/bg/info/sureBtn");
        Assert.Equal(0, ((PBInt)session.Server.WaitForRequest("EquipTitle", 2).Message).Value);
        screen = session.WaitFor("TitleView/bg/activeNameText \"暂无称号\"");
        Assert.Contains("TitleView/bg/info/sureBtn/Text \"装备\"", screen);
    }
}
