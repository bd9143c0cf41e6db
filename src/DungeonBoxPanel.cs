/*
 * Shows a reward box popup for one of three sources, chosen by the string in args[0]: "dungeon",
 * "mission" or "ad". OnStart looks up the reward list, info text and confirm button once. Each
 * OnShow reads the args, sets the status text and button label from the matching config, and
 * rebuilds the reward rows. The confirm click reuses fromType and info stored at show time, and
 * mission and ad clicks also read args[2] again. So args must keep the layout [source, config id,
 * status] while the panel is open.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using view;

public class DungeonBoxPanel : PanelBase
{
    /// <summary>
    /// Parent of the reward rows; prefab is the template row found under it and is cloned once per
    /// reward.
    /// </summary>
    GameObject content;
    GameObject prefab;

    Text infoText;

    /// <summary>
    /// Source key and config id from args[0] and args[1], kept from OnShow so the click handler can
    /// use them.
    /// </summary>
    string fromType;
    int info;

    Button btnSure;
    
    public override void OnStart()
    {
        content = CommonGameObject.GetChild(rootObj, "bg/reward/Viewport/Content");
        prefab = CommonGameObject.GetChild(content, "item");

        infoText = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/info");

        btnSure = CommonGameObject.GetChildComponent<Button>(rootObj, "bg/btnSure");

        AddButtonClick(btnSure, OnSureClick);

        AddBackButtonClick();
    }

    /// <summary>
    /// Branches on the source. Mission and ad check the BoxStatus in args[2] first and only send a
    /// claim request for Open; Lock shows a condition-not-met message and Empty shows an
    /// already-claimed message. Dungeon sends its claim without checking args[2].
    /// </summary>
    void OnSureClick(GameObject go)
    {
        if (fromType.Equals("mission"))
        {
            BoxStatus st = (BoxStatus)args[2];
            
            if(st == BoxStatus.Open)
            {
                IL_NetManager.Instance.SendMessage2Server(RequestCode.GainDailyProcess, PBUtil.Int(info));
                // The mission claim closes the box view; the ad branch below sends its claim and
                // leaves the panel open.
                IL_UIManager.Instance.ShowView(GameSetting.NameUIDungeonBox, false);
            }
            else if(st == BoxStatus.Lock)
            {
                GameUtil.ShowUIMessage("领取条件未达成");
            }
            else if(st == BoxStatus.Empty)
            {
                GameUtil.ShowUIMessage("已领取");
            }
        }
        else if (fromType.Equals("dungeon"))
        {
            IL_NetManager.Instance.SendMessage2Server(RequestCode.DungeonGainReward);
            IL_UIManager.Instance.ShowView(GameSetting.NameUIDungeonBox, false);
        }
        else if(fromType.Equals("ad"))
        {
            BoxStatus st = (BoxStatus)args[2];

            if (st == BoxStatus.Open)
            {
                IL_NetManager.Instance.SendMessage2Server(RequestCode.AdGainProcess, PBUtil.Int(info));
            }
            else if (st == BoxStatus.Lock)
            {
                GameUtil.ShowUIMessage("领取条件未达成");
            }
            else if (st == BoxStatus.Empty)
            {
                GameUtil.ShowUIMessage("已领取");
            }
        }
    }
    
    public override void OnShow()
    {
        // args[2] is a bool for dungeon but a BoxStatus for mission and ad, so callers must pass
        // the type that matches the source or the casts below throw.
        fromType = (string)args[0];
        info = (int)args[1];

        infoText.text = "";

        // Clears reward rows left from an earlier showing so they do not pile up when the panel is
        // shown again.
        destoryAllPerfabItems("rewardItem");

        if (fromType.Equals("dungeon"))
        {
            bool isCan = (bool)args[2];

            MainDungeonRewardCfg conf = Singleton<MainDungeonRewardProvider>.Instance.GetConfById(info);

            if(isCan)
            {
                GameUtil.SetButtonText(btnSure, "领取");
                infoText.text = "可领取";
            }
            else
            {
                GameUtil.SetButtonText(btnSure, "未达成");
                // Shows the remaining stages: with conf.count 20 and a current main id of 15, the
                // text asks for 5 more.
                infoText.text = string.Format("领取条件：（{0}关后可领取）", conf.count - Singleton<PlayerManager>.Instance.GetMainId());
            }

            // Adds one row per reward entry: key picks the item name and quality colour, and value
            // is shown as the count, so value 3 shows x3.
            conf.reward.ForEach(e => {
                GameUtil.InitPrefabItem(content, getListItemPerfab("rewardItem", prefab), (o) => {
                    Text name = CommonGameObject.GetChildComponent<Text>(o, "name");
                    Text count = CommonGameObject.GetChildComponent<Text>(o, "count");

                    GameUtil.FreshItemNameWithQuality(name, e.key);
                    count.text = "x" + e.value;
                });
            });
        }
        else if (fromType.Equals("mission"))
        {
            BoxStatus st = (BoxStatus)args[2];
            DailyMissionRewardCfg conf = Singleton<DailyMissionRewardProvider>.Instance.GetConfById(info);
            if (st == BoxStatus.Open)
            {
                GameUtil.SetButtonText(btnSure, "领取");
                infoText.text = "可领取";
            }
            else if(st == BoxStatus.Lock)
            {
                GameUtil.SetButtonText(btnSure, "未达成");
                // Lock shows the required daily mission count from conf.need; Empty sets both the
                // button and the text to the claimed label.
                infoText.text = string.Format("条件：完成<color=#A20000>{0}</color>个每日任务", conf.need);
            }
            else if(st == BoxStatus.Empty)
            {
                GameUtil.SetButtonText(btnSure, "已领取");
                infoText.text = "已领取";
            }

            conf.reward.ForEach(e => {
                GameUtil.InitPrefabItem(content, getListItemPerfab("rewardItem", prefab), (o) => {
                    Text name = CommonGameObject.GetChildComponent<Text>(o, "name");
                    Text count = CommonGameObject.GetChildComponent<Text>(o, "count");

                    GameUtil.FreshItemNameWithQuality(name, e.key);
                    count.text = "x" + e.value;
                });
            });
        }
        else if(fromType.Equals("ad"))
        {
            BoxStatus st = (BoxStatus)args[2];

            AdProcessCfg conf = Singleton<AdProcessProvider>.Instance.GetConfById(info);
            if (st == BoxStatus.Open)
            {
                GameUtil.SetButtonText(btnSure, "领取");
                infoText.text = "可领取";
            }
            else if (st == BoxStatus.Lock)
            {
                GameUtil.SetButtonText(btnSure, "未达成");
                infoText.text = string.Format("条件：观看<color=#A20000>{0}</color>次广告", conf.need);
            }
            else if (st == BoxStatus.Empty)
            {
                GameUtil.SetButtonText(btnSure, "已领取");
                infoText.text = "已领取";
            }

            // The ad config's list is named rewrad, and its rows are built the same way as for the
            // other sources.
            conf.rewrad.ForEach(e => {
                GameUtil.InitPrefabItem(content, getListItemPerfab("rewardItem", prefab), (o) => {
                    Text name = CommonGameObject.GetChildComponent<Text>(o, "name");
                    Text count = CommonGameObject.GetChildComponent<Text>(o, "count");

                    GameUtil.FreshItemNameWithQuality(name, e.key);
                    count.text = "x" + e.value;
                });
            });
        }
    }
}
