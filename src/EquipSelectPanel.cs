/*
 * Lets the player choose an owned equipment piece for one slot and shows the chosen piece's base
 * and extra attributes. OnShow converts args[0] to an EquipPos and stores the callback from
 * args[1]. It then fetches that slot's equipment from EquipManager and builds sorted rows named
 * item1, item2 and so on. Clicking a row moves the highlight and rebuilds both attribute lists
 * through UpdateChooseEquipAttr. The OK button hides the view and calls the callback only when a
 * choice exists.
 */
using Protobuf;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EquipSelectPanel : view.PanelBase
{
    EquipPos pos;            //进入该界面的装备位置
    Action<long> action;     //操作的回调

    GameObject content;             //装备列表
    GameObject prefab;              //装备对象的预设

    GameObject baseContent;             //基础属性    
    GameObject basePrefab;              //基础属性的预设

    GameObject extContent;              //附加属性
    GameObject extPrefab;               //附加属性的预设

    /// <summary>
    /// 0 means no selection; the OK handler skips the callback in that case.
    /// </summary>
    long chooseId = 0;              //当前选中的选项id
    GameObject chooseObj;           //当前选中的选项gameObject

    Button btnOk;                   //确认按钮

    public override void OnStart()
    {
        content = CommonGameObject.GetChild(rootObj, "bg/list/Viewport/Content");
        prefab = CommonGameObject.GetChild(content, "item");

        baseContent = CommonGameObject.GetChild(rootObj, "bg/baseAttr/attrs");
        basePrefab = CommonGameObject.GetChild(baseContent, "Text");

        extContent = CommonGameObject.GetChild(rootObj, "bg/extAttr/attrs");
        extPrefab = CommonGameObject.GetChild(baseContent, "Text");

        btnOk = CommonGameObject.GetChildComponent<Button>(rootObj, "bg/btnOk");

        AddButtonClick(btnOk, o =>
        {
            // The view is hidden before the callback runs.
            Singleton<view.IL_UIManager>.Instance.ShowView(GameSetting.NameUIEquipSelect, false);

            if (chooseId != 0)
            {
                action(chooseId);
            }
        });

        AddBackButtonClick();
    }

    public override void OnShow()
    {
        // args[0] is zero-based while EquipPos starts at 1, so index 0 maps to enum value 1.
        pos = (EquipPos)((int)args[0] + 1); //从1开始

        action = (Action<long>)args[1];

        List<PBEquip> list = Singleton<EquipManager>.Instance.GetAllEquipsByPos(pos);

        list = Singleton<EquipManager>.Instance.SortEquipsSmallToBig(list);

        // Clears the rows and both attribute lists from the last opening; each name matches the
        // one used when those items are created.
        destoryAllPerfabItems("items");
        destoryAllPerfabItems("attrItem");
        destoryAllPerfabItems("baseItem");
        chooseId = 0;
        chooseObj = null;

        int index = 0;

        list.ForEach(e =>
        {
            GameUtil.InitPrefabItem(content, getListItemPerfab("items", prefab), o => {

                // index is shared by every row's lambda, so rows are named item1, item2, and so on
                // in list order.
                o.name = "item" + (++index);

                Text t1 = CommonGameObject.GetChildComponent<Text>(o, "name");

                // Every row starts without its highlight.
                SetStatus(o, false);
                EquipCfg cfg = Singleton<EquipProvider>.Instance.GetConfById(e.EquipId);
                ItemCfg itemCfg = Singleton<ItemProvider>.Instance.GetConfById(e.EquipId);
                t1.text = string.Format("{0}-{1}阶(lv.{2})", itemCfg.name, StringConst.numInfo[cfg.level], e.Level);

                // Name colour is looked up by the item's quality.
                t1.color = StringConst.colorInfo[itemCfg.quality];

                AddButtonClick(o, OnEquipClick, e);
            });
        });
    }


    void OnEquipClick(GameObject o, PBEquip equip)
    {

        if (chooseId == equip.EntityId)
            return;

        // The new row is lit before the old one is cleared; chooseObj is null on the first click,
        // which SetStatus ignores.
        SetStatus(o, true);
        SetStatus(chooseObj, false);
        chooseId = equip.EntityId;
        chooseObj = o;

        UpdateChooseEquipAttr(equip);
    }

    //选中某个可被替换的装备后显示他的全部属性信息
    void UpdateChooseEquipAttr(PBEquip equip)
    {
        // Both attribute lists are emptied first so switching picks does not stack lines.
        destoryAllPerfabItems("attrItem");
        destoryAllPerfabItems("baseItem");
        var cfg = Singleton<EquipProvider>.Instance.GetConfById(equip.EquipId);
        
        // One line per base attribute taken from the equipment config.
        Singleton<EquipStrenAttrProvider>.Instance.GetBaseAttrByConf(cfg).ForEach(e =>
        {
            GameUtil.InitPrefabItem(baseContent, getListItemPerfab("baseItem", basePrefab), o => {
                var text = o.GetComponent<Text>();
                text.text = string.Format("{0} : {1}", e.key, (e.value * (100 + equip.Level * 10) / 100));
                text.text = GameUtil.getAttrDesc((int)e.key, e.value);
            });
        });
        // One line per extra attribute stored on this piece.
        foreach (var e in equip.ExtAttr)
        {
            GameUtil.InitPrefabItem(extContent, getListItemPerfab("attrItem", extPrefab), o =>
            {
                var text = o.GetComponent<Text>();
                text.text = string.Format("{0} : {1}", e.Key, e.Value);
                text.text = GameUtil.getAttrDesc(e.Key, (int)e.Value);
            });
        }
    }

    /// <summary>
    /// Shows or hides a row's "select" child; a null row is ignored.
    /// </summary>
    void SetStatus(GameObject o, bool select)
    {
        if (o == null)
            return;
        GameObject select0 = CommonGameObject.GetChild(o, "select");
        if (select)
        {
            select0.SetActive(true);
        }
        else
        {
            select0.SetActive(false);
        }
    }
}
