/*
 * Keeps the client's copy of dungeon, tower, boss, arena and escort progress. OnLoginSuccess fills
 * it all at once, and On* handlers then patch it, each taking one server response. A typical
 * handler updates a counter or message field, passes the response's gain/loss to PlayerManager,
 * and raises a ClientEventManager event so views can redraw. Battle handlers instead open the
 * combat view with the result plus a callback that holds the state change, so that change happens
 * only when the view invokes the callback. OnLoginSuccess has to run first, since the message and
 * list fields stay null until then.
 */
using System;
using UnityEngine;
using Protobuf;
using Google.Protobuf.Collections;
using view;

public class DungeonManager: Singleton<DungeonManager>
{
    /// <summary>
    /// Never edited in place: login, reset, rush and won tower battles each replace it with the
    /// server's copy.
    /// </summary>
    private PBTowerInfo towerInfo;
    private PBTowerPvpInfo towerPvpInfo;
    private PBDungeonInfo dungeonInfo;
    private PBPlayerBaokuInfo baokuInfo;
    /// <summary>
    /// These lists are assigned by reference from the login message, so in-place edits here
    /// (indexer increments, Add) change that message's lists too. Daily lists are indexed from zero
    /// by daily dungeon type minus one.
    /// </summary>
    private RepeatedField<int> dailyTimes;
    private RepeatedField<int> dailyBuyTimes;
    /// <summary>
    /// Ids of cleared challenge dungeons. OnWgDungeonBattle skips ids already present, so it never
    /// adds a duplicate.
    /// </summary>
    private RepeatedField<int> wgDungeons;
    /// <summary>
    /// OnGainBossReward appends to this without a duplicate check.
    /// </summary>
    private RepeatedField<int> bossGainRewards;
    private int wgDungeonTimes;
    private int wgDungeonBuyTimes;
    private int pvpTimes;
    private int pvpBuyTimes;
    private int bossTimes;
    private int buyBossTimes;
    private int hsLevel;
    private int hsExp;
    #region 护送属性
    public int HsLevel
    {
        get
        {
            return hsLevel;
        }
        set
        {
            hsLevel = value;
        }
    }
    public int HsExp
    {
        get
        {
            return hsExp;
        }
        set
        {
            hsExp = value;
        }
    }
    #endregion

    #region boss相关
    public RepeatedField<int> BossGainRewards
    {
        get
        {
            return bossGainRewards;
        }
    }

    public int BossTimes
    {
        get
        {
            return bossTimes;
        }
        set
        {
            bossTimes = value;
        }
    }

    public int BuyBossTimes
    {
        get
        {
            return buyBossTimes;
        }
        set
        {
            buyBossTimes = value;
        }
    }

    /// <summary>
    /// Unlike ReduceWgDungeonTimes, raises no event and has no lower bound, so calling it at zero
    /// leaves a negative count.
    /// </summary>
    public void reduceBossTimes()
    {
        bossTimes--;
    }
    #endregion

    #region 竞技场属性
    public int PvpBuyTimes
    {
        get
        {
            return pvpBuyTimes;
        }
        set
        {
            pvpBuyTimes = value;
        }
    }

    public int PvpTimes
    {
        get
        {
            return pvpTimes;
        }
        set
        {
            pvpTimes = value;
        }
    }

    /// <summary>
    /// Same as reduceBossTimes: no event and no lower bound.
    /// </summary>
    public void reducePvpTimes()
    {
        pvpTimes--;
    }
    
    #endregion

    #region 挑战副本
    public int WgDungeonTimes
    {
        get
        {
            return wgDungeonTimes;
        }
        set
        {
            wgDungeonTimes = value;
        }
    }

    public int WgDungeonBuyTimes
    {
        get
        {
            return wgDungeonBuyTimes;
        }
        set
        {
            wgDungeonBuyTimes = value;
        }
    }
    #endregion

    #region 每日副本

    public RepeatedField<int> DailyTimes
    {
        get
        {
            return dailyTimes;
        }

        set
        {
            dailyTimes = value;
        }
    }

    public RepeatedField<int> DailyBuyTimes
    {
        get
        {
            return dailyBuyTimes;
        }

        set
        {
            dailyBuyTimes = value;
        }
    }
    #endregion

    #region 护送
    public PBPlayerBaokuInfo BaokuInfo
    {
        get
        {
            return baokuInfo;
        }

        set
        {
            baokuInfo = value;
        }
    }
    #endregion


    #region boss
    /// 购买次数
    public void OnBuyBossTimes(PBPairIntLong pb)
    {
        // The purchase counter is bumped locally, but the remaining count is overwritten with the
        // server's key rather than incremented.
        buyBossTimes++;
        bossTimes = pb.Key;
        PlayerManager.Instance.OneCurrencyChange(102, pb.Value);
        GameUtil.ShowUIMessage("购买次数成功");

        ClientEventManager.Instance.AddEvent(GameEventID.GEBuyBossTimes, false);
    }

    /// <summary>
    /// 领取伤害奖励
    /// </summary>
    /// <param name="pb"></param>
    public void OnGainBossReward(PBPairGainLose pb)
    {
        // No duplicate check, so a repeated response would list the same reward key twice.
        bossGainRewards.Add(pb.Key);
        GameUtil.ShowCostGain(pb.GainLose);
        PlayerManager.Instance.OnGainLose(pb.GainLose);

        ClientEventManager.Instance.AddEvent(GameEventID.GEGainBossReward, false);
    }

    ///boss降临
    public void OnGetBossRecord(PBBossRewardRecord pb)
    {
        // Nothing is stored; the record reaches listeners only as the event parameter.
        ClientEventManager.Instance.AddEvent(GameEventID.GEGetBossRecord, false).AddParameter(pb);
    }

    #endregion

    #region 竞技场
    public void BuyMenpaiPvpTimes(PBPairIntLong pb)
    {
        // As in OnBuyBossTimes, remaining attempts come from the server key while the buy count
        // increments locally.
        pvpTimes = pb.Key;
        pvpBuyTimes++;
        PlayerManager.Instance.OneCurrencyChange(102, pb.Value);
        GameUtil.ShowUIMessage("挑战次数重置成功");

        ClientEventManager.Instance.AddEvent(GameEventID.GEBuyMenpaiPvpTimes, false);
    }
    
    #endregion

    #region 护送
    /// <summary>
    /// Gets the cost of the next escort refresh. The config row id is the refresh count so far plus
    /// one, e.g. FreshTimes 3 reads row 4. When no row exists for that id, row 10 is used instead.
    /// Needs baokuInfo from login.
    /// </summary>
    public int GetHusongFreshCost()
    {
        HusongFreshCfg cfg = HusongFreshProvider.Instance.GetConfById(baokuInfo.FreshTimes + 1);
        if(cfg == null)
        {
            cfg = HusongFreshProvider.Instance.GetConfById(10);
        }
        return cfg.cost;
    }

    /// <summary>
    /// 护送信息
    /// </summary>
    /// <param name="pb"></param>
    public void OnHusongInfo(PBBaokuInfo pb)
    {
        // Escort info is only forwarded as an event parameter; baokuInfo is not updated from it.
        ClientEventManager.Instance.AddEvent(GameEventID.GEHusongInfo, false).AddParameter(pb);
    }

    /// <summary>
    /// 护送开始
    /// </summary>
    /// <param name="pb"></param>
    public void OnHusongBegin(PBBaokuBegin pb)
    {
        // Starting an escort clears the current index and the refresh count, so GetHusongFreshCost
        // starts again from row 1. It also spends one escort attempt.
        baokuInfo.CurrentIndex = 0;
        baokuInfo.FreshTimes = 0;
        baokuInfo.HusongTimes -= 1;
        baokuInfo.CompleteTime = pb.Item.RemainTime;
        hsLevel = pb.Level;
        hsExp = pb.Exp;
        ClientEventManager.Instance.AddEvent(GameEventID.GEHusongBegin, false).AddParameter(pb.Item);
    }

    #endregion

    #region 副本
    public void OnDailyBuy(PBPairGainLose pb)
    {
        GameUtil.ShowUIMessage("购买次数成功");
        PlayerManager.Instance.OnGainLose(pb.GainLose);
        // pb.Key is used directly as a zero-based index, matching OnDailyBattle's cfg.type - 1,
        // where type 2 maps to index 1. Both the remaining count and the bought count rise by one.
        dailyTimes[pb.Key]++;
        dailyBuyTimes[pb.Key]++;
        ClientEventManager.Instance.AddEvent(GameEventID.GEDungeonDailyTimesChange, false);
    }
    
    /// <summary>
    /// 快速战斗
    /// </summary>
    /// <param name="pb"></param>
    public void OnFastBattle(PBGainLose pb)
    {
        // Only PlayerManager's counter changes; no field of this class is touched.
        PlayerManager.Instance.FastBattleTimes ++;
        GameUtil.ShowCostGain(pb);
        PlayerManager.Instance.OnGainLose(pb);
        ClientEventManager.Instance.AddEvent(GameEventID.GEFastBattle, false);
    }
    #endregion

    #region 护送
    /// <summary>
    /// 抢夺护送返回
    /// </summary>
    /// <param name="pb"></param>
    public void OnHusongRob(PBCombatData pb)
    {
        // Gains are deferred into the callback given to the combat view. The escort view is then
        // shown with false as its second argument.
        Action action = () =>
        {
            PlayerManager.Instance.OnGainLose(pb.GainLose);
        };
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIShowCombat, true, new object[] { pb, action }, null);
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIHusong, false, null, null);
    }

    /// <summary>
    /// 刷新护送
    /// </summary>
    /// <param name="pb"></param>
    public void OnHusongFresh(PBPairGainLose pb)
    {
        PlayerManager.Instance.OnGainLose(pb.GainLose);
        // Each refresh raises FreshTimes, so the next GetHusongFreshCost lookup moves to the next
        // row. The current index becomes the server key.
        baokuInfo.FreshTimes += 1;
        baokuInfo.CurrentIndex = pb.Key;
        ClientEventManager.Instance.AddEvent(GameEventID.GEHusongFresh, false);
    }

    /// <summary>
    /// buy护送次数
    /// </summary>
    /// <param name="pb"></param>
    public void OnHusongBuyTimes(PBPairIntLong pb)
    {
        // Attempts are set from the server key, while the buy count increments locally.
        baokuInfo.HusongTimes = pb.Key;
        baokuInfo.HusongBuyTimes += 1;
        PlayerManager.Instance.OneCurrencyChange(102, pb.Value);
        GameUtil.ShowUIMessage("购买次数成功");

        ClientEventManager.Instance.AddEvent(GameEventID.GEHusongBuyTimes, false);
    }
    #endregion

    public void OnLoginSuccess(PBCharLoginSuccess pb)
    {
        // Must run before any other handler, because every message and list field is first
        // assigned here. The lists are shared with pb, not copied.
        towerInfo = pb.TowerInfo;
        dungeonInfo = pb.DungeonInfo;
        baokuInfo = pb.BkInfo;

        dailyTimes = pb.DungeonInfo.DailyTimes;
        dailyBuyTimes = pb.DungeonInfo.DailyBuyTimes;
        wgDungeons = pb.DungeonInfo.WgDungeons;
        wgDungeonTimes = pb.DungeonInfo.WgDungeonTimes;
        wgDungeonBuyTimes = pb.DungeonInfo.WgDungeonBuyTimes;
        pvpTimes = pb.OfflinePvpTimes;
        bossTimes = pb.BossBattleTimes;
        buyBossTimes = pb.BossBuyTimes;
        pvpBuyTimes = pb.OfflineBuyPvpTimes;
        // Read through dungeonInfo, which is pb.DungeonInfo, so this is the same list as the login
        // message's.
        bossGainRewards = dungeonInfo.BossGainRewards;
        hsLevel = pb.HusongLevel;
        hsExp = pb.HusongExp;
    }

    /// <summary>
    /// Spends one attempt and notifies views. OnWgDungeonBattle also calls it for every result, win
    /// or loss.
    /// </summary>
    public void ReduceWgDungeonTimes()
    {
        wgDungeonTimes --;

        ClientEventManager.Instance.AddEvent(GameEventID.GEWgDungeonTimesChange, false);
    }

    public void OnBuyWgDungeonTimes(PBGainLose data)
    {
        GameUtil.ShowUIMessage("购买次数成功");
        // The purchase adds one attempt locally instead of taking a count from the server.
        wgDungeonTimes ++;
        wgDungeonBuyTimes ++;
        PlayerManager.Instance.OnGainLose(data);
        
        ClientEventManager.Instance.AddEvent(GameEventID.GEWgDungeonTimesChange, false);
    }

    public void OnWgDungeonSweep(PBGainLose data)
    {
        // A sweep spends an attempt, as a battle does in ReduceWgDungeonTimes.
        wgDungeonTimes --;
        PlayerManager.Instance.OnGainLose(data);
        
        ClientEventManager.Instance.AddEvent(GameEventID.GEWgDungeonTimesChange, false);
    }

    /// <summary>
    /// Linear scan over the cleared ids, so its cost grows with the number cleared.
    /// </summary>
    public bool GetWgDungeonIsPassById(int id)
    {
        for(int i = 0;i < wgDungeons.Count;i ++)
        {
            if(wgDungeons[i] == id)
            {
                return true;
            }
        }
        return false;
    }

    public void OnWgDungeonBattle(PBCombatData data)
    {
        Action action = () =>
        {
            PlayerManager.Instance.OnGainLose(data.GainLose);
        };
        // The attempt is spent before the combat view opens, whatever the Result. Gains, by
        // contrast, wait for the callback.
        ReduceWgDungeonTimes();
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIShowCombat, true, new object[] { data, action }, null);
        // Result 1 is the only case treated as a win. The clear is recorded immediately, not
        // inside the callback.
        if(data.Result == 1)
        {
            // This guard keeps wgDungeons free of duplicates when an already cleared dungeon is
            // beaten again.
            bool has = false;
            for (int i = 0; i < wgDungeons.Count; i++)
            {
                if (wgDungeons[i] == data.Id)
                {
                    has = true;
                    break;
                }
            }
            if(!has)
            {
                wgDungeons.Add(data.Id);
            }
            ClientEventManager.Instance.AddEvent(GameEventID.GEWgDungeonLevelChange, false);
        }
    }

    public void OnDailyBattle(PBCombatData data)
    {
        Action action = () =>
        {
            // The whole callback is skipped for any result other than 1, so a lost daily battle
            // costs no attempt locally.
            if (data.Result == 1)
            {
                PlayerManager.Instance.OnGainLose(data.GainLose);
                DailyDungeonCfg cfg = DailyDungeonProvider.Instance.GetConfById(data.Id);
                if (cfg != null)
                {
                    // Type counts from one, so type 1 decrements index 0. If the config id is not
                    // found, no count changes, but the event still fires.
                    dailyTimes[cfg.type - 1]--;
                }
                ClientEventManager.Instance.AddEvent(GameEventID.GEDungeonDailyTimesChange, false);
            }
        };
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIShowCombat, true, new object[] { data, action }, null);
    }

    #region 锁妖塔
    public void OnTowerReset(PBTowerRushResult pb)
    {
        GameUtil.ShowUIMessage("重置成功");
        // Tower state is replaced by the server's copy rather than patched.
        towerInfo = pb.TowerInfo;
        PlayerManager.Instance.OnGainLose(pb.GainLose);
        ClientEventManager.Instance.AddEvent(GameEventID.GETowerChange, false);
    }

    public void OnTowerRush(PBTowerRushResult pb)
    {
        GameUtil.ShowCostGain(pb.GainLose);
        towerInfo = pb.TowerInfo;
        PlayerManager.Instance.OnGainLose(pb.GainLose);
        ClientEventManager.Instance.AddEvent(GameEventID.GETowerChange, false);
    }

    public void OnTowerPvpInfo(PBTowerPvpInfo pb)
    {
        towerPvpInfo = pb;
        ClientEventManager.Instance.AddEvent(GameEventID.GETowerPvpChange, false);
    }

    public void OnTowerPvpOccupy(PBTowerPvpInfo pb)
    {
        towerPvpInfo = pb;
        // Only Type 0 shows the congratulation with Mylayer. Other types update state silently
        // before the same event.
        if(pb.Type == 0)
        {
            GameUtil.ShowUIMessage(string.Format("恭喜您成为{0}层塔主！", pb.Mylayer));
        }
        
        ClientEventManager.Instance.AddEvent(GameEventID.GETowerPvpChange, false);
    }

    public void OnTowerPvpBattle(PBTowerBattleResult pb)
    {
        Action action = () =>
        {
            PlayerManager.Instance.OnGainLose(pb.Combat.GainLose);
        };
        // Only gains are applied; towerInfo and towerPvpInfo are left untouched.
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIShowCombat, true, new object[] { pb.Combat, action }, null);
    }

    public void OnTowerBattle(PBTowerBattleResult pb)
    {
        Action action = () =>
        {
            // Unlike OnTowerRush, towerInfo is replaced only on a win and only when the callback
            // runs.
            if (pb.Combat.Result == 1)
            {
                towerInfo = pb.TowerInfo;
                PlayerManager.Instance.OnGainLose(pb.Combat.GainLose);
                ClientEventManager.Instance.AddEvent(GameEventID.GETowerChange, false);
            }
        };
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIShowCombat, true, new object[] { pb.Combat, action }, null);
    }
    #endregion

    #region 日常副本
    public void OnGainMainReward(PBPairGainLose pb)
    {
        // The stored reward id is what GetMainRewardId returns afterwards.
        dungeonInfo.RewardId = pb.Key;
        GameUtil.ShowCostGain(pb.GainLose);
        PlayerManager.Instance.OnGainLose(pb.GainLose);
        ClientEventManager.Instance.AddEvent(GameEventID.GEDungeonProcessChange, false);
    }

    public int GetMainRewardId()
    {
        return dungeonInfo.RewardId;
    }

    public PBTowerInfo GetTowerInfo()
    {
        return towerInfo;
    }

    public PBTowerPvpInfo GetTowerPvpInfo()
    {
        return towerPvpInfo;
    }
    /// <summary>
    /// 开启副本战斗
    /// </summary>
    /// <param name="data"></param>
    public void OnDungeonBattle(PBCombatData data)
    {
        Action action = () =>
        {
            if (data.Result == 1)
            {
                // AddMainId runs before the analytics call, so the reported "playerId_mainId"
                // string, e.g. "7_12", uses the id after AddMainId.
                PlayerManager.Instance.AddMainId();
                PlayerManager.Instance.OnGainLose(data.GainLose);
                
                ClientEventManager.Instance.AddEvent(GameEventID.GEDungeonLevelChange, false);
                Util.onTalkingDataLevelPass(Singleton<PlayerManager>.Instance.GetPlayerId() + "_" + Singleton<PlayerManager>.Instance.GetMainId());
            }
        };
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIShowCombat, true, new object[] { data, action }, null);
    }
    #endregion

}
