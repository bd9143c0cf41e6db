/*
 * Lets a GM pick one item config and a count, then hands both back through the callback passed in
 * args[0]. OnShow resets to the first type tab, and every tab click falls through to
 * OnQualityClick with quality 0, which rebuilds the list from ItemProvider filtered by the current
 * type and quality. Clicking a row stores it in chooseItem and lights only that row's state
 * marker, matched through the row name. OnOKClick checks the selection and count, invokes the
 * callback, then hides the panel.
 */
using Protobuf;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using view;

public class GmChoosePanel : PanelBase
{
    private InputField countText;
    private GameObject btnOk;
    private GameObject content;
    private GameObject prefab;
    /// <summary>
    /// Index i of btns selects tabs[i], while index i of qualitys filters on quality i + 1.
    /// </summary>
    private GameObject[] btns = new GameObject[6];
    private GameObject[] qualitys = new GameObject[6];
    /// <summary>
    /// Order matters because a tab button's index is used directly here: item1 in the scene maps to
    /// CURRENCY and item6 to FRAG.
    /// </summary>
    private List<ItemType> tabs = new List<ItemType>() { ItemType.CURRENCY,ItemType.NORMAL,ItemType.QIZHEN,ItemType.WUGONG,ItemType.EQUIP,ItemType.FRAG };
    private int chooseTab = 0;
    /// <summary>
    /// Rebuilding the list does not clear this, so OK still submits an item picked under an earlier
    /// tab or quality.
    /// </summary>
    private ItemCfg chooseItem;

    public override void OnStart()
    {
        countText = CommonGameObject.GetChildComponent<InputField>(rootObj, "content/countText");
        btnOk = CommonGameObject.GetChild(rootObj, "content/btnOK");
        content = CommonGameObject.GetChild(rootObj, "content/list/Viewport/Content");
        prefab = CommonGameObject.GetChild(content, "item");

        for (int i = 0; i < btns.Length; i++)
        {
            int index = i;
            btns[index] = CommonGameObject.GetChild(rootObj, $"content/btn1/Viewport/Content/item{i + 1}");
            AddButtonClick(btns[i], OnTabClick, index);
        }
        for (int i = 0; i < qualitys.Length; i++)
        {
            int index = i;
            qualitys[index] = CommonGameObject.GetChild(rootObj, $"content/btn2/Viewport/Content/item{i + 1}");
            AddButtonClick(qualitys[i], OnQualityClick, index);
        }
        AddButtonClick(btnOk, OnOKClick);
        AddBackButtonClick();
    }
    public override void OnShow()
    {
        // Selecting tab 0 also resets quality to 0 and repopulates the list, so every show starts
        // from the same filter.
        OnTabClick(null, 0);
    }
    
    public void OnTabClick(GameObject go, int index)
    {
        chooseTab = index;
        GameUtil.SetTabStatus(btns, index);
        // Switching type always restarts at the first quality; for example, tab 4 lists EQUIP
        // items of quality 1.
        OnQualityClick(null, 0);
    }
    public void OnQualityClick(GameObject go, int index)
    {
        GameUtil.SetTabStatus(qualitys, index);
        // Rows from the previous filter are destroyed first so they do not mix with the new
        // results.
        destoryAllPerfabItems("bagItem");

        // 找到对应的物品
        Singleton<ItemProvider>.Instance.GetConfListByCondition(e => e.quality==index+1 && e.type==tabs[chooseTab]).ForEach(e =>
        {
            GameUtil.InitPrefabItem(content, getListItemPerfab("bagItem", prefab), delegate (GameObject o)
            {
                // 加载物品的信息
                Text name = CommonGameObject.GetChildComponent<Text>(o, "Text");
                CommonGameObject.GetChild(o, "state").SetActive(false);

                GameUtil.FreshItemNameWithQuality(name, e.id);
                if (tabs[chooseTab] == ItemType.EQUIP)
                {
                    EquipCfg cfg = Singleton<EquipProvider>.Instance.GetConfById(e.id);
                    name.text = name.text + "-" + StringConst.numInfo[cfg.level] + "阶";
                }
                else if (tabs[chooseTab] == ItemType.FRAG)
                {
                    // Fragment ids are offset from the config they describe. Sub_type 2 subtracts
                    // 10000 to reach an equip config, and sub_type 1 subtracts 30000 to reach a
                    // wugong config, so fragment 10005 reads equip 5. Other sub_types get no
                    // suffix.
                    if (e.sub_type == 2)
                    {
                        EquipCfg cfg = Singleton<EquipProvider>.Instance.GetConfById(e.id - 10000);
                        name.text = name.text + "-" + StringConst.numInfo[cfg.level] + "阶";

                    }
                    else if (e.sub_type == 1)
                    {
                        WugongCfg cfg = Singleton<WugongProvider>.Instance.GetConfById(e.id - 30000);
                        name.text = name.text + "-" + StringConst.wugongTypeInfos[(int)cfg.type];

                    }
                }
                else if (tabs[chooseTab] == ItemType.WUGONG)
                {
                    // WUGONG items use an offset of 20000, so item 20012 reads wugong config 12.
                    WugongCfg cfg = Singleton<WugongProvider>.Instance.GetConfById(e.id - 20000);
                    name.text = name.text + "-" + StringConst.wugongTypeInfos[(int)cfg.type];
                }
                else if (tabs[chooseTab] == ItemType.QIZHEN)
                {
                    QizhenCfg cfg = Singleton<QizhenProvider>.Instance.GetConfById(e.id);
                    name.text = name.text + "-" + StringConst.qizhenTypeInfos[(int)cfg.type];
                }



                // OnItemClick compares this name with the clicked id to decide which marker to
                // show.
                o.name = e.id.ToString();
                name.text = name.text + "\r\n" +  e.id;

                AddButtonClick(o, OnItemClick, e);
            });
        });
    }

    private void OnItemClick(GameObject go, ItemCfg cfg)
    {
        // 关闭所有的state
        chooseItem = cfg;
        for (int i = 0; i < getListItems("bagItem").Count; i++)
        {
            // Only rows whose name equals the clicked id keep their marker, which gives single
            // selection.
            CommonGameObject.GetChild(getListItems("bagItem")[i], "state").SetActive(getListItems("bagItem")[i].name.Equals(cfg.id.ToString()));
        }
    }

    private void OnOKClick(GameObject go)
    {
        if (chooseItem == null)
        {
            GameUtil.ShowUIMessage($"没有选择物品");
            return;
        }
        if (countText.text.Equals(""))
        {
            GameUtil.ShowUIMessage($"输入数量");
            return;
        }
        PBInt count = new PBInt();
        try
        {
            count.Value = int.Parse(countText.text);
        }
        catch (Exception e)
        {
            Console.WriteLine(e);
            throw;
        }
        
        // Only zero is rejected here, so a negative count passes on to the callback.
        if (count.Value==0)
        {
            GameUtil.ShowUIMessage($"输入数量");
            return;
        }

        // args[0] is expected to be an Action taking the item and count, such as the one
        // GmPanel.OnChoose supplies.
        if (args[0] != null)
        {
            ((Action<Tuple<ItemCfg, int>>)args[0]).Invoke(new Tuple<ItemCfg, int>(chooseItem, count.Value));
        }
        // 关闭自己
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIGmChoose, false);
    }
}
