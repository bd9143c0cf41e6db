/*
 * Inventory screen. Five top tabs choose a category, and the fragment tab also shows three
 * sub-tabs. InitAllItems unregisters hot tips, destroys the rows pooled under "bagItem" and
 * rebuilds them: equipment comes from EquipManager, optionally filtered by the result of the
 * choose panel, and everything else comes from PlayerManager. Events registered in OnShow either
 * rebuild the whole list or, for count changes and item sales, update or remove the one row whose
 * name is the item's config id and refresh the capacity label.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using view;
using Protobuf;

public class BagPanel : PanelBase
{
    Button[] btnGroup = new Button[5];
    /// <summary>
    /// The currently selected top tab, -1 for none; the guard in OnBagTypeClick compares against
    /// it.
    /// </summary>
    int tabBagType = -1;

    Button[] fragBtnGroup = new Button[3];
    /// <summary>
    /// The currently selected fragment sub-tab, -1 when the fragment tab is not active; it is
    /// passed to GetItemListByType as the subtype.
    /// </summary>
    int fragBagType = -1;

    GameObject itemContent;
    GameObject itemPrefab;
    GameObject countObj;

    Text countText;
    GameObject addBtn;
    GameObject btnSell;
    GameObject btnChoose;

    /// <summary>
    /// Filter lists from the choose panel (quality, level, type). Only the next InitAllItems uses
    /// them, and it clears them at the end.
    /// </summary>
    List<List<int>> chooseInfo;

    public override void OnStart()
    {
        for (var i = 0; i < btnGroup.Length; i++)
        {
            int index = i;
            btnGroup[i] = CommonGameObject.GetChildComponent<Button>(rootObj, "bg/btns1/btn" + (i + 1));
            AddButtonClick(btnGroup[i], OnBagTypeClick, index);
        }

        for (var i = 0; i < fragBtnGroup.Length; i++)
        {
            int index = i;
            fragBtnGroup[i] = CommonGameObject.GetChildComponent<Button>(rootObj, "bg/subBtns/btn" + (i + 1));
            AddButtonClick(fragBtnGroup[i], OnBagFragTypeClick, index);
        }

        btnChoose = CommonGameObject.GetChild(rootObj, "bg/btnChoose");
        btnSell = CommonGameObject.GetChild(rootObj, "bg/btnSell");
        itemContent = CommonGameObject.GetChild(rootObj, "bg/list/Viewport/Content");
        itemPrefab = CommonGameObject.GetChild(itemContent, "item");
        countObj = CommonGameObject.GetChild(rootObj, "bg/count");
        addBtn = CommonGameObject.GetChild(countObj, "add");
        countText = CommonGameObject.GetChildComponent<Text>(countObj, "Text");


        AddButtonClick(addBtn, OnAddCountClick);
        AddButtonClick(btnSell, OnSellClick);
        AddButtonClick(btnChoose, OnChooseClick);
    }

    public override void OnShow()
    {
        RegisterEvent(GameEventID.GEPlayerFragCompose, OnPlayerFragCompose);
        RegisterEvent(GameEventID.GEBagItemCountChange, OnBagInfoUpdate);
        RegisterEvent(GameEventID.GEEquipSell, OnPlayerFragCompose);
        RegisterEvent(GameEventID.GEEquipBagCount, OnEquipBagCount);  // 背包数量更新
        RegisterEvent(GameEventID.GEItemSell, OnBagInfoUpdate);  // 物品出售

        // Both selections are reset so the same-tab guards do not skip the first rebuild when the
        // panel reopens on the tab it was closed on.
        tabBagType = -1;
        fragBagType = -1;

        // args[0], when given, is the tab index to open on; otherwise tab 0 opens.
        if (args != null && args.Length > 0)
        {
            OnBagTypeClick(null, (int)args[0]);
        }
        else
        {
            OnBagTypeClick(null, 0);
        }
    }

    public override void OnClose()
    {
        tabBagType = -1;
        base.OnClose();
    }

    void OnEquipBagCount(ClientEvent e)
    {
        // The label reads used/max: 37 equipment against a capacity of 100 shows 37/100.
        countText.text = $"{Singleton<EquipManager>.Instance.GetAllEquips().Count}/{Singleton<PlayerManager>.Instance.BagMaxCount}";
    }

    void OnPlayerFragCompose(ClientEvent e)
    {
        InitAllItems();
    }

    void OnBagInfoUpdate(ClientEvent e)
    {
        // Parameter 0 is an item config id. Rows are named after config ids, so this finds the row
        // for that item if it is on the current tab. A positive count rewrites the row's count
        // text, and zero or less removes the row.
        var confid = e.GetParameter<int>(0);
        var itemObj = getItemByKeyAndNameInfo("bagItem", $"{confid}");
        if (itemObj)
        {
            var countText = CommonGameObject.GetChildComponent<Text>(itemObj, "count");
            if (Singleton<PlayerManager>.Instance.GetItemCountById(confid) > 0)
            {
                countText.text = Singleton<PlayerManager>.Instance.GetItemCountById(confid).ToString();
            }
            else
            {
                // The hot tip registered for the row is unregistered before the row is destroyed.
                var eve = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEUnRegisterHotTips);

                eve.AddParameter(this);
                eve.AddParameter(itemObj);

                destoryOneItemByItem("bagItem", itemObj);
            }
        }

        // This runs even when no row matched, so the capacity label stays current.
        OnEquipBagCount(null);
    }

    // 背包类型点击
    public void OnBagTypeClick(GameObject go, int ntype)  // ntype 0 全部 1 装备 2 碎片 3 武学 4 其他
    {
        // Clicking the current tab does nothing.
        if (this.tabBagType == ntype) return;

        this.tabBagType = ntype;

        GameUtil.SetTabStatus(btnGroup, this.tabBagType);

        // Tab 2 shows the sub-tabs and selects sub-tab 0, which rebuilds the list itself.
        // fragBagType is reset to -1 on show and whenever another tab is chosen, so arriving from
        // another tab this selection passes its guard. Other tabs hide the sub-tabs and clear the
        // subtype before rebuilding.
        if (ntype == 2)
        {
            CommonGameObject.GetChild(this.rootObj, "bg/subBtns").SetActive(true);
            OnBagFragTypeClick(null, 0);
        }
        else
        {
            CommonGameObject.GetChild(this.rootObj, "bg/subBtns").SetActive(false);
            fragBagType = -1;
            InitAllItems();
        }
    }


    // 点击背包碎片
    public void OnBagFragTypeClick(GameObject go, int ntype)  // ntype 0 武器 1 护甲 2 饰品
    {
        if (this.fragBagType == ntype) return;

        this.fragBagType = ntype;

        GameUtil.SetTabStatus(fragBtnGroup, ntype);

        InitAllItems();
    }

    // 点击扩充背包
    void OnAddCountClick(GameObject go)
    {
        // Sends the purchase request, with no payload, only if the prompt is confirmed.
        System.Action<bool> ok = (sure) =>
        {
            if (sure)
            {
                Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.BuyBagCount, null);
            }
        };

        // The prompt text shows the cost from GetBuyBagCountCost and the slot gain from
        // GetBagOpenCount.
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIPrompt, true,
            "扩充背包",
            $"是否花费<size=25><b><color=green>{Singleton<SystemProvider>.Instance.GetBuyBagCountCost()}</color></b></size>元宝扩充<size=25><b><color=green>{Singleton<SystemProvider>.Instance.GetBagOpenCount()}</color></b></size>格子",
            false,
            ok);
    }

    public void OnSellClick(GameObject go)
    {
        Singleton<IL_UIManager>.GetInstance().ShowView(GameSetting.NameUISell, true);
    }

    void OnChooseClick(GameObject go)
    {
        // The choose panel calls this back with its filter lists; it stores them and rebuilds, and
        // InitAllItems then discards them.
        System.Action<List<List<int>>> ok = (data) =>
        {
            this.chooseInfo = data;
            InitAllItems();
        };
        Singleton<IL_UIManager>.GetInstance().ShowView(GameSetting.NameUIBagChoose, true, ok);
    }

    public void OnItemFuncClick(GameObject go, int confId)
    {
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIItemDetail, true, "item", confId);
    }

    public void InitAllItems()
    {
        // Tabs 1 to 3 map to ItemType by adding one to the tab index (tab 1 gives enum value 2);
        // tabs 0 and 4 are remapped to NORMAL and QIZHEN.
        var type = (ItemType)this.tabBagType + 1;

        if (this.tabBagType == 0) type = ItemType.NORMAL;
        else if (this.tabBagType == 4) type = ItemType.QIZHEN;

        // Each existing row's hot tip is unregistered before all rows are destroyed, since the
        // rows are rebuilt from scratch.
        for (int i = 0; i < this.getListItems("bagItem").Count; i++)
        {
            var eUn = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEUnRegisterHotTips);
            eUn.AddParameter(this);
            eUn.AddParameter(this.getListItems("bagItem")[i]);
        }

        destoryAllPerfabItems("bagItem");

        if (type == ItemType.EQUIP)
        {
            List<PBEquip> eLists;

            if (chooseInfo != null)
            {
                eLists = Singleton<EquipManager>.Instance.GetAllEquipByChooseInfo(chooseInfo);
            }
            else
            {
                eLists = Singleton<EquipManager>.Instance.GetAllEquips();
            }

            eLists = Singleton<EquipManager>.Instance.SortEquipsSmallToBig(eLists, false);


            eLists.ForEach(e =>
            {
                GameUtil.InitPrefabItem(itemContent, getListItemPerfab("bagItem", itemPrefab), (o) =>
                {
                    var conf = Singleton<ItemProvider>.Instance.GetConfById(e.EquipId);
                    var equipConf = Singleton<EquipProvider>.Instance.GetConfById(e.EquipId);

                    var name = CommonGameObject.GetChildComponent<Text>(o, "name");
                    var count = CommonGameObject.GetChildComponent<Text>(o, "count");

                    GameUtil.FreshItemNameWithQuality(name, conf.id);
                    // Shows the equipment stage, taken from numInfo by the config level, and then
                    // the instance level.
                    count.text = $"{StringConst.numInfo[equipConf.level]}阶 / LV.{e.Level}";
                    // The row name is the equip config id, matching the lookup in OnBagInfoUpdate.
                    o.name = $"{e.EquipId}";

                    // The tuple carries the config id and the entity id so OnItemClick can find
                    // this exact equipment instance.
                    AddButtonClick(o, OnItemClick, new System.Tuple<int, long>(e.EquipId, e.EntityId));

                });
            });

            // The capacity label and the sell and filter buttons are shown only on the equipment
            // branch.
            countObj.SetActive(true);
            btnSell.SetActive(true);
            btnChoose.SetActive(true);

            OnEquipBagCount(null);
        }
        else
        {
            // On the fragment tab the sub-tab's subtype is passed here; on other tabs fragBagType
            // is passed as -1.
            var allItems = Singleton<PlayerManager>.Instance.GetItemListByType(type, this.fragBagType);
            // The sort key is the negated item quality, so higher quality gives the smaller key.
            GameUtil.SortByFunction(allItems, e => -Singleton<ItemProvider>.Instance.GetConfById(e.Item1).quality);

            allItems.ForEach(e =>
            {
                GameUtil.InitPrefabItem(itemContent, getListItemPerfab("bagItem", itemPrefab), (o) =>
                {
                    // Fragment and wugong rows register a hot tip holding the row, a string key
                    // and the item id. InitAllItems and OnBagInfoUpdate unregister it when the row
                    // goes away.
                    if (type == ItemType.FRAG)  // 碎片飘字
                    {
                        var cEvent = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips);
                        cEvent.AddParameter(this);
                        cEvent.AddParameter(o);
                        cEvent.AddParameter(StringKey.BAG_FRAG_ONE_TIPS, 0f, 0f);
                        cEvent.AddParameter(e.Item1);
                    }
                    else if (type == ItemType.WUGONG)
                    {
                        var cEvent = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips);
                        cEvent.AddParameter(this);
                        cEvent.AddParameter(o);
                        cEvent.AddParameter(StringKey.BAG_WUGONG_ONE_TIPS, 0f, 0f);
                        cEvent.AddParameter(e.Item1);
                    }

                    var conf = Singleton<ItemProvider>.Instance.GetConfById(e.Item1);

                    var name = CommonGameObject.GetChildComponent<Text>(o, "name");
                    var count = CommonGameObject.GetChildComponent<Text>(o, "count");

                    GameUtil.FreshItemNameWithQuality(name, conf.id);
                    // Count shows as "x 3" for three of an item.
                    count.text = "x " + e.Item2.ToString();
                    o.name = e.Item1.ToString();



                    // Here the tuple's second value is the item count, not an entity id;
                    // OnItemClick reads it as an entity id only for equipment.
                    AddButtonClick(o, OnItemClick, e);

                });
            });

            countObj.SetActive(false);
            btnSell.SetActive(false);
            btnChoose.SetActive(false);
        }
        // Clearing here makes a filter apply to one rebuild only, so any later rebuild lists all
        // equipment.
        this.chooseInfo = null;
    }

    /// <summary>
    /// Dispatches on the item config's type. Equipment opens only if the instance is still found by
    /// entity id. Wugong opens the book panel with just the config id, which that panel treats as
    /// opened from the bag. Other items pass the whole tuple, and unknown config ids do nothing.
    /// </summary>
    void OnItemClick(GameObject go, System.Tuple<int, long> data)
    {
        var item = Singleton<ItemProvider>.Instance.GetConfById(data.Item1);

        if (item == null) return;

        if (item.type == ItemType.EQUIP)
        {
            var equip = Singleton<EquipManager>.Instance.GetEquipByEntityId(data.Item2);
            if (equip != null)
            {
                Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIEquipDetail, true, equip);
            }
        }
        else if (item.type == ItemType.WUGONG)
        {
            Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIItemBookDetail, true, data.Item1);
        }
        else
        {
            Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIItemDetail, true, data);
        }
    }
}
