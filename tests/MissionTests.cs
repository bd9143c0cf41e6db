using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Protobuf;
using Xunit;
using static GameSession;

/// <summary>Summon, missions, sign-in, new-player rewards, the seven-day event and the inn.</summary>
public class MissionTests
{
    /// <summary>
    /// Summon: a free normal single call sends QianjiCall(1, 1); the reply clears the free flag, so the
    /// label turns to the cost, and the gain shows. Ten high calls with ten vouchers held cost the vouchers.
    /// </summary>
    [Fact]
    public void SummonNormalAndHigh()
    {
        using var session = Enter("{\"normalFree\":true,\"bagItems\":[{\"key\":10038,\"value\":10}]}",
            new JsonObject { ["QianjiCall"] = Reply("QianjiCall", "PBPairGainLose", "{\"key\":1,\"value\":1,\"gainLose\":{\"itemChange\":[{\"key\":10039,\"value\":1}]}}") });
        session.Run("click MainView/bg/fun/btnCall");
        var screen = session.WaitFor("HeroCallView");
        Assert.Contains("HeroCallView/item1/cost1 \"免费\"", screen);
        Assert.Contains("HeroCallView/item2/cost10 \"千机券:10\"", screen);

        screen = session.Click("HeroCallView/item1/btn1");
        var call = (PBPair)session.Server.WaitForRequest("QianjiCall").Message;
        Assert.Equal((1, 1), (call.Key, call.Value));
        Assert.Contains("HeroCallView/item1/cost1 \"铜币:10000\"", screen);
        Assert.Contains("message(Clone)/Text \"获得突破丹x1\"", screen);

        session.Server.MergeScript(new JsonObject { ["QianjiCall"] = Reply("QianjiCall", "PBPairGainLose", "{\"key\":2,\"value\":2,\"gainLose\":{\"itemChange\":[{\"key\":10038,\"value\":-10}]}}") });
        screen = session.Click("HeroCallView/item2/btn10");
        call = (PBPair)session.Server.WaitForRequest("QianjiCall", 2).Message;
        Assert.Equal((2, 2), (call.Key, call.Value));
        Assert.Contains("HeroCallView/item2/cost10 \"元宝:1800\"", screen);
        Assert.Contains("message(Clone)/Text \"消耗千机券x10\"", screen);
    }

    /// <summary>The texts of the screen lines whose path matches <paramref name="pattern"/>, in screen order.</summary>
    internal static List<string> Texts(List<string> screen, string pattern)
    {
        return screen.Select(l => Regex.Match(l, "^" + pattern + " \"(.*)\"$", RegexOptions.Singleline))
            .Where(m => m.Success).Select(m => m.Groups[1].Value).ToList();
    }

    /// <summary>
    /// Missions: a finished daily is claimed (MissionGain) and turns to done; with two claimed the second chest
    /// opens and is claimed through its popup (GainDailyProcess), then shows empty; the MissionChange push makes a
    /// running mission claimable; a "go" button leads to its feature.
    /// </summary>
    [Fact]
    public void MissionsChestsPushAndGo()
    {
        using var session = Enter("{\"mission\":{\"list\":[{\"id\":201,\"process\":1},{\"id\":202,\"process\":1,\"status\":2},{\"id\":203},{\"id\":204}]}}", new JsonObject
        {
            ["MissionGain"] = Reply("MissionGain", "PBPairGainLose", "{\"key\":201,\"gainLose\":{\"resChange\":[{\"key\":101,\"value\":12000}]}}"),
            ["GainDailyProcess"] = Reply("GainDailyProcess", "PBPairGainLose", "{\"key\":2,\"gainLose\":{\"resChange\":[{\"key\":102,\"value\":220}]}}"),
        });
        session.Run("click MainView/bg/normal/btnTask");
        var screen = session.WaitFor("MissionView");
        // Rows are clones of the list's "item" (the first child); rebuilt lists reuse them under the name "item".
        const string rows = "MissionView/content/missions/Viewport/Content/item[^/]*";
        Assert.Equal(new[] { "挑战一次日常副本", "完成一次护送", "挑战一次门派比武", "进行一次快速战斗" }, Texts(screen, rows + "/missionDesc"));
        Assert.Equal(new[] { "领取", "前往", "未达成", "已完成" }, Texts(screen, rows + "/btnFunc/Text"));
        Assert.Contains("MissionView/content/daily/process/reward2/lock", screen);

        screen = session.Click("MissionView/content/missions/Viewport/Content/item(Clone)/btnFunc");
        Assert.Equal(201, ((PBInt)session.Server.WaitForRequest("MissionGain").Message).Value);
        Assert.Contains("message(Clone)/Text \"获得铜币x2000\"", screen);
        Assert.Equal(new[] { "前往", "未达成", "已完成", "已完成" }, Texts(screen, rows + "/btnFunc/Text"));
        Assert.Contains("MissionView/content/daily/process/reward2/open", screen);

        screen = session.Click("MissionView/content/daily/process/reward2", false);
        Assert.Contains("DungeonBoxView/bg/info \"可领取\"", screen);
        screen = session.Click("DungeonBoxView/bg/btnSure");
        Assert.Equal(2, ((PBInt)session.Server.WaitForRequest("GainDailyProcess").Message).Value);
        Assert.DoesNotContain(screen, l => l.StartsWith("DungeonBoxView"));
        Assert.Contains("MissionView/content/daily/process/reward2/empty", screen);
        Assert.Contains("message(Clone)/Text \"获得元宝x20\"", screen);

        session.Server.Push("MissionChange", "PBMissionList", JsonNode.Parse("{\"list\":[{\"id\":204,\"process\":1}]}"));
        screen = session.WaitFor("\"领取\"");
        Assert.Equal(new[] { "挑战一次门派比武", "完成一次护送", "挑战一次日常副本", "进行一次快速战斗" }, Texts(screen, rows + "/missionDesc"));

        // The escort mission, second row, goes to the escort screen.
        session.Run("click MissionView/content/missions/Viewport/Content/item#3/btnFunc");
        session.WaitFor("HusongView");
    }

    /// <summary>Sign-in: today's sign-in mission is claimed (MissionGain); the button turns to signed.</summary>
    [Fact]
    public void DailySignIn()
    {
        using var session = Enter("{\"mission\":{\"list\":[{\"id\":503,\"process\":1}]}}",
            new JsonObject { ["MissionGain"] = Reply("MissionGain", "PBPairGainLose", "{\"key\":503,\"gainLose\":{\"resChange\":[{\"key\":102,\"value\":260}]}}") });
        session.Run("click MainView/bg/activity/btnSign");
        var screen = session.WaitFor("SignView");
        Assert.Equal(new[] { "元宝", "铜币", "元宝", "铜币", "元宝", "铜币", "元宝" }, Texts(screen, "SignView/content/list/Viewport/Content/50[1-7]/name"));
        Assert.Contains("SignView/content/list/Viewport/Content/506/count \"x1.2万\"", screen);

        screen = session.Click("SignView/content/btnSign");
        Assert.Equal(503, ((PBInt)session.Server.WaitForRequest("MissionGain").Message).Value);
        Assert.Contains("SignView/content/btnSign/Text \"已签到\"", screen);
        Assert.Contains("message(Clone)/Text \"获得元宝x60\"", screen);
        Assert.Contains("MainTopView/bg/currency/item(Clone)/Text \"元宝:<color=#00CB00>260</color>\"", screen);
    }

    /// <summary>
    /// New-player rewards: the second day's mission is today's; claiming it (MissionGain) marks its row gained
    /// and the button claimed.
    /// </summary>
    [Fact]
    public void NewPlayerLoginReward()
    {
        using var session = Enter("{\"mission\":{\"list\":[{\"id\":302,\"process\":2}]}}",
            new JsonObject { ["MissionGain"] = Reply("MissionGain", "PBPairGainLose", "{\"key\":302,\"gainLose\":{\"itemChange\":[{\"key\":10039,\"value\":2}]}}") });
        session.Run("click MainView/bg/activity/btnNewPlayer");
        var screen = session.WaitFor("NewLoginView");
        Assert.Equal(new[] { "第一天", "第二天", "第三天", "第四天", "第五天", "第六天", "第七天" }, Texts(screen, "NewLoginView/bg/item./name"));
        Assert.Contains("NewLoginView/bg/item2/state", screen);
        Assert.Contains("NewLoginView/bg/item1/gain", screen);
        Assert.DoesNotContain("NewLoginView/bg/item2/gain", screen);

        screen = session.Click("NewLoginView/bg/btnGain");
        Assert.Equal(302, ((PBInt)session.Server.WaitForRequest("MissionGain").Message).Value);
        Assert.Contains("NewLoginView/bg/btnGain/Text \"已领取\"", screen);
        Assert.Contains("NewLoginView/bg/item2/gain", screen);
        Assert.Contains("message(Clone)/Text \"获得突破丹x2\"", screen);
    }

    /// <summary>
    /// Seven-day event on day 2: day 2's login reward is claimed (SevenGainReward) and moves to the claimed end;
    /// day 2's half-price offer is bought (SevenBuy); after the SevenChange push the level goal shows claimable.
    /// </summary>
    [Fact]
    public void SevenDayClaimBuyAndPush()
    {
        using var session = Enter("{\"sevenDays\":[{\"id\":1,\"process\":2,\"gainList\":[0]},{\"id\":2,\"process\":1},{\"id\":3}]}", new JsonObject
        {
            ["SevenGainReward"] = Reply("SevenGainReward", "PBPairGainLose", "{\"key\":1,\"value\":1,\"gainLose\":{\"resChange\":[{\"key\":102,\"value\":300}]}}"),
            ["SevenBuy"] = Reply("SevenDayBuy", "PBPairGainLose", "{\"key\":1,\"value\":0,\"gainLose\":{\"resChange\":[{\"key\":102,\"value\":230}],\"itemChange\":[{\"key\":10039,\"value\":5}]}}"),
        });
        session.Run("click MainView/bg/activity/btnSevenDay");
        var screen = session.WaitFor("SevenDayView");
        const string rows = "SevenDayView/bg/list/Viewport/Content/item[^/]*";
        Assert.Equal("第 2 日登录好礼", Texts(screen, rows + "/dsec")[0]);
        Assert.Equal(new[] { "领取", "未完成", "未完成", "未完成", "未完成", "未完成", "已领" }, Texts(screen, rows + "/btnFunc/Text"));
        Assert.Contains("SevenDayView/bg/subBtns/btn2/Text \"阅历成长\"", screen);

        screen = session.Click("SevenDayView/bg/list/Viewport/Content/item(Clone)/btnFunc");
        var gain = (PBPair)session.Server.WaitForRequest("SevenGainReward").Message;
        Assert.Equal((1, 1), (gain.Key, gain.Value));
        Assert.Equal(new[] { "第 1 日登录好礼", "第 2 日登录好礼" }, Texts(screen, rows + "/dsec").TakeLast(2));
        Assert.Equal(new[] { "已领", "已领" }, Texts(screen, rows + "/btnFunc/Text").TakeLast(2));
        Assert.Contains("message(Clone)/Text \"获得元宝x100\"", screen);

        screen = session.Click("SevenDayView/bg/subBtns/btn4", false);
        Assert.Equal(new[] { "突破丹x5" }, Texts(screen, rows + "/dsec"));
        Assert.Equal(new[] { "元宝x70" }, Texts(screen, rows + "/process"));
        screen = session.Click("SevenDayView/bg/list/Viewport/Content/item#2/btnFunc");
        var buy = (PBPair)session.Server.WaitForRequest("SevenBuy").Message;
        Assert.Equal((1, 0), (buy.Key, buy.Value));
        Assert.Equal(new[] { "已购买" }, Texts(screen, rows + "/btnFunc/Text"));
        Assert.Contains("message(Clone)/Text \"消耗元宝x70\"", screen);

        session.Server.Push("SevenChange", "PBPairList", JsonNode.Parse("{\"list\":[{\"key\":2,\"value\":2}]}"));
        session.Run("wait 0.5");
        screen = session.Click("SevenDayView/bg/subBtns/btn2", false);
        Assert.Equal(new[] { "领取", "未完成" }, Texts(screen, rows + "/btnFunc/Text"));
    }

    /// <summary>
    /// Inn: at 13:00 local the noon supply (speed card 10053 before 14:00) is ready and the evening one is
    /// not; claiming slot 0 (KezhanGain) marks it claimed.
    /// </summary>
    [Fact]
    public void InnNoonSupply()
    {
        long noon = new DateTimeOffset(new DateTime(2024, 3, 1, 13, 0, 0, DateTimeKind.Local)).ToUnixTimeSeconds();
        using var session = Enter("{\"serverTime\":" + noon + "}",
            new JsonObject { ["KezhanGain"] = Reply("KezhanGain", "PBPairGainLose", "{\"key\":0,\"value\":" + noon + ",\"gainLose\":{\"itemChange\":[{\"key\":10053,\"value\":1}]}}") });
        session.Run("click MainView/bg/activity/btnkezhan");
        var screen = session.WaitFor("KezhanView");
        Assert.Contains("KezhanView/bg/item1/desc \"补给已经准备好\\n请大侠笑纳\"", screen);
        Assert.Contains("KezhanView/bg/item1/reward \"加速卡(小)x1\"", screen);
        Assert.Contains("KezhanView/bg/item2/desc \"补给正在准备中\\n请大侠稍后再来\"", screen);
        Assert.Contains("! KezhanView/bg/item2/btnGain is not interactable", session.Run("click KezhanView/bg/item2/btnGain"));

        screen = session.Click("KezhanView/bg/item1/btnGain");
        Assert.Equal(0, ((PBInt)session.Server.WaitForRequest("KezhanGain").Message).Value);
        Assert.Contains("KezhanView/bg/item1/btnGain/Text \"已领取\"", screen);
        Assert.Contains("KezhanView/bg/item1/desc \"领取完毕\\n请大侠明天再来\"", screen);
        Assert.Contains("message(Clone)/Text \"获得加速卡(小)x1\"", screen);
        Assert.Single(session.Server.Requests, r => r.Code == "KezhanGain");
    }
}
