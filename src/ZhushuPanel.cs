/*
 * Shows the annotation state of one item, whose id arrives as the first show argument, across nine
 * fixed slots, and lets the player open slot details, request the next annotation or open the
 * purchase screen. OnStart binds the slot and button objects once. OnShow reads the id, fills the
 * cost line and slot labels through UpdateInfo, and re-runs UpdateInfo whenever GEZhushuUpdate is
 * raised.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using view;

public class ZhushuPanel : PanelBase
{

    /// <summary>
    /// Fixed at nine slots; OnStart binds children item1 to item9 by name, so the prefab must
    /// contain exactly those names.
    /// </summary>
    GameObject[] items = new GameObject[9];

    GameObject btnHelp;
    GameObject btnZhushu;
    GameObject btnAdd;

    Text countText;

    int dianjiID;

    public override void OnStart()
    {
        for (int i = 0; i < items.Length; i++)
        {
            items[i] = CommonGameObject.GetChild(rootObj, "bg/list/Viewport/Content/item" + (i + 1));
            // The slot index i is passed through to OnItemClick so the detail view knows which
            // slot was chosen.
            AddButtonClick(items[i], OnItemClick, i);
        }
        btnZhushu = CommonGameObject.GetChild(rootObj, "bg/btnZhushu");
        btnHelp = CommonGameObject.GetChild(rootObj, "bg/btnHelp");
        btnAdd = CommonGameObject.GetChild(rootObj, "bg/cost/add");

        countText = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/cost/Text");

        AddButtonClick(btnZhushu, OnZhushuButtonClick);
        AddButtonClick(btnHelp, OnHelpButtonClick);
        AddButtonClick(btnAdd, OnAddButtonClick);

        AddBackButtonClick();
    }

    public override void OnShow()
    {
        // Requires the caller to pass the id as a boxed int in the first argument; a missing or
        // differently typed argument throws here.
        dianjiID = (int)args[0];
        // Called directly with a null event so the first draw does not wait for an update event.
        UpdateInfo(null);


        RegisterEvent(GameEventID.GEZhushuUpdate, UpdateInfo);
    }


    private void UpdateInfo(ClientEvent e)
    {
        var dj = DianjiProvider.Instance.GetConfById(dianjiID);

        // Produces "name：cost/owned", for example a cost of 5 with 12 owned reads "name：5/12".
        countText.text = ItemProvider.Instance.GetConfById(dj.zhushu_cost.key).name + "：" + dj.zhushu_cost.value + "/" + PlayerManager.Instance.GetItemCountById(dj.zhushu_cost.key);

        // 刷新属性说明
        var pro = ZhushuProvider.Instance.GetDianjiZhushuAttrsById(dianjiID);

        for (int i = 0; i < items.Length; i++)
        {
            Text name = CommonGameObject.GetChildComponent<Text>(items[i], "name");
            // Reset on every refresh so each slot starts from white.
            name.color = Color.white;

            if (!DianjiManager.Instance.ZhushuMap.ContainsKey(dianjiID))
            {
                name.text = "未激活";
                continue;
            }
            if (!DianjiManager.Instance.ZhushuMap[dianjiID].ContainsKey(i))
            {
                name.text = "未激活";
                continue;
            }


            // A level of 0 or a missing map entry both show the inactive label; level n picks
            // colorText[n] and attribute entry n-1, so level 1 uses the first entry of pro[i].
            var level = DianjiManager.Instance.ZhushuMap[dianjiID][i];
            if (level <= 0)
            {
                name.text = "未激活";
                continue;
            }

            name.text = string.Format(StringConst.colorText[level], GameUtil.getAttrDesc((int)pro[i][level - 1].key, pro[i][level - 1].value, false, false));
        }
    }


    private void OnItemClick(GameObject go, int index)
    {
        // 打开详情界面
        IL_UIManager.Instance.ShowView(GameSetting.NameUIZhushuDetail, true, new object[]{dianjiID, index});
    }



    private void OnZhushuButtonClick(GameObject go)
    {
        // Completion is checked locally first so no request is sent once every annotation is done.
        if (DianjiManager.Instance.GetZhushuComplete(dianjiID))
        {
            GameUtil.ShowUIMessage("当前已经注疏完成");
            return;
        }
        
        IL_NetManager.Instance.SendMessage2Server(RequestCode.Zhushu, PBUtil.Int(dianjiID));
    }

    private void OnHelpButtonClick(GameObject go)
    {
        // 打开帮助界面
        IL_UIManager.Instance.ShowView(GameSetting.NameUIHelp, true, new object[]{6});
    }

    private void OnAddButtonClick(GameObject go)
    {
        // 打开灵物购买界面
        IL_UIManager.Instance.ShowView(GameSetting.NameUIBuyLingwuView, true);
    }
    
}
