/*
 * Lets the player choose up to four items of a single quality from six item-type tabs and hands
 * the chosen ids back to a caller. OnShow takes the preselected ids and a callback from args. Tab,
 * bag and slot clicks all change chooseIds, then redraw both the bag list and the four slots. The
 * bag list hides items whose owned count is used up by current selections. The confirm button
 * passes chooseIds to the callback and closes the view.
 */
using Protobuf;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using view;

public class RongzhenSelectPanel : PanelBase
{
    private Button[] btns = new Button[6];
    private GameObject[] items = new GameObject[4];
    private GameObject itemContent;
    private GameObject itemPrefab;
    private GameObject sureBtn;
    /// <summary>
    /// Tab i shows items of QizhenType i + 1.
    /// </summary>
    private int chooseTabIndex = -1;
    /// <summary>
    /// Quality that every new selection must match; 0 means no filter, and the first chosen id sets
    /// it.
    /// </summary>
    private int chooseQuality = 0;
    private Action<List<int>> action;
    /// <summary>
    /// The same id may appear more than once, and each entry uses one owned copy.
    /// </summary>
    private List<int> chooseIds = new List<int>();

    public override void OnStart()
    {
        for (int i = 0; i < 6; i++)
        {
            btns[i] = CommonGameObject.GetChildComponent<Button>(rootObj, "bg/btns/btn" + (i + 1));
            AddButtonClick(btns[i], OnRongzhenTabClick, i);
        }
        for (int i = 0; i < items.Length; i++)
        {
            items[i] = CommonGameObject.GetChild(rootObj, "bg/bottom/item" + (i + 1));
            AddButtonClick(items[i], OnRongzhenSelectItemClick, i);
        }
        itemContent = CommonGameObject.GetChild(rootObj, "bg/list/Viewport/Content");
        itemPrefab = CommonGameObject.GetChild(itemContent, "item");
        sureBtn = CommonGameObject.GetChild(rootObj, "bg/btnOk");
        AddButtonClick(sureBtn, OnSureClick);
        AddBackButtonClick();
    }

    private void OnSureClick(GameObject go)
    {
        action.Invoke(chooseIds);
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIRongzhenSelect, false, null, null);
    }

    public override void OnShow()
    {
        // args[0] is the list of already chosen ids and args[1] the callback invoked on confirm.
        List<int> chooseedIds = (List<int>)args[0];
        chooseIds.AddRange(chooseedIds);
        action = (Action<List<int>>)args[1];
        OnRongzhenTabClick(null, 0);
    }

    private void OnRongzhenTabClick(GameObject go, int index)
    {
        chooseTabIndex = index;
        // Recomputed from the first selection so the list filter matches what is already chosen.
        chooseQuality = chooseIds.Count == 0 ? 0 : Singleton<QizhenProvider>.Instance.GetConfById(chooseIds[0]).quality;
        GameUtil.SetTabStatus(btns, index);
        UpdateRongzhenTabInfo();
        UpdateRongzhenSelectInfo();
    }

    private void UpdateRongzhenTabInfo()
    {
        // Clears previously spawned rows before rebuilding.
        destoryAllPerfabItems("items");
        List<Tuple<int, long>> items = Singleton<PlayerManager>.Instance.GetQizhenListByType((QizhenType)(chooseTabIndex + 1));
        if (chooseQuality != 0)
        {
            items = items.FindAll(e =>
            {
                ItemCfg cfg = Singleton<ItemProvider>.Instance.GetConfById(e.Item1);
                if (cfg == null)
                {
                    return false;
                }
                return cfg.quality == chooseQuality;
            });
        }
        // Item2 is the owned count: owning 3 of id 101 with 101 chosen twice lists it as x1, and a
        // third pick hides it.
        items = items.FindAll(e =>
        {
            return e.Item2 - GetChooseCount(e.Item1) > 0;
        });
        // The sort key is the negated id, so higher ids come first.
        GameUtil.SortByFunction(items, e => -e.Item1);
        foreach (Tuple<int, long> item in items)
        {
            GameUtil.InitPrefabItem(itemContent, getListItemPerfab("items", itemPrefab), o =>
            {
                Text nameText = CommonGameObject.GetChildComponent<Text>(o, "name");
                GameUtil.FreshItemNameWithQuality(nameText, item.Item1);
                nameText.text += string.Format("x{0}", item.Item2 - GetChooseCount(item.Item1));
                AddButtonClick(o, OnRongzhenBagItemClick, item.Item1);
            });
        }
    }

    private int GetChooseCount(int id)
    {
        int result = 0;
        foreach (int chooseId in chooseIds)
        {
            if (chooseId == id)
            {
                ++result;
            }
        }
        return result;
    }

    private void OnRongzhenBagItemClick(GameObject go, int id)
    {
        // At most four selections, matching the four slots.
        if(chooseIds.Count >= 4)
        {
            CommonDebugLog.Log(" count is four so  don't need any more ");
            return;
        }
        // The first pick fixes the required quality, and later picks of another quality are
        // ignored.
        if (chooseIds.Count == 0)
        {
            QizhenCfg qizhenCfg = Singleton<QizhenProvider>.Instance.GetConfById(id);
            chooseQuality = qizhenCfg.quality;
        }
        else if(Singleton<QizhenProvider>.Instance.GetConfById(id).quality != chooseQuality)
        {
            return;
        }
        chooseIds.Add(id);
        UpdateRongzhenSelectInfo();
        UpdateRongzhenTabInfo();
    }

    private void OnRongzhenSelectItemClick(GameObject go, int index)
    {
        // Clicking an empty slot does nothing; a filled slot removes that entry and later ones
        // shift left.
        if(index >= chooseIds.Count)
        {
            CommonDebugLog.Log(" can't remove more ======");
            return;
        }
        chooseIds.RemoveAt(index);
        UpdateRongzhenSelectInfo();
        UpdateRongzhenTabInfo();
    }

    private void UpdateRongzhenSelectInfo()
    {
        for(int i = 0; i < 4; i++)
        {
            Text txt = CommonGameObject.GetChildComponent<Text>(items[i], "Text");
            if (i >= chooseIds.Count)
            {
                txt.text = "";
            }
            else
            {
                GameUtil.FreshItemNameWithQuality(txt, chooseIds[i]);
            }
        }
    }
}
