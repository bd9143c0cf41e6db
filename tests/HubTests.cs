using System;
using System.Linq;
using System.Text.Json.Nodes;
using Xunit;
using static GameSession;

public class HubTests
{
    /// <summary>
    /// Main hub with locks and toasts: the info block, the lock overlay on a feature the hero's level has not
    /// opened, its tip as a toast, a level-up from an experience push refreshing the block, the bottom tabs hiding and
    /// showing their views, a quick-go opening its screen and the top bar's "+" opening the buy screen.
    /// </summary>
    [Fact]
    public void MainHubNavigatesLocksAndBuys()
    {
        using var session = Enter();
        var screen = session.Screen();
        Assert.Contains("MainView/bg/info/items/level/desc \"等级：<color=#009600>1</color>\"", screen);
        Assert.Contains("MainView/bg/info/items/battle/desc \"战力：<color=#009600>1200</color>\"", screen);
        Assert.Contains("MainTopView/bg/currency/item(Clone)/Text \"铜币:<color=#00CB00>10000</color>\"", screen);
        Assert.Contains("MainView/bg/fun/btnBoss/gameFunLock", screen);
        Assert.DoesNotContain("MainView/bg/fun/btnCall/gameFunLock", screen);

        // World boss needs 阅历 level 2: a toast tells why and nothing opens.
        screen = session.Click("MainView/bg/fun/btnBoss", false);
        Assert.Contains("message(Clone)/Text \"阅历达到初出茅庐二重开启\"", screen);
        Assert.DoesNotContain(screen, l => l.StartsWith("BossView"));

        session.Run("click MainBottomView/bg/btns/btn2");
        screen = session.Screen();
        Assert.Contains("FormationView/obj1/levelInfo/battleScore \"当前战力：1200\"", screen);
        Assert.DoesNotContain(screen, l => l.StartsWith("MainView"));
        session.Run("click MainBottomView/bg/btns/btn1");
        screen = session.Screen();
        Assert.Contains("MainView/bg/info/items/level/desc \"等级：<color=#009600>1</color>\"", screen);
        Assert.DoesNotContain(screen, l => l.StartsWith("FormationView"));

        // 100 experience fills level 1 (LevelCfg need_exp 100): after the tab switch the block still follows at once.
        session.Server.Push("PlayerGainLose", "PBGainLose", new { resChange = new[] { new { key = 104, value = 100 } } });
        session.WaitFor("等级：<color=#009600>2</color>");

        session.Run("click MainView/bg/fun/btnCall");
        Assert.Contains("HeroCallView/item1/cost1 \"铜币:10000\"", session.Screen());
        session.Run("click HeroCallView/btnBack");

        // The second row of the top bar is copper coins; its "+" opens the copper purchase.
        session.Run("click MainTopView/bg/currency/item(Clone)#2/add");
        screen = session.WaitFor("BuyTongbiView");
        Assert.Contains("BuyTongbiView/content/item1/reward \"铜币：11000\"", screen);
        Assert.DoesNotContain(session.Server.Requests, r => r.Code != "AuthLogin" && r.Code != "Ping");
    }

    /// <summary>The hero: FormationView tab 0, the attribute detail and the 阅历 screen; HelpView from the sect screen.</summary>
    [Fact]
    public void HeroScreensShowProfileAttributesAndYueli()
    {
        using var session = Enter();
        session.Run("click MainBottomView/bg/btns/btn2");
        var screen = session.Screen();
        Assert.Contains("FormationView/obj1/levelInfo/exper/Text \"初出茅庐一重\"", screen);
        Assert.Contains("FormationView/obj1/levelInfo/hp/Text \"1000\"", screen);
        Assert.Contains("FormationView/obj1/equipInfo/equip1/name \"铁剑\"", screen);
        Assert.Contains("FormationView/obj1/equipInfo/equip2/level \"衣服\"", screen);
        Assert.Contains("FormationView/obj1/equipInfo/equip2/add", screen);

        session.Run("click FormationView/obj1/levelInfo/btnDetail");
        screen = session.Screen();
        Assert.Contains("HeroAttrDetailView/obj1/job/item1/Text \"雪刀门     一阶\"", screen);
        session.Run("click HeroAttrDetailView/btnBack");

        session.Run("click FormationView/obj1/levelInfo/btnExper");
        screen = session.WaitFor("YueliView");
        Assert.Contains(screen, l => l.StartsWith("YueliView/bg/process/line1/Text \"阅历值：<color=#00CB00>100</color>"));

        session.Run("click MainBottomView/bg/btns/btn4");
        session.Run("click MenpaiView/bg/obj1/btnHelp");
        screen = session.WaitFor("HelpView");
        Assert.Contains("HelpView/bg/title/name \"门派晋升\"", screen);
    }

    /// <summary>
    /// Hot tips: the red dot on the mail button lights when an unread mail arrives; the martial-art screen's level-up
    /// buttons light while the study points cover one and ten levels, beside the list's own dot.
    /// </summary>
    [Fact]
    public void HotTipsFollowTheirState()
    {
        // Study points (103) enough for ten levels of the quality-1 art.
        using var session = Enter("{\"currency\":[{\"key\":101,\"value\":10000},{\"key\":102,\"value\":200},{\"key\":103,\"value\":5000},{\"key\":104,\"value\":0}]}");
        session.Run("wait 0.5");
        Assert.DoesNotContain("MainView/bg/normal/btnMail/hotTips", session.Screen());
        session.Server.Push("NewMail", "PBMailEntity", new { entityId = 5001, content = "补偿" });
        session.WaitFor("MainView/bg/normal/btnMail/hotTips");

        session.Run("click MainBottomView/bg/btns/btn5");
        session.Run("click WugongView/bg/obj1/list/item1");
        session.WaitFor("WugongStrenView");
        session.Run("wait 0.5");
        var screen = session.Screen();
        Assert.Contains("WugongStrenView/content/lv/Image/btn1/hotTips", screen);
        Assert.Contains("WugongStrenView/content/lv/Image/btn10/hotTips", screen);
        Assert.Contains("WugongView/bg/obj1/list/item1/hotTips", screen);
    }
}
