/*
 * Exercises the event, top-up, VIP, currency purchase, ad and function-shop screens against
 * scripted server replies. Each test starts a session with Enter, passing the initial player state
 * and a script that maps request codes to one or more reply messages; Server.Push sends messages
 * the client did not ask for. Assertions check screen lines, often gathered in order with the
 * MissionTests helper Texts using regular-expression paths, and read requests back to check their
 * fields. In these scripts resChange values act as new totals and itemChange values as changes,
 * which the gain messages bear out.
 */
using System.Linq;
using System.Text.Json.Nodes;
using Protobuf;
using Xunit;
using static GameSession;
using static MissionTests;

/// <summary>Events, top-up and VIP, buying currency, ads and the function shops.</summary>
public class ShopTests
{
    /// <summary>
    /// Event milestones: the charge-total tab claims its reached row (HuodongAccChargeGain), which moves to the
    /// claimed end; the HuodongAccChargeChange push makes the next one reachable; the summon tab shows the
    /// HuodongCallProcessChange push; the login tab claims day 2 (HuodongAccLoginGain); after HuodongEnd the ended
    /// event's tab is gone.
    /// </summary>
    [Fact]
    public void EventMilestonesAndPushes()
    {
        // Active events 1, 5 and 6 appear as tabs btn1, btn5 and btn6. Charge progress is 10,
        // summon progress is 3, and login progress is 2 with day 1 already claimed.
        using var session = Enter("{\"activeIds\":[1,5,6],\"huodongInfo\":{\"accCharge\":{\"process\":10},\"callInfo\":{\"process\":3},"
            + "\"accLogin\":{\"process\":2,\"gains\":[1]},\"turntable\":{},\"exchange\":{},\"chargeGift\":{}}}", new JsonObject
            {
                ["HuodongAccChargeGain"] = Reply("HuodongAccChargeGain", "PBPairGainLose", "{\"key\":1,\"gainLose\":{\"resChange\":[{\"key\":102,\"value\":260}]}}"),
                ["HuodongAccLoginGain"] = Reply("HuodongAccLoginGain", "PBPairGainLose", "{\"key\":2,\"gainLose\":{\"resChange\":[{\"key\":102,\"value\":320}]}}"),
            });
        session.Run("click MainView/bg/activity/btnHuodong");
        var screen = session.WaitFor("HuodongView");
        // Texts takes a regular-expression path, so btn. matches every tab button in screen order.
        Assert.Equal(new[] { "累计充值", "千机召唤", "累计登录" }, Texts(screen, "HuodongView/content/btns/btn./Text"));
        const string charge = "HuodongView/content/obj1/lsit/Viewport/Content/item[^/]*";
        // Rows read progress/target. At 10, only the 6 milestone is reached, and the 30 row is
        // listed after it.
        Assert.Equal(new[] { "10/6", "10/30" }, Texts(screen, charge + "/process"));
        Assert.Contains("HuodongView/content/endTime \"活动结束时间：<color=#009600>2099-12-31 23:59</color>\"", screen);

        // Paths and clicks that lead to a request use the one-argument Click, while panel-only
        // clicks below pass false.
        screen = session.Click("HuodongView/content/obj1/lsit/Viewport/Content/item(Clone)/btnGain");
        Assert.Equal(1, ((PBInt)session.Server.WaitForRequest("HuodongAccChargeGain").Message).Value);
        // The claimed 6 row moves behind the unclaimed 30 row, which swaps the title order.
        Assert.Equal(new[] { "累计使用<b>30</b>广告币", "累计使用<b>6</b>广告币" }, Texts(screen, charge + "/title"));
        Assert.Equal(new[] { "领取", "已领" }, Texts(screen, charge + "/btnGain/Text"));
        // The reply sets key 102 to 260, and the gain shown is 60, the new total less the 200 held
        // before.
        Assert.Contains("message(Clone)/Text \"获得元宝x60\"", screen);

        session.Server.Push("HuodongAccChargeChange", "PBInt", JsonNode.Parse("{\"value\":30}"));
        session.Server.Push("HuodongCallProcessChange", "PBInt", JsonNode.Parse("{\"value\":12}"));
        // The wait gives the client time to handle both pushes before the tabs are reopened.
        session.Run("wait 0.5");
        screen = session.Click("HuodongView/content/btns/btn1", false);
        // The pushed total of 30 reaches the 30 milestone. That row stays first, still unclaimed,
        // ahead of the claimed 6 row.
        Assert.Equal(new[] { "30/30", "30/6" }, Texts(screen, charge + "/process"));
        screen = session.Click("HuodongView/content/btns/btn5", false);
        // The summon push sets progress to 12, passing the 10 target but not 50.
        Assert.Equal(new[] { "12/10", "12/50" }, Texts(screen, "HuodongView/content/obj5/list/Viewport/Content/item[^/]*/process/Text"));

        screen = session.Click("HuodongView/content/btns/btn6", false);
        const string login = "HuodongView/content/obj6/lsit/Viewport/Content/item[^/]*";
        // With day 1 already claimed, its row sits last, after days 2 and 3.
        Assert.Equal(new[] { "累计登录2天", "累计登录3天", "累计登录1天" }, Texts(screen, login + "/title"));
        screen = session.Click("HuodongView/content/obj6/lsit/Viewport/Content/item#2/btnGain");
        Assert.Equal(2, ((PBInt)session.Server.WaitForRequest("HuodongAccLoginGain").Message).Value);
        // Claiming day 2 moves it behind day 1, so day 3 leads.
        Assert.Equal(new[] { "累计登录3天", "累计登录1天", "累计登录2天" }, Texts(screen, login + "/title"));

        // HuodongEnd names event 6, the login event. After the view is reopened, only the other
        // two tabs are built.
        session.Server.Push("HuodongEnd", "PBInt", JsonNode.Parse("{\"value\":6}"));
        session.Run("wait 0.5");
        session.Run("click HuodongView/btnBack");
        screen = session.Click("MainView/bg/activity/btnHuodong", false);
        Assert.Equal(new[] { "累计充值", "千机召唤" }, Texts(screen, "HuodongView/content/btns/btn./Text"));
        Assert.DoesNotContain("HuodongView/content/btns/btn6", screen);
    }

    /// <summary>
    /// Lucky wheel: a single spin (HuodongTurntablePlay 1) takes 2500 points off the score; the wheel turns for
    /// five seconds and then the gains show.
    /// </summary>
    [Fact]
    public void LuckyWheelSpin()
    {
        // The wheel starts with 30000 points. The reply's single entry gives one 10039, which
        // shows as 突破丹 in the gain view.
        using var session = Enter("{\"activeIds\":[2],\"huodongInfo\":{\"turntable\":{\"score\":30000},\"accCharge\":{},\"exchange\":{},\"chargeGift\":{},\"callInfo\":{},\"accLogin\":{}}}",
            new JsonObject { ["HuodongTurntablePlay"] = Reply("HuodongTurnPlay", "PBIntTripleList", "{\"key\":1,\"list\":[{\"a\":3,\"b\":10039,\"c\":1}]}") });
        session.Run("click MainView/bg/activity/btnHuodong");
        var screen = session.WaitFor("HuodongView");
        // Take(4) checks only the first four wheel cells. The wheel holds more cells than that.
        Assert.Equal(new[] { "铜币", "元宝", "突破丹", "千机券" }, Texts(screen, "HuodongView/content/obj2/circle/item./item/name").Take(4));
        Assert.Contains("HuodongView/content/obj2/score \"当前积分：30000\"", screen);

        screen = session.Click("HuodongView/content/obj2/btn1");
        Assert.Equal(1, ((PBInt)session.Server.WaitForRequest("HuodongTurntablePlay").Message).Value);
        // The score is lowered as soon as the reply arrives: 30000 - 2500 = 27500.
        Assert.Contains("HuodongView/content/obj2/score \"当前积分：27500\"", screen);
        // The gain view is held back while the wheel turns, so nothing shows right after the
        // reply.
        Assert.DoesNotContain(screen, l => l.StartsWith("ItemGainView"));
        session.Run("wait 5");
        screen = session.WaitFor("ItemGainView");
        // The pattern's alternation collects each gain row's name and count in screen order.
        Assert.Equal(new[] { "突破丹", "1" }, Texts(screen, "ItemGainView/content/list/Viewport/Content/item[^/]*/(?:name|count)"));
    }

    /// <summary>
    /// Exchange: a row opens the count picker; three are exchanged (HuodongExchange id, 3) and the row's
    /// remaining count drops by three.
    /// </summary>
    [Fact]
    public void EventExchange()
    {
        // The bag holds 100 of 10051, the currency the exchange rows are priced in. The reply
        // takes 30 for three exchanges at 10 each.
        using var session = Enter("{\"activeIds\":[3],\"bagItems\":[{\"key\":10051,\"value\":100}],\"huodongInfo\":{\"exchange\":{},\"turntable\":{},\"accCharge\":{},\"chargeGift\":{},\"callInfo\":{},\"accLogin\":{}}}",
            new JsonObject { ["HuodongExchange"] = Reply("HuodongExchange", "PBPairGainLose", "{\"key\":1,\"value\":3,\"gainLose\":{\"itemChange\":[{\"key\":10051,\"value\":-30},{\"key\":10039,\"value\":3}]}}") });
        session.Run("click MainView/bg/activity/btnHuodong");
        var screen = session.WaitFor("HuodongView");
        const string rows = "HuodongView/content/obj3/bg/list/Viewport/Content/item[^/]*";
        Assert.Contains("HuodongView/content/obj3/bg/value \"经书：100\"", screen);
        // Only the first row has a limited remaining count. The 50-priced row shows no remain
        // line.
        Assert.Equal(new[] { "剩余<b>10</b>个" }, Texts(screen, rows + "/remain"));
        Assert.Equal(new[] { "经书：10", "经书：50" }, Texts(screen, rows + "/price"));

        screen = session.Click("HuodongView/content/obj3/bg/list/Viewport/Content/item(Clone)", false);
        // The picker opens at 10, and reset followed by two adds brings it to 3.
        Assert.Contains("ItemNumSelectView/bg/num \"10\"", screen);
        session.Run("click ItemNumSelectView/bg/btnReset");
        session.Run("click ItemNumSelectView/bg/btnAdd");
        session.Run("click ItemNumSelectView/bg/btnAdd");
        screen = session.Click("ItemNumSelectView/bg/btnSure");
        var ask = (PBPair)session.Server.WaitForRequest("HuodongExchange").Message;
        Assert.Equal((1, 3), (ask.Key, ask.Value));
        Assert.DoesNotContain(screen, l => l.StartsWith("ItemNumSelectView"));
        // The -30 item change leaves 100 - 30 = 70.
        Assert.Contains("HuodongView/content/obj3/bg/value \"经书：70\"", screen);
        // Three exchanged from a remaining count of 10 leaves 7.
        Assert.Equal(new[] { "剩余<b>7</b>个" }, Texts(screen, rows + "/remain"));
    }

    /// <summary>
    /// Gift packs: a pack paid with ad coins is bought (HuodongChargeGift) and then sold out; a pack dearer
    /// than the coins held is refused by the panel without a request.
    /// </summary>
    [Fact]
    public void EventGiftPacks()
    {
        // Ten ad coins (key 115) are held. The reply sets them to 4 after the 6-coin pack and adds
        // five 10039.
        using var session = Enter("{\"activeIds\":[4],\"currency\":[{\"key\":115,\"value\":10}],\"huodongInfo\":{\"chargeGift\":{},\"exchange\":{},\"turntable\":{},\"accCharge\":{},\"callInfo\":{},\"accLogin\":{}}}",
            new JsonObject { ["HuodongChargeGift"] = Reply("HuodongChargeGift", "PBPairGainLose", "{\"key\":1,\"gainLose\":{\"resChange\":[{\"key\":115,\"value\":4}],\"itemChange\":[{\"key\":10039,\"value\":5}]}}") });
        session.Run("click MainView/bg/activity/btnHuodong");
        var screen = session.WaitFor("HuodongView");
        const string rows = "HuodongView/content/obj4/list/Viewport/Content/item[^/]*";
        Assert.Equal(new[] { "突破礼包", "千机礼包" }, Texts(screen, rows + "/title"));
        Assert.Equal(new[] { "6广告币", "30广告币" }, Texts(screen, rows + "/btnGain/Text"));

        // The second pack costs 30, more than the 10 held. The panel shows a message and sends no
        // request.
        screen = session.Click("HuodongView/content/obj4/list/Viewport/Content/item(Clone)#2/btnGain", false);
        Assert.DoesNotContain(session.Server.Requests, r => r.Code == "HuodongChargeGift");
        Assert.Contains(screen, l => l.StartsWith("message(Clone)/Text") && l.Contains("广告币"));

        screen = session.Click("HuodongView/content/obj4/list/Viewport/Content/item(Clone)/btnGain");
        // The cheaper pack is first, so its request carries 1.
        Assert.Equal(1, ((PBInt)session.Server.WaitForRequest("HuodongChargeGift").Message).Value);
        // One pack is bought and reads 1/1 in the second position; the other pack still reads 0/1.
        Assert.Equal(new[] { "0/1", "1/1" }, Texts(screen, rows + "/process"));
        Assert.Contains("message(Clone)/Text \"获得突破丹x5\"", screen);
    }

    /// <summary>
    /// Top-up: a product dearer than the ad coins held is refused by the panel; a cheaper one is bought
    /// (TokenCharge); the UpdateVipInfo push before the reply shows the new VIP exp, the first-charge bonus turns
    /// to the usual one, and the VIP screen shows the same level.
    /// </summary>
    [Fact]
    public void TopUpWithAdCoinsAndVip()
    {
        // The script passed as a raw JSON string answers TokenCharge with two messages in order:
        // an UpdateVipInfo raising VIP exp to 70, then the charge reply.
        using var session = Enter("{\"currency\":[{\"key\":102,\"value\":200},{\"key\":115,\"value\":3}],\"vipInfo\":{\"vipExp\":60}}",
            "{\"TokenCharge\":[{\"code\":\"UpdateVipInfo\",\"type\":\"PBVipInfo\",\"fields\":{\"vipExp\":70,\"chargeRecord\":[{\"key\":1,\"value\":1}]}},"
            + "{\"code\":\"TokenCharge\",\"type\":\"PBPairGainLose\",\"fields\":{\"key\":1,\"gainLose\":{\"resChange\":[{\"key\":115,\"value\":2},{\"key\":102,\"value\":320}]}}}]}");
        session.Run("click MainView/bg/activity/btnFuli");
        var screen = session.WaitFor("ChargeView");
        const string rows = "ChargeView/bg/list1/Viewport/Content/item[^/]*";
        Assert.Equal(new[] { "60元宝", "300元宝", "600元宝" }, Texts(screen, rows + "/name"));
        Assert.Equal(new[] { "1广告币", "5广告币", "10广告币" }, Texts(screen, rows + "/btnBuy/Text"));
        // Before any charge, the first product offers a 60 bonus on its first purchase.
        Assert.Equal("首次额外赠送<size=22><b>60</b></size>元宝", Texts(screen, rows + "/dis")[0]);
        Assert.Contains("ChargeView/bg/vip/Text \"60/100\"", screen);

        // The second product costs 5 ad coins and only 3 are held, so the panel refuses it without
        // sending TokenCharge.
        screen = session.Click("ChargeView/bg/list1/Viewport/Content/item(Clone)#2/btnBuy", false);
        Assert.DoesNotContain(session.Server.Requests, r => r.Code == "TokenCharge");
        Assert.Contains(screen, l => l.StartsWith("message(Clone)/Text") && l.Contains("广告币"));

        screen = session.Click("ChargeView/bg/list1/Viewport/Content/item(Clone)/btnBuy");
        Assert.Equal(1, ((PBInt)session.Server.WaitForRequest("TokenCharge").Message).Value);
        Assert.Contains("message(Clone)/Text \"获得元宝x120\"", screen);
        // The charge record returned in UpdateVipInfo marks product 1 as bought, so its bonus text
        // switches to the regular 6.
        Assert.Equal("额外赠送<size=22><b>6</b></size>元宝", Texts(screen, rows + "/dis")[0]);
        // The VIP bar follows the pushed exp of 70 out of the 100 needed.
        Assert.Contains("ChargeView/bg/vip/Text \"70/100\"", screen);

        screen = session.Click("ChargeView/bg/vip/btnTq", false);
        // 70 of 100 exp keeps the level at 0. The VIP screen matches the charge screen's bar.
        Assert.Contains("VipView/bg/vip/level \"Vip.0\"", screen);
        Assert.Contains("VipView/bg/vip/Text \"70/100\"", screen);
        Assert.Contains(screen, l => l.StartsWith("VipView/bg/list1/Viewport/Content/") && l.Contains("可购买铜币<color=#009600>5</color>次"));
    }

    /// <summary>
    /// Buying currency: from the top bar's copper "+", one batch is bought (BuyCurrenry 1, 1) and the reply's
    /// crit and count show; from the bag screen's study-point "+", one batch of study points (BuyCurrenry 2, 1).
    /// </summary>
    [Fact]
    public void BuyCopperAndStudyPoints()
    {
        // The reply's c of 2 shows as a 2x crit. Copper is set to 30000, and the message shows a
        // gain of 20000.
        using var session = Enter("{}", new JsonObject { ["BuyCurrenry"] = Reply("BuyCurrenry", "PBTripleGainLose", "{\"a\":1,\"c\":2,"
            + "\"gainLose\":{\"resChange\":[{\"key\":101,\"value\":30000},{\"key\":102,\"value\":190}]}}") });
        // The top bar's rows follow its currency list: copper second, study points fifth.
        session.Run("click MainTopView/bg/currency/item(Clone)#2/add");
        var screen = session.WaitFor("BuyTongbiView");
        Assert.Contains("BuyTongbiView/content/Text \"已购买次数：0/5\"", screen);
        Assert.Contains(screen, l => l.StartsWith("BuyTongbiView/content/item1/cost \"元宝："));

        screen = session.Click("BuyTongbiView/content/item1/btnSure");
        var buy = (PBPair)session.Server.WaitForRequest("BuyCurrenry").Message;
        Assert.Equal((1, 1), (buy.Key, buy.Value));
        // The purchase counter rises from 0 to 1 of the five allowed.
        Assert.Contains("BuyTongbiView/content/Text \"已购买次数：1/5\"", screen);
        Assert.Contains("message(Clone)/Text \"恭喜击中2倍的暴击！\"", screen);
        Assert.Contains("message(Clone)/Text \"获得铜币x20000\"", screen);

        session.Run("click BuyTongbiView/btnBack");
        // The study-point row is opened from the bag screen, where the top bar is also shown.
        session.Run("click MainBottomView/bg/btns/btn3");
        session.Run("click MainTopView/bg/currency/item(Clone)#5/add");
        screen = session.WaitFor("BuyXuexiView");
        Assert.Contains("BuyXuexiView/content/Text \"已购买次数：0/5\"", screen);
        // This replaces the copper reply before the second purchase, so the study-point buy gets
        // its own amounts: key 103 at 1500, with key 102 down another 10 to 180.
        session.Server.MergeScript(new JsonObject { ["BuyCurrenry"] = Reply("BuyCurrenry", "PBTripleGainLose", "{\"a\":1,\"b\":1,\"c\":1,"
            + "\"gainLose\":{\"resChange\":[{\"key\":103,\"value\":1500},{\"key\":102,\"value\":180}]}}") });
        screen = session.Click("BuyXuexiView/content/item1/btnSure");
        // Passing 2 reads the second BuyCurrenry request, the study-point one sent with key 2.
        buy = (PBPair)session.Server.WaitForRequest("BuyCurrenry", 2).Message;
        Assert.Equal((2, 1), (buy.Key, buy.Value));
        Assert.Contains("BuyXuexiView/content/Text \"已购买次数：1/5\"", screen);
        Assert.Contains("message(Clone)/Text \"获得学习点x1000\"", screen);
    }

    /// <summary>
    /// Ads on this platform: an ad-shop item asks for its reward at once (AdShopBuy); the reply counts one more
    /// ad, lowers the item's remaining times and starts the cooldown, which refuses the next ad; the first
    /// milestone box, reached, is claimed through its popup (AdGainProcess).
    /// </summary>
    [Fact]
    public void AdRewardsAndMilestoneBox()
    {
        // Four ads are counted at the start, one short of the first milestone box, which the count
        // of 5 unlocks.
        using var session = Enter("{\"adTimes\":4}", new JsonObject
        {
            ["AdShopBuy"] = Reply("AdShopBuy", "PBPairGainLose", "{\"key\":1,\"gainLose\":{\"resChange\":[{\"key\":115,\"value\":1}]}}"),
            ["AdGainProcess"] = Reply("AdShopGainProcess", "PBPairGainLose", "{\"key\":1,\"gainLose\":{\"resChange\":[{\"key\":102,\"value\":220}]}}"),
        });
        // The top bar's sixth row is the ad coin.
        session.Run("click MainTopView/bg/currency/item(Clone)#6/add");
        // Waiting for the ready text means the ad view has opened and has no cooldown running.
        var screen = session.WaitFor("广告已准备就绪");
        const string rows = "AdsView/content/list/Viewport/Content/item[^/]*";
        Assert.Equal(new[] { "广告币\\nx1", "铜币\\nx1万", "突破丹\\nx1" }, Texts(screen, rows + "/Text"));
        Assert.Contains("AdsView/content/daily/process/Text \"4/20\"", screen);
        Assert.Contains("AdsView/content/daily/process/reward1/lock", screen);
        Assert.Contains("AdsView/content/tickText \"广告已准备就绪\"", screen);

        // On this platform, clicking an ad item sends AdShopBuy directly, without showing an ad
        // first.
        screen = session.Click("AdsView/content/list/Viewport/Content/item(Clone)");
        Assert.Equal(1, ((PBInt)session.Server.WaitForRequest("AdShopBuy").Message).Value);
        // The reply adds one to the daily ad count, giving 5/20. That reaches the first milestone
        // box.
        Assert.Contains("AdsView/content/daily/process/Text \"5/20\"", screen);
        // The first item's remaining times drop to 9.
        Assert.Equal("剩余<b><color=#009600>9</color></b>次", Texts(screen, rows + "/remain")[0]);
        session.WaitFor("AdsView/content/tickText \"广告冷却倒计时还剩：");
        // The cooldown started by the reply refuses the second item with a message. Only one
        // AdShopBuy has gone out.
        screen = session.Click("AdsView/content/list/Viewport/Content/item(Clone)#2", false);
        Assert.Contains("message(Clone)/Text \"广告冷却中！请稍后\"", screen);
        Assert.Single(session.Server.Requests, r => r.Code == "AdShopBuy");

        // Reaching 5 ads turns the first box from lock to open.
        Assert.Contains("AdsView/content/daily/process/reward1/open", screen);
        screen = session.Click("AdsView/content/daily/process/reward1", false);
        Assert.Contains("DungeonBoxView/bg/info \"可领取\"", screen);
        screen = session.Click("DungeonBoxView/bg/btnSure");
        Assert.Equal(1, ((PBInt)session.Server.WaitForRequest("AdGainProcess").Message).Value);
        Assert.Contains("AdsView/content/daily/process/reward1/empty", screen);
        // Key 102 is set to 220, so the box gives 20 on top of the 200 held.
        Assert.Contains("message(Clone)/Text \"获得元宝x20\"", screen);
    }

    /// <summary>
    /// Ads on a mobile platform: the item loads the rewarded ad, which reports loaded, opened, finished and
    /// closed through HotFacade.OnExternalMessage; only then is the reward asked (AdShopBuy).
    /// </summary>
    [Fact]
    public void AdOnMobileGoesThroughTheAdSdk()
    {
        // The third argument runs the session as an Android client, which sends ad clicks through
        // the ad SDK callbacks.
        using var session = Enter("{}", new JsonObject { ["AdShopBuy"] = Reply("AdShopBuy", "PBPairGainLose", "{\"key\":3,\"gainLose\":{\"itemChange\":[{\"key\":10039,\"value\":1}]}}") }, "Android");
        session.Run("click MainTopView/bg/currency/item(Clone)#6/add");
        session.WaitFor("AdsView");
        // Item 3 is the one whose id goes out in AdShopBuy once the ad has been watched.
        session.Run("click AdsView/content/list/Viewport/Content/item(Clone)#3");
        Assert.Equal(3, ((PBInt)session.Server.WaitForRequest("AdShopBuy").Message).Value);
        var log = session.Errors;
        // The ad must be loaded before it is shown, and the log order checks this.
        Assert.True(log.IndexOf("[Ads] load rewarded ad, slot 0") < log.IndexOf("[Ads] show rewarded ad"));
        Assert.Contains("message(Clone)/Text \"获得突破丹x1\"", session.WaitFor("获得突破丹x1"));
        // The loading overlay shown while the ad runs is gone once the reward message appears.
        Assert.DoesNotContain(session.Screen(), l => l.StartsWith("LoadingView"));
    }

    /// <summary>
    /// Function shop: the ShopInfo push opens the market; a row is bought through the count picker
    /// (ShopFuncBuy index, count, type) and its remaining count drops; a row dearer than the yuanbao held is
    /// refused; a confirmed refresh (ShopFresh type, sub type) and the ShopChange push bring new goods.
    /// </summary>
    [Fact]
    public void FunctionShopBuyAndRefresh()
    {
        // The refresh script is an array: the ShopFresh reply, which sets key 102 to 160 after the
        // 20 refresh cost, then a ShopChange that leaves the shop with a single good.
        using var session = Enter("{}", new JsonObject
        {
            ["ShopFuncBuy"] = Reply("ShopFuncBuy", "PBTripleGainLose", "{\"a\":1,\"b\":2,\"c\":1,\"gainLose\":{\"resChange\":[{\"key\":102,\"value\":180}],\"itemChange\":[{\"key\":10039,\"value\":2}]}}"),
            ["ShopFresh"] = JsonNode.Parse("[{\"code\":\"ShopFresh\",\"type\":\"PBPairGainLose\",\"fields\":{\"key\":1,\"value\":1,\"gainLose\":{\"resChange\":[{\"key\":102,\"value\":160}]}}},"
            + "{\"code\":\"ShopChange\",\"type\":\"PBShop\",\"fields\":{\"type\":1,\"goods\":[{\"index\":1,\"itemId\":10058,\"itemCount\":1,\"priceType\":101,\"priceCount\":5000,\"subType\":1,\"remain\":1}]}}]"),
        });
        // The shop contents arrive by push before the shop is opened. The wait that follows lets
        // the client store them first.
        session.Server.Push("ShopInfo", "PBShopList", JsonNode.Parse("{\"list\":[{\"type\":1,\"goods\":["
            + "{\"index\":1,\"itemId\":10039,\"itemCount\":1,\"priceType\":102,\"priceCount\":10,\"subType\":1,\"remain\":5},"
            + "{\"index\":2,\"itemId\":10038,\"itemCount\":1,\"priceType\":102,\"priceCount\":500,\"subType\":1,\"remain\":1}]}]}"));
        session.Run("wait 0.5");
        session.Run("click MainView/bg/activity/btnShop");
        var screen = session.WaitFor("FuncShopView");
        const string list = "FuncShopView/bg/list/Viewport/Content/";
        Assert.Contains(list + "1/name \"突破丹  x1\"", screen);
        Assert.Contains(list + "1/remain \"剩余<b><color=#009600>5</color></b>个\"", screen);
        // Row 2 costs 500, more than the 200 held, which the first buy's reply of 180 (200 - 2 ×
        // 10) bears out.
        Assert.Contains(list + "2/price \"元宝：500\"", screen);
        Assert.Contains("FuncShopView/bg/btnFresh/cost \"元宝x20\"", screen);
        Assert.Contains("FuncShopView/bg/btns/Viewport/Content/btn1", screen);
        // Only one shop type was pushed, so only its tab button exists.
        Assert.DoesNotContain("FuncShopView/bg/btns/Viewport/Content/btn2", screen);

        screen = session.Click(list + "2", false);
        // The dearer row is refused with a message, and the count picker does not open.
        Assert.Contains("message(Clone)/Text \"元宝不足!\"", screen);
        Assert.DoesNotContain(screen, l => l.StartsWith("ItemNumSelectView"));

        screen = session.Click(list + "1", false);
        // The picker opens at the row's remaining count, 5. Reset followed by one add gives 2.
        Assert.Contains("ItemNumSelectView/bg/num \"5\"", screen);
        session.Run("click ItemNumSelectView/bg/btnReset");
        session.Run("click ItemNumSelectView/bg/btnAdd");
        screen = session.Click("ItemNumSelectView/bg/btnSure");
        var buy = (PBTriple)session.Server.WaitForRequest("ShopFuncBuy").Message;
        // The buy request is (index, count, type): row 1, two items, shop type 1.
        Assert.Equal((1, 2, 1), (buy.A, buy.B, buy.C));
        // Buying two of the five remaining leaves three.
        Assert.Contains(list + "1/remain \"剩余<b><color=#009600>3</color></b>个\"", screen);
        Assert.Contains("message(Clone)/Text \"获得突破丹x2\"", screen);

        screen = session.Click("FuncShopView/bg/btnFresh", false);
        // The refresh prompt quotes the same price of 20 shown on the button.
        Assert.Contains(screen, l => l.StartsWith("PromptView/content/info") && l.Contains("元宝x20"));
        screen = session.Click("PromptView/content/btnOK");
        var fresh = (PBPair)session.Server.WaitForRequest("ShopFresh").Message;
        // The refresh request carries (1, 1), the type and sub type of the shop on show.
        Assert.Equal((1, 1), (fresh.Key, fresh.Value));
        Assert.Contains(list + "1/name \"高级突破丹  x1\"", screen);
        // The pushed ShopChange lists only index 1, so row 2 is removed rather than kept from the
        // old goods.
        Assert.DoesNotContain(screen, l => l.StartsWith(list + "2/"));
    }
}
