/*
 * Shows the arena home: a ranking list, the player's own score, rank and rank reward, and the
 * remaining challenge count. OnShow first blanks the owner fields, then requests ArenaInfo. The
 * GEArenaInfo reply rebuilds the list and fills the owner fields, while GEArenaBuyTime only
 * redraws the challenge count. Buttons open the opponent choice when challenges remain, the shop,
 * the rank reward view, or a paid prompt to buy more challenges capped by VIP level.
 */
using Protobuf;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using view;

public class ArenaPanel : PanelBase
{
    GameObject itemContent;
    GameObject itemPrefab;
    GameObject btnBattle;
    Text scoreText;
    Text battleText;
    Text rankText;
    Text rewardText;
    GameObject btnShop;
    GameObject btnRankReward;
    Text battleTimesText;
    GameObject btnAdd;
    public override void OnStart()
    {
        var content = CommonGameObject.GetChild(rootObj, "content");

        itemContent = CommonGameObject.GetChild(content, "rank/Viewport/Content");
        itemPrefab = CommonGameObject.GetChild(itemContent, "item");
        btnShop = CommonGameObject.GetChild(content, "btnShop");
        btnRankReward = CommonGameObject.GetChild(content, "btnRankReward");
        btnBattle = CommonGameObject.GetChild(content, "btnBattle");
        scoreText = CommonGameObject.GetChildComponent<Text>(content, "score");
        battleText = CommonGameObject.GetChildComponent<Text>(content, "battle");
        rankText = CommonGameObject.GetChildComponent<Text>(content, "myRank");
        rewardText = CommonGameObject.GetChildComponent<Text>(content, "reward");
        battleTimesText = CommonGameObject.GetChildComponent<Text>(content, "challgeTimes");
        btnAdd = CommonGameObject.GetChild(content, "btnAdd");

        AddButtonClick(btnBattle, OnBattleClick);
        AddButtonClick(btnShop, (go) =>
        {
            Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIFuncShop, true, new object[] { FuncShopType.RONGWUTANG });
        });

        AddButtonClick(btnRankReward, (go) =>
        {
            Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIArenaRankReward, true);
        });

        AddButtonClick(btnAdd, OnBtnAddClick);
        AddBackButtonClick();
    }

    private void OnBattleClick(GameObject go)
    {
        // Zero or fewer remaining challenges stop here, so the choose view opens only with at
        // least one left.
        if(Singleton<PlayerManager>.Instance.ArenaTimes <= 0) {
            GameUtil.ShowUIMessage("挑战次数不足！");
            return;
        }
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIArenaChoose);
    }

    /// <summary>
    /// Ignores its event argument and reads ArenaTimes from PlayerManager, so it can also be called
    /// directly with null.
    /// </summary>
    private void OnUpdateArenaTimes(ClientEvent e)
    {
        battleTimesText.text = "剩余挑战次数：" + Singleton<PlayerManager>.Instance.ArenaTimes;
    }

    private void OnBtnAddClick(GameObject go)
    {
        // The cap is arena_times from the VIP config for the player's current VIP level. Example:
        // cap 3 with ArenaBuyTimes 3 refuses the purchase, while 2 lets the prompt open.
        if (Singleton<PlayerManager>.Instance.ArenaBuyTimes >= Singleton<VipProvider>.Instance.GetConfById(Singleton<VipManager>.Instance.VipInfo.VipLevel).arena_times)
        {
            GameUtil.ShowUIMessage("已达到当前购买次数上限，请提升VIP等级");
            return;
        }
        // Sends ArenaTimesBuy only when invoked with true; it is handed to the prompt view as the
        // last argument.
        var cb = new System.Action<bool>(ok =>
        {
            if (ok)
            {
                Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.ArenaTimesBuy, null);
            }
        });
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIPrompt, true, new object[] { "购买次数", string.Format("是够花费<size=25><b><color=green>{0}</color></b></size>元宝购买挑战次数?", Singleton<SystemProvider>.Instance.GetArenaBuyTimesCost()), false, cb });
    }
    public override void OnShow()
    {
        // Passing null blanks the owner texts and fills only the challenge count until the server
        // reply arrives.
        OnUpdateOwnerInfo(null);
        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.ArenaInfo, null);
        RegisterEvent(GameEventID.GEArenaInfo, OnArenaInfo);
        RegisterEvent(GameEventID.GEArenaBuyTime,OnUpdateArenaTimes);
    }

    private void OnUpdateOwnerInfo(PBArenaInfo pb)
    {
        scoreText.text = "";
        battleText.text = "";
        rankText.text = "";
        rewardText.text = "";

        if (pb != null)
        {
            scoreText.text = "我的积分:" + pb.Score;
            battleText.text = "我的战力:" + Singleton<PlayerManager>.Instance.BattleScore;
            // The reward line is chosen from the rank the server sent, through
            // ArenaRankRewardProvider.
            ArenaRankRewardCfg conf = Singleton<ArenaRankRewardProvider>.Instance.GetRankRewardCfgByRank(pb.Rank);
            rankText.text = "我的排名:" + pb.Rank;
            rewardText.text = "当前排名奖励：" + GameUtil.GetItemDescByTableWithColor(conf.reward,1);
        }

        OnUpdateArenaTimes(null);
    }

    private void OnArenaInfo(ClientEvent e)
    {
        PBArenaInfo pb = e.GetParameter<PBArenaInfo>(0);
        // Removes rows from the previous reply under the same "items" key used to create them, so
        // each reply replaces the list.
        destoryAllPerfabItems("items");
        for (int i = 0; i < pb.List.Count; i++)
        {
            GameUtil.InitPrefabItem(itemContent, getListItemPerfab("items", itemPrefab), o =>
            {
                InitArenaItem(o, pb.List[i], i);

            });
        }
        OnUpdateOwnerInfo(pb);
    }

    private void InitArenaItem(GameObject o , PBArenaItem item,int index)
    {
        Text name = CommonGameObject.GetChildComponent<Text>(o, "name");
        Text level = CommonGameObject.GetChildComponent<Text>(o, "level");
        Text battle = CommonGameObject.GetChildComponent<Text>(o, "battle");
        Text score = CommonGameObject.GetChildComponent<Text>(o, "score");
        Text rank = CommonGameObject.GetChildComponent<Text>(o, "rank");
        name.text = item.Name;
        // The rank label is the row's position in the server list plus one, not a rank field, so
        // list order is taken as the ranking. Example: index 0 shows 1.
        rank.text = (index + 1).ToString();
        battle.text = string.Format("战力：{0}",item.BattleScore);
        level.text = "LV." + item.Level;
        score.text = string.Format("积分：{0}",item.Score);
    }
}
