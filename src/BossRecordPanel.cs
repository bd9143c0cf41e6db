/*
 * Shows the server's boss reward history. OnStart requests GetBossRecord, and when GEGetBossRecord
 * arrives, OnListInfo rebuilds one text row per record. Each row names the player, the formatted
 * time, the kind of event and the rewards gained.
 */
using System;
using DG.Tweening;
using Protobuf;
using UnityEngine;
using UnityEngine.UI;
using view;
public class BossRecordPanel : PanelBase
{
    private GameObject content;
    private GameObject prefab;
    public override void OnStart()
    {
        content = CommonGameObject.GetChild(this.rootObj, "bg/list/Viewport/Content");
        prefab = CommonGameObject.GetChild(content, "item");
        // The request carries no payload. Rows appear only after the reply event, since nothing
        // builds the list on show.
        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.GetBossRecord, null);
        AddBackButtonClick();
    }

    public override void OnShow()
    {
        RegisterEvent(GameEventID.GEGetBossRecord, OnListInfo);
    }

    void OnListInfo(ClientEvent e)
    {
        // e must be the reply event, because its first parameter is read without a null check.
        var record = e.GetParameter<PBBossRewardRecord>(0);
        destoryAllPerfabItems("items");
        for (int i = 0; i < record.Record.Count; i++)
        {
#pragma warning disable CS0618 // Type or member is obsolete
            GameUtil.InitPrefabItem(content, getListItemPerfab("items", prefab),
                (GameObject o) =>
                {
                    var item = record.Record[i];
                    // Each reward adds its description plus two spaces, so two rewards give "A  B
                    // " and an empty reward list gives an empty string.
                    var reward = "";
                    for (int rewardIndex = 0; rewardIndex < item.Reward.Count; rewardIndex++)
                    {
                        reward += GameUtil.GetItemDesc(item.Reward[rewardIndex].Key, item.Reward[rewardIndex].Value) + "  ";
                    }
                    var info = CommonGameObject.GetChildComponent<Text>(o, "info");
                    // Type 1 is worded as a boss kill; every other type is worded as a lucky
                    // strike.
                    if (item.Type == 1)
                    {
                        info.text = "<color=#009600>" + item.Name + "</color> 在 <color=#009600>" + GameUtil.GetTimestamp1(item.Time) + "</color> 成功 <color=#A20000>击杀首领</color>，获得 <color=#009600>" + reward + "</color>";
                    }
                    else
                    {
                        info.text = "<color=#009600>" + item.Name + "</color> 在 <color=#009600>" + GameUtil.GetTimestamp1(item.Time) + "</color> 打出 <color=#A20000>幸运一击</color>，获得 <color=#009600>" + reward + "</color>"; ;
                    }
                });
#pragma warning restore CS0618 // Type or member is obsolete
        }
    }
}
