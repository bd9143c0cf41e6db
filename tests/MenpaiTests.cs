using System.Linq;
using Protobuf;
using Xunit;
using static GameSession;

/// <summary>The sect screen (MenpaiView, bottom tab 4): rank and sect skills, duels, master cultivation.</summary>
public class MenpaiTests
{
    /// <summary>A fight the server answers with: one side each, no rounds, so playback goes straight to its result.</summary>
    public const string Combat = "\"srcGroup\": { \"player\": true, \"level\": 3, \"name\": \"无名\", \"confId\": 1, \"attrs\": [ { \"key\": 1, \"value\": 1000 } ] }, "
        + "\"targetGroup\": { \"level\": 3, \"name\": \"对手\", \"confId\": 1, \"attrs\": [ { \"key\": 1, \"value\": 500 } ] }";

    /// <summary>
    /// The rank tab shows rank 1; browsing to rank 2 and challenging sends MenpaiNextLevel, the won fight
    /// raises the rank and its gains show once the result closes, and the rank-2 skill (its prerequisite 基础刀法
    /// at level 40) can now be learned with MenpaiStudyWg, after which it reads as learned.
    /// </summary>
    [Fact]
    public void WinRankChallengeThenLearnSectSkill()
    {
        using var session = Enter("{ \"level\": 3, \"wugongs\": [ { \"entityId\": 1001, \"confId\": 111, \"level\": 40 } ] }", "{ \"MenpaiNextLevel\": [ { \"code\": \"MenpaiNextLevel\", \"type\": \"PBCombatData\", \"fields\": { \"result\": 1, " + Combat
            + ", \"gainLose\": { \"resChange\": [ { \"key\": 102, \"value\": 300 } ] } } } ],"
            + " \"MenpaiStudyWg\": [ { \"code\": \"MenpaiStudyWg\", \"type\": \"PBGainLose\", \"fields\": { \"wugognChange\": [ { \"entityId\": 1002, \"confId\": 121, \"level\": 1 } ] } } ] }");

        session.Run("click MainBottomView/bg/btns/btn4");
        var screen = session.WaitFor("MenpaiView/bg/obj1/level/Text \"一阶弟子\"");
        Assert.Contains("MenpaiView/bg/obj1/wugongs/item1/name \"基础刀法\"", screen);
        Assert.Contains("MenpaiView/bg/obj1/wugongs/item1/status", screen);

        session.Run("click MenpaiView/bg/obj1/btnNext");
        screen = session.Screen();
        Assert.Contains("MenpaiView/bg/obj1/btnBattle/info \"挑战成功晋升门派二阶弟子\"", screen);
        Assert.Contains("MenpaiView/bg/obj1/wugongs/item1/condition \"解锁条件\\n门派等级2阶\"", screen);
        session.Run("click MenpaiView/bg/obj1/btnBattle");
        session.Server.WaitForRequest("MenpaiNextLevel");
        session.CloseBattle();

        screen = session.WaitFor("MenpaiView/bg/obj1/level/Text \"二阶弟子\"");
        Assert.DoesNotContain(screen, l => l.StartsWith("BattleView"));
        Assert.Contains("MenpaiView/bg/obj1/btnBattle/Text \"已击杀\"", screen);
        Assert.Contains(screen, l => l.Contains("元宝:<color=#00CB00>300</color>"));
        Assert.Contains("MenpaiView/bg/obj1/wugongs/item1/name \"血刀刀法\"", screen);
        session.Run("click MenpaiView/bg/obj1/wugongs/item1/btnStudy");
        Assert.Equal(121, ((PBInt)session.Server.WaitForRequest("MenpaiStudyWg").Message).Value);
        screen = session.WaitFor("门派武功学习成功！");
        Assert.Contains("MenpaiView/bg/obj1/wugongs/item1/status", screen);
        Assert.DoesNotContain("MenpaiView/bg/obj1/wugongs/item1/btnStudy", screen);
    }

    static string PvpItem(int rank, long id, string name, int score)
    {
        return "{ \"entityId\": " + id + ", \"confId\": 1, \"battleScore\": " + score + ", \"level\": 3, \"name\": \"" + name + "\", \"rank\": " + rank + " }";
    }

    static string PvpList(int myRank)
    {
        return "[ { \"code\": \"MenpaiPvpInfo\", \"type\": \"PBOfflinePvpItemList\", \"fields\": { \"rank\": " + myRank + ", \"item\": [ "
            + PvpItem(1, 90001, "大师兄", 9000) + ", " + PvpItem(5, 90005, "二师兄", 3000) + ", " + PvpItem(9, 90009, "三师兄", 2000) + ", "
            + PvpItem(11, 90011, "小师弟", 1000) + " ] } } ]";
    }

    /// <summary>
    /// The duel tab asks MenpaiPvpInfo and lists four opponents with the player's rank and its reward; a won
    /// duel (MenpaiPvpBattle with the opponent's rank and id) spends the last attempt and asks the info again; with
    /// no attempts left the "+" buys a reset after the prompt (BuyMenpaiPvpTimes); the rank button opens
    /// MenpaiRankView filled from MenpaiRank, and its reward tab labels the open bracket.
    /// </summary>
    [Fact]
    public void DuelBuyResetAndRankList()
    {
        using var session = Enter("{ \"offlinePvpTimes\": 1 }",
            "{ \"MenpaiPvpInfo\": " + PvpList(12) + ","
            + " \"MenpaiPvpBattle\": [ { \"code\": \"MenpaiPvpBattle\", \"type\": \"PBCombatData\", \"fields\": { \"result\": 1, " + Combat
            + ", \"gainLose\": { \"resChange\": [ { \"key\": 102, \"value\": 250 } ] } } } ],"
            + " \"BuyMenpaiPvpTimes\": [ { \"code\": \"BuyMenpaiPvpTimes\", \"type\": \"PBPairIntLong\", \"fields\": { \"key\": 3, \"value\": 230 } } ],"
            + " \"MenpaiRank\": [ { \"code\": \"MenpaiRank\", \"type\": \"PBOfflinePvpItemList\", \"fields\": { \"item\": [ " + PvpItem(1, 90001, "大师兄", 9000)
            + ", " + PvpItem(2, 90002, "二师姐", 8000) + " ] } } ] }");

        session.Run("click MainBottomView/bg/btns/btn4");
        session.Run("click MenpaiView/bg/btns/btn2");
        var screen = session.WaitFor("我的排名：12");
        Assert.Contains("MenpaiView/bg/obj2/count/Text \"剩余挑战次数1/3\"", screen);
        Assert.Contains("MenpaiView/bg/obj2/items/item4/rank \"第11名\"", screen);
        Assert.Contains("MenpaiView/bg/obj2/items/item4/name \"小师弟\"", screen);
        Assert.Contains("MenpaiView/bg/obj2/items/item1/score \"战力:9000\"", screen);
        Assert.Contains(screen, l => l.StartsWith("MenpaiView/bg/obj2/info/reward \"当前排名奖励：") && l.Contains("元宝x10<"));

        session.Server.MergeScript("{ \"MenpaiPvpInfo\": " + PvpList(9) + " }");
        session.Run("click MenpaiView/bg/obj2/items/item3/btnBattle");
        var duel = (PBPairIntLong)session.Server.WaitForRequest("MenpaiPvpBattle").Message;
        Assert.Equal(9, duel.Key);
        Assert.Equal(90009, duel.Value);
        session.CloseBattle();
        screen = session.WaitFor("我的排名：9");
        Assert.Contains(screen, l => l.StartsWith("MenpaiView/bg/obj2/info/reward \"当前排名奖励：") && l.Contains("元宝x50<"));
        Assert.Equal(2, session.Server.Requests.Count(r => r.Code == "MenpaiPvpInfo"));
        Assert.Contains("MenpaiView/bg/obj2/count/Text \"剩余挑战次数0/3\"", screen);
        Assert.Contains(screen, l => l.Contains("元宝:<color=#00CB00>250</color>"));

        session.Run("click MenpaiView/bg/obj2/count/add");
        screen = session.WaitFor("PromptView/content/title \"门派比武重置\"");
        Assert.Contains(screen, l => l.StartsWith("PromptView/content/info") && l.Contains(">20<"));
        session.Run("click PromptView/content/btnOK");
        session.Server.WaitForRequest("BuyMenpaiPvpTimes");
        screen = session.WaitFor("挑战次数重置成功");
        Assert.Contains("MenpaiView/bg/obj2/count/Text \"剩余挑战次数3/3\"", screen);
        Assert.Contains(screen, l => l.Contains("元宝:<color=#00CB00>230</color>"));
        Assert.DoesNotContain(screen, l => l.StartsWith("PromptView"));

        session.Run("click MenpaiView/bg/obj2/info/btnRank");
        session.Server.WaitForRequest("MenpaiRank");
        screen = session.WaitFor("二师姐");
        Assert.Contains(screen, l => l.StartsWith("MenpaiRankView/bg/list/Viewport/Content/") && l.EndsWith("battlescore \"战力：8000\""));
        screen = session.Click("MenpaiRankView/bg/btns/item2", false);
        Assert.Contains(screen, l => l.StartsWith("MenpaiRankView/bg/list/Viewport/Content/") && l.EndsWith("rank \">11\""));
    }

    /// <summary>
    /// The cultivation tab shows the first mastery's layer, exp against the next layer's need, half prices
    /// while discounts last and a free high tier; training (MenpaiMasterXiulian type 1, tier 2) shows the new
    /// layer and counts from the reply; the discount countdown runs down and the recovery push refills it.
    /// </summary>
    [Fact]
    public void MasterCultivationAndDiscountRecovery()
    {
        using var session = Enter("{ \"menpaiMaster\": [ { \"key\": 1, \"value\": 30 }, { \"key\": 2 }, { \"key\": 3 }, { \"key\": 4 } ],"
            + " \"mpMasterDiscountTimes\": 1, \"mpMasterRecoveryTime\": 100, \"mpMasterFreeTimes\": 1 }", "{ \"MenpaiMasterXiulian\": [ { \"code\": \"MenpaiXiulianRes\", \"type\": \"PBMenpaiMasterXlRes\", \"fields\": { \"type\": 1, \"level\": 2,"
            + " \"exp\": 50, \"bonus\": 2, \"discountTimes\": 0, \"discountTime\": 90, \"freeTimes\": 1, \"gainLose\": { \"resChange\": [ { \"key\": 102, \"value\": 190 } ] } } } ] }");

        session.Run("click MainBottomView/bg/btns/btn4");
        session.Run("click MenpaiView/bg/btns/btn3");
        var screen = session.WaitFor("MenpaiView/bg/obj3/info2/exp/Text \"30/200\"");
        Assert.Contains("MenpaiView/bg/obj3/info2/currentLayer \"1层\"", screen);
        Assert.Contains("MenpaiView/bg/obj3/types/type4/layer \"层数:4\"", screen);
        Assert.Contains("MenpaiView/bg/obj3/count1/Text \"半价修炼次数：1\"", screen);
        Assert.Contains("MenpaiView/bg/obj3/count2/Text \"免费高级修炼次数：1/10\"", screen);
        Assert.Contains("MenpaiView/bg/obj3/info1/btn2/cost \"元宝x10\"", screen);
        Assert.Contains("MenpaiView/bg/obj3/info1/btn3/cost \"免费\"", screen);

        session.Run("click MenpaiView/bg/obj3/info1/btn2");
        var train = (PBPair)session.Server.WaitForRequest("MenpaiMasterXiulian").Message;
        Assert.Equal((1, 2), (train.Key, train.Value));
        screen = session.WaitFor("恭喜获得2倍的暴击");
        Assert.Contains("MenpaiView/bg/obj3/info2/exp/Text \"50/300\"", screen);
        Assert.Contains("MenpaiView/bg/obj3/types/type1/layer \"层数:2\"", screen);
        Assert.Contains("MenpaiView/bg/obj3/count1/Text \"半价修炼次数：0\"", screen);
        Assert.Contains("MenpaiView/bg/obj3/info1/btn2/cost \"元宝x20\"", screen);
        session.WaitFor("MenpaiView/bg/obj3/count1/time \"00:01:2");

        session.Server.Push("MasterDiscountTimesRecovery", "PBInt", new { value = 1 });
        screen = session.WaitFor("MenpaiView/bg/obj3/count1/time \"00:04:5");
        Assert.Contains("MenpaiView/bg/obj3/count1/Text \"半价修炼次数：1\"", screen);
    }
}
