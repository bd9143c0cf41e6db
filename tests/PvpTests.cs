using System.Linq;
using System.Text.Json.Nodes;
using Protobuf;
using Xunit;

/// <summary>Escort (HusongView), world boss (BossView and its popups), arena (ArenaView), opened from the main screen.</summary>
public class PvpTests
{
    static string ArenaItem(long id, string name, int battleScore)
    {
        return "{ \"id\": " + id + ", \"name\": \"" + name + "\", \"level\": 5, \"battleScore\": " + battleScore + ", \"score\": " + battleScore / 10 + " }";
    }

    static string ArenaInfo(int rank)
    {
        return "[ { \"code\": \"ArenaInfo\", \"type\": \"PBArenaInfo\", \"fields\": { \"rank\": " + rank + ", \"score\": 900, \"list\": [ "
            + ArenaItem(1, "甲", 9000) + ", " + ArenaItem(2, "乙", 8000) + " ] } } ]";
    }

    /// <summary>
    /// B37: ArenaView shows the top list, rank, score and the rank's reward from ArenaInfo; the challenge button opens
    /// ArenaChooseView (ArenaGetPlayer), a won ArenaBattle spends the last attempt and asks ArenaInfo again. With no
    /// attempts left the button only says so; "+" buys one (ArenaTimesBuy); the reward button lists the rank rewards.
    /// </summary>
    [Fact]
    public void ArenaChallengeThenNoAttemptsThenBuy()
    {
        using var session = MenpaiTests.Start(f => f["arenaChallgeTimes"] = 1,
            "{ \"ArenaInfo\": " + ArenaInfo(5) + ","
            + " \"ArenaGetPlayer\": [ { \"code\": \"ArenaGetPlayer\", \"type\": \"PBArenaList\", \"fields\": { \"list\": [ " + ArenaItem(7, "丙", 1000) + ", " + ArenaItem(8, "丁", 1100) + " ] } } ],"
            + " \"ArenaBattle\": [ { \"code\": \"ArenaBattle\", \"type\": \"PBCombatData\", \"fields\": { \"result\": 1, " + MenpaiTests.Combat
            + ", \"gainLose\": { \"resChange\": [ { \"key\": 102, \"value\": 260 } ] } } } ],"
            + " \"ArenaTimesBuy\": [ { \"code\": \"ArenaTimesBuy\", \"type\": \"PBPairIntLong\", \"fields\": { \"key\": 1, \"value\": 240 } } ] }");

        session.Run("click MainView/bg/fun/btnArena");
        var screen = session.WaitFor("ArenaView/content/myRank \"我的排名:5\"");
        Assert.Contains("ArenaView/content/reward \"当前排名奖励：<color=#00CB00>元宝x100</color> <color=#00CB00>荣武令x50</color>\"", screen);
        Assert.Contains("ArenaView/content/challgeTimes \"剩余挑战次数：1\"", screen);
        Assert.Contains(screen, l => l.StartsWith("ArenaView/content/rank/Viewport/Content/") && l.EndsWith("/name \"乙\""));

        session.Run("click ArenaView/content/btnBattle");
        session.WaitFor("ArenaChooseView/content/items/item(Clone)/name \"丁\"");
        session.Server.MergeScript("{ \"ArenaInfo\": " + ArenaInfo(4) + " }");
        session.Run("click ArenaChooseView/content/items/item(Clone)#2/btnBattle");
        Assert.Equal(8, ((PBLong)session.Server.WaitForRequest("ArenaBattle").Message).Value);
        MenpaiTests.CloseBattle(session);
        screen = session.WaitFor("ArenaView/content/myRank \"我的排名:4\"");
        Assert.DoesNotContain(screen, l => l.StartsWith("ArenaChooseView") || l.StartsWith("BattleView"));
        Assert.Contains("ArenaView/content/challgeTimes \"剩余挑战次数：0\"", screen);
        Assert.Contains(screen, l => l.Contains("元宝:<color=#00CB00>260</color>"));

        session.Run("click ArenaView/content/btnBattle");
        screen = session.WaitFor("挑战次数不足！");
        Assert.DoesNotContain(screen, l => l.StartsWith("ArenaChooseView"));
        Assert.Equal(1, session.Server.Requests.Count(r => r.Code == "ArenaGetPlayer"));

        session.Run("click ArenaView/content/btnAdd");
        session.WaitFor("PromptView/content/title \"购买次数\"");
        session.Run("click PromptView/content/btnOK");
        session.Server.WaitForRequest("ArenaTimesBuy");
        screen = session.WaitFor("挑战次数购买成功!");
        Assert.Contains("ArenaView/content/challgeTimes \"剩余挑战次数：1\"", screen);
        Assert.Contains(screen, l => l.Contains("元宝:<color=#00CB00>240</color>"));

        session.Run("click ArenaView/content/btnRankReward");
        screen = session.WaitFor("ArenaRankRewardView");
        Assert.Contains(screen, l => l.StartsWith("ArenaRankRewardView/content/rank/Viewport/Content/") && l.EndsWith("/rank \">11\""));
    }
}
