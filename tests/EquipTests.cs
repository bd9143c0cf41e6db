/*
 * Tests the equipment screens on a session that holds four pieces with one sword worn. It covers
 * wearing, swapping and removing pieces in the formation slots, then the operation tabs that
 * strengthen a piece, pass its level on and reforge a bonus, and finally selling from the bag.
 * Formation() logs in, opens the formation screen and waits until slot one shows the worn sword.
 * All tests except the last start there; the last opens the bag itself. Each test scripts the
 * reply to one request code, checks the typed request the client sent and reads the screen after
 * the reply is applied.
 */
using System.Text.Json.Nodes;
using Protobuf;
using Xunit;
using static GameSession;

public class EquipTests
{
    // 2001 worn sword at level 3 with a bonus; 2002 and 2003 spare swords (2003 with a bonus); 2004 spare clothes.
    internal const string Equips = """
        { "equips": [ { "entityId": 2001, "equipId": 40101, "level": 3, "extAttr": [ { "key": 3, "value": 15 } ] },
                      { "entityId": 2002, "equipId": 40102, "level": 2 },
                      { "entityId": 2003, "equipId": 40101, "level": 1, "extAttr": [ { "key": 4, "value": 8 } ] },
                      { "entityId": 2004, "equipId": 40201, "level": 1 } ],
          "wearEquips": [ 2001, 0, 0, 0, 0, 0, 0, 0 ] }
        """;

    /// <summary>
    /// A slot number is appended, as in Slot + "1".
    /// </summary>
    const string Slot = "FormationView/obj1/equipInfo/equip";
    /// <summary>
    /// The trailing "#" takes a number that picks the n-th cloned detail button; these tests use 1
    /// to swap, 2 to strengthen, 3 to pass on, 4 to reforge or sell and 5 to take off.
    /// </summary>
    const string DetailBtn = "click EquipDetailView/bg/btns/btn(Clone)#";

    /// <summary>LoginSuccess fields that leave the hero at the first stage, so the guide opens and is skipped.</summary>
    internal const string FirstStage = "{\"dungeonInfo\":{\"mainId\":1}}";

    /// <summary>
    /// replies is an object, so it takes either a JsonObject built with Reply or raw JSON text that
    /// maps each request code to a list of replies with code, type and fields.
    /// </summary>
    static GameSession Formation(object replies)
    {
        var session = Enter(FirstStage + "," + Equips, replies);
        session.Run("click MainBottomView/bg/btns/btn2");
        // Waiting for 铁剑 in slot one ensures the worn sword is drawn before the caller clicks.
        session.WaitFor(Slot + "1/name \"铁剑\"");
        return session;
    }

    /// <summary>Wear clothes in the empty slot, swap the sword for another, then take it off.</summary>
    [Fact]
    public void WearSwapAndRemove()
    {
        // WearEquip answers with the newly worn id 2004 and UnWearEquip with the removed id 2002.
        using var session = Formation("""
            { "WearEquip": [ { "code": "WearEquip", "type": "PBLong", "fields": { "value": 2004 } } ],
              "UnWearEquip": [ { "code": "UnWearEquip", "type": "PBLong", "fields": { "value": 2002 } } ] }
            """);

        session.Run("click " + Slot + "2");
        var screen = session.Screen();
        // The empty slot two offers the clothes 2004 as its first entry.
        Assert.Contains("EquipSelectView/bg/list/Viewport/Content/item1/name \"布衣-一阶(lv.1)\"", screen);
        session.Run("click EquipSelectView/bg/list/Viewport/Content/item1");
        session.Run("click EquipSelectView/bg/btnOk");
        Assert.Equal(2004, ((PBLong)session.Server.WaitForRequest("WearEquip").Message).Value);
        screen = session.WaitFor(Slot + "2/name \"布衣\"");
        Assert.DoesNotContain(screen, l => l.StartsWith("EquipSelectView"));

        // The sword's "更换" lists the other swords, weakest first.
        session.Server.MergeScript(new JsonObject { ["WearEquip"] = Reply("WearEquip", "PBLong", "{\"value\":2002}") });
        session.Run("click " + Slot + "1");
        session.Run(DetailBtn + "1");
        screen = session.Screen();
        // item2 is 2002 at level 2; item1, the weaker one, is 2003 at level 1.
        Assert.Contains("EquipSelectView/bg/list/Viewport/Content/item2/name \"精钢剑-二阶(lv.2)\"", screen);
        session.Run("click EquipSelectView/bg/list/Viewport/Content/item2");
        session.Run("click EquipSelectView/bg/btnOk");
        // The 2 asks for the second WearEquip request, the first being the clothes.
        Assert.Equal(2002, ((PBLong)session.Server.WaitForRequest("WearEquip", 2).Message).Value);
        session.WaitFor(Slot + "1/name \"精钢剑\"");

        session.Run("click " + Slot + "1");
        Assert.Contains("EquipDetailView/bg/btns/btn(Clone)/Text \"卸下\"", session.Screen());
        // The fifth button, labelled 卸下 for a worn piece, sends UnWearEquip.
        session.Run(DetailBtn + "5");
        Assert.Equal(2002, ((PBLong)session.Server.WaitForRequest("UnWearEquip").Message).Value);
        // An emptied weapon slot shows 武器 in its level field.
        screen = session.WaitFor(Slot + "1/level \"武器\"");
        Assert.DoesNotContain(screen, l => l.StartsWith("EquipDetailView"));
    }

    /// <summary>Feed a spare sword into the worn one; the reply's level shows and the fed piece leaves the list.</summary>
    [Fact]
    public void Strengthen()
    {
        // The reply sets copper to 9900, raises 2001 to level 4 and drops 2003, which the
        // following checks read back.
        using var session = Formation(new JsonObject { ["StrengthenEquip"] = Reply("StrenEquip", "PBGainLose", """
            { "resChange": [ { "key": 101, "value": 9900 } ],
              "equipChange": [ { "entityId": 2001, "equipId": 40101, "level": 4 } ], "equipLose": [ 2003 ] }
            """) });
        session.Run("click " + Slot + "1");
        session.Run(DetailBtn + "2");
        const string Tab = "EquipOperationView/bg/obj1/";

        session.Run("click " + Tab + "list/Viewport/Content/2003");
        var screen = session.Screen();
        Assert.Contains(Tab + "stren/chooseNum \"已选：1/3\"", screen);
        Assert.Contains(Tab + "stren/gainValue \"可获得强化值：10\"", screen);
        session.Run("click " + Tab + "btnStren");

        // The request pairs the target 2001 with the list of fed entity ids.
        var req = (PBLongLongList)session.Server.WaitForRequest("StrengthenEquip").Message;
        Assert.Equal(2001, req.Key);
        Assert.Equal(new long[] { 2003 }, req.Value);
        screen = session.WaitFor(Tab + "top/level \"等级4/20\"");
        // The picked count resets to 0, and the limit drops from 3 to 2 once 2003 is gone.
        Assert.Contains(Tab + "stren/chooseNum \"已选：0/2\"", screen);
        Assert.DoesNotContain(screen, l => l.StartsWith(Tab + "list/Viewport/Content/2003"));
        // The cost line reads needed over held: 0 now that nothing is ticked, and 9900 from the
        // reply.
        Assert.Contains(Tab + "btnStren/cost \"铜币：<color=#009F00>0/9900</color>\"", screen);
    }

    /// <summary>Pass the worn sword's level on to a spare one picked in EquipSelectEXView.</summary>
    [Fact]
    public void PassOn()
    {
        // The reply sets copper to 6500, resets 2001 to level 0 and gives 2003 level 3, each
        // keeping its own bonus.
        using var session = Formation(new JsonObject { ["EquipChuancheng"] = Reply("ChuanchenEquip", "PBGainLose", """
            { "resChange": [ { "key": 101, "value": 6500 } ],
              "equipChange": [ { "entityId": 2001, "equipId": 40101, "level": 0, "extAttr": [ { "key": 3, "value": 15 } ] },
                               { "entityId": 2003, "equipId": 40101, "level": 3, "extAttr": [ { "key": 4, "value": 8 } ] } ] }
            """) });
        session.Run("click " + Slot + "1");
        session.Run(DetailBtn + "3");
        const string Tab = "EquipOperationView/bg/obj2/";

        session.Run("click " + Tab + "top/itemTarget");
        var screen = session.Screen();
        // The only candidate listed is 2003, at tier one and level 1.
        Assert.Contains("EquipSelectEXView/bg/list/Viewport/Content/item(Clone)/count \"一阶 / LV.1\"", screen);
        session.Run("click EquipSelectEXView/bg/list/Viewport/Content/item(Clone)#1");
        session.Run("click EquipSelectEXView/bg/btnOk");
        screen = session.Screen();
        Assert.Contains(Tab + "stren/level2 \"0 -> 3/50\"", screen);
        // 3500 of the 10000 copper held is needed; the reply's 6500 equals 10000 - 3500.
        Assert.Contains(Tab + "btnCc/cost \"铜币：<color=#009600>3500/10000</color>\"", screen);
        session.Run("click " + Tab + "btnCc");

        var req = (PBPairLong)session.Server.WaitForRequest("EquipChuancheng").Message;
        // The request is the source 2001 followed by the target 2003.
        Assert.Equal((2001L, 2003L), (req.Key, req.Value));
        screen = session.WaitFor(Tab + "stren/level2 \"3/ 50\"");
        Assert.Contains(Tab + "top/itemSrc/Image", screen);
        Assert.Contains(Tab + "bottom/attrTarget/baseAttr/item1/value \"26\"", screen);
        Assert.Contains(Tab + "btnCc/cost \"铜币：0/6500\"", screen);
    }

    /// <summary>Move the spare sword's bonus onto the worn one's first line, then keep the old bonus.</summary>
    [Fact]
    public void ReforgeAndRollBack()
    {
        // The reforge reply moves 2003's bonus (key 4, value 8) onto 2001, drops 2003 and leaves
        // 9000 copper; the rollback reply restores key 3, value 15.
        using var session = Formation("""
            { "EquipRonglian": [ { "code": "RonglianEquip", "type": "PBPairGainLose", "fields": { "key": 1, "value": 1, "gainLose": {
                  "resChange": [ { "key": 101, "value": 9000 } ], "equipLose": [ 2003 ],
                  "equipChange": [ { "entityId": 2001, "equipId": 40101, "level": 3, "extAttr": [ { "key": 4, "value": 8 } ] } ] } } } ],
              "EquipRonglianRollback": [ { "code": "RonglianEquipRollback", "type": "PBGainLose", "fields": {
                  "equipChange": [ { "entityId": 2001, "equipId": 40101, "level": 3, "extAttr": [ { "key": 3, "value": 15 } ] } ] } } ] }
            """);
        session.Run("click " + Slot + "1");
        session.Run(DetailBtn + "4");
        const string Tab = "EquipOperationView/bg/obj3/";

        session.Run("click " + Tab + "top/itemSrc");
        session.Run("click EquipSelectEx2View/bg/list/Viewport/Content/item(Clone)");
        session.Run("click EquipSelectEx2View/bg/btnOk");
        session.Run("click " + Tab + "bottom/targetAttr/item1");
        var screen = session.Screen();
        // 2003's bonus line reads 防御, and the worn sword's first line was picked as the one to
        // replace.
        Assert.Contains(Tab + "bottom/srcAttr/item1/name \"防御\"", screen);
        // 1000 of the 10000 held is needed; the reply's 9000 equals 10000 - 1000.
        Assert.Contains(Tab + "btnRonglian/cost \"铜币：<color=#009600>1000/10000</color>\"", screen);
        session.Run("click " + Tab + "btnRonglian");

        var req = (PBTripleLong)session.Server.WaitForRequest("EquipRonglian").Message;
        // Source 2003, target 2001, and 0 for the first bonus line, so lines count from zero.
        Assert.Equal((2003L, 2001L, 0L), (req.A, req.B, req.C));
        screen = session.WaitFor("PromptView/content/info \"需要保留之前属性吗？\"");
        // Before the prompt is answered the target already shows the moved bonus.
        Assert.Contains(Tab + "bottom/targetAttr/item1/name \"防御\"", screen);
        Assert.Contains(Tab + "top/itemSrc/Image", screen);

        session.Run("click PromptView/content/btnOK");
        // Confirming the prompt sends the rollback for the target 2001.
        Assert.Equal(2001, ((PBLong)session.Server.WaitForRequest("EquipRonglianRollback").Message).Value);
        // The rollback reply's key 3 with value 15 brings 攻击 15 back to the first line.
        screen = session.WaitFor(Tab + "bottom/targetAttr/item1/name \"攻击\"");
        Assert.Contains(Tab + "bottom/targetAttr/item1/value \"15\"", screen);
        Assert.DoesNotContain(screen, l => l.StartsWith("PromptView"));
    }

    /// <summary>
    /// Sell the strengthened spare sword from its detail after the prompt, then sell the white pieces in bulk
    /// from SellView.
    /// </summary>
    [Fact]
    public void SellOneAndInBulk()
    {
        // SellEquip's reply drops 2002 and leaves 10300 copper; AutoSellEquip's drops 2003 and
        // 2004 and leaves 10500.
        using var session = Enter(FirstStage + "," + Equips, """
            { "SellEquip": [ { "code": "EquipSell", "type": "PBGainLose", "fields": {
                  "resChange": [ { "key": 101, "value": 10300 } ], "equipLose": [ 2002 ] } } ],
              "AutoSellEquip": [ { "code": "EquipSell", "type": "PBGainLose", "fields": {
                  "resChange": [ { "key": 101, "value": 10500 } ], "equipLose": [ 2003, 2004 ] } } ] }
            """);
        session.Run("click MainBottomView/bg/btns/btn3");
        session.Run("click BagView/bg/btns1/btn4");
        // The three spare pieces fill 3 of 100 slots.
        Assert.Contains("BagView/bg/count/Text \"3/100\"", session.Screen());

        session.Run("click BagView/bg/list/Viewport/Content/40102");
        // 2002 has level 2, so selling it first raises a prompt, and nothing is sent before btnOK.
        session.Run(DetailBtn + "4");
        var screen = session.Screen();
        Assert.Contains("PromptView/content/info \"该装备有强化等级是否继续出售?\"", screen);
        Assert.DoesNotContain(session.Server.Requests, r => r.Code == "SellEquip");
        session.Run("click PromptView/content/btnOK");
        Assert.Equal(2002, ((PBLong)session.Server.WaitForRequest("SellEquip").Message).Value);
        // The count falls from 3/100 to 2/100 as the reply drops 2002.
        screen = session.WaitFor("BagView/bg/count/Text \"2/100\"");
        Assert.DoesNotContain(screen, l => l.StartsWith("BagView/bg/list/Viewport/Content/40102"));
        Assert.DoesNotContain(screen, l => l.StartsWith("EquipDetailView") || l.StartsWith("PromptView"));
        Assert.Contains("message(Clone)/Text \"出售成功\"", screen);

        session.Run("click BagView/bg/btnSell");
        screen = session.Screen();
        // The two remaining pieces appear as one entry with a count of 2.
        Assert.Contains("SellView/content/list/Viewport/Content/item1/count \"*2\"", screen);
        Assert.Contains("SellView/content/count/Text \"全部\"", screen);
        session.Run("click SellView/content/list/Viewport/Content/item1");
        session.Run("click SellView/content/btnSell");

        var req = (PBPairIntIntList)session.Server.WaitForRequest("AutoSellEquip").Message;
        Assert.Equal(0, req.Key);
        // The six flags mark which entries are ticked; only the first, item1, is set.
        Assert.Equal(new[] { 1, 0, 0, 0, 0, 0 }, req.Value.List);
        // Dropping 2003 and 2004 empties the equipment tab to 0/100.
        screen = session.WaitFor("BagView/bg/count/Text \"0/100\"");
        Assert.DoesNotContain(screen, l => l.StartsWith("SellView") || l.StartsWith("BagView/bg/list/Viewport/Content/40"));
    }
}
