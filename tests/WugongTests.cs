/*
 * Drives the martial-arts screens end to end through a scripted game session. Each test enters
 * with a JSON snapshot of bag items and learned martial arts, merges canned server replies keyed
 * by request code, then clicks or drags UI paths. It checks the screen lines (path plus quoted
 * text) before an action, then the protobuf message the fake server received, then the screen once
 * WaitFor sees the success text. A reply is merged before the click that sends its request, and
 * merged again under the same key when a later request of that code needs a different result.
 */
using System.Linq;
using System.Text.Json.Nodes;
using Protobuf;
using Xunit;
using static GameSession;

/// <summary>Martial arts: learn from a book, compendium, level up, moves, realm, lineup pages.</summary>
public class WugongTests
{
    /// <summary>An unlearned book in the bag offers 学习; BookWgStudy goes out, the book leaves the bag.</summary>
    [Fact]
    public void StudyBookFromBag()
    {
        // Entity 1001 is already learned, so book 20121 is the one unlearned art in the bag and
        // its detail view offers study.
        using var session = Enter("{\"bagItems\":[{\"key\":20121,\"value\":1}],\"wugongs\":[{\"entityId\":1001,\"confId\":111,\"level\":1}]}");
        // The reply takes the book out of the bag (value -1) and adds entity 1003 with confId 121,
        // which later shows up as the second martial-art entry.
        session.Server.MergeScript(new JsonObject
        {
            ["BookWgStudy"] = Reply("BookWgStudy", "PBPairGainLose", "{\"key\":20121,\"gainLose\":{\"itemChange\":[{\"key\":20121,\"value\":-1}],\"wugognChange\":[{\"entityId\":1003,\"confId\":121,\"level\":1}]}}"),
        });
        session.Run("click MainBottomView/bg/btns/btn3");
        session.Run("click BagView/bg/btns1/btn2");
        // Bag list entries are named by item id, so this path opens book 20121.
        session.Run("click BagView/bg/list/Viewport/Content/20121");
        var screen = session.Screen();
        Assert.Contains("ItemBookDetailView/content/head/name \"血刀刀法\"", screen);
        Assert.Contains("ItemBookDetailView/content/attr/attr \"攻击+20\"", screen);
        Assert.Contains("ItemBookDetailView/content/bottom/btns/btnStudy/Text \"学习\"", screen);

        session.Run("click ItemBookDetailView/content/bottom/btns/btnStudy");
        // The study request carries only the book's item id, wrapped in a PBInt.
        Assert.Equal(20121, ((PBInt)session.Server.WaitForRequest("BookWgStudy").Message).Value);
        screen = session.WaitFor("学习成功！");
        Assert.DoesNotContain("ItemBookDetailView", screen);
        // With the count at zero after the reply's -1, no list line for item 20121 may remain.
        Assert.DoesNotContain(screen, l => l.StartsWith("BagView/bg/list/Viewport/Content/20121"));

        session.Run("click MainBottomView/bg/btns/btn5");
        // Item2 is the art the reply added, so the learned list has grown from one entry to two.
        Assert.Contains("WugongView/bg/obj1/list/item2/name \"血刀刀法\"", session.Screen());
    }

    /// <summary>The compendium lists a type's martial arts, highest id first; an entry opens the book read-only.</summary>
    [Fact]
    public void CompendiumOpensBookReadOnly()
    {
        // Empty bag and no learned arts, so the compendium shows only static data and offers no
        // study or realm action.
        using var session = Enter("{\"bagItems\":[],\"wugongs\":[]}");
        session.Run("click MainView/bg/normal/btnTujian");
        session.Run("click WugongTujianView/btns/btn2");
        var names = session.Screen().Where(l => l.StartsWith("WugongTujianView/list/Viewport/Content/item/name")).ToList();
        // The selected type has seven arts; the first and last checks pin the descending-id order
        // from both ends.
        Assert.Equal(7, names.Count);
        Assert.EndsWith("\"血海魔刀\"", names[0]);
        Assert.EndsWith("\"基础刀法\"", names[6]);

        // The #3 suffix picks one of the repeated item entries by index.
        session.Run("click WugongTujianView/list/Viewport/Content/item#3");
        var screen = session.Screen();
        Assert.Contains("ItemBookDetailView/content/head/name \"血刀经\"", screen);
        Assert.Contains("ItemBookDetailView/content/head/desc \"威力：600 \\n消耗：60\"", screen);
        // A read-only view must have no button text under the bottom bar.
        Assert.DoesNotContain(screen, l => l.StartsWith("ItemBookDetailView/content/bottom/btns/btn") && l.Contains("Text"));
        // Only the login and keep-alive requests may reach the server, proving that browsing sent
        // no game request.
        Assert.DoesNotContain(session.Server.Requests, r => r.Code != "AuthLogin" && r.Code != "Ping");
    }

    /// <summary>
    /// One level, then ten (capped by the break level) reach the cap of 20; the break button sends
    /// WugongBreak and the panel shows the next cap and the pills left; one level below the cap can still level up.
    /// </summary>
    [Fact]
    public void LevelUpAndBreakThrough()
    {
        // Entity 1001 at level 19 sits one below the cap of 20, and entity 1002 at level 9 is the
        // one raised first; five pills (10039) pay for the break.
        using var session = Enter("{\"bagItems\":[{\"key\":10039,\"value\":5}],\"wugongs\":[{\"entityId\":1001,\"confId\":111,\"level\":19},{\"entityId\":1002,\"confId\":131,\"level\":9}]}");
        session.Run("click MainBottomView/bg/btns/btn5");
        session.Run("click WugongView/bg/obj1/list/item2");
        var screen = session.Screen();
        Assert.Contains("WugongStrenView/content/head/name \"狂风刀法(Lv9)\"", screen);
        Assert.Contains("WugongStrenView/content/lv/Image/next \"下级需要：学习点x270\"", screen);
        // The one-level and ten-level costs are shown separately: 270 for level 10 alone, 4050 for
        // the next ten levels together.
        Assert.Contains("WugongStrenView/content/lv/Image/next10 \"十级需要：学习点x4050\"", screen);

        // The screen shows the learning-point total this reply carries for key 103, 230 here, not
        // an amount derived on the client.
        session.Server.MergeScript(new JsonObject { ["WugongLvUp"] = Reply("WugongLvUp", "PBGainLose", "{\"resChange\":[{\"key\":103,\"value\":230}],\"wugognChange\":[{\"entityId\":1002,\"confId\":131,\"level\":10}]}") });
        session.Run("click WugongStrenView/content/lv/Image/btn1");
        var up = (PBPairIntLong)session.Server.WaitForRequest("WugongLvUp").Message;
        // Key is the number of levels asked for and Value the entity id of the selected art.
        Assert.Equal((1, 1002L), (up.Key, up.Value));
        screen = session.WaitFor("狂风刀法(Lv10)");
        Assert.Contains("WugongStrenView/content/lv/Image/current \"当前持有：学习点x230\"", screen);
        // At level 10 the ten-level button still reads 升十级, since ten more levels reach exactly
        // the cap of 20.
        Assert.Contains("WugongStrenView/content/lv/Image/btn10/Text \"升十级\"", screen);

        session.Server.MergeScript(new JsonObject { ["WugongLvUp"] = Reply("WugongLvUp", "PBGainLose", "{\"resChange\":[{\"key\":103,\"value\":30}],\"wugognChange\":[{\"entityId\":1002,\"confId\":131,\"level\":20}]}") });
        session.Run("click WugongStrenView/content/lv/Image/btn10");
        // The extra argument counts WugongLvUp requests in this test: 2 for this one and 3 for the
        // one further down.
        up = (PBPairIntLong)session.Server.WaitForRequest("WugongLvUp", 2).Message;
        Assert.Equal((10, 1002L), (up.Key, up.Value));
        session.WaitFor("狂风刀法(Lv20)");

        session.Server.MergeScript(new JsonObject { ["WugongBreak"] = Reply("WugognBreak", "PBGainLose", "{\"itemChange\":[{\"key\":10039,\"value\":-1}],\"wugognChange\":[{\"entityId\":1002,\"confId\":131,\"level\":20,\"breakLevel\":1}]}") });
        session.Run("click WugongStrenView/content/break/Image/btnBreak");
        Assert.Equal(1002L, ((PBLong)session.Server.WaitForRequest("WugongBreak").Message).Value);
        screen = session.WaitFor("武学突破成功！");
        Assert.Contains("WugongStrenView/content/break/Image/need \"需求：LV.40\"", screen);
        // Four pills are the five from the start minus the one the break reply removes, set
        // against the two the next break needs.
        Assert.Contains("WugongStrenView/content/break/Image/cost1/count \"4/2\"", screen);
        Assert.Contains("WugongStrenView/content/lv/Image/btn10/Text \"升十级\"", screen);
        // Breaking sends no learning-point change, so the total stays at the 30 left by the
        // ten-level reply.
        Assert.Contains("WugongStrenView/content/lv/Image/current \"当前持有：学习点x30\"", screen);

        // Run takes newline-separated commands, so going back and opening the first entry happen
        // in one call.
        session.Run("click WugongStrenView/btnBack\nclick WugongView/bg/obj1/list/item1");
        session.Run("click WugongStrenView/content/lv/Image/btn1");
        up = (PBPairIntLong)session.Server.WaitForRequest("WugongLvUp", 3).Message;
        // Entity 1001 at level 19 can still send a one-level request, so the one-below-cap rule
        // holds.
        Assert.Equal((1, 1001L), (up.Key, up.Value));
    }

    /// <summary>领悟 unlocks the next move (WgZsActive); once all are open, 精研 refines the chosen move (WgZsLvUp).</summary>
    [Fact]
    public void ActivateAndRefineMoves()
    {
        // zsLevel holds one value per move: the second move starts at -1 (locked), becomes 0 when
        // activated and 1 when refined.
        using var session = Enter("{\"bagItems\":[{\"key\":10039,\"value\":5}],\"wugongs\":[{\"entityId\":1001,\"confId\":111,\"level\":1},{\"entityId\":1002,\"confId\":131,\"level\":12,\"zsLevel\":[0,-1]}]}");
        session.Server.MergeScript(new JsonObject
        {
            ["WgZsActive"] = Reply("WugongZsActive", "PBGainLose", "{\"resChange\":[{\"key\":101,\"value\":4000}],\"itemChange\":[{\"key\":10039,\"value\":-2}],\"wugognChange\":[{\"entityId\":1002,\"confId\":131,\"level\":12,\"zsLevel\":[0,0]}]}"),
            ["WgZsLvUp"] = Reply("WugongZsLvUp", "PBGainLose", "{\"itemChange\":[{\"key\":10039,\"value\":-2}],\"wugognChange\":[{\"entityId\":1002,\"confId\":131,\"level\":12,\"zsLevel\":[0,1]}]}"),
        });
        session.Run("click MainBottomView/bg/btns/btn5");
        session.Run("click WugongView/bg/obj1/list/item2");
        // The #1 clone of the function button opens the move view for entity 1002.
        session.Run("click WugongStrenView/content/bottom/btns/btnFunc(Clone)#1");
        var screen = session.Screen();
        Assert.Contains("WgZsStrenView/content/zhaoshi/item2/Text \"回旋斩：防御+10(未解锁)（20%概率触发）\"", screen);
        Assert.Contains("WgZsStrenView/content/bottom/btnFunc/Text \"领悟\"", screen);
        // Level 12 meets the requirement of 10, and the 10000 copper held covers the 6000 needed,
        // so both show green.
        Assert.Contains("WgZsStrenView/content/bottom/cost \"需求等级：<color=green>10/12</color>\\n消耗铜币：<color=green>6000/10000</color>\"", screen);

        session.Run("click WgZsStrenView/content/bottom/btnFunc");
        Assert.Equal(1002L, ((PBLong)session.Server.WaitForRequest("WgZsActive").Message).Value);
        // The activation reply sets copper (key 101) to 4000 and takes two pills, leaving 3 of the
        // starting 5.
        screen = session.WaitFor("招式激活成功！");
        Assert.Contains("WgZsStrenView/content/bottom/btnFunc/Text \"精研\"", screen);
        Assert.Contains("WgZsStrenView/content/zhaoshi/item2/Text \"回旋斩：防御+10（20%概率触发）\"", screen);

        session.Run("click WgZsStrenView/content/zhaoshi/item2");
        // Once the second move is selected, the refine cost lists the 3 pills left against the 2
        // needed.
        Assert.Contains("WgZsStrenView/content/cost/item(Clone)/Text \"<color=#2E8BFF>突破丹</color>\\n<color=green>3/2</color>\"", session.Screen());
        session.Run("click WgZsStrenView/content/bottom/btnFunc");
        var lv = (PBPairIntLong)session.Server.WaitForRequest("WgZsLvUp").Message;
        // Key is the index of the selected move, 1 for item2, matching the second zsLevel slot.
        Assert.Equal((1, 1002L), (lv.Key, lv.Value));
        screen = session.WaitFor("招式精研成功");
        // One refine level raises that move's trigger chance from 20% to 21%.
        Assert.Contains("WgZsStrenView/content/zhaoshi/item2/Text \"回旋斩：防御+10（21%概率触发）\"", screen);
        Assert.Contains(screen, l => l.StartsWith("WgZsStrenView/content/bottom/cost") && l.Contains("剩余14%可用,当前总概率36%"));
    }

    /// <summary>A learned martial art's book offers 境界; WugongStarUp raises the realm and the costs move on.</summary>
    [Fact]
    public void RaiseRealmFromBook()
    {
        // Two copies of book 20131 are in the bag, and entity 1002 is the art that book belongs
        // to.
        using var session = Enter("{\"bagItems\":[{\"key\":20131,\"value\":2}],\"wugongs\":[{\"entityId\":1001,\"confId\":111,\"level\":1},{\"entityId\":1002,\"confId\":131,\"level\":9}]}");
        session.Server.MergeScript(new JsonObject
        {
            ["WugongStarUp"] = Reply("WugongStarUp", "PBGainLose", "{\"resChange\":[{\"key\":101,\"value\":9000}],\"itemChange\":[{\"key\":20131,\"value\":-1}],\"wugognChange\":[{\"entityId\":1002,\"confId\":131,\"level\":9,\"jingjie\":1}]}"),
        });
        session.Run("click MainBottomView/bg/btns/btn3");
        session.Run("click BagView/bg/btns1/btn2");
        session.Run("click BagView/bg/list/Viewport/Content/20131");
        session.Run("click ItemBookDetailView/content/bottom/btns/btnLevel");
        var screen = session.Screen();
        Assert.Contains("WugongJingjieView/bg/level \"等级：0 / 10\"", screen);
        // Here each pair reads need/held: 1 book needed of 2 held, and 1000 copper needed of 10000
        // held.
        Assert.Contains("WugongJingjieView/bg/cost \"狂风刀法: <color=green>1/2</color>\\n铜币：<color=green>1000/10000</color>\"", screen);

        session.Run("click WugongJingjieView/bg/btnOk");
        Assert.Equal(1002L, ((PBLong)session.Server.WaitForRequest("WugongStarUp").Message).Value);
        screen = session.WaitFor("武学潜修成功！");
        Assert.Contains("WugongJingjieView/bg/level \"等级：1 / 10\"", screen);
        // After the reply (one book used, copper set to 9000) the next step needs 1 book with 1
        // held, and 2000 copper with 9000 held.
        Assert.Contains("WugongJingjieView/bg/cost \"狂风刀法: <color=green>1/1</color>\\n铜币：<color=green>2000/9000</color>\"", screen);
        Assert.Contains("WugongJingjieView/bg/attrs/current/effect \"威力：2754\\n攻击+283\"", screen);
    }

    /// <summary>
    /// The combo list puts the missing skill of a combo in the first empty slot; a skill dragged onto a slot
    /// goes in with WugongInFormation; sort, filter and the attribute total work on the list; the next page sends
    /// WgIndexChange and shows that page's empty slots.
    /// </summary>
    [Fact]
    public void ArrangeLineupPages()
    {
        // Four arts are learned with mixed levels, so sorting by level visibly reorders the list.
        using var session = Enter("{\"bagItems\":[],\"wugongs\":[{\"entityId\":1001,\"confId\":111,\"level\":30},{\"entityId\":1002,\"confId\":131,\"level\":9},{\"entityId\":1003,\"confId\":121,\"level\":3},{\"entityId\":1004,\"confId\":221,\"level\":5}]}");
        // The reply's list holds nine slots of entity ids, where 0 is an empty slot; 1003 lands in
        // the second slot.
        session.Server.MergeScript(new JsonObject { ["WugongInFormation"] = Reply("WgIntoFormation", "PBLongList", "{\"list\":[1001,1003,0,0,0,0,0,0,0]}") });
        session.Run("click MainBottomView/bg/btns/btn5");
        session.Run("click WugongView/bg/btns/btn2");
        session.Run("click WugongView/bg/obj2/list/Viewport/Content/item(Clone)#1/btnOK");
        var inForm = (PBPairIntLong)session.Server.WaitForRequest("WugongInFormation").Message;
        // Key is the slot index (1, the first empty one, because 1001 fills slot 0) and Value the
        // entity id placed in it.
        Assert.Equal((1, 1003L), (inForm.Key, inForm.Value));
        var screen = session.WaitFor("WugongView/bg/top/formation/item2/name \"血刀刀法\"");
        session.Run("click WugongView/bg/obj2/list/Viewport/Content/item(Clone)#2/btnOK");
        // The second combo needs an art that is not learned, so no request goes out and only the
        // notice appears.
        session.WaitFor("有未获得的武功，不能一键上阵");

        session.Server.MergeScript(new JsonObject { ["WugongInFormation"] = Reply("WgIntoFormation", "PBLongList", "{\"list\":[1002,1003,0,0,0,0,0,0,0]}") });
        session.Run("click WugongView/bg/btns/btn1");
        Assert.Contains("WugongView/bg/obj1/list/item3/name \"狂风刀法\"", session.Screen());
        // Dragging list entry item3 onto position 0 0 drops it on the first lineup slot.
        session.Run("drag WugongView/bg/obj1/list/item3 0 0");
        inForm = (PBPairIntLong)session.Server.WaitForRequest("WugongInFormation", 2).Message;
        Assert.Equal((0, 1002L), (inForm.Key, inForm.Value));
        screen = session.WaitFor("WugongView/bg/top/formation/item1/name \"狂风刀法\"");
        // The list entry now carries the numeral of the slot it fills.
        Assert.Contains("WugongView/bg/obj1/list/item3/pos/Text \"一\"", screen);

        session.Run("click WugongView/bg/obj1/btnSort");
        session.Run("click WgSortView/bg/btnLevel");
        screen = session.Screen();
        Assert.DoesNotContain("WgSortView", screen);
        Assert.Contains("WugongView/bg/obj1/list/item3/name \"基础刀法\"", screen);
        // After the level sort, 基础刀法 and 华山剑法 sit third and fourth.
        Assert.Contains("WugongView/bg/obj1/list/item4/name \"华山剑法\"", screen);

        session.Run("click WugongView/bg/obj1/btnChoose");
        session.Run("click WgChooseView/obj1/item4");
        session.Run("click WgChooseView/bg/btnSave");
        screen = session.Screen();
        // The filter keeps only the fourth choice, so exactly one name line must remain, now in
        // first position.
        Assert.Equal(new[] { "WugongView/bg/obj1/list/item1/name \"华山剑法\"" }, screen.Where(l => l.StartsWith("WugongView/bg/obj1/list/item") && l.Contains("/name")));

        session.Run("click WugongView/bg/top/btnAttr");
        Assert.Contains(session.Screen(), l => l.StartsWith("WgAttrDetailView/list/item(Clone)/Text \"攻击："));
        session.Run("click WgAttrDetailView/btnBack");

        session.Run("click WugongView/bg/top/btnNext");
        // Page indexes start at zero, so moving to the second page sends 1 and the title reads 二.
        Assert.Equal(1, ((PBInt)session.Server.WaitForRequest("WgIndexChange").Message).Value);
        screen = session.Screen();
        Assert.Contains("WugongView/bg/top/title/Text \"武学组合<b><color=green>二</color></b>\"", screen);
        Assert.Contains("WugongView/bg/top/formation/item1/name \"一\"", screen);
        // The new page has its own empty slots and progress markers.
        Assert.Contains("WugongView/bg/top/progress/item2/state", screen);
    }
}
