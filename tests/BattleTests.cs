using System.Text.Json.Nodes;
using Xunit;
using static GameSession;

/// <summary>Battle playback: a combat reply played on the frame clock, its result window, and skipping it.</summary>
public class BattleTests
{
    /// <summary>
    /// A PBCombatData: the player (1000 HP) against an enemy with 300 HP. Without rounds, one round: the player
    /// strikes with 基础刀法 for 300 and the enemy dies.
    /// </summary>
    internal static JsonObject Combat(int id, int result, string gainLose, string rounds = null)
    {
        rounds ??= "[{\"frame\":10,\"steps\":[" + Recover + ",{\"action\":1,\"id\":1,\"param1\":111},"
            + "{\"action\":5,\"id\":2,\"param1\":300},{\"action\":8,\"id\":2}]}]";
        return new JsonObject
        {
            ["id"] = id, ["result"] = result, ["battleType"] = 1,
            ["srcGroup"] = Fighter(1000), ["targetGroup"] = Fighter(300),
            ["wgInfo"] = JsonNode.Parse("[{\"key\":111,\"value\":1}]"), ["wgInfo2"] = JsonNode.Parse("[{\"key\":0,\"value\":1}]"),
            ["rounds"] = JsonNode.Parse(rounds), ["gainLose"] = JsonNode.Parse(gainLose),
        };
    }

    /// <summary>Both sides' charge bars recover: every round starts its cast from these.</summary>
    const string Recover = "{\"action\":10,\"id\":1,\"param1\":3,\"param2\":5000},{\"action\":10,\"id\":2,\"param1\":3,\"param2\":5000}";

    static JsonNode Fighter(long hp)
    {
        return JsonNode.Parse("{\"name\":\"x\",\"attrs\":[{\"key\":1,\"value\":" + hp + "},{\"key\":2,\"value\":" + hp
            + "},{\"key\":5,\"value\":100},{\"key\":17,\"value\":100}]}");
    }

    /// <summary>
    /// Three rounds: the player strikes (poison on the enemy for 2 rounds, 200 damage, 10 inner energy spent); the
    /// enemy's plain attack is dodged; the player strikes for 100 and the enemy dies.
    /// </summary>
    static readonly string ThreeRounds = "["
        + "{\"frame\":30,\"steps\":[" + Recover + ",{\"action\":1,\"id\":1,\"param1\":111},{\"action\":2,\"id\":2,\"param1\":100102,\"param2\":2},"
        + "{\"action\":5,\"id\":2,\"param1\":200},{\"action\":9,\"id\":1,\"param1\":10}]},"
        + "{\"frame\":30,\"steps\":[" + Recover + ",{\"action\":1,\"id\":2,\"param1\":0},{\"action\":21,\"id\":1}]},"
        + "{\"frame\":30,\"steps\":[" + Recover + ",{\"action\":1,\"id\":1,\"param1\":111},{\"action\":5,\"id\":2,\"param1\":100},{\"action\":8,\"id\":2}]}]";

    /// <summary>
    /// Campaign battle: the campaign's fight button sends DungeonNormal; its combat plays round by round
    /// (the buff icon, the damage, the spent inner energy, the dodge) to the enemy's death; the result window shows
    /// the win and the gained copper; closing it closes the battle and applies the gains: the copper and the next
    /// stage, which opens chapter two.
    /// </summary>
    [Fact]
    public void CampaignBattlePlaysToItsEndAndClosingAppliesGains()
    {
        using var session = Enter("{\"level\":2,\"dungeonInfo\":{\"mainId\":3,\"rewardId\":1}}", new JsonObject
        {
            ["DungeonNormal"] = Reply("DungeonNormal", "PBCombatData", Combat(3, 1, "{\"resChange\":[{\"key\":101,\"value\":10500}]}", ThreeRounds)),
        });
        session.Run("click MainBottomView/bg/btns/btn6");
        Assert.Contains("DungeonView/bg/obj1/chapters_bg/Image/Text \"第一章\"", session.WaitFor("DungeonView"));
        session.Run("click DungeonView/bg/obj1/btnBattle");
        Assert.Equal("{}", session.Server.WaitForRequest("DungeonNormal").Json);

        var screen = session.WaitFor("\"-200\"");
        Assert.Contains("BattleView/bg/rounds \"1/99\"", screen);
        Assert.Contains("BattleView/bg/buff2/item(Clone)/Text \"中毒:2\"", screen);
        Assert.Contains("BattleView/bg/items/bottom2/hp/Text \"100 / 300\"", screen);
        Assert.Contains("BattleView/bg/items/bottom1/ap/Text \"90 / 100\"", screen);
        screen = session.WaitFor("\"闪避\"");
        Assert.Contains("BattleView/bg/rounds \"2/99\"", screen);
        Assert.Contains("BattleView/bg/items/bottom1/hp/Text \"1000 / 1000\"", screen);

        screen = session.WaitFor("BattleResultView", 20);
        Assert.Contains("BattleView/bg/rounds \"3/99\"", screen);
        Assert.Contains("BattleView/bg/items/bottom2/hp/Text \"0 / 300\"", screen);
        Assert.Contains("BattleResultView/bg/result \"战斗胜利\"", screen);
        Assert.Contains("BattleResultView/bg/winObj/items/item(Clone)/name \"铜币\"", screen);
        Assert.Contains("BattleResultView/bg/winObj/items/item(Clone)/count \"x500\"", screen);
        Assert.Contains("MainTopView/bg/currency/item(Clone)/Text \"铜币:<color=#00CB00>10000</color>\"", screen);

        session.Run("click BattleResultView/btnBack");
        screen = session.Screen();
        Assert.DoesNotContain(screen, l => l.StartsWith("BattleView") || l.StartsWith("BattleResultView"));
        Assert.Contains("DungeonView/bg/obj1/chapters_bg/Image/Text \"第二章\"", screen);
        Assert.Contains("MainTopView/bg/currency/item(Clone)/Text \"铜币:<color=#00CB00>10500</color>\"", screen);
    }

    /// <summary>
    /// Battle skip: before anyone has acted the skip button only says so; once the first round is over it opens the
    /// result window at once. A lost battle shows the loss, and closing it applies nothing.
    /// </summary>
    [Fact]
    public void SkipShowsResultAtOnceAndLossAppliesNothing()
    {
        using var session = Enter("{\"level\":2,\"dungeonInfo\":{\"mainId\":3,\"rewardId\":1}}", new JsonObject
        {
            ["DungeonNormal"] = Reply("DungeonNormal", "PBCombatData", Combat(3, 0, "{\"resChange\":[{\"key\":101,\"value\":10500}]}", ThreeRounds)),
        });
        session.Run("click MainBottomView/bg/btns/btn6");
        session.WaitFor("DungeonView");
        session.Run("click DungeonView/bg/obj1/btnBattle");
        session.WaitFor("BattleView/bg/btnJunp");
        Assert.Contains("message(Clone)/Text \"至少有一人出手一次之后才可跳过\"", session.Click("BattleView/bg/btnJunp", false));

        session.WaitFor("BattleView/bg/rounds \"2/99\"");
        session.Run("click BattleView/bg/btnJunp");
        var screen = session.Screen();
        Assert.Contains("BattleResultView/bg/result \"战斗失败\"", screen);
        Assert.Contains("BattleResultView/bg/loseObj", screen);
        Assert.DoesNotContain("BattleResultView/bg/winObj", screen);
        Assert.Contains("BattleView/bg/rounds \"2/99\"", screen);

        session.Run("click BattleResultView/btnBack");
        screen = session.Screen();
        Assert.DoesNotContain(screen, l => l.StartsWith("BattleView"));
        Assert.Contains("DungeonView/bg/obj1/chapters_bg/Image/Text \"第一章\"", screen);
        Assert.Contains("MainTopView/bg/currency/item(Clone)/Text \"铜币:<color=#00CB00>10000</color>\"", screen);
    }
}
