/*
 * Runs a world-boss screen: on show it requests boss info from the server and subscribes to boss
 * info, damage and purchase events, and each info payload refreshes the labels, HP and a local
 * revive countdown. OnStart caches the child widgets and wires the buttons, and the battle and buy
 * buttons check local counts before sending a request. Damage broadcasts also spawn a short
 * floating text line. OnClose tells the server the player has left the boss.
 */
using System;
using DG.Tweening;
using Protobuf;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using view;


public class BossPanel : PanelBase
{
    Text totalHurtText;
    Text highHurtText;
    Text guildHurtText;
    Text levelText;
    Text hpText;
    Text rebornTimeText;
    Text remainTimesText;
    Slider hp;

    Button btnBattle;
    GameObject btnAdd;
    GameObject btnRank;
    GameObject btnReward;
    GameObject btnShop;
    GameObject btnMission;
    GameObject btnRecord;
    GameObject hurtContent;
    GameObject hurtPerfab;
    SkeletonGraphic heroAnimation;

    /// <summary>
    /// Seconds left until the boss revives, taken from the server and then counted down locally by
    /// OnUpdate. The battle button checks it.
    /// </summary>
    int rebornTime;

    /// <summary>
    /// Latest total damage from boss info. The mission button passes it to the view it opens and
    /// reads it at click time, so the value is always the most recent one.
    /// </summary>
    long totalHurt;

    public override void OnStart()
    {   
        totalHurtText = CommonGameObject.GetChildComponent<Text>(rootObj, "content/totalHurt");
        highHurtText = CommonGameObject.GetChildComponent<Text>(rootObj, "content/highHurt"); 
        guildHurtText = CommonGameObject.GetChildComponent<Text>(rootObj, "content/guildRank"); 
        levelText = CommonGameObject.GetChildComponent<Text>(rootObj, "content/level");
        hpText = CommonGameObject.GetChildComponent<Text>(rootObj, "content/hp");
        rebornTimeText = CommonGameObject.GetChildComponent<Text>(rootObj, "content/rebornTime"); 
        remainTimesText = CommonGameObject.GetChildComponent<Text>(rootObj, "content/remainTimes");

        hp = CommonGameObject.GetChildComponent<Slider>(rootObj, "content/enemy/hp");
        btnBattle = CommonGameObject.GetChildComponent<Button>(rootObj, "content/btnBattle");

        btnAdd = CommonGameObject.GetChild(rootObj, "content/btnAdd");
        btnRank = CommonGameObject.GetChild(rootObj, "content/btnRank");
        btnReward = CommonGameObject.GetChild(rootObj, "content/btnReward");
        btnShop = CommonGameObject.GetChild(rootObj, "content/btnShop");
        btnMission = CommonGameObject.GetChild(rootObj, "content/btnMission");
        btnRecord = CommonGameObject.GetChild(rootObj, "content/btnRecord");
        hurtContent = CommonGameObject.GetChild(rootObj, "content/hurtContent");
        // A template item inside hurtContent that OnBossHurt copies for each damage line.
        hurtPerfab = CommonGameObject.GetChild(hurtContent, "hurtText");
        heroAnimation = CommonGameObject.GetChildComponent<SkeletonGraphic>(rootObj, "content/enemy/hero");

        AddButtonClick(btnRank, (go) =>
        {
            Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIBossRank, true, new object[] { 1 }, null);
        });

        AddButtonClick(btnReward, (go) =>
        {
            Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIBossReward, true, null, null);
        });

        AddButtonClick(btnShop, (go) =>
        {
            Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIFuncShop, true, new object[] { FuncShopType.SHENGONG }, null);
        });

        AddButtonClick(btnMission, (go)=>{
            Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIBossMission, true, new object[] { totalHurt }, null);
        });

        AddButtonClick(btnRecord, (go) =>
        {
            Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIBossRecord, true, null, null);
        });

        AddButtonClick(btnBattle, OnBattleBossClick);
        AddButtonClick(btnAdd, OnAddBtnClick);
        AddBackButtonClick();
    }

    /// <summary>
    /// Buying is blocked once the purchases so far reach the boss_times limit in the VIP config for
    /// the player's current VIP level. Otherwise a confirm prompt with the cost opens, and the buy
    /// request is sent only if the prompt returns true. The remaining-count label refreshes later
    /// through the GEBuyBossTimes event.
    /// </summary>
    void OnAddBtnClick(GameObject go)
    {
        if (Singleton<DungeonManager>.Instance.BuyBossTimes >= Singleton<VipProvider>.Instance.GetConfById(Singleton<VipManager>.Instance.VipInfo.VipLevel).boss_times)
        {
            GameUtil.ShowUIMessage("已达到当前购买次数上限，请提升VIP等级");
            return;
        }
        Action<bool> ok = (ret) =>
        {
            if (ret)
            {
                Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.BUY_BOSS_BATTLE, null);
            }
        };

        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIPrompt, true, new object[] { "购买次数", $"确定花费<size=25><b><color=green>{Singleton<SystemProvider>.Instance.GetBossBuyTimesCost()}</color></b></size>元宝购买挑战次数？", false, ok }, null);
    }

    void LoadPlayerAnimation()
    {
        // The load is asynchronous, so the hero is set up and shown only in the callback, which
        // sets the asset, then the looping stand animation, then Initialize, then SetActive.
        AssetManager.instance.LoadAssetSkeletonDataAsync("nvzhu", "nvzhu", e =>
        {
            heroAnimation.skeletonDataAsset = e;
            heroAnimation.startingAnimation = "stand";
            heroAnimation.startingLoop = true;
            heroAnimation.Initialize(true);
            heroAnimation.gameObject.SetActive(true);

            CommonDebugLog.Log(" end  load skeleton  data " + Time.time);
        });
    }

    /// <summary>
    /// These client-side checks only block obviously invalid requests. The battle itself is started
    /// by the server's reply to BOSS_BATTLE.
    /// </summary>
    void OnBattleBossClick(GameObject go)
    {
        if (rebornTime > 0)
        {
            GameUtil.ShowUIMessage("等待boss复活中");
            return;
        }

        if (Singleton<DungeonManager>.Instance.BossTimes <= 0)
        {
            GameUtil.ShowUIMessage("挑战次数不足，请先购买挑战次数");
            return;
        }

        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.BOSS_BATTLE, null);
    }

    public override void OnClose()
    {
        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.BossLeave, null);
        base.OnClose();
    }

    public override void OnShow()
    {
        // Handlers are registered after the request is sent. The reply arrives through GEBossInfo
        // and fills the panel in OnBossInfo.
        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.BOSS_INFO, null);

        RegisterEvent(GameEventID.GEBossInfo, OnBossInfo);
        RegisterEvent(GameEventID.GEBossHurt, OnBossHurt);
        RegisterEvent(GameEventID.GEBuyBossTimes, OnBossTimesChange);
        LoadPlayerAnimation();
    }

    void OnBossInfo(ClientEvent e)
    {
        PBBossInfo info = e.GetParameter<PBBossInfo>(0);
        UpdateSelfRankAndHurt(info);
    }

    void OnBossHurt(ClientEvent e)
    {
        PBBossBeHurt hurt = e.GetParameter<PBBossBeHurt>(0);
        UpdateSelfRankAndHurt(hurt.BossInfo);

        // Each broadcast adds a text line showing the player as HurtInfo.Value and the damage as
        // HurtInfo.Key.
        GameUtil.CreateAndInitItem(hurtContent, hurtPerfab, (go) =>
        {
            go.GetComponent<Text>().text = $"玩家<color=#00FF00>{hurt.HurtInfo.Value}</color>刚刚对boss造成<color=#FF0000>{hurt.HurtInfo.Key}</color>点的伤害";
            // The line rises 150 units over 1 second. The second tween reads position.y when the
            // first one finishes, so its target is where the line already is. The line therefore
            // holds still for 3 seconds before it is destroyed.
            go.transform.DOMoveY(go.transform.position.y + 150, 1).SetEase(Ease.Linear).OnComplete(() =>
            {
                go.transform.DOMoveY(go.transform.position.y, 3).OnComplete(() =>
                {
                    UnityEngine.Object.Destroy(go);
                });
            }); ;
        });
    }

    /// <summary>
    /// Shared by the info and hurt events. It also refreshes the remaining-attempts label, which is
    /// why OnBossTimesChange is called here with a null event.
    /// </summary>
    void UpdateSelfRankAndHurt(PBBossInfo info)
    {
        OnBossTimesChange(null);
        totalHurt = info.Ry;
        totalHurtText.text = $"总计伤害:{GameUtil.TranslateItemCount(info.Ry)}(第{info.RyRank}名)";
        guildHurtText.text = $"帮会伤害:{GameUtil.TranslateItemCount(info.GuildHurt)}(第{info.GuildRank}名)";
        highHurtText.text = $"最高伤害:{GameUtil.TranslateItemCount(info.Hurt)}(第{info.HurtRank}名)";
        levelText.text = $"当前等级：{info.Level}";
        // HpPercent is divided by 100 for display. For example, 5000 shows as 50%.
        hpText.text = $"剩余血量：{1f * info.HpPercent / 100}%";

        hp.value = info.HpPercent / 100;

        // A positive revive time disables the battle button and starts the per-update countdown.
        // Zero or below re-enables the button and clears the countdown text.
        rebornTime = info.RebornTime;
        rebornTimeText.text = $"复活倒计时：<color=#00FF00>{info.RebornTime}</color>s";

        if (info.RebornTime > 0)
        {
            btnBattle.interactable = false;
            RegisterUpdate(OnUpdate);
        }
        else
        {
            btnBattle.interactable = true;
            rebornTimeText.text = "";
        }
    }

    void OnBossTimesChange(ClientEvent e)
    {
        remainTimesText.text = $"剩余挑战次数：{Singleton<DungeonManager>.Instance.BossTimes}";
    }

    /// <summary>
    /// Each call lowers rebornTime by one. When it reaches zero or below, the button is re-enabled
    /// and the update is unregistered, but the last countdown text is left in place. For example, a
    /// value of 3 shows 2, then 1, and then stops.
    /// </summary>
    void OnUpdate()
    {
        rebornTime--;
        if (rebornTime <= 0)
        {
            btnBattle.interactable = true;
            UnRegisterUpdate();
        }
        else
        {
            btnBattle.interactable = false;
            rebornTimeText.text = $"复活倒计时：<color=#00FF00>{rebornTime}</color>s";
        }
    }
}
