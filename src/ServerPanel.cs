/*
 * Shows the server picker. The left list has one row per group received from LoginPanel, and the
 * right list shows the servers of the selected group. Picking a server raises GEChooseServerInfo
 * with its record and closes the view, and LoginPanel handles that event to update its selection.
 * The first group opens by default on each show.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using view;

public class ServerPanel : PanelBase
{
    private GameObject leftContent;
    private GameObject leftPrefab;
    private GameObject rightContent;
    private GameObject rightPrefab;

    public override void OnStart()
    {
        AddBackButtonClick();
        leftContent = CommonGameObject.GetChild(rootObj, "bg/left/Viewport/Content");
        leftPrefab = CommonGameObject.GetChild(leftContent, "item");
        rightContent = CommonGameObject.GetChild(rootObj, "bg/right/Viewport/Content");
        rightPrefab = CommonGameObject.GetChild(rightContent, "item");
    }

    public override void OnShow()
    {
        destoryAllPerfabItems("left");
        // args[0] is the group list, whose index 0 holds recently used servers.
        List<List<JsonData>> serverGroups = (List<List<JsonData>>)args[0];
        for(int i = 0; i < serverGroups.Count; i++)
        {
            GameUtil.InitPrefabItem(leftContent, getListItemPerfab("left", leftPrefab), o =>
            {
                Text name = CommonGameObject.GetChildComponent<Text>(o, "name");
                if(i == 0)
                {
                    name.text = "最近登录";
                }
                else
                {
                    // Group i is labelled from i and i followed by 0, so group 2 reads "2-20 区",
                    // matching the ten-per-group chunks.
                    name.text = string.Format("{0}-{1}0 区", i, i);
                }
                AddButtonClick(o, OnLeftItemClick, new Tuple<int, List<JsonData>>(i, serverGroups[i]));
            });
        }
        OnLeftItemClick(null, new Tuple<int, List<JsonData>>(0, serverGroups[0]));
    }

    private void OnLeftItemClick(GameObject go, Tuple<int, List<JsonData>> info)
    {
        // Highlights the clicked row and rebuilds the right list from that group's records.
        GameUtil.SetTabStatus(getListItems("left"), info.Item1);
        destoryAllPerfabItems("right");
        info.Item2.ForEach(e => {
            GameUtil.InitPrefabItem(rightContent, getListItemPerfab("right", rightPrefab), o => {
                Text name = CommonGameObject.GetChildComponent<Text>(o, "name");
                // States "0" to "3" choose the label; any other state leaves the row text
                // unchanged.
                if (e["state"].Equals("0"))
                {
                    name.text = string.Format("{0}  <color=#009600><正常></color>", e["name"]);
                }
                else if (e["state"].Equals("1"))
                {
                    name.text = string.Format("{0}  <color=#A20000><拥挤></color>", e["name"]);
                }
                else if (e["state"].Equals("2"))
                {
                    name.text = string.Format("{0}  <维护中>", e["name"]);
                }
                else if (e["state"].Equals("3"))
                {
                    name.text = string.Format("{0}  <敬请期待>", e["name"]);
                }
                AddButtonClick(o, OnRightClick, e);
            });
        });
    }

    private void OnRightClick(GameObject obj,JsonData serverInfo)
    {
        Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEChooseServerInfo, false).AddParameter(serverInfo);
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIServer, false, null, null);
    }
}
