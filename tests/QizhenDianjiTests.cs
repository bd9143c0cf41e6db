/*
 * Drives the client through four scenarios on the meridian, needle, classic and annotation
 * screens. Each test builds a session from a JSON player state with Enter. It installs canned
 * replies keyed by request code with Server.MergeScript, then clicks UI paths with Run and checks
 * the rendered screen lines. WaitForRequest reads the sent payload back, cast to the protobuf type
 * the client used, so each step pins both what was asked and how the reply changed the screen.
 * Steps within a test must stay in order, because later screens read state left by earlier
 * replies.
 */
using System.Linq;
using System.Text.Json.Nodes;
using Protobuf;
using Xunit;
using static GameSession;

/// <summary>Meridians and needles, classics and annotations.</summary>
public class QizhenDianjiTests
{
    /// <summary>
    /// A locked acupoint opens after the prompt (QizhenMaiOpen), a needle is set in it (QizhenEquip slot, needle)
    /// and the page's counts, the 灵枢 and attribute views follow; 卸下 clears the page (QizhenEquip 0, page).
    /// </summary>
    [Fact]
    public void OpenMeridianSlotAndSetNeedle()
    {
        // The bag starts with three 60101 needles and one 60102. Only the 60102 leaves the bag
        // once the scripted equip reply arrives.
        using var session = Enter("{\"bagItems\":[{\"key\":60101,\"value\":3},{\"key\":60102,\"value\":1}],\"wugongs\":[]}");
        // The equip reply echoes slot 101 with needle 60102 and takes one 60102 from the bag
        // (itemChange -1). The later unequip step replaces this reply, so the order of MergeScript
        // calls matters.
        session.Server.MergeScript(new JsonObject
        {
            ["QizhenMaiOpen"] = Reply("QizhenOpen", "PBPairIntLong", "{\"key\":101,\"value\":400}"),
            ["QizhenEquip"] = Reply("QizhenEquip", "PBPairGainLose", "{\"key\":101,\"value\":60102,\"gainLose\":{\"itemChange\":[{\"key\":60102,\"value\":-1}]}}"),
        });
        // This is the first acupoint row of the meridian list. The steps below use it for the
        // open, equip and unequip clicks.
        const string slot = "FormationView/obj2/jmObj1/Viewport/Content/item/item1";
        session.Run("click MainBottomView/bg/btns/btn2");
        session.Run("click FormationView/btns/btn2");
        var screen = session.Screen();
        Assert.Contains(slot + "/name \"任脉上穴-基础\"", screen);
        Assert.Contains(slot + "/lock", screen);
        // The 0/2 counter shows that none of the meridian's two acupoints are open yet. The
        // QizhenMaiOpen reply moves it to 1/2.
        Assert.Contains("FormationView/obj2/info/dis/Text1 \"气血+100   (打通全部穴位：0/2)\"", screen);

        session.Run("click " + slot);
        // Clicking a locked slot asks for confirmation first. No QizhenMaiOpen request goes out
        // until btnOK is pressed.
        Assert.Contains("PromptView/content/info \"确定消耗<size=25><b><color=green>学习点x100</color></b></size>打开吗\"", session.Screen());
        session.Run("click PromptView/content/btnOK");
        // The request carries the slot id 101, the same key the scripted open reply sends back.
        Assert.Equal(101, ((PBInt)session.Server.WaitForRequest("QizhenMaiOpen").Message).Value);
        // Waiting on the counter text, not on a fixed delay, lets the reply be handled before the
        // slot's lock/add children are checked.
        screen = session.WaitFor("打通全部穴位：1/2");
        Assert.Contains(slot + "/add", screen);
        Assert.DoesNotContain(slot + "/lock", screen);

        session.Run("click " + slot);
        screen = session.Screen();
        // Both bag needle types render with the same name, so the list holds two 基础针 rows: 60101
        // (three held) and 60102 (one held).
        Assert.Equal(2, screen.Count(l => l.StartsWith("QizhenSelectView/bg/list/Viewport/Content/item(Clone)/name \"基础针\"")));
        Assert.Contains("QizhenSelectView/bg/current/effect \"当前未穿戴，无效果\"", screen);
        Assert.Contains("QizhenSelectView/bg/target/effect \"攻击+20\"", screen);
        session.Run("click QizhenSelectView/bg/btns/btnChange");
        var equip = (PBPair)session.Server.WaitForRequest("QizhenEquip").Message;
        // The request is (slot, needle): slot 101 from the open step and needle 60102. The
        // scripted reply echoes both.
        Assert.Equal((101, 60102), (equip.Key, equip.Value));
        screen = session.WaitFor(slot + "/Text \"基础针\"");
        // After the equip, one needle is in the meridian's two slots, so the tier counter reads
        // 1/2. The select view has closed.
        Assert.Contains("FormationView/obj2/info/dis/Text2 \"攻击+10   (一阶奇针刺穴：1/2)\"", screen);
        Assert.DoesNotContain("QizhenSelectView", screen);

        session.Run("click FormationView/obj2/info/btn3");
        // The 灵枢 panel counts needles of white grade or above across four slots, and the one
        // equipped needle gives 1/4.
        Assert.Contains("LingshuView/info/next/info \"白色以上奇针刺穴<color=#FF0000>1/4</color>\"", session.Screen());
        session.Run("click LingshuView/btnBack");
        session.Run("click FormationView/obj2/info/btn4");
        screen = session.Screen();
        // The attribute detail sums opened acupoints (1) and the equipped needle's bonus, matching
        // the select view's target effect 攻击+20.
        Assert.Contains("JmAttrDetailView/list/info2 \"打通穴位：1\"", screen);
        Assert.Contains("JmAttrDetailView/list/Viewport/Content/Text(Clone) \"攻击+20\"", screen);
        session.Run("click JmAttrDetailView/btnBack");
        session.Run("click FormationView/obj2/info/qizhenBtn");
        session.Run("click QizhenListView/list/Viewport/Content/item1/btnOk");
        // The needle list's first item is not open yet, so its OK button only shows a message and
        // sends nothing.
        session.WaitFor("暂未开放！");
        session.Run("click QizhenListView/btnBack");

        // The unequip reply has slot 0 and needle 0 and returns the 60102 to the bag (itemChange
        // +1). It replaces the equip reply from the start of the test.
        session.Server.MergeScript(new JsonObject { ["QizhenEquip"] = Reply("QizhenEquip", "PBPairGainLose", "{\"key\":0,\"value\":0,\"gainLose\":{\"itemChange\":[{\"key\":60102,\"value\":1}]}}") });
        session.Run("click " + slot);
        // An occupied slot labels its action 更换 instead of the equip label, and it shows the
        // btnUnWear button used next.
        Assert.Contains("QizhenSelectView/bg/btns/btnChange/Text \"更换\"", session.Screen());
        session.Run("click QizhenSelectView/bg/btns/btnUnWear");
        // Passing 2 reads the later QizhenEquip request, so the check sees the unequip (0, 0) and
        // not the earlier (101, 60102).
        equip = (PBPair)session.Server.WaitForRequest("QizhenEquip", 2).Message;
        Assert.Equal((0, 0), (equip.Key, equip.Value));
        // With the needle removed, the tier counter drops back to 0/2 and the slot shows its add
        // icon again.
        screen = session.WaitFor("一阶奇针刺穴：0/2");
        Assert.Contains(slot + "/add", screen);
    }

    /// <summary>
    /// A needle breaks down from its detail (QizhenResolve); four needles picked in the fuse tab, across a
    /// switch of needle type, fuse into one (QizhenRongzhu); the forge tab forges two (QizhenZhuzao slot, count).
    /// </summary>
    [Fact]
    public void ResolveFuseAndForgeNeedles()
    {
        // The bag holds five 60101 needles for fusing, one 60201 to resolve, and twenty 10052
        // pieces for forging.
        using var session = Enter("{\"bagItems\":[{\"key\":60101,\"value\":5},{\"key\":60201,\"value\":1},{\"key\":10052,\"value\":20}],\"wugongs\":[]}");
        // The resolve reply removes the 60201 and adds one 10052. The fuse reply sets resource 101
        // to 9000, takes four 60101 and adds a 60102. The forge reply sets 101 to 7000 and adds
        // two 60101.
        session.Server.MergeScript(new JsonObject
        {
            ["QizhenResolve"] = Reply("QizhenResolveSuccess", "PBPairGainLose", "{\"key\":60201,\"value\":1,\"gainLose\":{\"itemChange\":[{\"key\":60201,\"value\":-1},{\"key\":10052,\"value\":1}]}}"),
            ["QizhenRongzhu"] = Reply("QizhenRongzhu", "PBGainLose", "{\"resChange\":[{\"key\":101,\"value\":9000}],\"itemChange\":[{\"key\":60101,\"value\":-4},{\"key\":60102,\"value\":1}]}"),
            ["QizhenZhuzao"] = Reply("QizhenZhuzao", "PBGainLose", "{\"resChange\":[{\"key\":101,\"value\":7000}],\"itemChange\":[{\"key\":10052,\"value\":-21},{\"key\":60101,\"value\":2}]}"),
        });
        session.Run("click MainBottomView/bg/btns/btn3");
        // btn5 filters the bag to needles before the 60201 row is opened.
        session.Run("click BagView/bg/btns1/btn5");
        session.Run("click BagView/bg/list/Viewport/Content/60201");
        Assert.Contains("ItemDetailView/content/name \"武学针（武学）\"", session.Screen());
        session.Run("click ItemDetailView/content/btns/resolveZhenBtn");
        session.Run("click PromptView/content/btnOK");
        var resolve = (PBPair)session.Server.WaitForRequest("QizhenResolve").Message;
        Assert.Equal((60201, 1), (resolve.Key, resolve.Value));
        // The gain message reflects the +1 on 10052 from the resolve reply.
        var screen = session.WaitFor("获得奇针碎片x1");
        // Only one 60201 was held, so after the -1 change its bag row disappears.
        Assert.DoesNotContain(screen, l => l.StartsWith("BagView/bg/list/Viewport/Content/60201"));

        session.Run("click BagView/bg/list/Viewport/Content/60101");
        session.Run("click ItemDetailView/content/btns/composeZhenBtn");
        // The cost reads needed/held. Nothing is picked yet, so 0 of the 10000 held is needed.
        Assert.Contains("EquipOperationView/bg/obj4/btnRongZhen/cost \"铜币：0/10000\"", session.Screen());
        session.Run("click EquipOperationView/bg/obj4/bottom/item1");
        session.Run("click RongzhenSelectView/bg/list/Viewport/Content/item(Clone)");
        // Both clicks are sent in one Run as newline-separated commands. They switch the selection
        // list's needle type away and back, and the pick made before the switch must survive it.
        session.Run("click RongzhenSelectView/bg/btns/btn2\nclick RongzhenSelectView/bg/btns/btn1");
        // Three more picks of the 60101 row bring the total to four, filling bottom slots item1 to
        // item4.
        for (int i = 0; i < 3; i++) session.Run("click RongzhenSelectView/bg/list/Viewport/Content/item#2");
        screen = session.Screen();
        Assert.Contains("RongzhenSelectView/bg/bottom/item4/Text \"基础针\"", screen);
        // Five 60101 held minus four picked leaves the list row at x1.
        Assert.Contains("RongzhenSelectView/bg/list/Viewport/Content/item/name \"基础针x1\"", screen);
        session.Run("click RongzhenSelectView/bg/btnOk");
        // Four needles are picked, so the fuse now needs 1000 of the 10000 held. The reply's 9000
        // is 10000 - 1000.
        Assert.Contains("EquipOperationView/bg/obj4/btnRongZhen/cost \"铜币：<color=#009600>1000/10000</color>\"", session.Screen());
        session.Run("click EquipOperationView/bg/obj4/btnRongZhen");
        // The fuse request lists each picked needle id once, so four picks give four entries.
        Assert.Equal(new[] { 60101, 60101, 60101, 60101 }, ((PBIntList)session.Server.WaitForRequest("QizhenRongzhu").Message).List);
        screen = session.WaitFor("获得基础针x1");
        Assert.Contains("EquipOperationView/bg/obj4/bottom/item1/Image", screen);

        session.Run("click EquipOperationView/bg/btns/btn5");
        // One add raises the forge count from 1 to 2.
        session.Run("click EquipOperationView/bg/obj5/info/count/add");
        screen = session.Screen();
        // This also reads needed/held: two forges need 20 pieces, and 21 are held (20 from the bag
        // plus 1 from resolving).
        Assert.Contains("EquipOperationView/bg/obj5/btnZhuZhen/cost \"奇针碎片:<color=#009600>20/21</color>\"", screen);
        // Two forges need 2000 of the 9000 left after the fuse reply. The forge reply then sets
        // the total to 7000 (9000 - 2000).
        Assert.Contains("EquipOperationView/bg/obj5/btnZhuZhen/cost1 \"铜币:<color=#009600>2000/9000</color>\"", screen);
        session.Run("click EquipOperationView/bg/obj5/btnZhuZhen");
        var forge = (PBPair)session.Server.WaitForRequest("QizhenZhuzao").Message;
        // The forge request is (1, 2): the key 1 with the count raised to 2 by the add click.
        Assert.Equal((1, 2), (forge.Key, forge.Value));
        session.WaitFor("获得基础针x2");
    }

    /// <summary>
    /// A fragment is collected (DianjiShoulu) and studied (DianJiYandu); the timer counts down each second; the
    /// queue buys a slot (DianjiBuyQueue) and speeds the study up an hour (DianJiYanduSpeed); the DianjiTimeok push
    /// ends it and 完成 sends DianJiCompleteYandu. A second study is stopped (DianJiStopYandu).
    /// </summary>
    [Fact]
    public void CollectAndStudyClassic()
    {
        // Classic part 1002 is already collected, and 1001 is collected during the test from the
        // single 10101 piece in the bag.
        using var session = Enter("{\"bagItems\":[{\"key\":10101,\"value\":1}],\"wugongs\":[],\"dianjiInfo\":{\"shouluIds\":[1002],\"studyedIds\":[],\"studyingIds\":[]}}");
        session.Server.MergeScript(new JsonObject
        {
            ["DianjiShoulu"] = Reply("DianjiShoulu", "PBPairGainLose", "{\"key\":1001,\"gainLose\":{\"itemChange\":[{\"key\":10101,\"value\":-1}]}}"),
            ["DianJiYandu"] = Reply("DianjiYandu", "PBInt", "{\"value\":1001}"),
            ["DianjiBuyQueue"] = Reply("DianjiBuyQueue", "PBGainLose", "{\"resChange\":[{\"key\":102,\"value\":100}]}"),
            ["DianJiYanduSpeed"] = Reply("DianjiYanduSpeed", "PBTripleGainLose", "{\"a\":1001,\"b\":1,\"c\":3600,\"gainLose\":{\"resChange\":[{\"key\":102,\"value\":70}]}}"),
            ["DianJiCompleteYandu"] = Reply("DianjiCompleteYandu", "PBPairGainLose", "{\"key\":1,\"value\":1001,\"gainLose\":{\"resChange\":[{\"key\":104,\"value\":100}]}}"),
            ["DianJiStopYandu"] = Reply("DianjiStopYandu", "PBInt", "{\"value\":1002}"),
        });
        // This row belongs to part 1001 inside the first classic's detail. Its sl child collects
        // and its yd child studies.
        const string row = "DianjiDetailView/bg/list/Viewport/Content/1001";
        session.Run("click MainBottomView/bg/btns/btn2");
        session.Run("click FormationView/btns/btn3");
        session.Run("click FormationView/obj3/list/Viewport/Content/1");
        // The collect counter reads 1/1 while the one 10101 piece is in the bag.
        Assert.Contains(row + "/sl/Text \"1/1\"", session.Screen());
        session.Run("click " + row + "/sl/Button");
        Assert.Equal(1001, ((PBInt)session.Server.WaitForRequest("DianjiShoulu").Message).Value);
        var screen = session.WaitFor("收录成功");
        // A newly collected, unstudied part shows its full study time, one hour.
        Assert.Contains(row + "/yd/done \"01:00:00\"", screen);

        session.Run("click " + row + "/yd/Button");
        Assert.Equal(1001, ((PBInt)session.Server.WaitForRequest("DianJiYandu").Message).Value);
        session.WaitFor(row + "/yd/Button/Text \"停止\"");
        // The wait lets the client's per-second timer run, so the countdown falls from 01:00:00 to
        // 00:59:57 or 00:59:58. Only the prefix is checked.
        session.Run("wait 2.5");
        Assert.Contains(session.Screen(), l => l.StartsWith(row + "/yd/done \"00:59:5"));

        session.Run("click DianjiDetailView/btnBack");
        // One part is studying, so the queue counter shows one of five slots in use.
        Assert.Contains("FormationView/obj3/info/btnDuilie/count \"1/5\"", session.Screen());
        session.Run("click FormationView/obj3/info/btnDuilie");
        screen = session.Screen();
        Assert.Contains("DjYanduiListView/list/Viewport/Content/1001/name \"研读中\"", screen);
        Assert.Contains("DjYanduiListView/list/Viewport/Content/0/btnUnlock", screen);
        // Slot 0 is locked until bought. The prompt quotes the price of 100 before DianjiBuyQueue
        // is sent.
        session.Run("click DjYanduiListView/list/Viewport/Content/0/btnUnlock");
        Assert.Contains("PromptView/content/info \"是否花费<size=25><b><color=green>100</color></b></size>元宝解锁队列？\"", session.Screen());
        session.Run("click PromptView/content/btnOK");
        session.Server.WaitForRequest("DianjiBuyQueue");
        screen = session.WaitFor("研读队列解锁成功");
        // A newly unlocked slot has no study assigned and shows a zero timer.
        Assert.Contains("DjYanduiListView/list/Viewport/Content/0/info \"未预设研读\\n00:00:00\"", screen);

        session.Run("click DjYanduiListView/list/Viewport/Content/1001/btnSpeed");
        session.Run("click YanduSpeedView/content/btnSure");
        // Speeding up one hour is priced at 30 in the confirmation prompt.
        Assert.Contains("PromptView/content/info \"是否花费<size=25><b><color=green>30</color></b></size>元宝加速研读1小时？\"", session.Screen());
        session.Run("click PromptView/content/btnOK");
        var speed = (PBPair)session.Server.WaitForRequest("DianJiYanduSpeed").Message;
        // The speed request is (part, hours): 1001 and 1.
        Assert.Equal((1001, 1), (speed.Key, speed.Value));
        screen = session.WaitFor("加速成功");
        // After one hour of speed-up, 4 of 5 speed-up hours and all 3 instant completions remain.
        Assert.Contains("DjYanduiListView/list/info \"加速研读剩余小时<color=#00D400>4/5</color>，完成研读剩余次数<color=#00D400>3/3</color>\"", screen);
        // The DianjiTimeok push, sent unasked, ends the study of 1001. The row leaves the queue
        // list and slot 0 returns to its name 队列1.
        session.Server.Push("DianjiTimeok", "PBInt", new JsonObject { ["value"] = 1001 });
        screen = session.WaitFor("DjYanduiListView/list/Viewport/Content/0/name \"队列1\"");
        Assert.DoesNotContain(screen, l => l.StartsWith("DjYanduiListView/list/Viewport/Content/1001"));

        session.Run("click YanduSpeedView/btnBack");
        session.Run("click DjYanduiListView/btnBack");
        session.Run("click FormationView/obj3/list/Viewport/Content/1");
        // A part whose timer has ended offers 完成 on the same button that started the study.
        Assert.Contains(row + "/yd/Button/Text \"完成\"", session.Screen());
        session.Run("click " + row + "/yd/Button");
        var done = (PBPair)session.Server.WaitForRequest("DianJiCompleteYandu").Message;
        // The complete request carries (1, 1001), which pairs the classic id 1 with the part.
        Assert.Equal((1, 1001), (done.Key, done.Value));
        screen = session.WaitFor("研读完毕");
        Assert.Contains(row + "/yd/done \"已研读\"", screen);

        // Only the study reply changes, to echo 1002. The stop reply for 1002 was scripted at the
        // start.
        session.Server.MergeScript(new JsonObject { ["DianJiYandu"] = Reply("DianjiYandu", "PBInt", "{\"value\":1002}") });
        session.Run("click DianjiDetailView/bg/list/Viewport/Content/1002/yd/Button");
        session.WaitFor("DianjiDetailView/bg/list/Viewport/Content/1002/yd/Button/Text \"停止\"");
        // A second click on a running study's button stops it instead of starting it.
        session.Run("click DianjiDetailView/bg/list/Viewport/Content/1002/yd/Button");
        Assert.Equal(1002, ((PBInt)session.Server.WaitForRequest("DianJiStopYandu").Message).Value);
        session.WaitFor("研读暂停");
        screen = session.WaitFor("DianjiDetailView/bg/list/Viewport/Content/1002/yd/Button/Text \"研读\"");
        session.Run("click DianjiDetailView/btnBack");
        screen = session.Screen();
        // The first classic has two parts. Only 1001 is studied, so progress shows 1/2.
        Assert.Contains("FormationView/obj3/list/Viewport/Content/1/process \"1/2\"", screen);
        // Both studies have ended (one completed, one stopped), so the queue counter falls back to
        // 0/5.
        Assert.Contains("FormationView/obj3/info/btnDuilie/count \"0/5\"", screen);
    }

    /// <summary>
    /// Annotation is refused until every part is studied; on a studied classic Zhushu raises one grid, whose
    /// detail opens; "+" leads to the book market.
    /// </summary>
    [Fact]
    public void AnnotateClassic()
    {
        // Both parts of classic 1 are collected and studied, and the currency list gives 200 of
        // key 110 for annotation.
        using var session = Enter("{\"bagItems\":[],\"wugongs\":[],\"dianjiInfo\":{\"shouluIds\":[1001,1002],\"studyedIds\":[1001,1002],\"studyingIds\":[]},"
            + "\"currency\":[{\"key\":101,\"value\":10000},{\"key\":102,\"value\":200},{\"key\":103,\"value\":500},{\"key\":104,\"value\":0},{\"key\":110,\"value\":200}]}");
        // The annotation reply carries 150 as its key. After it, the held count in the cost line
        // shows 150.
        session.Server.MergeScript(new JsonObject { ["Zhushu"] = Reply("Zhushu", "PBPairLongTriple", "{\"key\":150,\"value\":{\"a\":110,\"b\":1,\"c\":3}}") });
        session.Run("click MainBottomView/bg/btns/btn2");
        session.Run("click FormationView/btns/btn3");
        session.Run("click FormationView/obj3/list/Viewport/Content/2");
        session.Run("click DianjiDetailView/bg/btnZhushu");
        // Classic 2 has unstudied parts, so the detail refuses annotation with a message, and
        // ZhushuView never opens.
        session.WaitFor("该典籍未全部研读，不能开启注疏");
        Assert.DoesNotContain("ZhushuView", session.Screen());
        session.Run("click DianjiDetailView/btnBack");

        session.Run("click FormationView/obj3/list/Viewport/Content/1");
        session.Run("click DianjiDetailView/bg/btnZhushu");
        var screen = session.Screen();
        // The cost reads needed/held: 50 of the 200 held.
        Assert.Contains("ZhushuView/bg/cost/Text \"领悟点：50/200\"", screen);
        Assert.Contains("ZhushuView/bg/list/Viewport/Content/item4/name \"未激活\"", screen);
        session.Run("click ZhushuView/bg/btnZhushu");
        // The annotation request carries the classic id, 1, the list row opened above.
        Assert.Equal(1, ((PBInt)session.Server.WaitForRequest("Zhushu").Message).Value);
        screen = session.WaitFor("ZhushuDetailView");
        Assert.Contains("ZhushuDetailView/bg/current \"当前属性：\\n 攻击+20\"", screen);
        Assert.Contains("ZhushuDetailView/bg/next \"下级属性：\\n攻击+40\"", screen);
        Assert.Contains("ZhushuView/bg/list/Viewport/Content/item4/name \"<color=#FFFFFF>攻击+20</color>\"", screen);
        // Spending 50 of the 200 leaves 150 held, matching the reply's key.
        Assert.Contains("ZhushuView/bg/cost/Text \"领悟点：50/150\"", screen);

        session.Run("click ZhushuDetailView/btnBack");
        // The "+" beside the cost opens the purchase panel, and its second option leads on to the
        // market.
        session.Run("click ZhushuView/bg/cost/add");
        session.Run("click BuyLingwuView/content/item2/btnSure");
        screen = session.Screen();
        Assert.Contains("FuncShopView", screen);
        // Moving to FuncShopView closes BuyLingwuView instead of stacking on top of it.
        Assert.DoesNotContain("BuyLingwuView", screen);
    }
}
