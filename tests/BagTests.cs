/*
 * Drives the bag screen through a scripted session. Each test logs in with the first stage, the
 * bag items below and any extra fields, and scripts the server's reply to one request code. It
 * then clicks through the bag's views and checks both the typed request the client sent and the
 * screen after the reply is applied. Bag() is the shared entry point and returns only once the
 * list shows the pills, so every test begins from a filled list. Where a test sends the same
 * request code twice, MergeScript swaps in a new reply before the second request.
 */
using System.Linq;
using System.Text.Json.Nodes;
using Protobuf;
using Xunit;
using static GameSession;

public class BagTests
{
    // Boxes (10060 random, 10061 choice), pills that sell, two books and two sets of book fragments (10 make a book).
    const string Items = """
        { "bagItems": [ { "key": 10039, "value": 2 }, { "key": 10060, "value": 3 }, { "key": 10061, "value": 1 },
                        { "key": 20111, "value": 1 }, { "key": 20151, "value": 1 },
                        { "key": 30111, "value": 25 }, { "key": 30211, "value": 5 } ] }
        """;

    /// <summary>
    /// Item rows are addressed by appending the item key, as in List + "10039/count", so one prefix
    /// serves every row of the list.
    /// </summary>
    const string List = "BagView/bg/list/Viewport/Content/";
    /// <summary>
    /// The trailing slash lets a button name such as useBtn, sellBtn, composeBtn or resolveBtn
    /// complete the path.
    /// </summary>
    const string Detail = "ItemDetailView/content/btns/";

    /// <summary>
    /// The fields text is joined after FirstStage and Items with commas, so it must itself be a
    /// JSON object; the default "{}" adds nothing. The replies are passed on to Enter unchanged.
    /// </summary>
    static GameSession Bag(object replies, string fields = "{}")
    {
        var session = Enter(EquipTests.FirstStage + "," + Items + "," + fields, replies);
        session.Run("click MainBottomView/bg/btns/btn3");
        // Waiting for the pills' "x 2" makes sure the default tab has been filled before the
        // caller reads the screen.
        session.WaitFor(List + "10039/count \"x 2\"");
        return session;
    }

    /// <summary>The type tabs list their items, the filter narrows the equipment, and a prompt buys slots.</summary>
    [Fact]
    public void BrowseByTypeAndBuySlots()
    {
        // The reply's key 110 becomes the new slot limit and its value 180 the new currency total,
        // both checked at the end; EquipTests.Equips adds the spare equipment counted on the
        // fourth tab.
        using var session = Bag(new JsonObject { ["BuyBagCount"] = Reply("BuyBagCount", "PBPairIntLong", "{\"key\":110,\"value\":180}") }, EquipTests.Equips);
        var screen = session.Screen();
        Assert.Contains(List + "10060/name \"江湖宝箱\"", screen);
        // The first tab shows the boxes but neither the book 20111 nor the fragments 30111.
        Assert.DoesNotContain(screen, l => l.StartsWith(List + "20111") || l.StartsWith(List + "30111"));

        session.Run("click BagView/bg/btns1/btn2");
        screen = session.Screen();
        Assert.Contains(List + "20151/name \"修罗刀\"", screen);
        Assert.DoesNotContain(screen, l => l.StartsWith(List + "10060"));

        session.Run("click BagView/bg/btns1/btn3");
        screen = session.Screen();
        Assert.Contains(List + "30111/count \"x 25\"", screen);
        // Fragments open on the first sub-filter; picking the second one hides the 30111
        // fragments.
        Assert.Contains("BagView/bg/subBtns/btn1/select", screen);
        session.Run("click BagView/bg/subBtns/btn2");
        Assert.DoesNotContain(session.Screen(), l => l.StartsWith(List + "30111"));

        session.Run("click BagView/bg/btns1/btn4");
        screen = session.Screen();
        // Three spare pieces are listed, 2002, 2003 and 2004; the worn sword 2001 is not among
        // them.
        Assert.Equal(3, screen.Count(l => l.StartsWith(List + "40") && l.Contains("/name ")));
        session.Run("click BagView/bg/btnChoose");
        session.Run("click BagChooseView/content/quality/Viewport/Content/item2");
        session.Run("click BagChooseView/content/btnSure");
        screen = session.Screen();
        // Picking the second quality entry leaves only 40102, yet the count stays 3/100, so the
        // filter narrows the list but not the slot count.
        Assert.Equal(new[] { List + "40102/name \"精钢剑\"" }, screen.Where(l => l.StartsWith(List + "40") && l.Contains("/name ")));
        Assert.Contains("BagView/bg/count/Text \"3/100\"", screen);

        session.Run("click BagView/bg/count/add");
        Assert.Contains("PromptView/content/info \"是否花费<size=25><b><color=green>20</color></b></size>元宝扩充<size=25><b><color=green>10</color></b></size>格子\"", session.Screen());
        // Opening the prompt sends nothing; only btnOK sends BuyBagCount.
        Assert.DoesNotContain(session.Server.Requests, r => r.Code == "BuyBagCount");
        session.Run("click PromptView/content/btnOK");
        session.Server.WaitForRequest("BuyBagCount");
        // Both 3/110 and the 180 below come straight from the reply's key and value.
        screen = session.WaitFor("BagView/bg/count/Text \"3/110\"");
        Assert.Contains("MainTopView/bg/currency/item(Clone)/Text \"元宝:<color=#00CB00>180</color>\"", screen);
    }

    /// <summary>Open all random boxes at once, then a choice box with its second reward.</summary>
    [Fact]
    public void UseBoxes()
    {
        using var session = Bag(new JsonObject { ["ItemUse"] = Reply("ItemUse", "PBGainLose",
            "{\"itemChange\":[{\"key\":10060,\"value\":-3},{\"key\":10039,\"value\":1}]}") });
        session.Run("click " + List + "10060");
        session.Run("click " + Detail + "useBtn");
        // The amount picker starts at the full stack of 3 boxes.
        Assert.Contains("ItemNumSelectView/bg/num \"3\"", session.Screen());
        session.Run("click ItemNumSelectView/bg/btnSure");
        var use = (PBTriple)session.Server.WaitForRequest("ItemUse").Message;
        // The request carries the box key, the amount and 0 in its third field for a random box.
        Assert.Equal((10060, 3, 0), (use.A, use.B, use.C));
        // The reply's -3 removes the boxes and its +1 brings the pills from 2 to 3; the detail
        // view closes with them.
        var screen = session.WaitFor(List + "10039/count \"x 3\"");
        Assert.DoesNotContain(screen, l => l.StartsWith(List + "10060") || l.StartsWith("ItemDetailView"));
        Assert.Contains("message(Clone)/Text \"获得突破丹x1\"", screen);

        session.Server.MergeScript(new JsonObject { ["ItemUse"] = Reply("ItemUse", "PBGainLose",
            "{\"itemChange\":[{\"key\":10061,\"value\":-1},{\"key\":10038,\"value\":1}]}") });
        session.Run("click " + List + "10061");
        session.Run("click " + Detail + "useBtn");
        session.Run("click ItemNumSelectView/bg/btnSure");
        screen = session.Screen();
        // The choice box lists its three rewards in this order, so "#2" below is the second of
        // them.
        Assert.Equal(new[] { "\"突破丹\"", "\"千机券\"", "\"学习点\"" },
            screen.Where(l => l.StartsWith("ItemBoxSelect1View/bg/reward/item(Clone)/name ")).Select(l => l.Split(' ')[1]));
        // The second reward is sent as 1 in the request's third field, so the choice index counts
        // from zero.
        session.Run("click ItemBoxSelect1View/bg/reward/item(Clone)#2");
        session.Run("click ItemBoxSelect1View/bg/btnSure");
        // The 2 asks for the second ItemUse request, the first being the random box.
        use = (PBTriple)session.Server.WaitForRequest("ItemUse", 2).Message;
        Assert.Equal((10061, 1, 1), (use.A, use.B, use.C));
        screen = session.WaitFor(List + "10038/name \"千机券\"");
        Assert.DoesNotContain(screen, l => l.StartsWith(List + "10061") || l.StartsWith("ItemBoxSelect1View"));
    }

    /// <summary>Sell one of two pills; the price follows the count picked.</summary>
    [Fact]
    public void SellItems()
    {
        // The reply sets resource 101, shown as 铜币, to 10100 and removes one of the two pills.
        using var session = Bag(new JsonObject { ["ItemSell"] = Reply("ItemSell", "PBPairGainLose",
            "{\"key\":10039,\"value\":1,\"gainLose\":{\"resChange\":[{\"key\":101,\"value\":10100}],\"itemChange\":[{\"key\":10039,\"value\":-1}]}}") });
        session.Run("click " + List + "10039");
        session.Run("click " + Detail + "sellBtn");
        // The price follows the picked count at 100 per pill: 2 pills give 200, and one fewer
        // gives 100.
        Assert.Contains("ItemNumSelectView/bg/price \"可获得：铜币x200\"", session.Screen());
        session.Run("click ItemNumSelectView/bg/btnReduce");
        Assert.Contains("ItemNumSelectView/bg/price \"可获得：铜币x100\"", session.Screen());
        session.Run("click ItemNumSelectView/bg/btnSure");

        var req = (PBPair)session.Server.WaitForRequest("ItemSell").Message;
        Assert.Equal((10039, 1), (req.Key, req.Value));
        // With one pill left the count reads "1" rather than "x 1".
        var screen = session.WaitFor(List + "10039/count \"1\"");
        Assert.Contains("MainTopView/bg/currency/item(Clone)/Text \"铜币:<color=#00CB00>10100</color>\"", screen);
        Assert.DoesNotContain(screen, l => l.StartsWith("ItemDetailView") || l.StartsWith("ItemNumSelectView"));
    }

    /// <summary>25 fragments make two books; 5 of another kind are too few and send nothing.</summary>
    [Fact]
    public void ComposeFragments()
    {
        // The reply takes 20 fragments and adds 2 books, so 25 fragments of 30111 leave 5.
        using var session = Bag(new JsonObject { ["FragCompose"] = Reply("FragCompose", "PBPairGainLose",
            "{\"key\":30111,\"value\":2,\"gainLose\":{\"itemChange\":[{\"key\":30111,\"value\":-20},{\"key\":20111,\"value\":2}]}}") });
        session.Run("click BagView/bg/btns1/btn3");
        session.Run("click " + List + "30211");
        // 30211 holds 5 of the 10 needed, so compose only shows a message and sends no request.
        Assert.Contains("message(Clone)/Text \"当前数量不足，不能合成\"", session.Click(Detail + "composeBtn", false));
        session.Run("click ItemDetailView/btnBack");

        session.Run("click " + List + "30111");
        // The detail shows held over needed, 25/10.
        Assert.Contains("ItemDetailView/content/count \"数量：25/10\"", session.Screen());
        session.Run("click " + Detail + "composeBtn");
        // The picker starts at 2, the most books that 25 fragments make at 10 each.
        Assert.Contains("ItemNumSelectView/bg/num \"2\"", session.Screen());
        session.Run("click ItemNumSelectView/bg/btnSure");

        var req = (PBPair)session.Server.WaitForRequest("FragCompose").Message;
        Assert.Equal((30111, 2), (req.Key, req.Value));
        var screen = session.WaitFor(List + "30111/count \"x 5\"");
        Assert.Contains("message(Clone)/Text \"获得基础刀法x2\"", screen);
        // Exactly one FragCompose request was sent, which proves the refused 30211 attempt sent
        // none.
        Assert.Equal(new[] { "FragCompose" }, session.Server.Requests.Select(r => r.Code).Where(c => c == "FragCompose"));
    }

    /// <summary>Break down fragments from their detail, and a top-quality book after its prompt.</summary>
    [Fact]
    public void BreakDownFragmentsAndBooks()
    {
        // The first reply sets resource 109 to 25 and removes the 5 fragments of 30211.
        using var session = Bag(new JsonObject { ["BookResolve"] = Reply("BookResolve", "PBGainLose",
            "{\"resChange\":[{\"key\":109,\"value\":25}],\"itemChange\":[{\"key\":30211,\"value\":-5}]}") });
        session.Run("click BagView/bg/btns1/btn3");
        session.Run("click " + List + "30211");
        session.Run("click " + Detail + "resolveBtn");
        // The yield of 25 武学点 for the 5 fragments is shown before anything is sent.
        Assert.Contains("ItemNumSelectView/bg/price \"可获得：武学点x25\"", session.Screen());
        session.Run("click ItemNumSelectView/bg/btnSure");
        var req = (PBPair)session.Server.WaitForRequest("BookResolve").Message;
        Assert.Equal((30211, 5), (req.Key, req.Value));
        var screen = session.WaitFor("message(Clone)/Text \"获得武学点x25\"");
        Assert.DoesNotContain(screen, l => l.StartsWith(List + "30211") || l.StartsWith("ItemDetailView"));

        session.Server.MergeScript(new JsonObject { ["BookResolve"] = Reply("BookResolve", "PBGainLose",
            "{\"resChange\":[{\"key\":109,\"value\":75}],\"itemChange\":[{\"key\":20151,\"value\":-1}]}") });
        session.Run("click BagView/bg/btns1/btn2");
        session.Run("click " + List + "20151");
        // Books break down from their own detail view, and only after a prompt is confirmed.
        session.Run("click ItemBookDetailView/content/bottom/btns/btnResolve");
        Assert.Contains("PromptView/content/info \"确定分解此武学吗？\"", session.Screen());
        session.Run("click PromptView/content/btnOK");
        req = (PBPair)session.Server.WaitForRequest("BookResolve", 2).Message;
        Assert.Equal((20151, 1), (req.Key, req.Value));
        // The message shows 50, the rise from 25 to the second reply's 75, not the new total.
        screen = session.WaitFor("message(Clone)/Text \"获得武学点x50\"");
        Assert.DoesNotContain(screen, l => l.StartsWith(List + "20151"));
    }

    /// <summary>BuyWuxueView (top bar 武学点 "+") refuses with nothing ticked, then breaks down the ticked fragments.</summary>
    [Fact]
    public void ResolveTickedFragments()
    {
        // The reply sets resource 109 to 125 and removes all 25 fragments of 30111.
        using var session = Bag(new JsonObject { ["ResolveFrag"] = Reply("ResolveFlag", "PBGainLose",
            "{\"resChange\":[{\"key\":109,\"value\":125}],\"itemChange\":[{\"key\":30111,\"value\":-25}]}") });
        session.Run("click MainBottomView/bg/btns/btn4");
        // The fourth currency entry's add button opens BuyWuxueView.
        session.Run("click MainTopView/bg/currency/item(Clone)#4/add");
        const string View = "BuyWuxueView/content/";

        // btnSure with nothing ticked only shows a message, and the next line confirms no request
        // went out.
        Assert.Contains("message(Clone)/Text \"请先选择需要分解的碎片\"", session.Click(View + "btnSure", false));
        Assert.DoesNotContain(session.Server.Requests, r => r.Code == "ResolveFrag");

        session.Run("click " + View + "list/Viewport/Content/30111");
        // Ticking the 25 fragments of 30111 offers 125, 5 apiece, the same rate as 30211's 25 for
        // 5.
        Assert.Contains(View + "reward \"当前分解可获得武学点：125\"", session.Screen());
        session.Run("click " + View + "btnSure");
        // The request carries only the keys of the ticked items.
        Assert.Equal(new[] { 30111 }, ((PBIntList)session.Server.WaitForRequest("ResolveFrag").Message).List);
        var screen = session.WaitFor(View + "count \"拥有武学点x125\"");
        Assert.DoesNotContain(screen, l => l.StartsWith(View + "list/Viewport/Content/30111"));
        // The unticked 30211 stays listed with its count of 5.
        Assert.Contains(View + "list/Viewport/Content/30211/count \"5\"", screen);
    }
}
