/*
 * Lists the boss missions from BossMissionProvider, one row each, showing cumulative damage
 * against each target and a button to claim its reward. OnShow builds the list once and registers
 * OnListInfo for GEGainBossReward, so every claim reply rebuilds all rows. Progress comes from
 * args[0], cast to long, and claimed state comes from DungeonManager.BossGainRewards. A claim
 * click only sends the mission id to the server; the row changes once that event fires.
 */
using System;
using DG.Tweening;
using Protobuf;
using UnityEngine;
using UnityEngine.UI;
using view;
public class BossMissionPanel : PanelBase
{
    private GameObject content;
    private GameObject prefab;
    public override void OnStart()
    {
        content = CommonGameObject.GetChild(this.rootObj, "bg/list/Viewport/Content");
        prefab = CommonGameObject.GetChild(content, "item");
        AddBackButtonClick();
    }

    public override void OnShow()
    {
        // OnListInfo never reads its event argument, so null is passed to fill the list when the
        // panel is shown.
        OnListInfo(null);
        RegisterEvent(GameEventID.GEGainBossReward, OnListInfo);
    }

    void OnListInfo(ClientEvent e)
    {
        var list = Singleton<BossMissionProvider>.Instance.GetAllConfig();
        // The same "items" key names the rows cleared here and the rows created below, so a
        // rebuild replaces rows instead of adding to them.
        destoryAllPerfabItems("items");
        for (int i = 0; i < list.Count; i++)
        {
#pragma warning disable CS0618 // Type or member is obsolete
            GameUtil.InitPrefabItem(content, getListItemPerfab("items", prefab),
                (GameObject o) =>
                {
                    var title = CommonGameObject.GetChildComponent<Text>(o, "target");
                    var reward = CommonGameObject.GetChildComponent<Text>(o, "reward");
                    reward.text = "奖励：" + GameUtil.GetItemDescByTableWithColor(list[i].reward);
                    var button = CommonGameObject.GetChildComponent<Button>(o, "btnReward");
                    // A reached target shows green progress, e.g. damage 1500 against target 1000
                    // reads 1500/1000. Its button is then enabled only if the id is not yet in
                    // BossGainRewards.
                    if ((long)args[0] >= list[i].target)
                    {
                        title.text = string.Format("累计伤害达到<color=#009600>{0}/{1}</color>", args[0], list[i].target);
                        if (Singleton<DungeonManager>.Instance.BossGainRewards.Contains(list[i].id))
                        {
                            button.interactable = false;
                            GameUtil.SetButtonText(button, "已领取");
                        }
                        else
                        {
                            button.interactable = true;
                            GameUtil.SetButtonText(button, "领取");
                        }
                    }
                    else
                    {
                        // An unreached target shows red progress and a disabled "not reached"
                        // button.
                        title.text = string.Format("累计伤害达到<color=#A20000>{0}/{1}</color>", args[0], list[i].target);
                        button.interactable = false;
                        GameUtil.SetButtonText(button, "未达成");
                    }

                    // id is a local of this call, so each click handler keeps its own row's
                    // mission id.
                    var id = list[i].id;
                    AddButtonClick(button, (GameObject gameObject) =>
                    {
                        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.BossGainReward, PBUtil.Int(id));
                    });
                });
#pragma warning restore CS0618 // Type or member is obsolete
        }
    }
}
