/*
 * Runs a five-tab equipment panel. Tab 0 strengthens one piece of equipment by consuming other
 * selected pieces, tab 1 runs Chuancheng from a source to a target, tab 2 runs Ronglian on one
 * chosen extra-attribute slot of a target, tab 3 submits four chosen Qizhen ids for RongZhen, and
 * tab 4 requests ZhuZhen for a chosen slot and count. OnStart looks up the UI objects and wires
 * every button once. OnShow reads args to pick the opening tab and equipment, then registers the
 * server-result events. Every tab switch clears the selection fields through ClearTempData and
 * redraws that tab. Click handlers check the selections and holdings locally before sending a
 * request, and the event handlers reset selections and redraw from EquipManager data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf.Collections;
using Protobuf;
using UnityEngine;
using UnityEngine.UI;
using view;

public class EquipOperationPanel: PanelBase
{
    /// <summary>
    /// Item1 is the tab index given to OnShow. Item2 is the entity id of the equipment handed in
    /// for tabs 0–2, or 0 otherwise. Each tab's Update*Info method reads Item2 only when Item1
    /// equals its own index, so equipment handed in for one tab never preselects another.
    /// </summary>
    private Tuple<int, long> operationArgs;
    /// <summary>
    /// Tab buttons and their content roots share indices 0–4. OnStart fills both arrays from
    /// bg/btns/btnN and bg/objN, with N one above the index.
    /// </summary>
    private Button[] btns = new Button[5];
    private GameObject[] objs = new GameObject[5];
    private GameObject strenItem;
    private GameObject ccItem1;
    private GameObject ccItem2;
    private GameObject rlItem1;
    private GameObject rlItem2;
    private GameObject equipContent;
    private GameObject equipPrefab;
    private GameObject strenAttrContnet;
    private GameObject strenAttrPrefab;
    /// <summary>
    /// Entity ids of the current selections. 0 marks no selection, and ClearTempData restores it.
    /// </summary>
    private long currentStrenEquip = 0;
    private long currentCcSrcId = 0;
    private long currentCcTargetId = 0;
    private long currentRlSrcId = 0;
    private long currentRlTargetId = 0;
    /// <summary>
    /// Slot index of the target's extra attribute picked for Ronglian. -1 means none, which blocks
    /// the request in OnRonglianButtonClick.
    /// </summary>
    private long currentRlChooseIndex = -1;
    /// <summary>
    /// The row whose Image highlight is on, kept so the next pick can switch it off.
    /// </summary>
    private GameObject currentRlChooseAttr;
    private GameObject btnStrengthen;
    private GameObject btnPut20;
    private GameObject btnChuancheng;
    private GameObject btnRonglian;
    private GameObject btnRongZhen;
    private GameObject btnZhuZhen;
    private GameObject btnZhuzhenAdd;
    private GameObject btnZhuzhenReduce;
    private GameObject btnRongZhenHelp;
    private GameObject btnZhuZhenHelp;
    /// <summary>
    /// Four RongZhen material slots and six ZhuZhen choice slots, indexed from 0.
    /// </summary>
    private GameObject[] rongzhenItems = new GameObject[4];
    private GameObject[] zhuzhenItems = new GameObject[6];
    /// <summary>
    /// Entity ids of the equipment chosen to be consumed by strengthening. OnEquipChoose2StrenClick
    /// toggles them, and they are sent with currentStrenEquip.
    /// </summary>
    private List<long> choose2Stren = new List<long>();
    /// <summary>
    /// Starts at -1 so that OnZhuZhenChooseButtonClick acts even for slot 0. The request sends this
    /// value plus one.
    /// </summary>
    private int chooseZhuzhenIndex = -1;
    /// <summary>
    /// Batch count for ZhuZhen, kept at 1 or more by the reduce button. ClearTempData does not
    /// reset it, so it carries across tab switches.
    /// </summary>
    private int currentZhuzhenCount = 1;
    /// <summary>
    /// Qizhen item ids chosen for RongZhen. The selection view's callback replaces the whole list,
    /// and a GEQizhenRongzhu event clears it.
    /// </summary>
    private List<int> chooseQizhenIds = new List<int>();
    
    /// <summary>
    /// Looks up every child object and wires all click handlers once. The other methods assume
    /// these fields are filled. Each tab button passes its own index i, so one handler serves all
    /// five tabs.
    /// </summary>
    public override void OnStart()
    {
        for (int i = 0; i < 5; i++)
        {
            btns[i] = CommonGameObject.GetChildComponent<Button>(rootObj, "bg/btns/btn"+(i+1));
            objs[i] = CommonGameObject.GetChild(rootObj, "bg/obj"+(i+1));
            AddButtonClick(btns[i], OnEquipOperationTypeClick, i);
        }
        
        // 强化
        equipContent = CommonGameObject.GetChild(objs[0], "list/Viewport/Content");
        // The first child under the list content is the template that every equipment row is
        // cloned from.
        equipPrefab = CommonGameObject.GetChild(equipContent, "item");
        
        btnStrengthen = CommonGameObject.GetChild(objs[0], "btnStren");
        btnPut20 = CommonGameObject.GetChild(objs[0], "btnPut20");
        btnChuancheng = CommonGameObject.GetChild(objs[1], "btnCc");
        btnRonglian = CommonGameObject.GetChild(objs[2], "btnRonglian");
        
        
        
        // Attribute rows for the strengthen preview are cloned from the "item" child of this
        // container.
        strenAttrContnet = CommonGameObject.GetChild(objs[0], "top/attr");

        strenAttrPrefab = CommonGameObject.GetChild(strenAttrContnet, "item");

        strenItem = CommonGameObject.GetChild(objs[0], "top/itemSrc");

        ccItem1 = CommonGameObject.GetChild(objs[1], "top/itemSrc");
        ccItem2 = CommonGameObject.GetChild(objs[1], "top/itemTarget");

        rlItem1 = CommonGameObject.GetChild(objs[2], "top/itemSrc");
        rlItem2 = CommonGameObject.GetChild(objs[2], "top/itemTarget");

       
        // RongZhen slots come from bg/obj4, the same root as objs[3]. ZhuZhen slots come from
        // bg/obj5, the same root as objs[4]. Each slot passes its own index to its handler.
        for (int i = 0; i < rongzhenItems.Length; i++)
        {
            rongzhenItems[i] = CommonGameObject.GetChild(rootObj, "bg/obj4/bottom/item" + (i + 1));
            AddButtonClick(rongzhenItems[i], OnRongZhenChooseButtonClick,i);
        }

        for (int i = 0; i < zhuzhenItems.Length; i++)
        {
            zhuzhenItems[i] = CommonGameObject.GetChild(rootObj, "bg/obj5/bottom/item" + (i + 1));
            AddButtonClick(zhuzhenItems[i], OnZhuZhenChooseButtonClick, i);
        }

        btnRongZhen = CommonGameObject.GetChild(objs[3], "btnRongZhen");
        btnZhuZhen = CommonGameObject.GetChild(objs[4], "btnZhuZhen");
        btnRongZhenHelp = CommonGameObject.GetChild(objs[3], "btnHelp");
        btnZhuZhenHelp = CommonGameObject.GetChild(objs[4], "btnHelp");
        btnZhuzhenAdd = CommonGameObject.GetChild(objs[4], "info/count/add");
        btnZhuzhenReduce = CommonGameObject.GetChild(objs[4], "info/count/reduce");
        
        AddButtonClick(btnStrengthen, OnStrengthenClick);
        AddButtonClick(btnPut20, OnFastPutTwentyClick);
        AddButtonClick(btnChuancheng, OnChuanChenButtonClick);
        AddButtonClick(btnRonglian, OnRonglianButtonClick);
        AddButtonClick(btnRongZhen, OnRongZhenButtonClick);
        AddButtonClick(btnZhuZhen, OnZhuZhenButtonClick);
        AddButtonClick(btnRongZhenHelp, OnRongZhenHelpButtonClick);
        AddButtonClick(btnZhuZhenHelp, OnZhuZhenHelpButtonClick);
        AddButtonClick(btnZhuzhenAdd, OnZhuZhenAddButtonClick);
        AddButtonClick(btnZhuzhenReduce, OnZhuZhenReduceButtonClick);
        AddBackButtonClick();
    }
    
    /// <summary>
    /// Redraws only the target's attribute rows after a rollback result. OnRonglianEquip has
    /// already cleared the source.
    /// </summary>
    private void OnRonglianEquipRollback(ClientEvent e)
    {
        UpdateRonglianAttribute(false);
    }
    
    /// <summary>
    /// Handles a Ronglian result. It drops the source selection and redraws the source cell and
    /// both attribute columns, while the target id stays selected.
    /// </summary>
    private void OnRonglianEquip(ClientEvent e)
    {
        currentRlSrcId = 0;
        UpdateRonglianItem(true);
        UpdateRonglianAttribute(true);
        UpdateRonglianAttribute(false);

        int oldCount = e.GetParameter<int>(0);
        int newCount = e.GetParameter<int>(1);

        // The player is asked whether to keep the previous attributes only when the first event
        // parameter is positive. Confirming sends EquipRonglianRollback for currentRlTargetId as
        // it stands when the player answers. Declining sends nothing.
        if (oldCount > 0)
        {
            Action<bool> func = (bool sure) =>
            {
                if (sure)
                {
                    Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.EquipRonglianRollback, PBUtil.Long(currentRlTargetId));
                }
            };

            Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIPrompt, true, new object[] {"装备熔炼", "需要保留之前属性吗？", false, func});
        }
    }

    /// <summary>
    /// After a Chuancheng result, drops the source selection but keeps the target, so both cells
    /// redraw with only the target chosen.
    /// </summary>
    private void OnChuanchenEquip(ClientEvent e)
    {
        currentCcSrcId = 0;
        UpdateChuanchenSrcInfo();
        UpdateChuanChenTargetInfo();
    }

    /// <summary>
    /// The first event parameter lists the consumed entity ids. Each row whose name equals one of
    /// those ids is destroyed. This depends on UpdateAllEquips naming each row after its entity id.
    /// The header then recomputes against the strengthened equipment's current data.
    /// </summary>
    private void OnStrengthenEquip(ClientEvent e)
    {
        RepeatedField<long> langs = e.GetParameter<RepeatedField<long>>(0);
        choose2Stren.Clear();
        foreach (long langObjId in langs)
        {
            GameObject item = getItemByKeyAndNameInfo("equipItem", "" + langObjId);
            
            if (item)
            {
                destoryOneItemByItem("equipItem", item);    
            }
        }
        
        UpdateStrenExpInfo(Singleton<EquipManager>.Instance.GetEquipByEntityId(currentStrenEquip));
    }
    
    /// <summary>
    /// 发送熔炼请求
    /// </summary>
    /// <param name="go"></param>
    private void OnRonglianButtonClick(GameObject go)
    {
        PBEquip targetEquip = Singleton<EquipManager>.Instance.GetEquipByEntityId(currentRlTargetId);

        if (targetEquip == null)
        {
            GameUtil.ShowUIMessage("请选择需要熔炼的目标装备");
            return;
        }

        PBEquip srcEquip = Singleton<EquipManager>.Instance.GetEquipByEntityId(currentRlSrcId);

        if (srcEquip == null)
        {
            GameUtil.ShowUIMessage("请选择需要被熔炼的装备");
            return;
        }

        if (currentRlChooseIndex < 0)
        {
            GameUtil.ShowUIMessage("请选择需要熔炼的属性词条");
            return;
        }
        
        ItemCfg targetCfg = Singleton<ItemProvider>.Instance.GetConfById(targetEquip.EquipId);
        EquipCfg cfg = Singleton<EquipProvider>.Instance.GetConfById(targetEquip.EquipId);
        int cost = Singleton<SystemProvider>.Instance.GetRonglianCostByQualityAndLevel(targetCfg.quality, cfg.level);

        if (Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.TONGQIAN) < cost)
        {
            GameUtil.ShowUIMessage(Singleton<ItemProvider>.Instance.GetConfById(101).name + "不足!");
            return;
        }
        
        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.EquipRonglian, PBUtil.TripleLong(currentRlSrcId, currentRlTargetId, currentRlChooseIndex));
    }
    
    /// <summary>
    /// 发送传承请求
    /// </summary>
    /// <param name="go"></param>
    private void OnChuanChenButtonClick(GameObject go)
    {
        PBEquip srcEquip = Singleton<EquipManager>.Instance.GetEquipByEntityId(currentCcSrcId);

        if (srcEquip == null)
        {
            GameUtil.ShowUIMessage("请选择传承的原装备");
            return;
        }
        
        PBEquip targetEquip = Singleton<EquipManager>.Instance.GetEquipByEntityId(currentCcTargetId);

        if (targetEquip == null)
        {
            GameUtil.ShowUIMessage("请选择传承的目标装备");
            return;
        }

        int cost = Singleton<SystemProvider>.Instance.GetChuanchengCostByLevel(srcEquip.Level);
        
        if (Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.TONGQIAN) < cost)
        {
            GameUtil.ShowUIMessage(Singleton<ItemProvider>.Instance.GetConfById(101).name + "不足！");
            return;
        }
        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.EquipChuancheng, PBUtil.PairLong(currentCcSrcId, currentCcTargetId));
    }

    /// <summary>
    /// 发送强化请求
    /// </summary>
    /// <param name="go"></param>
    private void OnStrengthenClick(GameObject go)
    {
        if (choose2Stren.Count <= 0)
        {
             GameUtil.ShowUIMessage("沒有选择需要消耗吞噬的装备");
             return;
        }
        
        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.StrengthenEquip, PBUtil.longLongList(currentStrenEquip, choose2Stren));
    }

    /// <summary>
    /// args[0] must be the tab index. For tabs 0–2, args[1] is cast straight to PBEquip, so
    /// something else in that slot throws. For tabs 3 and 4, args[1] is not read and entityId stays
    /// 0.
    /// </summary>
    public override void OnShow()
    {
        int index = (int) args[0];
        long entityId = 0;

        if (index == 0 || index == 1 || index == 2)
        {
            entityId = ((PBEquip) args[1]).EntityId;
        }

        operationArgs = new Tuple<int, long>(index, entityId);
        // Passing null as the button opens the tab as if it were clicked. If the index is 3 or 4
        // and function 3 is not open, this returns early and no tab is drawn.
        OnEquipOperationTypeClick(null, index);
        
        // 刷新熔针开启状态
        {
            // Two GECheckGameFunLockState events are queued, one for each of the buttons for tabs
            // 3 and 4. Each carries the button object, function id 3, false and a pair of 0.6
            // floats.
            ClientEvent @event =
                Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GECheckGameFunLockState, false);
            @event.AddParameter(btns[3].gameObject);
            @event.AddParameter(3);
            @event.AddParameter(false);
            @event.AddParameter(new object[] {0.6f, 0.6f});
        }
        {
            ClientEvent @event =
                Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GECheckGameFunLockState, false);
            @event.AddParameter(btns[4].gameObject);
            @event.AddParameter(3);
            @event.AddParameter(false);
            @event.AddParameter(new object[] {0.6f, 0.6f});
        }
        // Registered after the first draw, so these handlers only react to results that arrive
        // while the panel is shown.
        RegisterEvent(GameEventID.GEStrengthenEquip, OnStrengthenEquip);
        RegisterEvent(GameEventID.GEChuanchenEquip, OnChuanchenEquip);
        RegisterEvent(GameEventID.GERonglianEquip, OnRonglianEquip);
        RegisterEvent(GameEventID.GERonglianEquipRollback, OnRonglianEquipRollback);
        RegisterEvent(GameEventID.GEQizhenRongzhu, OnQizhenRongzhu);
    }
    
    /// <summary>
    /// Resets every selection except chooseQizhenIds, currentZhuzhenCount and the
    /// currentRlChooseAttr reference. Chosen Qizhen ids therefore survive a tab switch.
    /// </summary>
    private void ClearTempData()
    {
        currentStrenEquip = 0;
        choose2Stren.Clear();

        currentCcSrcId = 0;
        currentCcTargetId = 0;

        currentRlSrcId = 0;
        currentRlTargetId = 0;
        currentRlChooseIndex = -1;
        
        chooseZhuzhenIndex = -1;
    }
    
    /// <summary>
    /// Tabs 3 and 4 are gated on function 3 being open. The gate runs before any tab state changes,
    /// so a locked click leaves the current tab and its selections untouched.
    /// </summary>
    private void OnEquipOperationTypeClick(GameObject go, int index)
    {
        // 熔针和铸针功能需要开启
        if (index == 3 || index == 4)
        {
            if(!Singleton<FunOpenProvider>.Instance.GetFunIsOpenByFunId(3))
                return;
        }
        // Clearing after the tab switch means each Update*Info starts from operationArgs rather
        // than from the previous tab's choices.
        GameUtil.SetTabStatus(btns, index);
        GameUtil.SetTabObjectShow(objs, index);
        ClearTempData();
        
        switch (index)
        {
            case 0:
                UpdateEquipStrenInfo();
                break;
            case 1:
                UpdateEquipChuanchengInfo();
                break;
            case 2:
                UpdateEquipRonglianInfo();
                break;
            case 3:
                UpdateRongZhenInfo();
                break;
            case 4:
                // Tab 4 opens by selecting ZhuZhen slot 0. This works because ClearTempData has
                // just set chooseZhuzhenIndex to -1, so the same-index early return does not fire.
                OnZhuZhenChooseButtonClick(null,0);
                break;
        }
    }
    
    /// <summary>
    /// Uses the equipment handed in only when the panel was opened on tab 0. Otherwise the id is 0,
    /// and the cell shows the plus image and the desc hint.
    /// </summary>
    private void UpdateEquipStrenInfo()
    {
        long entityId = operationArgs.Item1 == 0 ? operationArgs.Item2 : 0;
        PBEquip equip = Singleton<EquipManager>.Instance.GetEquipByEntityId(entityId);

        // Must be set before UpdateAllEquips, whose row filter compares every listed entity
        // against it.
        currentStrenEquip = entityId;

        UpdateStrenExpInfo(equip);
        UpdateAllEquips();

        GameObject go = CommonGameObject.GetChild(strenItem, "Image");
        Text name = CommonGameObject.GetChildComponent<Text>(strenItem, "Text");
        
        if (equip == null)
        {
            go.SetActive(true);
            name.gameObject.SetActive(false);
            
            CommonGameObject.GetChild(objs[0], "top/desc").SetActive(true);
        }
        else
        {
            CommonGameObject.GetChild(objs[0], "top/desc").SetActive(false);
            go.SetActive(false);
            name.gameObject.SetActive(true);

            GameUtil.FreshItemNameWithQuality(name, equip.EquipId);
        }
    }

    /// <summary>
    /// Rebuilds the strengthen list from GetAllStrenEquips, destroying the old rows first. Each row
    /// is renamed to its entity id, which OnFastPutTwentyClick parses back and OnStrengthenEquip
    /// uses to find rows.
    /// </summary>
    private void UpdateAllEquips()
    {
        List<PBEquip> allStrenEquips = Singleton<EquipManager>.Instance.GetAllStrenEquips();
        destoryAllPerfabItems("equipItem");

        allStrenEquips.ForEach(e =>
        {
            // 当前被强化的是人物身上穿的装备，则会出现问题
            if (currentStrenEquip != 0 && !Singleton<PlayerManager>.Instance.GetWearEquips().Contains(currentStrenEquip) &&
                currentStrenEquip == e.EntityId)
            {
                CommonDebugLog.Log(" do nothing ==");
                return;
            }

            GameUtil.InitPrefabItem(equipContent, getListItemPerfab("equipItem", equipPrefab), o =>
            {
                EquipCfg eCfg = Singleton<EquipProvider>.Instance.GetConfById(e.EquipId);
                Text name = CommonGameObject.GetChildComponent<Text>(o, "name");
                ItemCfg itemCfg = Singleton<ItemProvider>.Instance.GetConfById(e.EquipId);
                // The label combines the item name, a tier taken from StringConst.numInfo at the
                // config level, and the entity's level. The colour is taken from
                // StringConst.colorInfo at the item quality, so both tables must cover those
                // values.
                name.text = $"{itemCfg.name}-{StringConst.numInfo[eCfg.level]}阶({e.Level}级)";
                name.color = StringConst.colorInfo[itemCfg.quality];

                AddButtonClick(o, OnEquipChoose2StrenClick, e.EntityId);
                o.name = "" + e.EntityId;
            });
        });
    }

    /// <summary>
    /// Toggles the entity in choose2Stren and shows or hides the row's select marker to match, then
    /// recomputes the header. Clicking a row twice leaves the selection as it was.
    /// </summary>
    private void OnEquipChoose2StrenClick(GameObject go, long entityId)
    {
        GameObject select = CommonGameObject.GetChild(go, "select");
        if (choose2Stren.Contains(entityId))
        {
            choose2Stren.Remove(entityId);
            select.SetActive(false);
        }
        else
        {
            choose2Stren.Add(entityId);
            select.SetActive(true);
        }
        
        UpdateStrenExpInfo(Singleton<EquipManager>.Instance.GetEquipByEntityId(currentStrenEquip));
    }
    
    /// <summary>
    /// Empties the selection, then sends the first 20 rows through the toggle handler. Because the
    /// list starts empty, every toggle adds, so min(20, row count) pieces end up chosen. Rows from
    /// index 20 on only get their marker hidden. Each toggle recomputes the header, so that runs up
    /// to 20 times.
    /// </summary>
    private void OnFastPutTwentyClick(GameObject go)
    {
        choose2Stren.Clear();
        for (int i = 0; i < getListItems("equipItem").Count; i++)
        {
            if (i < 20)
            {
                OnEquipChoose2StrenClick(getListItems("equipItem")[i],long.Parse(getListItems("equipItem")[i].name));
            }
            else
            {
                CommonGameObject.GetChild(getListItems("equipItem")[i], "select").SetActive(false);
            }
        }
    }

    /// <summary>
    /// Rebuilds the preview: one level row, then one row for each base attribute. Values grow 10%
    /// per level with integer division. Base 200 at level 3 shows 200*130/100=260, and with
    /// addLevel 2 the target shows 200*150/100=300. The caller passes leftover exp as addExp, so
    /// the placeholder shows only when no level is gained and the leftover is 0.
    /// </summary>
    private void UpdateAttrChange(PBEquip equip, int addLevel, int addExp)
    {
        destoryAllPerfabItems("attrItem");
        // Target texts turn green only when at least one level is gained.
        Color targetColor = addLevel > 0 ? Color.green : Color.black;
        
        // 固有等级
        GameUtil.InitPrefabItem(strenAttrContnet,getListItemPerfab("attrItem", strenAttrPrefab), o =>
        {
            Text current = CommonGameObject.GetChildComponent<Text>(o, "current");
            Text target = CommonGameObject.GetChildComponent<Text>(o, "target");
            
            current.text = "等级：" + equip.Level;
            
            if (addExp == 0 && addLevel == 0)
            {
                target.text = "一一一";
            }
            else
            {
                target.text = "" + (equip.Level + addLevel);
            }
            target.color = targetColor;
        });

        // 根据配置增加属性变化
        EquipCfg eCfg = Singleton<EquipProvider>.Instance.GetConfById(equip.EquipId);
        Singleton<EquipStrenAttrProvider>.Instance.GetBaseAttrByConf(eCfg).ForEach(e =>
        {
            GameUtil.InitPrefabItem(strenAttrContnet, getListItemPerfab("attrItem", strenAttrPrefab), o =>
            {
                Text current = CommonGameObject.GetChildComponent<Text>(o, "current");
                Text target = CommonGameObject.GetChildComponent<Text>(o, "target");

                current.text = Singleton<AttrNameProvider>.Instance.GetAttrDescById((int)e.key) + "：" + 
                               GameUtil.getAttrValueDesc((int)e.key, e.value * (100 + 10 * equip.Level) / 100);

                if (addExp == 0 && addLevel == 0)
                {
                    target.text = "一一一";
                }
                else
                {
                    target.text = GameUtil.getAttrValueDesc((int)e.key, e.value * (100 + 10 * (equip.Level + addLevel))/ 100);
                }


                target.color = targetColor;
            });
        });
    }

    /// <summary>
    /// 刷新进度条,吞噬界面
    /// </summary>
    private void UpdateStrenExpInfo(PBEquip equip)
    {
        int allCount = Singleton<EquipManager>.Instance.GetAllEquips().Count;
        if (equip != null  && !Singleton<PlayerManager>.Instance.GetWearEquips().Contains(equip.EntityId))
        {
            allCount--;
        }
        Text levelText = CommonGameObject.GetChildComponent<Text>(objs[0], "top/level");
        Text choose = CommonGameObject.GetChildComponent<Text>(objs[0], "stren/chooseNum");
        Text gain = CommonGameObject.GetChildComponent<Text>(objs[0], "stren/gainValue");
        Slider slider = CommonGameObject.GetChildComponent<Slider>(objs[0], "stren/progress");
        Text progress = CommonGameObject.GetChildComponent<Text>(objs[0], "stren/progress/Text");
        Text cost = CommonGameObject.GetChildComponent<Text>(btnStrengthen, "cost");
        
        if (equip != null)
        {
            EquipCfg cfg = Singleton<EquipProvider>.Instance.GetConfById(equip.EquipId);
            
            // With no config, every text keeps whatever it showed before.
            if (cfg == null)
            {
                return;
            }

            // GetChooseEquipExp turns the chosen ids into the exp they would add to this
            // equipment.
            int addExp = GameUtil.GetChooseEquipExp(choose2Stren, equip);

            gain.text = $"可获得强化值：{addExp}";

            levelText.text = $"等级{equip.Level}/{cfg.max_level}";
            choose.text = $"已选：{choose2Stren.Count}/{allCount}";
            CommonDebugLog.Log(" current exp is "+equip.StrenExp);
            // Feeds the current level and the total exp after adding into the table. Item1 is the
            // number of levels gained and Item2 the exp left over. maxExp is the exp requirement
            // of the resulting level, so the bar reads leftover/required.
            Tuple<int, int> addLevelAndExp = Singleton<EquipStrenExpProvider>.Instance.GetAddLevelAndRemainExp(equip.Level, equip.StrenExp + addExp);
            
            int maxExp = Singleton<EquipStrenExpProvider>.Instance.GetConfById(equip.Level + addLevelAndExp.Item1).exp;

            progress.text = $"{ addLevelAndExp.Item2} / " + $"{ maxExp}";
            slider.value = 1f * addLevelAndExp.Item2 / maxExp;

            // The cost is the added exp times GetStrenCost. For example, 90 exp at 5 each shows
            // 450, in red when above the TONGQIAN holding and green otherwise.
            int costValue = addExp * Singleton<SystemProvider>.Instance.GetStrenCost();
            if (costValue > Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.TONGQIAN))
            {
                cost.text =
                    $"{GameUtil.GetItemInfoById(101).Item1}：<color=#D40000>{costValue}/{Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.TONGQIAN)}</color>";
            }
            else
            {
                cost.text =
                    $"{GameUtil.GetItemInfoById(101).Item1}：<color=#009F00>{costValue}/{Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.TONGQIAN)}</color>";   
            }
            
            UpdateAttrChange(equip, addLevelAndExp.Item1 ,addLevelAndExp.Item2);
        }
        else
        {
            // With no equipment chosen, every figure shows zero except the holding and the total
            // count.
            gain.text = $"可获得强化值：{0}";
            levelText.text = $"等级:0/0";
            slider.value = 0;
            progress.text = "0/0";
            choose.text = $"已选：0/{allCount}";

            cost.text = $"{GameUtil.GetItemInfoById(101).Item1}：0/{Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.TONGQIAN)}";  
        }
    }

    /// <summary>
    /// 传承
    /// </summary>
    private void UpdateEquipChuanchengInfo()
    {
        long entityId = operationArgs.Item1 == 1 ? operationArgs.Item2 : 0;
        PBEquip equip = Singleton<EquipManager>.Instance.GetEquipByEntityId(entityId);

        currentCcSrcId = entityId;
        UpdateChuanchenSrcInfo();
        UpdateChuanChenTargetInfo();
    }
    
    /// <summary>
    /// 刷新传承装备格子，src为true时是源装备，否则是目标装备
    /// </summary>
    /// <param name="equip"></param>
    /// <param name="ccItem"></param>
    /// <param name="src"></param>
    private void UpdateCcEquipInfo(PBEquip equip, GameObject ccItem, bool src)
    {
        GameObject addGo = CommonGameObject.GetChild(ccItem, "Image");
        Text name = CommonGameObject.GetChildComponent<Text>(ccItem, "Text");

        if (equip == null)
        {
            addGo.SetActive(true);
            name.gameObject.SetActive(false);
        }
        else
        {
            addGo.SetActive(false);
            name.gameObject.SetActive(true);

            GameUtil.FreshItemNameWithQuality(name, equip.EquipId);
        }

        if (src)
        {
            // The source picker gets the candidates plus the current target id, read when clicked.
            // Picking redraws the target and then the source, and both redraws also refresh the
            // cost.
            Action< long > func = (long id) =>
            {
                currentCcSrcId = id;
                UpdateChuanChenTargetInfo();
                UpdateChuanchenSrcInfo();
            };
            List<PBEquip> equips = Singleton<EquipManager>.Instance.GetAllCCSrcEquip(currentCcSrcId, currentCcTargetId);
            AddButtonClick(ccItem, o =>
            {
                Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIEquipSelectEx2, true, new object[] {equips, func, currentCcTargetId});    
            });
        }
        else
        {
            // The target picker opens a different selection view and gets only the candidates and
            // the callback.
            Action<long> func = (long id) =>
            {
                currentCcTargetId = id;
                UpdateChuanChenTargetInfo();
                UpdateChuanchenSrcInfo();
            };
            List<PBEquip> equips = Singleton<EquipManager>.Instance.GetAllCCTargetEquip(currentCcSrcId, currentCcTargetId);

            AddButtonClick(ccItem, o =>
            {
                Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIEquipSelectEX, true, new object[] { equips, func });
            });
        }
    }

    /// <summary>
    /// 源装备基础信息
    /// </summary>
    private void UpdateChuanchenSrcInfo()
    {
        PBEquip src = Singleton<EquipManager>.Instance.GetEquipByEntityId(currentCcSrcId);
        PBEquip target = Singleton<EquipManager>.Instance.GetEquipByEntityId(currentCcTargetId);
        
        UpdateCcEquipInfo(src, ccItem1, true);
        
        Text level1 = CommonGameObject.GetChildComponent<Text>(objs[1], "stren/level1");
        
        if (src != null)
        {
            if (target != null)
            {
                level1.text = $"{src.Level} -> 0/50";    
            }
            else
            {
                level1.text = $"{src.Level}/ 50";    
            }
            
            EquipCfg cfg = Singleton<EquipProvider>.Instance.GetConfById(src.EquipId);
            List<AttributeKV> attr = Singleton<EquipStrenAttrProvider>.Instance.GetBaseAttrByConf(cfg);

            for (int i = 0; i < 4; i++)
            {
                GameObject childItem = CommonGameObject.GetChild(objs[1], "bottom/attrSrc/baseAttr/item"+(i+1));
                if (attr.Count > i)
                {
                    childItem.SetActive(true);
                    Text name = CommonGameObject.GetChildComponent<Text>(childItem, "name");
                    Text value = CommonGameObject.GetChildComponent<Text>(childItem, "value");
                    name.text = Singleton<AttrNameProvider>.Instance.GetAttrDescById((int)attr[i].key);
                    if (target == null)
                    {
                        value.text = "" + (attr[i].value * (100 + src.Level * 10) / 100);
                    }
                    else
                    {
                        value.text = $"{attr[i].value}(-{attr[i].value * (src.Level * 10)/100})";
                    }
                }
                else
                {
                    childItem.SetActive(false);
                }
            }

            for (int i = 0; i < 5; i++)
            {
                GameObject extItem = CommonGameObject.GetChild(objs[1], "bottom/attrSrc/extAttr/item" + (i + 1));
                
                if (src.ExtAttr.Count > i)
                {
                    Text name = CommonGameObject.GetChildComponent<Text>(extItem, "name");
                    Text value = CommonGameObject.GetChildComponent<Text>(extItem, "value");
                    name.text = Singleton<AttrNameProvider>.Instance.GetAttrDescById(src.ExtAttr[i].Key);
                    value.text = src.ExtAttr[i].Value.ToString();
                    extItem.SetActive(true);
                }
                else
                {
                    extItem.SetActive(false);
                }
            }
        }
        else
        {
            // With no source, all nine attribute rows are hidden and the level reads 0/0.
            level1.text = $"0/0";
            for (int i = 0; i < 5; i++)
            {
                CommonGameObject.GetChild(objs[1], "bottom/attrSrc/extAttr/item" + (i + 1)).SetActive(false);
            }
            for (int i = 0; i < 4; i++)
            {
                CommonGameObject.GetChild(objs[1], "bottom/attrSrc/baseAttr/item"+(i+1)).SetActive(false);
            }
        }
        
        // Called at the end of every source redraw so the button's cost follows the current pair.
        UpdateChuanchengCost();
    }

    /// <summary>
    /// 目标装备基础信息
    /// </summary>
    private void UpdateChuanChenTargetInfo()
    {
        PBEquip src = Singleton<EquipManager>.Instance.GetEquipByEntityId(currentCcSrcId);
        PBEquip target = Singleton<EquipManager>.Instance.GetEquipByEntityId(currentCcTargetId);
        UpdateCcEquipInfo(target, ccItem2, false);
        
        Text level2 = CommonGameObject.GetChildComponent<Text>(objs[1], "stren/level2");
        
        if (target != null)
        {
            if (src != null)
            {
                level2.text = $"0 -> {src.Level}/50"; 
            }
            else
            {
              level2.text = $"{target.Level}/ 50";     
            }
            
            
            EquipCfg cfg = Singleton<EquipProvider>.Instance.GetConfById(target.EquipId);
            

            for (int i = 0; i < 4; i++)
            {
                List<AttributeKV> attr = Singleton<EquipStrenAttrProvider>.Instance.GetBaseAttrByConf(cfg);
                GameObject childItem = CommonGameObject.GetChild(objs[1], "bottom/attrTarget/baseAttr/item"+(i+1));
                
                
                if (attr.Count > i)
                {
                    childItem.SetActive(true);
                    Text name = CommonGameObject.GetChildComponent<Text>(childItem, "name");
                    Text value = CommonGameObject.GetChildComponent<Text>(childItem, "value");
                    name.text = Singleton<AttrNameProvider>.Instance.GetAttrDescById((int)attr[i].key);
                    
                    if (src == null)
                    {
                        value.text = "" + (attr[i].value * (100 + target.Level * 10) / 100);
                    }
                    else
                    {
                        value.text = $"{attr[i].value}(+{attr[i].value * (src.Level * 10)/100})";
                    }
                }
                else
                {
                    childItem.SetActive(false);
                }
            }
            
            for (int i = 0; i < 5; i++)
            {
                GameObject extItem = CommonGameObject.GetChild(objs[1], "bottom/attrTarget/extAttr/item" + (i + 1));
                
                if (target.ExtAttr.Count > i)
                {
                    Text name = CommonGameObject.GetChildComponent<Text>(extItem, "name");
                    Text value = CommonGameObject.GetChildComponent<Text>(extItem, "value");
                    name.text = Singleton<AttrNameProvider>.Instance.GetAttrDescById(target.ExtAttr[i].Key);
                    value.text = target.ExtAttr[i].Value.ToString();
                    extItem.SetActive(true);
                }
                else
                {
                    extItem.SetActive(false);
                }
            }
        }
        else
        {
            level2.text = $"0/0";
            for (int i = 0; i < 5; i++)
            {
                CommonGameObject.GetChild(objs[1], "bottom/attrTarget/extAttr/item" + (i + 1)).SetActive(false);
            }
            
            for (int i = 0; i < 4; i++)
            {
                CommonGameObject.GetChild(objs[1], "bottom/attrTarget/baseAttr/item"+(i+1)).SetActive(false);
            }
        }
        
        UpdateChuanchengCost();
    }

    /// <summary>
    /// A real cost appears only when both sides are chosen. It comes from GetChuanchengCostByLevel
    /// with the source level and is red when TONGQIAN falls short. Otherwise the button shows 0
    /// against the holding.
    /// </summary>
    private void UpdateChuanchengCost()
    {
        Text cost = CommonGameObject.GetChildComponent<Text>(btnChuancheng, "cost");
        
        PBEquip src = Singleton<EquipManager>.Instance.GetEquipByEntityId(currentCcSrcId);
        PBEquip target = Singleton<EquipManager>.Instance.GetEquipByEntityId(currentCcTargetId);

        if (src != null && target != null)
        {
            int costNum = Singleton<SystemProvider>.Instance.GetChuanchengCostByLevel(src.Level);

            if (Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.TONGQIAN) < costNum)
            {
                cost.text = $"{Singleton<ItemProvider>.Instance.GetConfById(101).name}：<color=#A20000>{costNum}/{Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.TONGQIAN)}</color>";
            }
            else
            {
                cost.text = $"{Singleton<ItemProvider>.Instance.GetConfById(101).name}：<color=#009600>{costNum}/{Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.TONGQIAN)}</color>";   
            } 
        }
        else
        {
            cost.text = $"{Singleton<ItemProvider>.Instance.GetConfById(101).name}：{0}/{Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.TONGQIAN)}";
        }
    }

    /// <summary>
    /// 熔炼
    /// </summary>
    private void UpdateEquipRonglianInfo()
    {
        long entityId = operationArgs.Item1 == 2 ? operationArgs.Item2 : 0;
        PBEquip equip = Singleton<EquipManager>.Instance.GetEquipByEntityId(entityId);
        
        currentRlTargetId = entityId;
        UpdateRonglianItem(true);
        UpdateRonglianItem(false);
        
        UpdateRonglianAttribute(true);
        UpdateRonglianAttribute(false);
    }

    /// <summary>
    /// Draws one Ronglian cell and rebinds its click. Both level labels are set to 0/0 on every
    /// call and only the side being drawn is refilled, so drawing one side blanks the other side's
    /// label.
    /// </summary>
    private void UpdateRonglianItem(bool src)
    {
        GameObject rlGo = src ? rlItem1 : rlItem2;
        GameObject addGo = CommonGameObject.GetChild(rlGo, "Image");
        
        PBEquip equip = Singleton<EquipManager>.Instance.GetEquipByEntityId(currentRlSrcId);
        PBEquip target = Singleton<EquipManager>.Instance.GetEquipByEntityId(currentRlTargetId);
        
        Text name = CommonGameObject.GetChildComponent<Text>(rlGo, "Text");
        
        Text level1 = CommonGameObject.GetChildComponent<Text>(objs[2], "stren/level1");
        Text level2 = CommonGameObject.GetChildComponent<Text>(objs[2], "stren/level2");

        level1.text = "0/0";
        level2.text = "0/0";
        
        if (src)
        {
            if (equip == null)
            {
                addGo.SetActive(true);
                name.gameObject.SetActive(false);
            }
            else
            {
                level1.text = $"0 -> {equip.Level}/50";
                addGo.SetActive(false);
                name.gameObject.SetActive(true);

                GameUtil.FreshItemNameWithQuality(name, equip.EquipId);
            }

            // The candidate lists are fetched when the cell is clicked, so they reflect the other
            // side's id at that moment. Picking a source redraws only the source side. Picking a
            // target redraws only the target side.
            AddButtonClick(rlGo, o =>
            {
                Action<long> func = (long id) =>
                {
                    currentRlSrcId = id;
                    // 强制刷新左边
                    UpdateRonglianAttribute(true);
                    UpdateRonglianItem(true);
                };
                Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIEquipSelectEx2, true, new object[] {Singleton<EquipManager>.Instance.GetAllRonglianSrcEquip(currentRlTargetId), func, currentRlTargetId});    
            });
        }
        else
        {
            if (target == null)
            {
                addGo.SetActive(true);
                name.gameObject.SetActive(false);
            }
            else
            {
                level2.text = $"{target.Level}/ 50";
                addGo.SetActive(false);
                name.gameObject.SetActive(true);

                GameUtil.FreshItemNameWithQuality(name, target.EquipId);
            }

            AddButtonClick(rlGo, o =>
            {
                Action<long> func = (long id) =>
                {
                    currentRlTargetId = id;
                    UpdateRonglianItem(false);
                    UpdateRonglianAttribute(false);
                };
                Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIEquipSelectEX, true, new object[] {Singleton<EquipManager>.Instance.GetAllRonglianTargetEquip(currentRlSrcId), func});
            });
        }
    }

    /// <summary>
    /// Fills up to six extra-attribute rows for the source (true) or the target (false). Only
    /// target rows are clickable, and a click selects the slot to replace. When the target has
    /// fewer than six, one "空白" row at index ExtAttr.Count is also offered. For example, with 3
    /// attributes, rows 1–4 show and the fourth is selectable as index 3.
    /// </summary>
    private void UpdateRonglianAttribute(bool src)
    {
        PBEquip srcEquip = src ? Singleton<EquipManager>.Instance.GetEquipByEntityId(currentRlSrcId) : Singleton<EquipManager>.Instance.GetEquipByEntityId(currentRlTargetId);
        GameObject attrGo = src ? CommonGameObject.GetChild(objs[2], "bottom/srcAttr") : CommonGameObject.GetChild(objs[2], "bottom/targetAttr");
        bool addOneEmpty = false;
        
        if (srcEquip != null)
        {
            for (int i = 0; i < 6; i++)
            {
                GameObject itemGo = CommonGameObject.GetChild(attrGo, "item" + (i + 1));

                if (srcEquip.ExtAttr.Count > i)
                {
                    itemGo.SetActive(true);
                    Text name = CommonGameObject.GetChildComponent<Text>(itemGo, "name");
                    Text value = CommonGameObject.GetChildComponent<Text>(itemGo, "value");
                    name.text = Singleton<AttrNameProvider>.Instance.GetAttrDescById(srcEquip.ExtAttr[i].Key);
                    value.text = srcEquip.ExtAttr[i].Value.ToString();
                    
                    if (!src)
                    {
                        AddButtonClick(itemGo, OnChooseRonglianAttrClick, i);
                    }
                }
                else if(!src && !addOneEmpty && srcEquip.ExtAttr.Count == i)
                {
                    // 从掉落获得的目标装备才会出现空属性
                    addOneEmpty = true;
                    itemGo.SetActive(true);
                    Text name = CommonGameObject.GetChildComponent<Text>(itemGo, "name");
                    Text value = CommonGameObject.GetChildComponent<Text>(itemGo, "value");
                    name.text = "空白";
                    value.text = ""; 
                    AddButtonClick(itemGo, OnChooseRonglianAttrClick, i);
                }
                else
                {
                    itemGo.SetActive(false);
                }
            }
        }
        else
        {
            for (int i = 0; i < 6; i++)
            {
                GameObject itemGo = CommonGameObject.GetChild(attrGo, "item" + (i + 1));
                itemGo.SetActive(false);
            }
        }
        
        // The cost line uses the target whenever both sides are chosen, whichever side this call
        // drew. With either side missing, it shows 0 against the TONGQIAN holding.
        if (Singleton<EquipManager>.Instance.GetEquipByEntityId(currentRlSrcId) != null && Singleton<EquipManager>.Instance.GetEquipByEntityId(currentRlTargetId) != null)
        {
            Text cost = CommonGameObject.GetChildComponent<Text>(btnRonglian, "cost");
            PBEquip target = Singleton<EquipManager>.Instance.GetEquipByEntityId(currentRlTargetId);
            ItemCfg targetCfg = Singleton<ItemProvider>.Instance.GetConfById(target.EquipId);
            EquipCfg cfg = Singleton<EquipProvider>.Instance.GetConfById(target.EquipId);
            int costNum = Singleton<SystemProvider>.Instance.GetRonglianCostByQualityAndLevel(targetCfg.quality, cfg.level);
            
            if (Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.TONGQIAN) < costNum)
            {
                cost.text = $"{Singleton<ItemProvider>.Instance.GetConfById(101).name}：<color=#A20000>{costNum}/{Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.TONGQIAN)}</color>";
            }
            else
            {
                cost.text = $"{Singleton<ItemProvider>.Instance.GetConfById(101).name}：<color=#009600>{costNum}/{Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.TONGQIAN)}</color>";   
            } 
        }
        else
        {
            CommonGameObject.GetChildComponent<Text>(btnRonglian, "cost").text = $"{Singleton<ItemProvider>.Instance.GetConfById(101).name}：0/{Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.TONGQIAN)}";
        }
    }

    /// <summary>
    /// Keeps one highlighted row. Clicking the index already chosen does nothing. Otherwise the
    /// previous row's Image is switched off and the new row's Image switched on. Because the index
    /// starts at -1, the first click always acts.
    /// </summary>
    private void OnChooseRonglianAttrClick(GameObject go, int index)
    {
        if (currentRlChooseIndex == index)
        {
            return;
        }
        else if(currentRlChooseAttr != null)
        {
            CommonGameObject.GetChild(currentRlChooseAttr, "Image").SetActive(false);
        }

        currentRlChooseIndex = index;
        currentRlChooseAttr = go;
        CommonGameObject.GetChild(go, "Image").SetActive(true);
    }
    
    /// <summary>
    /// Only resets the RongZhen cost text to 0. The four slots are not redrawn here, so ids chosen
    /// earlier still show until UpdateChooseRongzhenInfo runs.
    /// </summary>
    private void UpdateRongZhenInfo()
    {
        CommonGameObject.GetChildComponent<Text>(btnRongZhen, "cost").text = $"{Singleton<ItemProvider>.Instance.GetConfById(101).name}：0/{Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.TONGQIAN)}";
    }
    
    /// <summary>
    /// GetZhuzhenCost must return at least two integer strings. s[0] is the QizhenFrag cost per
    /// unit and s[1] the TONGQIAN cost per unit, and both are multiplied by currentZhuzhenCount.
    /// For example, "10" and "500" with count 3 show 30 and 1500, each red when the holding is
    /// short. The chosen slot does not change the figures.
    /// </summary>
    private void UpdateZhuZhenInfo()
    {
        Text count = CommonGameObject.GetChildComponent<Text>(objs[4], "info/count/Text");
        Text cost = CommonGameObject.GetChildComponent<Text>(objs[4], "btnZhuZhen/cost");
        Text cost1 = CommonGameObject.GetChildComponent<Text>(objs[4], "btnZhuZhen/cost1");
        count.text = $"" + currentZhuzhenCount;
        string[] s =  Singleton<SystemProvider>.Instance.GetZhuzhenCost();
        if (Singleton<PlayerManager>.Instance.GetItemCountById(ItemConst.QizhenFrag) <
            int.Parse(s[0]) * currentZhuzhenCount)
        {
            cost.text =
                $"{Singleton<ItemProvider>.Instance.GetConfById(ItemConst.QizhenFrag).name}:<color=#A20000>{int.Parse(s[0]) * currentZhuzhenCount}/{Singleton<PlayerManager>.Instance.GetItemCountById(ItemConst.QizhenFrag)}</color>";
        }
        else
        {
            cost.text =
                $"{Singleton<ItemProvider>.Instance.GetConfById(ItemConst.QizhenFrag).name}:<color=#009600>{int.Parse(s[0]) * currentZhuzhenCount}/{Singleton<PlayerManager>.Instance.GetItemCountById(ItemConst.QizhenFrag)}</color>";
        }
        
        
        if (Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.TONGQIAN) <
            int.Parse(s[1]) * currentZhuzhenCount)
        {
            cost1.text =
                $"{Singleton<ItemProvider>.Instance.GetConfById(101).name}:<color=#A20000>{int.Parse(s[1]) * currentZhuzhenCount}/{Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.TONGQIAN)}</color>";
        }
        else
        {
            cost1.text =
                $"{Singleton<ItemProvider>.Instance.GetConfById(101).name}:<color=#009600>{int.Parse(s[1]) * currentZhuzhenCount}/{Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.TONGQIAN)}</color>";
        }
    }

    /// <summary>
    /// All four slots open the same selection view with the current id list, and the slot index is
    /// not used. The callback replaces the whole list and redraws the slots.
    /// </summary>
    private void OnRongZhenChooseButtonClick(GameObject go, int index)
    {
        Action<List<int>> func = (List<int> chooseIds) =>
        {
            chooseQizhenIds = chooseIds;
            UpdateChooseRongzhenInfo();
        };
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIRongzhenSelect, true, new object[] {chooseQizhenIds, func});
    }

    /// <summary>
    /// Slots past the list length show the plus image. The cost text is rewritten for each filled
    /// slot, so the last filled slot's quality decides the cost shown. Ids after the fourth are not
    /// drawn.
    /// </summary>
    private void UpdateChooseRongzhenInfo()
    {
        for (int i = 0; i < 4; i++)
        {
            GameObject item = rongzhenItems[i];
            Text name = CommonGameObject.GetChildComponent<Text>(item, "Text");
            GameObject add = CommonGameObject.GetChild(item, "Image");
            if (i >= chooseQizhenIds.Count)
            {
                add.SetActive(true);
                name.gameObject.SetActive(false);
            }
            else
            {
                add.SetActive(false);
                name.gameObject.SetActive(true);
                GameUtil.FreshItemNameWithQuality(name, chooseQizhenIds[i]);


                ItemCfg itemCfg = Singleton<ItemProvider>.Instance.GetConfById(chooseQizhenIds[i]);
                Text cost = CommonGameObject.GetChildComponent<Text>(btnRongZhen, "cost");
                if (Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.TONGQIAN) < Singleton<SystemProvider>.Instance.GetRongzhenCostByQuality(itemCfg.quality))
                {
                    cost.text =
                        $"{Singleton<ItemProvider>.Instance.GetConfById(101).name}：<color=#A20000>{Singleton<SystemProvider>.Instance.GetRongzhenCostByQuality(itemCfg.quality).ToString()}/{Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.TONGQIAN)}</color>";
                }
                else
                {
                    cost.text =
                        $"{Singleton<ItemProvider>.Instance.GetConfById(101).name}：<color=#009600>{Singleton<SystemProvider>.Instance.GetRongzhenCostByQuality(itemCfg.quality).ToString()}/{Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.TONGQIAN)}</color>";    
                }
            }
        }
    }

    /// <summary>
    /// Clicking the slot already chosen does nothing. Otherwise the slot's tab state is updated and
    /// the costs are redrawn.
    /// </summary>
    private void OnZhuZhenChooseButtonClick(GameObject go, int index)
    {
        if (chooseZhuzhenIndex == index)
        {
            return;
        }
        chooseZhuzhenIndex = index;
        GameUtil.SetTabStatus(zhuzhenItems, index);
        UpdateZhuZhenInfo();
    }

    /// <summary>
    /// After a RongZhen result, empties the chosen ids and redraws all four slots as empty.
    /// </summary>
    private void OnQizhenRongzhu(ClientEvent e)
    {
        chooseQizhenIds.Clear();
        UpdateChooseRongzhenInfo();
    }
    
    /// <summary>
    /// Needs at least four ids. The money check uses the quality of the first id only, and the
    /// whole list is sent.
    /// </summary>
    private void OnRongZhenButtonClick(GameObject go)
    {
        if (chooseQizhenIds.Count < 4)
        {
            GameUtil.ShowUIMessage("熔针需要材料不足，请选择4个");
            return;
        }
        
        ItemCfg itemCfg = Singleton<ItemProvider>.Instance.GetConfById(chooseQizhenIds[0]);
        if (Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.TONGQIAN) < Singleton<SystemProvider>.Instance.GetRongzhenCostByQuality(itemCfg.quality))
        {
            GameUtil.ShowUIMessage(Singleton<ItemProvider>.Instance.GetConfById(101).name + "不足！");
            return;
        }
        
        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.QizhenRongzhu,PBUtil.IntList(chooseQizhenIds));
    }
    
    /// <summary>
    /// Rechecks both costs with the same per-unit formulas shown in UpdateZhuZhenInfo, fragments
    /// first. The request sends the slot index plus one (slot 0 goes as 1) and the batch count.
    /// </summary>
    private void OnZhuZhenButtonClick(GameObject go)
    {
        string[] s =  Singleton<SystemProvider>.Instance.GetZhuzhenCost();
        if (Singleton<PlayerManager>.Instance.GetItemCountById(ItemConst.QizhenFrag) < int.Parse(s[0]) * currentZhuzhenCount)
        {
            GameUtil.ShowUIMessage(Singleton<ItemProvider>.Instance.GetConfById(ItemConst.QizhenFrag).name + "不足！");
            return;
        }
        
        if (Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.TONGQIAN) < int.Parse(s[1]) * currentZhuzhenCount)
        {
            GameUtil.ShowUIMessage(Singleton<ItemProvider>.Instance.GetConfById(101).name + "不足！");
            return;
        }
        
        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.QizhenZhuzao, PBUtil.Pair(chooseZhuzhenIndex + 1, currentZhuzhenCount));
    }

    private void OnRongZhenHelpButtonClick(GameObject go)
    {
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIHelp,true,new object[]{4});
    }
    
    private void OnZhuZhenHelpButtonClick(GameObject go)
    {
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIHelp,true,new object[]{5});
    }
    
    private void OnZhuZhenAddButtonClick(GameObject go)
    {
        // No upper limit is applied here. Only the holdings checked in OnZhuZhenButtonClick limit
        // the count.
        currentZhuzhenCount++;
        UpdateZhuZhenInfo();
    }
    private void OnZhuZhenReduceButtonClick(GameObject go)
    {
        // Clamped so the count never goes below 1.
        currentZhuzhenCount--;
        if (currentZhuzhenCount < 1)
        {
            currentZhuzhenCount = 1;
        }
        UpdateZhuZhenInfo();
    }
}
