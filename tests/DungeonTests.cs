/*
 * Drives the campaign, daily, martial-arts and tower screens through a GameSession. Each test logs
 * in with LoginSuccess fields and scripted replies, clicks through the windows, checks the request
 * the server got, and asserts on screen lines. Battles reuse BattleTests.Combat, and CloseResult
 * handles every won result window. Clicks that only open a prompt or window pass sends false.
 * Clicks that reach the server use the default, so the screen is read only after the request has
 * arrived.
 */
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Protobuf;
using Xunit;
using static GameSession;

/// <summary>The campaign, daily and martial-arts dungeons, the tower and its floors.</summary>
public class DungeonTests
{
    /// <summary>Waits for the result window of a combat reply and closes it; returns the screen after.</summary>
    static List<string> CloseResult(GameSession session)
    {
        // The 20 seconds leave room for the battle to play on the frame clock before the window
        // opens. Asserting the win makes a reply built with result 0 fail here rather than later.
        Assert.Contains("BattleResultView/bg/result \"战斗胜利\"", session.WaitFor("BattleResultView", 20));
        // Closing the window is what applies the gains, so the returned screen already shows the
        // new counts and currency. The click sends no request, so the click, a 0.3 s wait and the
        // screen go in one batch.
        return session.Click("BattleResultView/btnBack", false);
    }

    /// <summary>
    /// Campaign: the first fast battle is free and goes out at once, the second asks for its yuanbao first; the
    /// idle reward is claimed; the chapter chest, reached at stage 3, shows its rewards and claims them, after which
    /// the progress line counts down to the next chest.
    /// </summary>
    [Fact]
    public void CampaignFastBattleIdleRewardAndChest()
    {
        // resChange values are new totals, not deltas. The toasts show the difference: with 10000
        // copper, 10300 gives x300 and 10500 then gives x200. The DungeonGainReward request is
        // answered with the DungeonGainMainReward code, because script keys are request codes.
        using var session = Enter("{\"level\":2,\"dungeonInfo\":{\"mainId\":3,\"rewardId\":1}}", new JsonObject
        {
            ["FastBattle"] = Reply("FastBattle", "PBGainLose", "{\"resChange\":[{\"key\":101,\"value\":10300}]}"),
            ["GainHookReward"] = Reply("GainHookReward", "PBGainLose", "{\"resChange\":[{\"key\":101,\"value\":10500}]}"),
            ["DungeonGainReward"] = Reply("DungeonGainMainReward", "PBPairGainLose", "{\"key\":2,\"gainLose\":{\"resChange\":[{\"key\":102,\"value\":250}]}}"),
        });
        session.Run("click MainBottomView/bg/btns/btn6");
        var screen = session.WaitFor("DungeonView");
        // mainId 3 with rewardId 1 means the stage-3 chest is reached but unclaimed, so the
        // progress line says it can be claimed.
        Assert.Contains("DungeonView/bg/obj1/process/desc \"关卡进度奖励：<color=#009600>（可领取）</color>\"", screen);

        // The first fast battle is free, so the default Click waits for its request and then reads
        // the toast.
        screen = session.Click("DungeonView/bg/obj1/btnFast");
        session.Server.WaitForRequest("FastBattle");
        Assert.Contains("message(Clone)/Text \"获得铜币x300\"", screen);
        // The second one sends nothing until the prompt is confirmed, hence sends false.
        screen = session.Click("DungeonView/bg/obj1/btnFast", false);
        Assert.Contains("PromptView/content/info \"是否确定花费<size=25><b><color=green>20</color></b></size>元宝进行一次快速战斗？\"", screen);
        session.Run("click PromptView/content/btnOK");
        session.Server.WaitForRequest("FastBattle", 2);

        screen = session.Click("DungeonView/bg/obj1/btnReward");
        // GainHookReward goes out with an empty body.
        Assert.Equal("{}", session.Server.WaitForRequest("GainHookReward").Json);
        Assert.Contains("message(Clone)/Text \"获得铜币x200\"", screen);
        Assert.Contains("MainTopView/bg/currency/item(Clone)/Text \"铜币:<color=#00CB00>10500</color>\"", screen);

        // The chest window is client-side only; the claim request goes out from btnSure.
        screen = session.Click("DungeonView/bg/obj1/process/btnGain", false);
        Assert.Contains("DungeonBoxView/bg/info \"可领取\"", screen);
        Assert.Contains("DungeonBoxView/bg/reward/Viewport/Content/item(Clone)/count \"x5000\"", screen);
        screen = session.Click("DungeonBoxView/bg/btnSure");
        session.Server.WaitForRequest("DungeonGainReward");
        Assert.DoesNotContain("DungeonBoxView", screen);
        // 250 yuanbao against the starting 200 is shown as x50. The same 200 start gives 180 after
        // the 20-yuanbao purchases below.
        Assert.Contains("message(Clone)/Text \"获得元宝x50\"", screen);
        // After the claim the next chest is three stages away, shown in red.
        Assert.Contains("DungeonView/bg/obj1/process/desc \"关卡进度奖励：（<color=#A20000>3</color>关后可领取）\"", screen);
    }

    /// <summary>
    /// Daily dungeons: a stage's battle sends its id; after the won battle its gains land and one attempt is
    /// spent. Buying an attempt for the tab asks for its yuanbao and sends the tab index.
    /// </summary>
    [Fact]
    public void DailyDungeonBattleAndBuy()
    {
        // Every daily tab starts with 2 attempts and no purchases, and mainId 2 keeps the guide
        // away.
        using var session = Enter("{\"dungeonInfo\":{\"mainId\":2,\"dailyTimes\":[2,2,2,2],\"dailyBuyTimes\":[0,0,0,0]}}", new JsonObject
        {
            ["DailyDungeonBattle"] = Reply("DailyBattle", "PBCombatData", BattleTests.Combat(101, 1, "{\"resChange\":[{\"key\":101,\"value\":11000}]}")),
            ["DailyBuy"] = Reply("DailyBuy", "PBPairGainLose", "{\"key\":0,\"gainLose\":{\"resChange\":[{\"key\":102,\"value\":180}]}}"),
        });
        session.Run("click MainView/bg/fun/btnDailyDungeon");
        var screen = session.WaitFor("DailyDungeonView");
        Assert.Contains("DailyDungeonView/content/list/Viewport/Content/item(Clone)/reward \"奖励：<color=#FFFFFF>铜币x1000</color>\"", screen);
        Assert.Contains("DailyDungeonView/content/remainTimes \"剩余挑战次数：2\"", screen);

        session.Run("click DailyDungeonView/content/list/Viewport/Content/item(Clone)/btnBattle");
        // The battle request is a PBInt carrying the stage id, 101 here, the same id the combat
        // reply uses.
        Assert.Equal(101, ((PBInt)session.Server.WaitForRequest("DailyDungeonBattle").Message).Value);
        screen = CloseResult(session);
        // The attempt count drops from 2 to 1 once the won battle is closed.
        Assert.Contains("DailyDungeonView/content/remainTimes \"剩余挑战次数：1\"", screen);
        Assert.Contains("MainTopView/bg/currency/item(Clone)/Text \"铜币:<color=#00CB00>11000</color>\"", screen);

        screen = session.Click("DailyDungeonView/content/btnAdd", false);
        // The prompt text is matched exactly as the game prints it.
        Assert.Contains("PromptView/content/info \"是够花费<size=25><b><color=green>20</color></b></size>元宝购买挑战次数?\"", screen);
        screen = session.Click("PromptView/content/btnOK");
        // The buy request carries the tab index, 0 for the first tab, not a stage id.
        Assert.Equal(0, ((PBInt)session.Server.WaitForRequest("DailyBuy").Message).Value);
        Assert.Contains("message(Clone)/Text \"购买次数成功\"", screen);
        // The purchase brings attempts back from 1 to 2. The yuanbao total comes from the reply's
        // 180.
        Assert.Contains("DailyDungeonView/content/remainTimes \"剩余挑战次数：2\"", screen);
        Assert.Contains("MainTopView/bg/currency/item(Clone)/Text \"元宝:<color=#00CB00>180</color>\"", screen);
    }

    /// <summary>
    /// Martial-arts dungeons: a cleared stage is swept (WgDungeonSweep), which spends an attempt; the next,
    /// uncleared one is fought (WgDungeonBattle), which spends one more and marks it cleared; buying adds one back.
    /// </summary>
    [Fact]
    public void WgDungeonSweepBattleAndBuy()
    {
        // wgDungeons lists the stages already cleared. Stage 101 is in it, so it gets a sweep
        // button, and 102 gets a challenge button.
        using var session = Enter("{\"dungeonInfo\":{\"mainId\":2,\"wgDungeonTimes\":5,\"wgDungeons\":[101]}}", new JsonObject
        {
            ["WgDungeonSweep"] = Reply("WgDungeonSweep", "PBGainLose", "{\"resChange\":[{\"key\":101,\"value\":10100}]}"),
            ["WgDungeonBattle"] = Reply("WgDungeonBattle", "PBCombatData", BattleTests.Combat(102, 1, "{\"resChange\":[{\"key\":101,\"value\":10300}]}")),
            ["WgDungeonBuy"] = Reply("WgDungeonBuy", "PBGainLose", "{\"resChange\":[{\"key\":102,\"value\":180}]}"),
        });
        session.Run("click MainView/bg/fun/btnWgDungeon");
        var screen = session.WaitFor("WgDungeonView");
        Assert.Contains("WgDungeonView/content/list/Viewport/Content/101/btnBattle/Text \"扫荡\"", screen);
        Assert.Contains("WgDungeonView/content/list/Viewport/Content/102/btnBattle/Text \"挑战\"", screen);
        Assert.Contains("WgDungeonView/content/challgeTimes \"剩余挑战次数：5\"", screen);

        // A sweep plays no battle; the default Click alone gives the screen with one attempt
        // spent, 5 to 4.
        screen = session.Click("WgDungeonView/content/list/Viewport/Content/101/btnBattle");
        Assert.Equal(101, ((PBInt)session.Server.WaitForRequest("WgDungeonSweep").Message).Value);
        Assert.Contains("WgDungeonView/content/challgeTimes \"剩余挑战次数：4\"", screen);
        Assert.Contains("MainTopView/bg/currency/item(Clone)/Text \"铜币:<color=#00CB00>10100</color>\"", screen);

        session.Run("click WgDungeonView/content/list/Viewport/Content/102/btnBattle");
        Assert.Equal(102, ((PBInt)session.Server.WaitForRequest("WgDungeonBattle").Message).Value);
        // A fought stage costs an attempt as well, 4 to 3. Winning it marks 102 cleared, so its
        // button turns to sweep.
        screen = CloseResult(session);
        Assert.Contains("WgDungeonView/content/challgeTimes \"剩余挑战次数：3\"", screen);
        Assert.Contains("WgDungeonView/content/list/Viewport/Content/102/btnBattle/Text \"扫荡\"", screen);
        Assert.Contains("MainTopView/bg/currency/item(Clone)/Text \"铜币:<color=#00CB00>10300</color>\"", screen);

        // Buying shows a prompt first; only its OK sends WgDungeonBuy.
        session.Click("WgDungeonView/content/btnAdd", false);
        screen = session.Click("PromptView/content/btnOK");
        session.Server.WaitForRequest("WgDungeonBuy");
        Assert.Contains("WgDungeonView/content/challgeTimes \"剩余挑战次数：4\"", screen);
        Assert.Contains("MainTopView/bg/currency/item(Clone)/Text \"元宝:<color=#00CB00>180</color>\"", screen);
    }

    /// <summary>
    /// The tower: sweeping from floor 2 (highest 6) lands on floor 5; resetting, after its prompt, goes back to
    /// floor 1 and raises the next reset's cost; attacking the current floor plays the battle and, once it is closed,
    /// moves on to floor 2; a second reset past the VIP limit is refused.
    /// </summary>
    [Fact]
    public void TowerRushResetAndAttack()
    {
        // The tower starts at floor 2 with a best of 6. Each reply carries a full towerInfo, which
        // replaces the shown state.
        using var session = Enter("{\"towerInfo\":{\"current\":2,\"max\":6}}", new JsonObject
        {
            ["TowerRush"] = Reply("TowerRush", "PBTowerRushResult", "{\"towerInfo\":{\"current\":5,\"max\":6},\"gainLose\":{\"resChange\":[{\"key\":101,\"value\":10200}]}}"),
            ["TowerReset"] = Reply("TowerReset", "PBTowerRushResult", "{\"towerInfo\":{\"current\":1,\"max\":6,\"resetTimes\":1},\"gainLose\":{\"resChange\":[{\"key\":102,\"value\":200}]}}"),
            ["TowerAttack"] = Reply("TowerBattle", "PBTowerBattleResult", new JsonObject
            {
                ["towerInfo"] = JsonNode.Parse("{\"current\":2,\"max\":6,\"resetTimes\":1}"),
                ["combat"] = BattleTests.Combat(1, 1, "{\"resChange\":[{\"key\":101,\"value\":10400}]}"),
            }),
        });
        session.Run("click MainView/bg/fun/btnTower");
        var screen = session.WaitFor("TowerView");
        Assert.Contains("TowerView/tower/list/item2/btnGo", screen);
        Assert.Contains("TowerView/tower/history \"历史最高:6\"", screen);

        // The rush reply moves the current floor to 5, and copper going from 10000 to 10200 shows
        // as x200.
        screen = session.Click("TowerView/tower/btnRush");
        session.Server.WaitForRequest("TowerRush");
        Assert.Contains("message(Clone)/Text \"获得铜币x200\"", screen);
        Assert.Contains("TowerView/tower/list/item4/name \"第5层\"", screen);
        Assert.Contains("TowerView/tower/list/item4/btnGo", screen);

        // Reset asks first. Its success toast is awaited separately, since it may appear after the
        // fixed-delay screen.
        session.Click("TowerView/tower/btnReset", false);
        session.Click("PromptView/content/btnOK");
        session.Server.WaitForRequest("TowerReset");
        screen = session.WaitFor("message(Clone)/Text \"重置成功\"");
        Assert.Contains("TowerView/tower/list/item1/btnGo", screen);
        // With resetTimes 1 from the reply, the next reset costs 100 yuanbao.
        Assert.Contains("TowerView/tower/btnReset/cost \"元宝:100\"", screen);

        // Clicking the floor row sends TowerAttack. The reply, coded TowerBattle, nests the combat
        // and the new towerInfo, which applies only after the result window closes.
        session.Run("click TowerView/tower/list/item1");
        session.Server.WaitForRequest("TowerAttack");
        screen = CloseResult(session);
        Assert.Contains("TowerView/tower/list/item1/done", screen);
        Assert.Contains("TowerView/tower/list/item2/btnGo", screen);
        Assert.Contains("MainTopView/bg/currency/item(Clone)/Text \"铜币:<color=#00CB00>10400</color>\"", screen);

        // The second reset is refused on the client with a toast and no prompt, so nothing is sent
        // and sends false fits.
        screen = session.Click("TowerView/tower/btnReset", false);
        Assert.Contains("message(Clone)/Text \"已达到当前重置次数上限，请提升VIP等级\"", screen);
        Assert.DoesNotContain(screen, l => l.StartsWith("PromptView"));
    }

    /// <summary>
    /// Tower floors: the floor list comes from TowerPvpInfo; a player who holds no floor challenges a held one
    /// with TowerPVPAttack, and the battle's experience is gained once (150 at level 1: level 2, not 3); then the
    /// empty floor is occupied.
    /// </summary>
    [Fact]
    public void TowerFloorsChallengeAndOccupy()
    {
        // Layer 1 is a monster floor with no holder, so it shows as free to occupy. Layer 2 is
        // held by another player at level 3, so it shows a challenge.
        const string floors = "[{\"layer\":1,\"isMonster\":true},{\"layer\":2,\"name\":\"张三\",\"entityId\":5,\"level\":3}]";
        using var session = Enter("{\"towerInfo\":{\"current\":3,\"max\":3}}", new JsonObject
        {
            ["TowerPvpInfo"] = Reply("TowerPvpInfo", "PBTowerPvpInfo", "{\"items\":" + floors + "}"),
            ["TowerPVPAttack"] = Reply("TowerPVPBattle", "PBTowerBattleResult", new JsonObject
            {
                ["combat"] = BattleTests.Combat(2, 1, "{\"resChange\":[{\"key\":104,\"value\":150}]}"),
            }),
            ["TowerPVPOccupy"] = Reply("TowerPVPOccupy", "PBTowerPvpInfo", "{\"items\":" + floors + ",\"mylayer\":1}"),
        });
        session.Run("click MainView/bg/fun/btnTower");
        session.WaitFor("TowerView");
        session.Run("click TowerView/tower/btnChallenge");
        // The list is awaited by its second row's name. TowerPvpInfo must already have been
        // answered by then, so the request check after it can't hang.
        var screen = session.WaitFor("TowerLeaderView/content/list/Viewport/Content/2/name");
        session.Server.WaitForRequest("TowerPvpInfo");
        Assert.Contains("TowerLeaderView/content/owner \"我的占领：未占领\"", screen);
        Assert.Contains("TowerLeaderView/content/list/Viewport/Content/1/btnBattle/Text \"可占领\"", screen);
        Assert.Contains("TowerLeaderView/content/list/Viewport/Content/2/name \"殿主：<color=#009600>张三</color>\"", screen);
        Assert.Contains("TowerLeaderView/content/list/Viewport/Content/2/btnBattle/Text \"挑战\"", screen);

        session.Run("click TowerLeaderView/content/list/Viewport/Content/2/btnBattle");
        // The challenge request carries the layer number, 2.
        Assert.Equal(2, ((PBInt)session.Server.WaitForRequest("TowerPVPAttack").Message).Value);
        screen = CloseResult(session);
        // The combat's gains hold 150 experience, which takes a level-1 hero to level 2. Reaching
        // 3 would mean it had been applied twice.
        Assert.Contains("MainView/bg/info/items/level/desc \"等级：<color=#009600>2</color>\"", screen);
        // The floor challenge must not also go out as the tower's own attack.
        Assert.DoesNotContain(session.Server.Requests, r => r.Code == "TowerAttack");

        // Occupying the free layer sends its number. The reply's mylayer 1 sets the owner line and
        // removes that row's button.
        screen = session.Click("TowerLeaderView/content/list/Viewport/Content/1/btnBattle");
        Assert.Equal(1, ((PBInt)session.Server.WaitForRequest("TowerPVPOccupy").Message).Value);
        Assert.Contains("message(Clone)/Text \"恭喜您成为1层塔主！\"", screen);
        Assert.Contains("TowerLeaderView/content/owner \"我的占领：第1层\"", screen);
        Assert.DoesNotContain("TowerLeaderView/content/list/Viewport/Content/1/btnBattle", screen);
    }
}
