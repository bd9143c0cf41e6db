/*
 * Drives the main dungeon screen: the stage strip for the current chapter, the hourly gain text,
 * the progress-reward button, and the buttons for normal battle, fast battle and the hook reward.
 * Each screen part is read from the current main id in PlayerManager and its MainDungeonCfg, and
 * each part is redrawn by the game event that concerns it. OnShow also raises three hot-tip
 * registration events, one each for the gain, fast and reward buttons. The buttons only check
 * local limits and send requests, so the screen changes later through those events.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using Spine;
using view;

public class DungeonPanel : PanelBase
{
    GameObject mainObj;
    GameObject dungeonContent;
    GameObject dungeonPrefab;

    SkeletonGraphic self;
    SkeletonGraphic[] enimies = new SkeletonGraphic[3];

    Text hookInfoText;
    Text chapterText;
    GameObject btnBattle;
    GameObject btnFast;
    GameObject btnReward;
    GameObject btnGain;
    GameObject processObj;

    public override void OnStart()
    {
        mainObj = CommonGameObject.GetChild(rootObj, "bg/obj1");
        dungeonContent = CommonGameObject.GetChild(mainObj, "chapters_bg/chapters");
        dungeonPrefab = CommonGameObject.GetChild(dungeonContent, "item");
        chapterText = CommonGameObject.GetChildComponent<Text>(mainObj, "chapters_bg/Image/Text");
        self = CommonGameObject.GetChildComponent<SkeletonGraphic>(mainObj, "self");

        // Fills the three enemy slots from children enemy1 to enemy3, in that order.
        for (int i = 0; i < 3; i++)
        {
            enimies[i] = CommonGameObject.GetChildComponent<SkeletonGraphic>(mainObj, "enemy" + (i + 1));
        }
        hookInfoText = CommonGameObject.GetChildComponent<Text>(mainObj, "hookInfo");

        btnReward = CommonGameObject.GetChild(mainObj, "btnReward");
        btnBattle = CommonGameObject.GetChild(mainObj, "btnBattle");
        btnFast = CommonGameObject.GetChild(mainObj, "btnFast");
        
        processObj = CommonGameObject.GetChild(mainObj, "process");
        btnGain = CommonGameObject.GetChild(processObj, "btnGain");

        AddButtonClick(btnBattle, OnBattleMainClick);
        AddButtonClick(btnReward, OnHookRewardClick);
        AddButtonClick(btnFast, OnFastBattleClick);
    }

    /// <summary>
    /// Checks run in this order: the VIP fast_times limit, then the YUANBAO balance against the
    /// cost, then a cost of zero or less, which sends the request with no prompt. Any other cost
    /// asks for confirmation first.
    /// </summary>
    private void OnFastBattleClick(GameObject go)
    {
        if(Singleton<PlayerManager>.Instance.FastBattleTimes >= Singleton<VipProvider>.Instance.GetConfById(Singleton<VipManager>.Instance.VipInfo.VipLevel).fast_times)
        {
            GameUtil.ShowUIMessage("已达到当前次数上限，请提升VIP等级");
            return;
        }

        int cost = Singleton<SystemProvider>.Instance.GetFastBattleCost();
        if (Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.YUANBAO) < cost)
        {
            // The message uses the name of item config 102.
            GameUtil.ShowUIMessage(Singleton<ItemProvider>.Instance.GetConfById(102).name + "不足！");
            return;
        }

        if(cost <= 0)
        {
            Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.FastBattle, null);
            return;
        }

        System.Action<bool> fun = delegate (bool ok)
        {
            if (ok)
            {
                Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.FastBattle, null);
            }
        };
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIPrompt, true, "快速战斗",
            string.Format("是否确定花费<size=25><b><color=green>{0}</color></b></size>元宝进行一次快速战斗？", cost), false, fun);
    }

    private void OnHookRewardClick(GameObject go)
    {
        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.GainHookReward, null);
    }

    #region 关卡显示及操作
    private void OnBattleMainClick(GameObject go)
    {
        int mainId = Singleton<PlayerManager>.Instance.GetMainId();

        MainDungeonCfg conf = Singleton<MainDungeonProvider>.Instance.GetConfById(mainId);
        // A missing config for the current main id makes the click do nothing.
        if (conf == null) return;

        if (Singleton<PlayerManager>.Instance.GetLevel() < conf.need_level)
        {
            GameUtil.ShowUIMessage("阅历达到" + string.Format(StringConst.colorText[2],
                GameUtil.GetLevelDesc(conf.need_level)) + "才能挑战当前关卡！");
            return;
        }
        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.DungeonNormal, null);
    }

    #endregion

    public override void OnShow()
    {
        UpdateDungeonInfo();
        UpdateHookGain();

        // Called directly with null to set the fast button's initial interactable state before any
        // event arrives.
        OnFastBattle(null);
        
        RegisterEvent(GameEventID.GEDungeonLevelChange, OnDungeonLevelChange);
        RegisterEvent(GameEventID.GEDungeonProcessChange, OnDungeonProcessChange);
        RegisterEvent(GameEventID.GEFastBattle, OnFastBattle);
        
        // Each registration event carries this panel, the target button, a string key and two
        // float values.
        ClientEvent registTipE = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips);
        registTipE.AddParameter(this);
        registTipE.AddParameter(btnGain);
        registTipE.AddParameter(StringKey.DUNGEON_LEVEL_REWARD_TIPS, 8f, 8f);

        ClientEvent registTipF = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips);
        registTipF.AddParameter(this);
        registTipF.AddParameter(btnFast);
        registTipF.AddParameter(StringKey.DUNGEON_FAST_BATTLE_TIPS, 0f, 0f);

        ClientEvent registTipR = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips);
        registTipR.AddParameter(this);
        registTipR.AddParameter(btnReward);
        registTipR.AddParameter(StringKey.DUNGEON_REWARD_TIPS, 50f, 0f);
    }

    private void UpdateHookGain()
    {
        int mainId = Singleton<PlayerManager>.Instance.GetMainId();

        MainDungeonCfg conf = Singleton<MainDungeonProvider>.Instance.GetConfById(mainId);
        if (conf == null) return;

        // Each per-entry config value is multiplied by 720 for display. For example, exp 5 shows
        // as 3600.
        hookInfoText.text = string.Format("阅历：{0}/小时   铜币：{1}/小时   学习点：{2}/小时",
            conf.exp*720, conf.copper * 720, conf.soule * 720);
    }

    /// <summary>
    /// Redraws the chapter label and one item per stage of the current chapter, then the progress
    /// reward. A missing config skips all of it, including the progress update.
    /// </summary>
    private void UpdateDungeonInfo()
    {
        int mainId = Singleton<PlayerManager>.Instance.GetMainId();

        MainDungeonCfg conf = Singleton<MainDungeonProvider>.Instance.GetConfById(mainId);
        if (conf == null) return;

        chapterText.text = "第" + StringConst.numInfo[conf.chapter] + "章";

        List<MainDungeonCfg> list = Singleton<MainDungeonProvider>.Instance.GetConfListByCondition(e =>
        {
            return e.chapter == conf.chapter;
        });
        // Sorts the stages by ascending id so they show in order. The current and done markers
        // rely on id order too.
        list.Sort((a, b) => { return a.id - b.id; });

        destoryAllPerfabItems("dungeonItem");
        list.ForEach(e =>
        {
            GameUtil.InitPrefabItem(dungeonContent, getListItemPerfab("dungeonItem", dungeonPrefab), o =>
            {
                Text t = CommonGameObject.GetChildComponent<Text>(o, "Text");
                GameObject current = CommonGameObject.GetChild(o, "current");
                GameObject done = CommonGameObject.GetChild(o, "done");
                // The current stage is marked by an equal id and finished stages by a smaller id.
                // With ids 101 to 105 and current 103, items 101 and 102 are done and 103 is
                // current.
                if (e.id == conf.id)
                {
                    current.SetActive(true);
                }
                else
                {
                    current.SetActive(false);
                }

                if (e.id < conf.id)
                {
                    done.SetActive(true);
                }
                else
                {
                    done.SetActive(false);
                }
                t.text = "第" + StringConst.numInfo[e.level] + "关";
            });
        });

        UpdateProcessInfo();

    }

    /// <summary>
    /// Disables the fast button once FastBattleTimes reaches the fast_times of the player's VIP
    /// level. The click handler also checks this limit.
    /// </summary>
    private void OnFastBattle(ClientEvent e)
    {
        if (Singleton<PlayerManager>.Instance.FastBattleTimes >= Singleton<VipProvider>.Instance.GetConfById(Singleton<VipManager>.Instance.VipInfo.VipLevel).fast_times)
        {
            btnFast.GetComponent<Button>().interactable = false;
        }
        else
        {
            btnFast.GetComponent<Button>().interactable = true;
        }
    }

    private void OnDungeonLevelChange(ClientEvent e)
    {
        UpdateDungeonInfo();
    }

    private void OnDungeonProcessChange(ClientEvent e)
    {
        UpdateProcessInfo();
    }

    private void UpdateProcessInfo()
    {
        Text desc = CommonGameObject.GetChildComponent<Text>(processObj, "desc");
        GameObject items = CommonGameObject.GetChild(processObj, "items");
        GameObject item = CommonGameObject.GetChild(items, "item");
        int rewardId = Singleton<DungeonManager>.Instance.GetMainRewardId();
        MainDungeonRewardCfg rew = Singleton<MainDungeonRewardProvider>.Instance.GetConfById(rewardId);

        // A missing reward config returns before the gain button's state objects are reset.
        if (rew == null) return;

        int mainId = Singleton<PlayerManager>.Instance.GetMainId();

        CommonGameObject.GetChild(btnGain, "state1").SetActive(false);
        CommonGameObject.GetChild(btnGain, "state2").SetActive(false);
        // The reward is claimable once the current main id reaches rew.count. Otherwise the text
        // shows how many remain; for example, count 120 with main id 115 shows 5. Both branches
        // open the same box view, and only the final flag differs.
        if(rew.count <= mainId)
        {
            desc.text = "关卡进度奖励：<color=#009600>（可领取）</color>";
            CommonGameObject.GetChild(btnGain, "state2").SetActive(true);
            AddButtonClick(btnGain, delegate (GameObject e)
            {
                Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIDungeonBox, true, "dungeon", rewardId, true);
            });
        }
        else
        {
            desc.text = string.Format("关卡进度奖励：（<color=#A20000>{0}</color>关后可领取）", rew.count - mainId);
            AddButtonClick(btnGain, delegate (GameObject e)
            {
                Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIDungeonBox, true, "dungeon", rewardId, false);
            });
        }
    }
    /// <summary>
    /// Running action counter that ProcessAnimationOfAll turns into an actor slot.
    /// </summary>
    int currentAction = 0;
    private void ProcessAnimationOfAll()
    {
        // Turns a running action counter into a slot from 0 to 3: 0 is the player, and 1 to 3
        // select enimies[slot - 1].
        int mod = currentAction % 4;
        SkeletonGraphic actor;
        // The slot stays in 0 to 3 only while currentAction is non-negative, so the default case
        // stands for 3 and indexes enimies[2].
        switch (mod)
        {
            case 0:
                {
                    actor = self;
                    break;
                }
            case 1:
                {
                    actor = enimies[mod - 1];
                    break;
                }
            case 2:
                {
                    actor = enimies[mod - 1];
                    break;
                }
            default:
                {
                    actor = enimies[mod - 1];
                    break;
                }
        }
    }
}
