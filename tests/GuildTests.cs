/*
 * Drives the game client through its guild screens. Each test logs in through GameSession.Enter
 * with extra player fields and scripted server replies, runs click, input and wait commands, then
 * checks the requests the fake server received and the rendered screen lines. Screen lines have
 * the form path "text", so assertions match a whole line or a prefix. A reply needed by a later
 * step is added with Server.MergeScript before the click that triggers it, and server-initiated
 * messages arrive through Server.Push. EnterGuild wraps login for the tests that start inside
 * guild 77, and Times reads order durations out of the mill list.
 */
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Protobuf;
using Xunit;
using static GameSession;

public class GuildTests
{
    const string Me = "{\"playerId\":10001,\"name\":\"无名\",\"level\":2,\"job\":3,\"contri\":50,\"online\":true}";

    /// <summary>
    /// Without a guild the list and create tabs show; a search by name lists only the matching guild without
    /// asking the server again; applying to a listed guild flips its button, creating one opens the guild's own
    /// tabs, leaving closes the screen; a GuildJoinGuild push makes the player a member and a GuildBeKick push ends it.
    /// </summary>
    [Fact]
    public void FindApplyCreateLeaveJoinAndKick()
    {
        // No guildId is set, so the player starts without a guild. GuildRecommend is scripted at
        // login and returns guilds 501 and 502.
        using var session = Enter("{\"level\":2}", new JsonObject { ["GuildRecommend"] = Reply("GuildRecommend", "PBGuildList",
            "{\"guilds\":[{\"guildId\":501,\"name\":\"青龙帮\",\"level\":2,\"currNum\":8,\"totalNum\":40,\"createName\":\"龙头\",\"announce\":\"欢迎\"},"
            + "{\"guildId\":502,\"name\":\"白虎堂\",\"level\":1,\"currNum\":3,\"totalNum\":30,\"createName\":\"虎头\"}]}") });
        session.Run("click MainView/bg/fun/btnGuild");
        // Opening the guild screen without a guild sends GuildRecommend carrying the PBInt value
        // 1.
        Assert.Equal(1, ((PBInt)session.Server.WaitForRequest("GuildRecommend").Message).Value);
        // WaitFor returns the screen once the text appears. The first listed guild, 501, fills the
        // info panel by default.
        var screen = session.WaitFor("GuildMainView/bg/obj4/info/name \"青龙帮\"");
        Assert.Contains("GuildMainView/bg/title/name \"暂无帮会\"", screen);
        // Keeps only lines with exactly two slashes. GuildMainView/btns/btn4 passes, while its
        // children such as btn4/Text are dropped. Split('/')[2] yields the button name, and the
        // expected order btn4 then btn6 is checked.
        Assert.Equal(new[] { "btn4", "btn6" }, screen.Where(l => l.StartsWith("GuildMainView/btns/btn") && l.Count(c => c == '/') == 2).Select(l => l.Split('/')[2]));

        session.Run("input GuildMainView/bg/obj4/searchText 白虎堂");
        screen = session.Click("GuildMainView/bg/obj4/btnSearch", false);
        Assert.Contains("GuildMainView/bg/obj4/info/name \"白虎堂\"", screen);
        Assert.DoesNotContain(screen, l => l.StartsWith("GuildMainView/bg/obj4/list/Viewport/Content/501"));
        Assert.Single(session.Server.Requests, r => r.Code == "GuildRecommend");

        session.Run("click GuildMainView/bg/obj4/list/Viewport/Content/502");
        // The reply is merged before the join click. The server therefore answers GuildApplyJoin
        // with GuildApplySuccess, echoing the pair for guild 502.
        session.Server.MergeScript(new JsonObject { ["GuildApplyJoin"] = Reply("GuildApplySuccess", "PBPairIntLong", "{\"key\":1,\"value\":502}") });
        session.Run("click GuildMainView/bg/obj4/info/btnJoin");
        var apply = (PBPairIntLong)session.Server.WaitForRequest("GuildApplyJoin").Message;
        Assert.Equal((1, 502L), (apply.Key, apply.Value));
        // The button reads 取消申请 only after the reply arrives.
        session.WaitFor("GuildMainView/bg/obj4/info/btnJoin/Text \"取消申请\"");

        session.Run("click GuildMainView/btns/btn6");
        screen = session.WaitFor("GuildMainView/bg/obj6/info");
        Assert.Contains(screen, l => l.StartsWith("GuildMainView/bg/obj6/info \"消耗：") && l.Contains("元宝x500") && l.Contains("初出茅庐二重"));
        session.Run("input GuildMainView/bg/obj6/InputField 天下第一大帮会");
        session.Run("click GuildMainView/bg/obj6/btnCreate");
        session.WaitFor("请输入6位以下的字符");
        session.Server.MergeScript(new JsonObject { ["GuildCreate"] = Reply("GuildCreate", "PBGuildCreateInfo", "{\"guild\":{\"guildId\":77,\"name\":\"新帮\",\"level\":1,"
            + "\"contri\":0,\"currNum\":1,\"totalNum\":30,\"announce\":\"初立\",\"members\":[" + Me + "]},\"guildInfo\":{\"bossTimes\":2}}") });
        session.Run("input GuildMainView/bg/obj6/InputField 新帮");
        session.Run("click GuildMainView/bg/obj6/btnCreate");
        // The create request carries only the name, as a PBString.
        Assert.Equal("新帮", ((PBString)session.Server.WaitForRequest("GuildCreate").Message).Value);
        Assert.Single(session.Server.Requests, r => r.Code == "GuildCreate");
        screen = session.WaitFor("GuildMainView/bg/title/name \"新帮\"");
        // The count is currNum/totalNum from the create reply: 1/30.
        Assert.Contains("GuildMainView/bg/obj1/num \"帮会人数: 1/30\"", screen);
        // Roster rows are keyed by playerId, so 10001 is the player's own row.
        Assert.Contains("GuildMainView/bg/obj1/list/Viewport/Content/10001/name \"昵称：无名\"", screen);

        session.Run("click GuildMainView/btns/btn2");
        session.Run("click GuildMainView/bg/obj2/btnExit");
        session.WaitFor("PromptView/content/info \"确定退出帮会?\"");
        // GuildExit is answered with a reply that has no payload.
        session.Server.MergeScript(new JsonObject { ["GuildExit"] = Reply("GuildExit") });
        session.Run("click PromptView/content/btnOK");
        session.Server.WaitForRequest("GuildExit");
        screen = session.WaitFor("您已成功退出帮会！");
        // This overload checks for an element exactly equal to GuildMainView, meaning the view's
        // root line is gone.
        Assert.DoesNotContain("GuildMainView", screen);

        // Another guild's leader accepts the player: the push makes the player a member of that guild.
        session.Server.Push("GuildJoinGuild", "PBGuild", JsonNode.Parse("{\"guildId\":501,\"name\":\"青龙帮\",\"level\":2,\"currNum\":9,\"totalNum\":40,"
            + "\"members\":[" + Me.Replace("\"job\":3", "\"job\":1") + "]}"));
        // The pause lets the push be processed before the guild screen is reopened.
        session.Run("wait 0.2");
        session.Run("click MainView/bg/fun/btnGuild");
        screen = session.WaitFor("GuildMainView/bg/title/name \"青龙帮\"");
        // 9/40 comes from the pushed currNum and totalNum, not from the recommended list's 8/40.
        Assert.Contains("GuildMainView/bg/obj1/num \"帮会人数: 9/40\"", screen);
        // GuildBeKick carries no payload. It alone closes the screen and shows the toast.
        session.Server.Push("GuildBeKick");
        screen = session.WaitFor("您已被踢出帮会！");
        Assert.DoesNotContain("GuildMainView", screen);
    }

    /// <summary>
    /// Guild 77 has two members, the player and offline member 20001. Its contri of 3000 appears in
    /// the donation test as funds of 3000/10000.
    /// </summary>
    const string Guild = "{\"guildId\":77,\"name\":\"新帮\",\"level\":1,\"contri\":3000,\"currNum\":2,\"totalNum\":30,\"announce\":\"初立\",\"members\":[" + Me + ","
        + "{\"playerId\":20001,\"name\":\"张三\",\"level\":1,\"job\":1,\"contri\":5,\"logoutTime\":1699999000}]}";

    /// <summary>Logs in as the leader of guild 77 (GuildInfo answered after login) and opens the guild screen.</summary>
    static GameSession EnterGuild(string fields = "{}", JsonObject replies = null)
    {
        // Callers may pass null. Any GuildInfo entry they supply is overwritten by the one for
        // guild 77.
        replies ??= new JsonObject();
        replies["GuildInfo"] = Reply("GuildInfo", "PBGuild", Guild);
        // Appends a second object setting guildId 77 after the caller's fields text. With the
        // default fields the text becomes {},{"guildId":77}.
        var session = Enter(fields + ",{\"guildId\":77}", replies);
        // Being in a guild makes login send GuildInfo with the PBInt value 1.
        Assert.Equal(1, ((PBInt)session.Server.WaitForRequest("GuildInfo").Message).Value);
        // The 0.4 wait lets the GuildInfo reply land before the guild button is clicked. Two
        // commands are joined by a newline in one Run call.
        session.Run("wait 0.4\nclick MainView/bg/fun/btnGuild");
        // Callers start on the member view titled 新帮.
        session.WaitFor("GuildMainView/bg/title/name \"新帮\"");
        return session;
    }

    /// <summary>
    /// The leader saves the announcement, accepts one applicant and refuses another, sees the GuildMemberJoin
    /// push in the roster and its count, makes a member a 堂主 and expels him.
    /// </summary>
    [Fact]
    public void LeaderRunsTheGuild()
    {
        using var session = EnterGuild("{}", new JsonObject { ["GuildApplyList"] = Reply("GuildApplyList", "PBApplyList",
            "{\"members\":[{\"playerId\":30001,\"name\":\"李四\",\"level\":1,\"battleScore\":900},{\"playerId\":30002,\"name\":\"王五\",\"level\":2}]}") });
        // Entering the guild as its leader requests the application list, carrying value 1, before
        // any tab is clicked.
        Assert.Equal(1, ((PBInt)session.Server.WaitForRequest("GuildApplyList").Message).Value);
        const string roster = "GuildMainView/bg/obj1/list/Viewport/Content/";

        // Each reply is merged just before the click it answers, so earlier script entries are not
        // consumed by the wrong action.
        session.Server.MergeScript(new JsonObject { ["GuildSaveAnnounce"] = Reply("GuildSaveAnnounce", "PBString", "{\"value\":\"招贤纳士\"}") });
        session.Run("input GuildMainView/bg/obj1/notice 招贤纳士");
        session.Run("click GuildMainView/bg/obj1/btnSave");
        Assert.Equal("招贤纳士", ((PBString)session.Server.WaitForRequest("GuildSaveAnnounce").Message).Value);

        const string applys = "GuildMainView/bg/obj5/list/Viewport/Content/";
        session.Run("click GuildMainView/btns/btn5");
        var screen = session.WaitFor(applys + "30002/name \"王五\"");
        // battleScore 900 is rendered as 战力：900. Applicant rows are keyed by playerId.
        Assert.Contains(applys + "30001/score \"战力：900\"", screen);
        session.Server.MergeScript(new JsonObject { ["GuildAgreeJoin"] = Reply("GuildAgreeJoin", "PBLong", "{\"value\":30001}") });
        session.Run("click " + applys + "30001/btnAgree");
        Assert.Equal(30001, ((PBLong)session.Server.WaitForRequest("GuildAgreeJoin").Message).Value);
        // Agreeing only removes the application. The new member reaches the roster through this
        // GuildMemberJoin push.
        session.Server.Push("GuildMemberJoin", "PBGuildMember", JsonNode.Parse("{\"playerId\":30001,\"name\":\"李四\",\"level\":1,\"job\":1,\"online\":true}"));
        session.Server.MergeScript(new JsonObject { ["GuildRefuseJoin"] = Reply("GuildRefuseJoin", "PBLong", "{\"value\":30002}") });
        session.Run("click " + applys + "30002/btnRefuse");
        Assert.Equal(30002, ((PBLong)session.Server.WaitForRequest("GuildRefuseJoin").Message).Value);
        session.Run("wait 0.2");
        screen = session.Screen();
        // The prefix 3000 matches both 30001 and 30002, so neither applicant row remains.
        Assert.DoesNotContain(screen, l => l.StartsWith(applys + "3000"));

        session.Run("click GuildMainView/btns/btn1");
        screen = session.WaitFor(roster + "30001/name \"昵称：李四\"");
        Assert.Contains("GuildMainView/bg/obj1/notice \"招贤纳士\"", screen);
        // 3/30 is the two members of Guild plus the pushed 30001.
        Assert.Contains("GuildMainView/bg/obj1/num \"帮会人数: 3/30\"", screen);

        // The request code is GuildModityJob, spelled exactly as the client sends it. The reply
        // pair is (job 2, player 20001).
        session.Server.MergeScript(new JsonObject { ["GuildModityJob"] = Reply("GuildModityJob", "PBPairIntLong", "{\"key\":2,\"value\":20001}") });
        session.Run("click " + roster + "20001");
        session.Run("click GuildMemberSettingView/bg/btn2");
        var job = (PBPairIntLong)session.Server.WaitForRequest("GuildModityJob").Message;
        Assert.Equal((2, 20001L), (job.Key, job.Value));
        screen = session.WaitFor(roster + "20001/job/Text \"堂主\"");
        Assert.DoesNotContain("GuildMemberSettingView", screen);

        // The client sends GuildKickMember, and the scripted answer uses the reply code GuildKick.
        session.Server.MergeScript(new JsonObject { ["GuildKickMember"] = Reply("GuildKick", "PBLong", "{\"value\":20001}") });
        session.Run("click " + roster + "20001");
        session.Run("click GuildMemberSettingView/bg/btn4");
        Assert.Equal(20001, ((PBLong)session.Server.WaitForRequest("GuildKickMember").Message).Value);
        screen = session.WaitFor("GuildMainView/bg/obj1/num \"帮会人数: 2/30\"");
        Assert.DoesNotContain(screen, l => l.StartsWith(roster + "20001"));
    }

    /// <summary>
    /// With today's 铜币 donations used up the 铜币 count stays at 0 and a donation of nothing is refused; one
    /// 元宝 unit (the VIP 0 cap) is donated and the reply updates the guild funds and the player's contribution.
    /// </summary>
    [Fact]
    public void DonateWithinTheDailyLimit()
    {
        // tongbiContriTimes 5 marks today's 铜币 donations as used up.
        using var session = EnterGuild("{\"guildInfo\":{\"tongbiContriTimes\":5}}");
        session.Run("click GuildMainView/btns/btn2");
        var screen = session.WaitFor("GuildMainView/bg/obj2/item1/total/Text \"帮会资金：3000/10000\"");
        // 50 is the contri value from Me.
        Assert.Contains("GuildMainView/bg/obj2/item1/owner/Text \"我的帮贡：50\"", screen);
        session.Run("click GuildMainView/bg/obj2/item1/btnContri");
        session.Run("click GuildContriView/bg/item1/btnMax");
        // Max yields 0 because no 铜币 donations are left.
        Assert.Contains("GuildContriView/bg/item1/Text \"0\"", session.Screen());
        session.Run("click GuildContriView/bg/btnContri");
        session.WaitFor("请选择捐献数量");
        session.Run("click GuildContriView/bg/item2/add");
        session.Run("click GuildContriView/bg/item2/add");
        screen = session.Screen();
        // Two clicks on add still show 1, because the count stops at the cap of one unit.
        Assert.Contains("GuildContriView/bg/item2/Text \"1\"", screen);
        // The preview for one unit is 200 contribution and 20 funds.
        Assert.Contains(screen, l => l.StartsWith("GuildContriView/bg/reward \"获得帮贡：<color=#03CF00>200</color>") && l.Contains("获得帮会资金：<color=#03CF00>20<"));

        session.Server.MergeScript(new JsonObject { ["GuildContri"] = Reply("GuildContriRes", "PBGuildContriRes", "{\"level\":1,\"exp\":3200,\"selfContri\":70,"
            + "\"gainLose\":{\"resChange\":[{\"key\":102,\"value\":190}]},\"tongbiContriTimes\":5,\"yuanbaoContriTimes\":1}") });
        session.Run("click GuildContriView/bg/btnContri");
        var pair = (PBPair)session.Server.WaitForRequest("GuildContri").Message;
        // The request pair is (0, 1): key 0 and the count 1 chosen on item2.
        Assert.Equal((0, 1), (pair.Key, pair.Value));
        screen = session.WaitFor("捐献成功！");
        Assert.Contains("GuildContriView/bg/item2/Text \"0\"", screen);
        // Funds take the reply's exp of 3200, and contribution takes its selfContri of 70. The
        // counter resets to 0.
        Assert.Contains("GuildMainView/bg/obj2/item1/total/Text \"帮会资金：3200/10000\"", screen);
        Assert.Contains("GuildMainView/bg/obj2/item1/owner/Text \"我的帮贡：70\"", screen);
        Assert.Single(session.Server.Requests, r => r.Code == "GuildContri");
    }

    /// <summary>
    /// The mill: its info fills the levels and three orders; a donation (one to the top level shows it full),
    /// starting the second order, raising the first by one star and the third to five stars, taking new orders and
    /// the mill rank each send the clicked order and show the reply; the orders' reset counts down from the login's
    /// remaining time.
    /// </summary>
    [Fact]
    public void MillDonateAndRunOrders()
    {
        // missionRemainTime 7200 seconds starts the orders' countdown at 02:00:00. The mill starts
        // at level 1 with coin 50000 and three missions keyed 1 to 3.
        using var session = EnterGuild("{\"serverTime\":1700000000,\"guildInfo\":{\"missionRemainTime\":7200}}", new JsonObject { ["GuildMillInfo"] = Reply("GuildMillInfo", "PBGuildMillInfo",
            "{\"level\":1,\"coin\":50000,\"mission\":[{\"key\":1},{\"key\":2},{\"key\":3}]}") });
        const string mill = "GuildMainView/bg/obj2/item2/";
        // Every order row is named item(Clone). In click commands, #n picks the nth row.
        const string orders = mill + "orders/Viewport/Content/item(Clone)";
        session.Run("click GuildMainView/btns/btn2");
        session.Server.WaitForRequest("GuildMillInfo");
        // coin 50000 is shown as 5万, against 20万 for the next level.
        var screen = session.WaitFor(mill + "exp/Text \"5万/20万\"");
        Assert.Contains(mill + "current/count \"订单数量：3\"", screen);
        Assert.Contains(mill + "target/lv \"等级：2级\"", screen);
        Assert.Equal(new[] { "1小时", "2小时", "3小时" }, Times(screen, orders));
        // The clock may already have ticked, so either exactly 02:00:00 or any 01:59 value passes.
        Assert.Contains(screen, l => l == mill + "time \"02:00:00\"" || l.StartsWith(mill + "time \"01:59:"));

        session.Server.MergeScript(new JsonObject { ["GuildMillContri"] = Reply("GuildMillContri", "PBPairGainLose", "{\"key\":1,\"value\":150000,\"gainLose\":{\"resChange\":[{\"key\":101,\"value\":0}]}}") });
        session.Run("click " + mill + "btnSend");
        Assert.Equal(1, ((PBInt)session.Server.WaitForRequest("GuildMillContri").Message).Value);
        // The reply's value of 150000 becomes 15万/20万.
        screen = session.WaitFor(mill + "exp/Text \"15万/20万\"");
        Assert.Contains("message(Clone)/Text \"捐献成功！\"", screen);
        session.Server.MergeScript(new JsonObject { ["GuildMillContri"] = Reply("GuildMillContri", "PBPairGainLose", "{\"key\":10,\"value\":0,\"gainLose\":{\"resChange\":[{\"key\":101,\"value\":0}]}}") });
        session.Run("click " + mill + "btnSend");
        // The second argument waits for the second GuildMillContri request.
        session.Server.WaitForRequest("GuildMillContri", 2);
        // A reply with key 10 switches both the exp text and the target level to 已满级.
        Assert.Contains(mill + "target/lv \"已满级\"", session.WaitFor(mill + "exp/Text \"已满级\""));

        session.Server.MergeScript(new JsonObject { ["GuildMillMissionBegin"] = Reply("GuildMillMissionStart", "PBPair", "{\"key\":2,\"value\":1700000000}") });
        session.Run("click " + orders + "#2/btnStart");
        Assert.Equal(2, ((PBInt)session.Server.WaitForRequest("GuildMillMissionBegin").Message).Value);
        screen = session.WaitFor(orders + "/exp");
        // Lines are counted by exact equality. After order 2 starts, only the other two rows keep
        // btnStart and btnUp.
        Assert.Equal(2, screen.Count(l => l == orders + "/btnStart"));
        Assert.Equal(2, screen.Count(l => l == orders + "/btnUp"));

        session.Server.MergeScript(new JsonObject { ["GuildMillOrderUp"] = Reply("GuildMillMissionUp", "PBInt", "{\"value\":1}") });
        session.Run("click " + orders + "#1/btnUp");
        session.WaitFor("PromptView/content/info \"是否花费10元宝升级任务\"");
        session.Run("click PromptView/content/btnOK");
        // The upgrade request carries the clicked row's key, 1.
        Assert.Equal(1, ((PBInt)session.Server.WaitForRequest("GuildMillOrderUp").Message).Value);
        session.Server.MergeScript(new JsonObject { ["GuildMillOrderUpHigh"] = Reply("GuildMillionMissionUpHigh", "PBInt", "{\"value\":3}") });
        session.Run("click " + orders + "#3/btnUpHigh");
        session.WaitFor("PromptView/content/info \"是否花费120元宝升级任务\"");
        // The confirm must still target order 3 after the list is rebuilt under the open prompt.
        session.Run("wait 1.5"); // the rows are rebuilt while the prompt is open
        session.Run("click PromptView/content/btnOK");
        Assert.Equal(3, ((PBInt)session.Server.WaitForRequest("GuildMillOrderUpHigh").Message).Value);
        // Order 1 goes from 1小时 to 2小时 after one star, and order 3 goes from 3小时 to 5小时.
        Assert.Equal(new[] { "2小时", "2小时", "5小时" }, Times(session.WaitFor("\"5小时\""), orders));

        // The gain reply lists a new mission with key 4, which is appended as a fourth row.
        session.Server.MergeScript(new JsonObject { ["GuildMillMissionGain"] = Reply("GuildMillMissionGain", "PBPairList", "{\"list\":[{\"key\":4}]}") });
        session.Run("click " + mill + "btnGain");
        session.Server.WaitForRequest("GuildMillMissionGain");
        session.WaitFor("\"4小时\"");
        session.Run("wait 1.5"); // the reply appends rows; the next tick redraws the list once
        // After the redraw the list holds exactly four rows, so the appended row is not
        // duplicated.
        Assert.Equal(new[] { "2小时", "2小时", "5小时", "4小时" }, Times(session.Screen(), orders));

        session.Server.MergeScript(new JsonObject { ["RankInfo"] = Reply("RankInfo", "PBRankInfo", "{\"rank\":[{\"playerId\":20001,\"name\":\"张三\",\"level\":1,\"value\":150000}]}") });
        session.Run("click " + mill + "btnRak");
        var rank = (PBPair)session.Server.WaitForRequest("RankInfo").Message;
        // The rank request is the pair (4, 0).
        Assert.Equal((4, 0), (rank.Key, rank.Value));
        screen = session.WaitFor("GuildRankView/bg/list/Viewport/Content/item(Clone)/name \"张三\"");
        // A rank value of 150000 is formatted as 15万.
        Assert.Contains("GuildRankView/bg/list/Viewport/Content/item(Clone)/score \"15万\"", screen);
    }

    /// <summary>The hours each mill order row shows, top to bottom.</summary>
    static string[] Times(System.Collections.Generic.List<string> screen, string orders)
    {
        // Split('"')[1] takes the text between the first pair of quotes of a path "text" line.
        return screen.Where(l => l.StartsWith(orders + "/time \"")).Select(l => l.Split('"')[1]).ToArray();
    }

    /// <summary>A guild skill's next level costs base + step; levelling it sends the skill and shows its new level.</summary>
    [Fact]
    public void SkillLevelUp()
    {
        // Skill 1 starts at level 2. Currency 101 holds 10000 and currency 107 holds 100.
        using var session = EnterGuild("{\"guildInfo\":{\"skill\":[{\"key\":1,\"value\":2}]},"
            + "\"currency\":[{\"key\":101,\"value\":10000},{\"key\":107,\"value\":100}]}");
        const string skill = "GuildMainView/bg/obj7/list/Viewport/Content/item(Clone)";
        session.Run("click GuildMainView/btns/btn7");
        var screen = session.WaitFor(skill + "/name \"强身(Lv. 2 / 10)\"");
        // 帮贡:100 comes from currency 107.
        Assert.Contains("GuildMainView/bg/obj7/count \"帮贡:100\"", screen);
        Assert.Contains(screen, l => l.StartsWith(skill + "/cost \"铜币：<color=#00CB00>2000</color>") && l.Contains("帮贡：<color=#00CB00>20<"));

        // resChange values are the new totals, not deltas: 101 goes from 10000 to 8000 and 107
        // from 100 to 80, matching the 2000 and 20 cost.
        session.Server.MergeScript(new JsonObject { ["GuildSkillLevelUp"] = Reply("GuildSkillLevelUp", "PBPairGainLose",
            "{\"key\":1,\"gainLose\":{\"resChange\":[{\"key\":101,\"value\":8000},{\"key\":107,\"value\":80}]}}") });
        session.Run("click " + skill + "#1/btnLvUp");
        // The level-up request carries the skill key, 1.
        Assert.Equal(1, ((PBInt)session.Server.WaitForRequest("GuildSkillLevelUp").Message).Value);
        screen = session.WaitFor(skill + "/name \"强身(Lv. 3 / 10)\"");
        Assert.Contains("message(Clone)/Text \"升级成功！\"", screen);
        Assert.Contains("GuildMainView/bg/obj7/count \"帮贡:80\"", screen);
        // The level 3 cost is 2500, 500 above the 2000 shown at level 2.
        Assert.Contains(screen, l => l.StartsWith(skill + "/cost \"铜币：<color=#00CB00>2500</color>"));
    }

    /// <summary>The guild boss fight plays to its end and closes; with no attempts left no request is sent.</summary>
    [Fact]
    public void BossAttackUsesTheLastAttempt()
    {
        // bossTimes 1 leaves exactly one attempt.
        using var session = EnterGuild("{\"guildInfo\":{\"bossTimes\":1},\"dungeonInfo\":{\"mainId\":2}}", new JsonObject
        {
            ["GuildBossAttack"] = Reply("GuildBossAttack", "PBCombatData", BattleTests.Combat(0, 1, "{\"resChange\":[{\"key\":107,\"value\":30}]}")),
        });
        session.Run("click GuildMainView/btns/btn8");
        session.WaitFor("GuildMainView/bg/obj8/remainTimes \"剩余挑战次数：1\"");
        session.Run("click GuildMainView/bg/obj8/btnBattle");
        session.Server.WaitForRequest("GuildBossAttack");
        // The battle must play out before the result appears, so this wait passes a larger second
        // argument.
        var screen = session.WaitFor("BattleResultView", 20);
        Assert.Contains("BattleResultView/bg/result \"战斗胜利\"", screen);
        // The remaining attempts drop from 1 to 0.
        Assert.Contains("GuildMainView/bg/obj8/remainTimes \"剩余挑战次数：0\"", screen);
        session.Run("click BattleResultView/btnBack");
        screen = session.Screen();
        Assert.DoesNotContain(screen, l => l.StartsWith("BattleView") || l.StartsWith("BattleResultView"));

        session.Run("click GuildMainView/bg/obj8/btnBattle");
        session.WaitFor("挑战次数不足！");
        // The second attempt is refused on the client, and only one GuildBossAttack request
        // exists.
        Assert.Single(session.Server.Requests, r => r.Code == "GuildBossAttack");
    }
}
