/*
 * Lists caller-supplied equipment for replacing a piece, keeps one highlighted choice, and returns
 * its entity id through a callback. OnShow takes the list from args[0] and the callback from
 * args[1], clears old rows and builds one row per entry. OnEquipClick moves the highlight, and
 * OnOkClick reports currentSelectId and hides the view.
 */
using Protobuf;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 更换装备的选择界面
/// </summary>
public class EquipSelectExPanel : view.PanelBase
{

    GameObject content;             //装备列表
    GameObject prefab;              //装备对象的预设

    /// <summary>
    /// 0 marks no choice; OnShow resets it on every opening.
    /// </summary>
    long currentSelectId;           //当前选中的装备id
    GameObject currentSelected;     //当前选中的游戏对象

    Button btnOk;                   //确认按钮

    Action<long> func;

    public override void OnStart()
    {
        content = CommonGameObject.GetChild(rootObj, "bg/list/Viewport/Content");
        prefab = CommonGameObject.GetChild(content, "item");
        btnOk = CommonGameObject.GetChildComponent<Button>(rootObj, "bg/btnOk");

        AddBackButtonClick();

        AddButtonClick(btnOk, OnOkClick);
    }

    void OnOkClick(GameObject go)
    {
        // Runs even when nothing was chosen, in which case the id passed is 0.
        func(currentSelectId);
        Singleton<view.IL_UIManager>.Instance.ShowView(GameSetting.NameUIEquipSelectEX, false);
    }

    public override void OnShow()
    {
        // Removes the previous opening's rows before new ones are built.
        destoryAllPerfabItems("items");
        currentSelectId = 0;
        currentSelected = null;
        List<PBEquip> list = (List<PBEquip>)args[0];

        // Rows follow the order the list has after this call.
        Singleton<EquipManager>.Instance.SortEquipsSmallToBig(list);

        func = (Action<long>)args[1];

        list.ForEach(e => {
            GameUtil.InitPrefabItem(content, getListItemPerfab("items", prefab), o =>
            {
                var itemCfg = Singleton<ItemProvider>.Instance.GetConfById(e.EquipId);
                var cfg = Singleton<EquipProvider>.Instance.GetConfById(e.EquipId);

                Text t1 = CommonGameObject.GetChildComponent<Text>(o, "name");
                Text t2 = CommonGameObject.GetChildComponent<Text>(o, "count");

                GameUtil.FreshItemNameWithQuality(t1, itemCfg.id);

                // Tier text comes from numInfo indexed by the config level, followed by the
                // piece's own level.
                t2.text = string.Format("{0}阶 / LV.{1}", StringConst.numInfo[cfg.level], e.Level);

                // The row's PBEquip travels with the click so OnEquipClick knows which piece was
                // picked.
                AddButtonClick(o, OnEquipClick, e);
            });
        });
        
    }

    void SetShow(GameObject go,bool show)
    {
        if (go == null)
            return;
        GameObject select = CommonGameObject.GetChild(go, "select");
        if (show)
        {
            select.SetActive(true);
        }
        else
        {
            select.SetActive(false);
        }
    }

    void OnEquipClick(GameObject o, PBEquip equip)
    {
        // Repeat clicks on the selected row are ignored; otherwise the old highlight is cleared
        // before the new one is shown.
        if (equip.EntityId == currentSelectId)
            return;
        SetShow(currentSelected, false);
        currentSelected = o;
        currentSelectId = equip.EntityId;
        SetShow(currentSelected, true);
    }


}   
