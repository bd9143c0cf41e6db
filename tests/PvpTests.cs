/*
 * Drives the escort, world-boss and arena screens through a GameSession. Each test logs in with a
 * player-state JSON and a reply script keyed by request code, then clicks through the screen. It
 * checks both the requests the fake server receives and the screen lines after each reply or push.
 * The static helpers build the JSON text spliced into those scripts: arena player and rank
 * replies, and a boss state reused in replies and pushes. OpenBoss lets both boss tests share the
 * login and BossView opening, while MergeScript swaps a reply before the action that will trigger
 * it.
 */
using System.Linq;
using System.Text.Json.Nodes;
using Protobuf;
using Xunit;
using static GameSession;

/// <summary>Escort (HusongView), world boss (BossView and its popups), arena (ArenaView), opened from the main screen.</summary>
public class PvpTests
{
    /// <summary>
    /// Builds one arena player entry as JSON text. Score is battleScore / 10 by integer division,
    /// so 9000 gives 900 and 1100 gives 110. The name is spliced in as it is, so it must hold no
    /// quote or backslash.
    /// </summary>
    static string ArenaItem(long id, string name, int battleScore)
    {
        return "{ \"id\": " + id + ", \"name\": \"" + name + "\", \"level\": 5, \"battleScore\": " + battleScore + ", \"score\": " + battleScore / 10 + " }";
    }

    /// <summary>
    /// Builds a one-frame ArenaInfo reply script with the given rank, a fixed score of 900 and a
    /// top list of 甲 and 乙. Each call yields a new string, so a test can merge a different rank in
    /// later.
    /// </summary>
    static string ArenaInfo(int rank)
    {
        return "[ { \"code\": \"ArenaInfo\", \"type\": \"PBArenaInfo\", \"fields\": { \"rank\": " + rank + ", \"score\": 900, \"list\": [ "
            + ArenaItem(1, "甲", 9000) + ", " + ArenaItem(2, "乙", 8000) + " ] } } ]";
    }

    /// <summary>
    /// ArenaView shows the top list, rank, score and the rank's reward from ArenaInfo; the challenge button opens
    /// ArenaChooseView (ArenaGetPlayer), a won ArenaBattle spends the last attempt and asks ArenaInfo again. With no
    /// attempts left the button only says so; "+" buys one (ArenaTimesBuy); the reward button lists the rank rewards.
    /// </summary>
    [Fact]
    public void ArenaChallengeThenNoAttemptsThenBuy()
    {
        // The player starts with one arena attempt. Each script key is the request code and its
        // array holds the frames sent back. The won ArenaBattle's gainLose is what later shows as
        // 260 in the currency line.
        using var session = Enter("{ \"arenaChallgeTimes\": 1 }",
            "{ \"ArenaInfo\": " + ArenaInfo(5) + ","
            + " \"ArenaGetPlayer\": [ { \"code\": \"ArenaGetPlayer\", \"type\": \"PBArenaList\", \"fields\": { \"list\": [ " + ArenaItem(7, "丙", 1000) + ", " + ArenaItem(8, "丁", 1100) + " ] } } ],"
            + " \"ArenaBattle\": [ { \"code\": \"ArenaBattle\", \"type\": \"PBCombatData\", \"fields\": { \"result\": 1, " + MenpaiTests.Combat
            + ", \"gainLose\": { \"resChange\": [ { \"key\": 102, \"value\": 260 } ] } } } ],"
            + " \"ArenaTimesBuy\": [ { \"code\": \"ArenaTimesBuy\", \"type\": \"PBPairIntLong\", \"fields\": { \"key\": 1, \"value\": 240 } } ] }");

        session.Run("click MainView/bg/fun/btnArena");
        // Waiting for rank 5 proves the ArenaInfo reply has been applied before the reward and
        // attempt lines are checked.
        var screen = session.WaitFor("ArenaView/content/myRank \"我的排名:5\"");
        Assert.Contains("ArenaView/content/reward \"当前排名奖励：<color=#00CB00>元宝x100</color> <color=#00CB00>荣武令x50</color>\"", screen);
        Assert.Contains("ArenaView/content/challgeTimes \"剩余挑战次数：1\"", screen);
        // Only the name of the rank row is pinned, not its path segment.
        Assert.Contains(screen, l => l.StartsWith("ArenaView/content/rank/Viewport/Content/") && l.EndsWith("/name \"乙\""));

        session.Run("click ArenaView/content/btnBattle");
        session.WaitFor("ArenaChooseView/content/items/item(Clone)/name \"丁\"");
        // The next ArenaInfo must already say rank 4 before the fight, because the screen asks
        // again once the battle closes and the server answers from the merged script.
        session.Server.MergeScript("{ \"ArenaInfo\": " + ArenaInfo(4) + " }");
        session.Run("click ArenaChooseView/content/items/item(Clone)#2/btnBattle");
        // 8 is 丁's id from the ArenaGetPlayer reply, so the click chose 丁's row and the battle
        // request carries that id as a PBLong.
        Assert.Equal(8, ((PBLong)session.Server.WaitForRequest("ArenaBattle").Message).Value);
        session.CloseBattle();
        // The rank only turns to 4 after CloseBattle, and by then both the chooser and the battle
        // screen are gone.
        screen = session.WaitFor("ArenaView/content/myRank \"我的排名:4\"");
        Assert.DoesNotContain(screen, l => l.StartsWith("ArenaChooseView") || l.StartsWith("BattleView"));
        Assert.Contains("ArenaView/content/challgeTimes \"剩余挑战次数：0\"", screen);
        Assert.Contains(screen, l => l.Contains("元宝:<color=#00CB00>260</color>"));

        session.Run("click ArenaView/content/btnBattle");
        screen = session.WaitFor("挑战次数不足！");
        Assert.DoesNotContain(screen, l => l.StartsWith("ArenaChooseView"));
        // A single ArenaGetPlayer request in all shows that the second click stopped at the
        // attempt check.
        Assert.Equal(1, session.Server.Requests.Count(r => r.Code == "ArenaGetPlayer"));

        session.Run("click ArenaView/content/btnAdd");
        session.WaitFor("PromptView/content/title \"购买次数\"");
        session.Run("click PromptView/content/btnOK");
        session.Server.WaitForRequest("ArenaTimesBuy");
        screen = session.WaitFor("挑战次数购买成功!");
        // The buy reply's key 1 becomes the attempt count and its value 240 the currency, as the
        // two asserts show.
        Assert.Contains("ArenaView/content/challgeTimes \"剩余挑战次数：1\"", screen);
        Assert.Contains(screen, l => l.Contains("元宝:<color=#00CB00>240</color>"));

        session.Run("click ArenaView/content/btnRankReward");
        screen = session.WaitFor("ArenaRankRewardView");
        // The rank reward list includes a row for ranks above 10, shown as ">11".
        Assert.Contains(screen, l => l.StartsWith("ArenaRankRewardView/content/rank/Viewport/Content/") && l.EndsWith("/rank \">11\""));
    }

    /// <summary>
    /// HusongView lists the running convoys from HusongInfo (ended ones left out) with countdowns that run;
    /// a refresh (HusongFresh) picks the reply's tier and raises the price, starting (HusongBegin) spends an escort
    /// and lists the player's own convoy, "+" buys an escort after the prompt (HusongBuyTimes), and robbing a
    /// convoy (HusongRob with its owner's id) closes the screen for the fight, whose gains apply once it closes.
    /// </summary>
    [Fact]
    public void EscortRefreshBeginBuyAndRob()
    {
        // The remainTime values are absolute times built from now. 20001 ends 600 seconds after it
        // and 20002 five seconds before, which is why only 20001 is listed.
        const int now = 1700000000;
        // List rows are named by the convoy owner's playerId, so paths address them directly.
        const string list = "HusongView/content/list/Viewport/Content/";
        // Player state: escort tier 2 selected, one rob and one escort left, escort level 1 with
        // 30 exp. The convoy with index 3 shows as 蓝色镖车, and robTime 1 shows as "被劫：1 / 2".
        using var session = Enter("{ \"bkInfo\": { \"currentIndex\": 2, \"robTimes\": 1, \"husongTimes\": 1 }, \"husongLevel\": 1, \"husongExp\": 30 }", "{ \"HusongInfo\": [ { \"code\": \"HusongInfo\", \"type\": \"PBBaokuInfo\", \"fields\": { \"item\": [ { \"playerId\": 20001, \"remainTime\": " + (now + 600)
            + ", \"name\": \"张三\", \"index\": 3, \"robTime\": 1 }, { \"playerId\": 20002, \"remainTime\": " + (now - 5) + ", \"name\": \"李四\", \"index\": 1 } ] } } ],"
            + " \"HusongFresh\": [ { \"code\": \"HusongFresh\", \"type\": \"PBPairGainLose\", \"fields\": { \"key\": 4, \"gainLose\": { \"resChange\": [ { \"key\": 102, \"value\": 190 } ] } } } ],"
            + " \"HusongBegin\": [ { \"code\": \"HusongBegin\", \"type\": \"PBBaokuBegin\", \"fields\": { \"item\": { \"playerId\": 10001, \"remainTime\": " + (now + 900)
            + ", \"name\": \"无名\", \"index\": 4 }, \"level\": 1, \"exp\": 70 } } ],"
            + " \"HusongBuyTimes\": [ { \"code\": \"HusongBuyTimes\", \"type\": \"PBPairIntLong\", \"fields\": { \"key\": 1, \"value\": 170 } } ],"
            + " \"HusongRob\": [ { \"code\": \"HusongRob\", \"type\": \"PBCombatData\", \"fields\": { \"result\": 1, " + MenpaiTests.Combat
            + ", \"gainLose\": { \"resChange\": [ { \"key\": 101, \"value\": 15000 } ] } } } ] }");

        session.Run("click MainView/bg/fun/btnHusong");
        var screen = session.WaitFor(list + "20001/name \"张三\"");
        Assert.Contains(list + "20001/type \"蓝色镖车\"", screen);
        Assert.Contains(list + "20001/robTimes \"被劫：1 / 2\"", screen);
        Assert.DoesNotContain(screen, l => l.Contains("李四"));
        Assert.Contains("HusongView/content/select/item2/select", screen);
        Assert.Contains("HusongView/content/select/process/Text \"30/100\"", screen);
        Assert.Contains("HusongView/content/select/Text \"元宝:10\"", screen);
        // Matching only the 00:09:5 prefix lets the countdown tick while still showing that it
        // started just under ten minutes.
        session.WaitFor(list + "20001/time \"00:09:5");

        session.Run("click HusongView/content/select/fresh");
        session.Server.WaitForRequest("HusongFresh");
        // The fresh reply's key 4 moves the selection to tier 4 and raises the refresh price from
        // 10 to 20. Its gainLose sets the currency to 190.
        screen = session.WaitFor("HusongView/content/select/Text \"元宝:20\"");
        Assert.Contains("HusongView/content/select/item4/select", screen);
        Assert.Contains(screen, l => l.Contains("元宝:<color=#00CB00>190</color>"));

        session.Run("click HusongView/content/select/begin");
        session.Server.WaitForRequest("HusongBegin");
        // The begin reply adds the player's own convoy, id 10001 with index 4 (紫色镖车). It uses up
        // the only escort, so remain reads 0, and its exp of 70 replaces the 30 in the progress
        // text.
        screen = session.WaitFor(list + "10001/name \"无名\"");
        Assert.Contains(list + "10001/type \"紫色镖车\"", screen);
        Assert.Contains("HusongView/content/remain \"0\"", screen);
        Assert.Contains("HusongView/content/select/process/Text \"70/100\"", screen);

        session.Run("click HusongView/content/btnAdd");
        session.Run("click PromptView/content/btnOK");
        session.Server.WaitForRequest("HusongBuyTimes");
        // The buy reply's key 1 becomes the remaining escorts and its value 170 the currency.
        screen = session.WaitFor("HusongView/content/remain \"1\"");
        Assert.Contains(screen, l => l.Contains("元宝:<color=#00CB00>170</color>"));

        // Clicking a convoy row opens the rob prompt, which names the row's owner.
        session.Run("click " + list + "20001");
        session.WaitFor("PromptView/content/info \"确定要抢劫<size=25><b><color=green>张三</color></b></size>吗？\"");
        session.Run("click PromptView/content/btnOK");
        // The rob request carries the owner's playerId, 20001, as a PBLong.
        Assert.Equal(20001, ((PBLong)session.Server.WaitForRequest("HusongRob").Message).Value);
        session.CloseBattle();
        // The 15000 gain only shows after CloseBattle, and by then HusongView and BattleView are
        // both closed.
        screen = session.WaitFor("铜币:<color=#00CB00>15000</color>");
        Assert.DoesNotContain(screen, l => l.StartsWith("HusongView") || l.StartsWith("BattleView"));
    }

    /// <summary>
    /// Builds a boss-state fields object. hpPercent is in hundredths of a percent, so 4550 shows as
    /// 45.5% and 10000 as 100%. The ry value feeds the total damage line (20000 gives 2万, 30000
    /// gives 3万), and the fixed guildHurt of 50000 gives 5万.
    /// </summary>
    static string BossInfo(int ry = 20000, int hpPercent = 4550, int level = 3, int rebornTime = 0)
    {
        return "{ \"level\": " + level + ", \"hpPercent\": " + hpPercent + ", \"ry\": " + ry + ", \"ryRank\": 2, \"hurt\": 8000, \"hurtRank\": 3, \"guildRank\": 1,"
            + " \"guildHurt\": 50000, \"rebornTime\": " + rebornTime + " }";
    }

    /// <summary>Logs in (level 3: the world boss opens at 2) and opens BossView, which asks BOSS_INFO.</summary>
    static GameSession OpenBoss(string script)
    {
        // BossInfo's defaults give level 3, 45.5% and 20000. The caller's script is appended after
        // a comma, so it must be complete key-value pairs. The session is returned without
        // waiting, and the caller owns and disposes it.
        var session = Enter("{ \"level\": 3, \"bossBattleTimes\": 1 }", "{ \"BOSS_INFO\": [ { \"code\": \"BOSS_INFO\", \"type\": \"PBBossInfo\", \"fields\": " + BossInfo() + " } ], " + script + " }");
        session.Run("click MainView/bg/fun/btnBoss");
        return session;
    }

    /// <summary>
    /// BossView shows the boss and the player's damage from BOSS_INFO; a BOSS_BATTLE fight updates them and
    /// spends the last attempt, after which the button only says so and "+" buys one (BUY_BOSS_BATTLE). A BossHurt
    /// push shows the other player's hit and the boss's respawn countdown, BOSS_REBORN brings it back, and leaving
    /// sends BossLeave.
    /// </summary>
    [Fact]
    public void BossBattleBuyPushesAndLeave()
    {
        // The battle reply carries a new boss state (30000 and 30%) plus a won combat. The reply
        // codes BossBattle and BuyBossBattleTimes differ from the script keys, which are the
        // request codes that the test waits on.
        using var session = OpenBoss("\"BOSS_BATTLE\": [ { \"code\": \"BossBattle\", \"type\": \"PBBattleBoss\", \"fields\": { \"bossInfo\": " + BossInfo(30000, 3000)
            + ", \"combat\": { \"result\": 1, " + MenpaiTests.Combat + " } } } ],"
            + " \"BUY_BOSS_BATTLE\": [ { \"code\": \"BuyBossBattleTimes\", \"type\": \"PBPairIntLong\", \"fields\": { \"key\": 1, \"value\": 180 } } ]");
        // 45.5% is hpPercent 4550 divided by 100. Waiting for it confirms that BOSS_INFO was
        // applied.
        var screen = session.WaitFor("BossView/content/hp \"剩余血量：45.5%\"");
        Assert.Contains("BossView/content/totalHurt \"总计伤害:2万(第2名)\"", screen);
        Assert.Contains("BossView/content/highHurt \"最高伤害:8000(第3名)\"", screen);
        Assert.Contains("BossView/content/guildRank \"帮会伤害:5万(第1名)\"", screen);
        Assert.Contains("BossView/content/remainTimes \"剩余挑战次数：1\"", screen);

        session.Run("click BossView/content/btnBattle");
        session.Server.WaitForRequest("BOSS_BATTLE");
        session.CloseBattle();
        // The boss state from the battle reply shows only after CloseBattle, where total damage
        // moves from 2万 to 3万.
        screen = session.WaitFor("BossView/content/totalHurt \"总计伤害:3万(第2名)\"");
        Assert.Contains("BossView/content/remainTimes \"剩余挑战次数：0\"", screen);
        session.Run("click BossView/content/btnBattle");
        session.WaitFor("挑战次数不足，请先购买挑战次数");
        // Exactly one BOSS_BATTLE request proves the second click stopped at the attempt check.
        Assert.Single(session.Server.Requests, r => r.Code == "BOSS_BATTLE");
        session.Run("click BossView/content/btnAdd");
        session.Run("click PromptView/content/btnOK");
        session.Server.WaitForRequest("BUY_BOSS_BATTLE");
        screen = session.WaitFor("BossView/content/remainTimes \"剩余挑战次数：1\"");
        Assert.Contains(screen, l => l.Contains("元宝:<color=#00CB00>180</color>"));

        // A push with hp 0 and rebornTime 30 puts the boss down. Its hurtInfo pair carries 张三's
        // 5000 hit.
        session.Server.Push("BossHurt", "PBBossBeHurt", JsonNode.Parse("{ \"bossInfo\": " + BossInfo(30000, 0, rebornTime: 30)
            + ", \"hurtInfo\": { \"key\": 5000, \"value\": \"张三\" } }"));
        screen = session.WaitFor("刚刚对boss造成");
        Assert.Contains(screen, l => l.EndsWith("\"玩家<color=#00FF00>张三</color>刚刚对boss造成<color=#FF0000>5000</color>点的伤害\""));
        Assert.Contains("BossView/content/hp \"剩余血量：0%\"", screen);
        // The countdown is matched only up to its first digit, 2, so a ticking value still
        // matches.
        session.WaitFor("BossView/content/rebornTime \"复活倒计时：<color=#00FF00>2");
        // While the boss is down the battle button is disabled, and Run returns the refusal line
        // instead of clicking.
        Assert.Contains("! BossView/content/btnBattle is not interactable", session.Run("click BossView/content/btnBattle"));

        // BOSS_REBORN brings level 4 and 10000, which shows as 100%, and the countdown line must
        // be gone.
        session.Server.Push("BOSS_REBORN", "PBBossInfo", JsonNode.Parse(BossInfo(30000, 10000, 4)));
        screen = session.WaitFor("BossView/content/level \"当前等级：4\"");
        Assert.Contains("BossView/content/hp \"剩余血量：100%\"", screen);
        Assert.DoesNotContain(screen, l => l.StartsWith("BossView/content/rebornTime \""));

        session.Run("click BossView/btnBack");
        session.Server.WaitForRequest("BossLeave");
        // The screen is read straight after BossLeave is sent, so BossView has to be closed by
        // then.
        Assert.DoesNotContain(session.Screen(), l => l.StartsWith("BossView"));
    }

    /// <summary>
    /// The boss popups: the damage tiers (BossMissonView) claim a reached tier with BossGainReward, the rank
    /// view asks RankInfo (highest damage, first sect) and lists it, the reward view lists the rank rewards, the
    /// record view lists GetBossRecord.
    /// </summary>
    [Fact]
    public void BossMissionRankRewardAndRecord()
    {
        using var session = OpenBoss("\"BossGainReward\": [ { \"code\": \"GainBossReward\", \"type\": \"PBPairGainLose\", \"fields\": { \"key\": 1, \"gainLose\": { \"resChange\": [ { \"key\": 105, \"value\": 10 } ] } } } ],"
            + " \"RankInfo\": [ { \"code\": \"RankInfo\", \"type\": \"PBRankInfo\", \"fields\": { \"rank\": [ { \"playerId\": 20001, \"name\": \"张三\", \"value\": 9000, \"guildName\": \"天下会\", \"level\": 2 } ] } } ],"
            + " \"GetBossRecord\": [ { \"code\": \"GetBossRecord\", \"type\": \"PBBossRewardRecord\", \"fields\": { \"record\": [ { \"time\": 1700000000, \"name\": \"张三\", \"type\": 1, \"reward\": [ { \"key\": 102, \"value\": 50 } ] } ] } } ]");
        // Waiting for the BOSS_INFO totals first makes sure the tiers below are measured against
        // 20000.
        session.WaitFor("BossView/content/totalHurt \"总计伤害:2万(第2名)\"");

        const string tiers = "BossMissonView/bg/list/Viewport/Content/item(Clone)";
        session.Run("click BossView/content/btnMission");
        // Tier targets show as 20000 over the tier's goal. The 10000 tier is green because it is
        // reached, the 50000 tier red, and only the reached one offers 领取.
        var screen = session.WaitFor(tiers + "/target \"累计伤害达到<color=#009600>20000/10000</color>\"");
        Assert.Contains(tiers + "/btnReward/Text \"领取\"", screen);
        Assert.Contains(tiers + "/target \"累计伤害达到<color=#A20000>20000/50000</color>\"", screen);
        session.Run("click " + tiers + "/btnReward");
        // The claim request carries the tier number, 1, as a PBInt.
        Assert.Equal(1, ((PBInt)session.Server.WaitForRequest("BossGainReward").Message).Value);
        screen = session.WaitFor("已领取");
        // After the claim, the tier still out of reach keeps reading 未达成.
        Assert.Contains(screen, l => l.StartsWith("BossMissonView/bg/list/Viewport/Content/") && l.EndsWith("/btnReward/Text \"未达成\""));
        session.Run("click BossMissonView/btnBack");

        session.Run("click BossView/content/btnRank");
        var rank = (PBPair)session.Server.WaitForRequest("RankInfo").Message;
        Assert.Equal((1, 0), (rank.Key, rank.Value));
        screen = session.WaitFor("昵称:张三");
        // The entry's level 2 shows as a named grade, and its value 9000 as the highest damage
        // beside the guild name.
        Assert.Contains("BossRankView/bg/list/Viewport/Content/item(Clone)/info1 \"昵称:张三\\n阅历:初出茅庐二重\"", screen);
        Assert.Contains("BossRankView/bg/list/Viewport/Content/item(Clone)/info2 \"最高伤害:9000\\n帮会:天下会\"", screen);
        session.Run("click BossRankView/btnBack");

        session.Run("click BossView/content/btnReward");
        screen = session.WaitFor("BossRewardView");
        // The boss reward list includes a row for ranks above 1, shown as ">2".
        Assert.Contains("BossRewardView/bg/list/Viewport/Content/item(Clone)/rank \">2\"", screen);
        session.Run("click BossRewardView/btnBack");

        session.Run("click BossView/content/btnRecord");
        session.Server.WaitForRequest("GetBossRecord");
        screen = session.WaitFor("击杀首领");
        // Only the start and end of the record line are pinned, because the middle carries the
        // record's formatted time.
        Assert.Contains(screen, l => l.StartsWith("BossRecordView/bg/list/Viewport/Content/item(Clone)/info \"<color=#009600>张三</color> 在 ") && l.EndsWith("获得 <color=#009600>元宝x50  </color>\""));
    }
}
