/*
 * Lets the player pick owned fragments and break them down into the currency described as item
 * 109. chooseList holds the picked item ids and drives the reward preview. UpdateListInfo rebuilds
 * the rows from PlayerManager.GetResolveList and clears the selection, and each row click toggles
 * its id in chooseList. The break-down button sends the chosen ids, and the GEResolveFlag reply
 * triggers a full rebuild.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Protobuf;
using UnityEngine;
using UnityEngine.UI;
using view;
public class BuyWuxuePanel : PanelBase
{
    private GameObject content;
    private GameObject prefab;
    private Button btnResolve;
    private Text countText;
    private Text rewardText;
    public override void OnStart()
    {
        btnResolve = CommonGameObject.GetChildComponent<Button>(this.rootObj, "content/btnSure");
        content = CommonGameObject.GetChild(this.rootObj, "content/list/Viewport/Content");
        prefab = CommonGameObject.GetChild(content, "item");
        countText = CommonGameObject.GetChildComponent<Text>(this.rootObj, "content/count");
        rewardText = CommonGameObject.GetChildComponent<Text>(this.rootObj, "content/reward");

        AddButtonClick(btnResolve, OnResolveButtonClick);
        AddBackButtonClick();
    }

    public override void OnShow()
    {
        UpdateListInfo(null);
        UpdateReward();
        // On GEResolveFlag the list and owned count are rebuilt; chooseList is cleared and the
        // reward text refreshed.
        RegisterEvent(GameEventID.GEResolveFlag, UpdateListInfo);
    }

    void UpdateInfo(ClientEvent e)
    {
        // The long owned amount is cast to int before being described.
        countText.text = "拥有" + GameUtil.GetItemDesc(109, (int)Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.WUXUEDIAN));
    }

    void UpdateReward()
    {
        // Sums the owned count times the item's resolve value over the chosen ids. For example, 3
        // owned at 5 plus 2 owned at 10 gives 35. The whole owned count of each chosen id is
        // included.
        int reward = 0;
        for (int i = 0; i < chooseList.Count; i++)
        {
            var count = (int)Singleton<PlayerManager>.Instance.GetItemCountById(chooseList[i]);
            var resolve = Singleton<ItemProvider>.Instance.GetConfById(chooseList[i]).resolve;
            reward += count * resolve;
        }
        rewardText.text = string.Format("当前分解可获得武学点：{0}", reward);
    }

    void UpdateListInfo(ClientEvent ce)
    {
        UpdateInfo(null);
        // Clearing before the rebuild matches the new rows, whose selection markers all start
        // hidden.
        chooseList.Clear();
        UpdateReward();
        destoryAllPerfabItems("items");
        // Each entry pairs an item id with its owned count.
        var d = Singleton<PlayerManager>.Instance.GetResolveList();
        d.ForEach((e) =>
        {
#pragma warning disable CS0618 // Type or member is obsolete
            GameUtil.InitPrefabItem(content, getListItemPerfab("items", prefab),
                (GameObject o) =>
                {
#pragma warning restore CS0618 // Type or member is obsolete
                    var data = Singleton<ItemProvider>.Instance.GetConfById(e.Item1);
                    var name = CommonGameObject.GetChildComponent<Text>(o, "name");
                    var count = CommonGameObject.GetChildComponent<Text>(o, "count");
                    var state = CommonGameObject.GetChild(o, "state");
                    GameUtil.FreshItemNameWithQuality(name, data.id);
                    state.SetActive(false);
                    count.text = e.Item2.ToString();
                    // The row is renamed to its item id, and the same tuple is handed to the click
                    // handler.
                    o.name = e.Item1 + "";
                    AddButtonClick(o, OnItemClick, e);
                });
        });
    }

    /// <summary>
    /// go is the row itself, because the click was added on the row. The marker and chooseList
    /// change together, and the Contains check keeps each id in the list at most once.
    /// </summary>
    void OnItemClick(GameObject go, System.Tuple<int, long> data)
    {
        var state = CommonGameObject.GetChild(go, "state");
        if (chooseList.Contains(data.Item1))
        {
            chooseList.Remove(data.Item1);
            state.SetActive(false);
        }
        else
        {
            state.SetActive(true);
            chooseList.Add(data.Item1);
        }
        UpdateReward();
    }

    void OnResolveButtonClick(GameObject go)
    {
        // With nothing selected, only a message is shown.
        if (chooseList.Count <= 0)
        {
            GameUtil.ShowUIMessage("请先选择需要分解的碎片");
            return;
        }
        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.ResolveFrag, PBUtil.IntList(chooseList));
    }

    /// <summary>
    /// Picked item ids, each at most once; emptied on every list rebuild.
    /// </summary>
    List<int> chooseList = new List<int>();
}
