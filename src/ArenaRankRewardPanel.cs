/*
 * Fills a scrolling list with arena rank reward rows. Each time the panel is shown it destroys the
 * rows pooled under the key "items", then creates one row per config entry from
 * ArenaRankRewardProvider and writes that entry's rank range and reward description into it.
 */
using UnityEngine;
using UnityEngine.UI;
using view;
using DG.Tweening;
using Spine.Unity;

public class ArenaRankRewardPanel : PanelBase
{
    GameObject itemContent;
    GameObject itemPrefab;

    public override void OnStart()
    {
        var content = CommonGameObject.GetChild(this.rootObj, "content");
        itemContent = CommonGameObject.GetChild(content, "rank/Viewport/Content");
        itemPrefab = CommonGameObject.GetChild(itemContent, "item");

        AddBackButtonClick();
    }

    public override void OnShow()
    {
        destoryAllPerfabItems("items");
        for (int i = 0; i < Singleton<ArenaRankRewardProvider>.Instance.GetAllConfig().Count; i++)
        {
            GameUtil.InitPrefabItem(itemContent, getListItemPerfab("items", itemPrefab), (o) =>
            {
                InitArenaRankRewardItem(o, Singleton<ArenaRankRewardProvider>.Instance.GetAllConfig()[i]);
            });
        }
    }

    void InitArenaRankRewardItem(GameObject o, ArenaRankRewardCfg conf)
    {
        var rank = CommonGameObject.GetChildComponent<Text>(o, "rank");
        var reward = CommonGameObject.GetChildComponent<Text>(o, "reward");

        // The rank label has three forms: begin equal to end shows one number (5), an end of 9999
        // or more is open-ended (begin 101 gives ">101"), and anything else is a range (11-20).
        if (conf.rank_begin == conf.rank_end) rank.text = $"{conf.rank_begin}";
        else if (conf.rank_end >= 9999) rank.text = $">{conf.rank_begin}";
        else rank.text = $"{conf.rank_begin}-{conf.rank_end}";

        reward.text = $"奖励：{GameUtil.GetItemDescByTableWithColor(conf.reward)}";
    }
}
