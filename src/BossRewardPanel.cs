/*
 * Shows rank reward tables behind three tabs. Each tab index selects the RankRewardCfg rows whose
 * type is the index plus one, then lists each row's rank range and reward. OnShow opens the first
 * tab, and every tab click rebuilds the list through OnTabClick.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using view;

public class BossRewardPanel : PanelBase
{
    /// <summary>
    /// Holds the tab buttons btn1 to btn3, whose array positions 0 to 2 are the indices passed to
    /// OnTabClick.
    /// </summary>
    private GameObject[] btns = new GameObject[3];

    private GameObject content;
    private GameObject prefab;
    public override void OnStart()
    {
        for (int i = 0; i < btns.Length; i++)
        {
            btns[i] = CommonGameObject.GetChild(this.rootObj, "bg/btns/btn" + (i + 1));
            AddButtonClick(btns[i], OnTabClick, i);
        }

        content = CommonGameObject.GetChild(this.rootObj, "bg/list/Viewport/Content");
        prefab = CommonGameObject.GetChild(content, "item");
        AddBackButtonClick();
    }

    public override void OnShow()
    {
        // No button is passed because OnTabClick only uses the index.
        OnTabClick(null, 0);
    }

    void OnRankInfo(int rewardType)
    {
        // Tab indices start at 0 and config types at 1, so tab 0 shows type 1 and tab 2 shows type
        // 3.
        var rewards = Singleton<RankRewardProvider>.Instance.GetConfListByCondition(
            (RankRewardCfg e) => { return e.type == rewardType + 1; }
        );
        destoryAllPerfabItems("items");
        for (int i = 0; i < rewards.Count; i++)
        {
#pragma warning disable CS0618 // Type or member is obsolete
            GameUtil.InitPrefabItem(content, getListItemPerfab("items", prefab),
                (GameObject o) =>
                {
#pragma warning restore CS0618 // Type or member is obsolete
                    var rank = CommonGameObject.GetChildComponent<Text>(o, "rank");
                    var reward = CommonGameObject.GetChildComponent<Text>(o, "reward");
                    // If begin is 3 and end is 3, the row shows "3". An end of 9999 or more marks
                    // an open range, so begin 101 shows ">101". Otherwise begin 4 and end 10 show
                    // "4-10".
                    if (rewards[i].rank_begin == rewards[i].rank_end)
                    {
                        rank.text = rewards[i].rank_begin + "";
                    }
                    else if (rewards[i].rank_end >= 9999)
                    {
                        rank.text = ">" + rewards[i].rank_begin;
                    }
                    else
                    {
                        rank.text = rewards[i].rank_begin + "-" + rewards[i].rank_end;
                    }
                    reward.text = "奖励：" + GameUtil.GetItemDescByTableWithColor(rewards[i].reward);
                });
        }
    }

    void OnTabClick(GameObject go, int index)
    {
        // The highlight is set on the whole button array before the list for that index is
        // rebuilt.
        GameUtil.SetTabStatus(btns, index);
        OnRankInfo(index);
    }
}
