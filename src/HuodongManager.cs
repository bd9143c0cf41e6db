/*
 * Keeps the client's huodong state, meaning the active id list and the PBHuodongInfo message, and
 * updates it from server messages. OnLoginSuccess stores both from the login message and must run
 * before any other member, since every other method dereferences them. The other handlers then
 * overwrite or extend parts of huodongInfo, apply gains through PlayerManager, and mostly raise a
 * ClientEventManager event so listeners can refresh.
 */
using System;
using System.Collections.Generic;

using Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf;

public class HuodongManager : Singleton<HuodongManager>
{

    /// <summary>
    /// Null until OnLoginSuccess assigns it; OnHuodongEnd removes ids from it.
    /// </summary>
    RepeatedField<Int32> activeIds;
    PBHuodongInfo huodongInfo;

    public PBHuodongInfo HuodongInfo
    {
        get { return huodongInfo; }
        set { huodongInfo = value; }
    }
    public RepeatedField<Int32> ActiveIds
    {
        get { return activeIds; }
        set { activeIds = value; }
    }

    /// <summary>
    /// Scans active ids in order and returns the config id of the first one whose config has the
    /// given type. Ids with no config are skipped, and 0 means no match.
    /// </summary>
    public int GetHuodongIdByType(HuodongType type)
    {
        foreach (var subId in activeIds)
        {
            var cfg = Singleton<HuodongProvider>.Instance.GetConfById(subId);
            if (cfg != null && cfg.type == type)
            {
                return cfg.id;
            }
        }
        return 0;
    }

    /// <summary>
    /// Adds one entry per active id that has a config, so two active ids of the same type give that
    /// type twice.
    /// </summary>
    public List<HuodongType> GetTotalHuodongType()
    {
        List<HuodongType> huodongTypeList = new List<HuodongType>();
        foreach (var id in activeIds)
        {
            var cfg = Singleton<HuodongProvider>.Instance.GetConfById(id);
            if (cfg != null)
            {
                huodongTypeList.Add(cfg.type);
            }
        }
        return huodongTypeList;
    }


    /// <summary>
    /// Replaces the progress with the server value and raises no event.
    /// </summary>
    public void OnHuodongCallProcessChange(PBInt req)
    {
        huodongInfo.CallInfo.Process = req.Value;
    }


    public void OnHuodongTurntableScoreChange(PBInt req)
    {
        huodongInfo.Turntable.Score = req.Value;
        Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEHuodongTurntableCoinChange, false);
    }

    /// <summary>
    /// The id is removed before the config lookup, so it leaves the list even when no config
    /// exists; only the event depends on the config.
    /// </summary>
    public void OnHuodongEnd(PBInt pb)
    {
        activeIds.Remove(pb.Value);
        var huodongCfg = Singleton<HuodongProvider>.Instance.GetConfById(pb.Value);
        if (huodongCfg == null)
        {
            return;
        }
        Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEHuodongEnd, false);
    }

    /// <summary>
    /// The claimed key is appended to Gains after the reward is shown and applied.
    /// </summary>
    public void OnHuodongAccLoginGain(PBPairGainLose pb)
    {
        GameUtil.ShowCostGain(pb.GainLose);
        Singleton<PlayerManager>.Instance.OnGainLose(pb.GainLose);
        huodongInfo.AccLogin.Gains.Add(pb.Key);
        Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEAccLoginGain, false);
    }

    public void OnAccChargeGain(PBPairGainLose pb)
    {
        GameUtil.ShowCostGain(pb.GainLose);
        Singleton<PlayerManager>.Instance.OnGainLose(pb.GainLose);
        huodongInfo.AccCharge.Gains.Add(pb.Key);
        Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEAccChargeGain, false);
    }

    public void OnAccChargeChange(PBInt req)
    {
        huodongInfo.AccCharge.Process = req.Value;
    }


    /// <summary>
    /// Does nothing when Turntable is null. Key 1 costs 2500 score, and any other key costs 25000.
    /// Entries whose item has no config are skipped.
    /// </summary>
    public void OnHuodongTurnPlay(PBIntTripleList pb)
    {
        var turnTable = huodongInfo.Turntable;
        if (turnTable == null)
        {
            return;
        }
        turnTable.Score -= 2500 * (pb.Key == 1 ? 1 : 10);
        foreach (var item in pb.List)
        {
            var itemCfg = Singleton<ItemProvider>.Instance.GetConfById(item.B);
            if (itemCfg != null)
            {
                // For currency, OneCurrencyChange gets the new total. For example, holding 100 and
                // gaining C = 50 passes 150. Other items get only the count C.
                if (itemCfg.type == ItemType.CURRENCY)
                {
                    Singleton<PlayerManager>.Instance.OneCurrencyChange(item.B, Singleton<PlayerManager>.Instance.GetItemCountById(item.B) + item.C);
                }
                else
                {
                    Singleton<PlayerManager>.Instance.OneItemChange(item.B, item.C);
                }
            }
        }
        // The whole message goes along as the event parameter.
        var evt = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEHuodongTurntablePlay, false);
        evt.AddParameter(pb);
    }

    /// <summary>
    /// Record holds one pair per key counting purchases. A key already present goes from, say, 2 to
    /// 3. A new key is added with value 1.
    /// </summary>
    public void OnHuodongChargeGift(PBPairGainLose pb)
    {
        GameUtil.ShowCostGain(pb.GainLose);
        Singleton<PlayerManager>.Instance.OnGainLose(pb.GainLose);

        var find = false;
        for (int i = 0; i < huodongInfo.ChargeGift.Record.Count; i++)
        {
            CommonDebugLog.Log(string.Format("pb key is {0}  current key is {1}", pb.Key, huodongInfo.ChargeGift.Record[i].Key));
            if (huodongInfo.ChargeGift.Record[i].Key == pb.Key)
            {
                CommonDebugLog.Log(" find  the same key ========");
                find = true;
                huodongInfo.ChargeGift.Record[i].Value = huodongInfo.ChargeGift.Record[i].Value + 1;
                break;
            }
        }
        if (!find)
        {
            var exchangeTime = new PBPair();
            exchangeTime.Key = pb.Key;
            exchangeTime.Value = 1;
            huodongInfo.ChargeGift.Record.Add(exchangeTime);
        }


        Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEHuodongChargeGift, false);
    }

    public void OnHuodongExchange(PBPairGainLose pb)
    {
        GameUtil.ShowCostGain(pb.GainLose);
        Singleton<PlayerManager>.Instance.OnGainLose(pb.GainLose);

        var find = false;
        foreach (var iter in huodongInfo.Exchange.Record)
        {
            if (iter.Key == pb.Key)
            {
                find = true;
                CommonDebugLog.Log(" pair value change ");
                // An existing exchange record grows by pb.Value, the count exchanged.
                iter.Value += pb.Value;
                break;
            }
        }

        // A key not yet recorded starts at the exchanged count rather than 1.
        if (!find)
        {
            var exchangeTime = new PBPair();
            exchangeTime.Key = pb.Key;
            exchangeTime.Value = pb.Value;
            huodongInfo.Exchange.Record.Add(exchangeTime);
        }


        Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEHuodongExchange, false);
    }



    /// <summary>
    /// Both fields take the message's own objects, so later handler changes mutate those same
    /// instances.
    /// </summary>
    public void OnLoginSuccess(PBCharLoginSuccess pb)
    {

        //加载所有激活的活动
        activeIds = pb.ActiveIds;


        foreach (var Id in activeIds)
        {
            CommonDebugLog.Log(" active id " + Id);

        }

        huodongInfo = pb.HuodongInfo;
    }



}
