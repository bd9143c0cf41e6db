/*
 * Shows a caller-supplied list of equipment, lets the player pick one, and compares the pick's
 * extra attributes with those of a target piece. OnShow reads args[0] as the equipment list,
 * args[1] as the callback and args[2] as the target's entity id. It then rebuilds the rows and
 * fills the target column. Clicking a row records the selection and fills the source column
 * through UpdateExtAttr. The OK button passes the selected entity id to the callback and then
 * hides this view.
 */
using Protobuf;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EquipSelectEx2Panel : view.PanelBase
{

    GameObject content;             //装备列表
    GameObject prefab;              //装备对象的预设

    Button btnOk;

    GameObject srcAttrObj;
    GameObject targetAttrObj;

    /// <summary>
    /// Callback taken from args[1] in OnShow; OnOkClick invokes it with currentSelectId.
    /// </summary>
    Action<long> func;

    GameObject currentSelected;         //当前选中的选项gameObject
    /// <summary>
    /// 0 means nothing has been picked since the last OnShow; OnEquipClick compares against it to
    /// ignore repeat clicks.
    /// </summary>
    long currentSelectId;               //当前选中的选项id

    public override void OnStart()
    {
        content = CommonGameObject.GetChild(rootObj, "bg/list/Viewport/Content");
        prefab = CommonGameObject.GetChild(content, "item");
        btnOk = CommonGameObject.GetChildComponent<Button>(rootObj, "bg/btnOk");

        srcAttrObj = CommonGameObject.GetChild(rootObj, "bg/src/attrs");
        targetAttrObj = CommonGameObject.GetChild(rootObj, "bg/target/attrs");

        AddBackButtonClick();

        AddButtonClick(btnOk, OnOkClick);


    }

    void OnOkClick(GameObject go)
    {
        // If no row was clicked since opening, the callback receives 0.
        func(currentSelectId);
        Singleton<view.IL_UIManager>.Instance.ShowView(GameSetting.NameUIEquipSelectEx2, false);
    }

    public override void OnShow()
    {
        // Removes rows left from the previous opening so the list is not built twice.
        destoryAllPerfabItems("items");
        currentSelected = null;
        currentSelectId = 0;
        // The source column has six Text slots named 1 to 6; they stay hidden until a row is
        // clicked.
        for (var i = 0; i < 6; i++)
        {
            CommonGameObject.GetChild(srcAttrObj, (i + 1).ToString()).SetActive(false);
        }
        List<PBEquip> list = (List<PBEquip>)args[0];

        // Rows are created in the order the list has after this call.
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

                // Subtitle pairs the tier text, looked up in numInfo by the config level, with the
                // piece's own level, e.g. level 5 gives "…阶 / LV.5".
                t2.text = string.Format("{0}阶 / LV.{1}", StringConst.numInfo[cfg.level], e.Level);

                // Each row's click hands its own PBEquip to OnEquipClick.
                AddButtonClick(o, OnEquipClick, e);
            });
        });

        long entityId = (long)args[2];

        UpdateExtAttr(targetAttrObj, entityId);
    }

    /// <summary>
    /// Fills the six numbered Text slots under o with the extra attributes of the equipment found
    /// by entityId. Slot i+1 shows attribute i as name:value, and leftover slots are hidden. For
    /// example, three ExtAttr entries show slots 1 to 3 and hide 4 to 6. An id with no equipment
    /// hides all six slots.
    /// </summary>
    void UpdateExtAttr(GameObject o,long entityId)
    {
        var equip = Singleton<EquipManager>.Instance.GetEquipByEntityId(entityId);
        if (equip == null)
        {
            for (var i = 0; i < 6; i ++)
            {
                CommonGameObject.GetChild(o, (i + 1).ToString()).SetActive(false);
            }
        }
        else
        {
            for (var i = 0; i < 6; i++)
            {
                Text t = CommonGameObject.GetChildComponent<Text>(o, (i + 1).ToString());
                if (equip.ExtAttr.Count > i)
                {
                    t.gameObject.SetActive(true);
                    t.text = string.Format("{0}:{1}", Singleton<AttrNameProvider>.Instance.GetAttrDescById(equip.ExtAttr[i].Key), equip.ExtAttr[i].Value);
                }
                else
                {
                    t.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Toggles the "select" highlight child of a row; a null row is ignored, so the first click
    /// works with no earlier selection.
    /// </summary>
    void SetShow(GameObject go, bool show)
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

    void OnEquipClick(GameObject o,PBEquip equip)
    {
        // Clicking the row that is already selected does nothing.
        if (equip.EntityId == currentSelectId)
            return;
        SetShow(currentSelected, false);
        currentSelected = o;
        currentSelectId = equip.EntityId;
        SetShow(currentSelected, true);

        // Only the source column changes here; the target column was filled once in OnShow.
        UpdateExtAttr(srcAttrObj, currentSelectId);
    }

}   
