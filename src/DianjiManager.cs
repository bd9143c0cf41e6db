/*
 * Keeps the client's copy of the player's dianji progress: the id lists in shouluIds, studyedIds
 * and studyingIds, the study time per id, the zhushu grid, and the buy, speed and complete
 * counters. OnLoginSuccess fills this state from the login message. The On* handlers then apply
 * each server reply; most update a list or map, pass currency changes to PlayerManager, raise a
 * ClientEventManager event and show a message. The query methods read the same collections, and
 * OnSecondUpdate advances the study time between replies.
 */
using System.Collections.Generic;
using Google.Protobuf.Collections;
using Protobuf;
using view;

public class DianjiManager : Singleton<DianjiManager>
{

    /// <summary>
    /// Outer key is a dianji id, inner key a slot index, value that slot's count; filled by
    /// OnLoginSuccess and OnZhushu.
    /// </summary>
    public Dictionary<int, Dictionary<int, int>> ZhushuMap
    {
        get { return zhushuMap; }
        set { zhushuMap = value; }
    }
    private Dictionary<int, Dictionary<int, int>> zhushuMap = new Dictionary<int, Dictionary<int, int>>();

    /// <summary>
    /// The three id lists stay null until OnLoginSuccess assigns them, so the queries and handlers
    /// below depend on login having run first.
    /// </summary>
    private RepeatedField<int> shouluIds;

    private RepeatedField<int> studyedIds;

    private RepeatedField<int> studyingIds;
    /// <summary>
    /// Study time per id; an id with no entry reads as 0 through GetDianjiTime.
    /// </summary>
    private Dictionary<int, int> timeMap = new Dictionary<int, int>();

    private int buyNum;

    private int yanduSpeedTimes;

    private int yanduCompleteTimes;

    public int YanduSpeedTimes
    {
        get { return yanduSpeedTimes; }
        set { yanduSpeedTimes = value; }
    }

    public int YanduCompleteTimes
    {
        get { return yanduCompleteTimes; }
        set { yanduCompleteTimes = value; }
    }

    public int BuyNum
    {
        get { return buyNum; }
        set { buyNum = value; }
    }

    public RepeatedField<int> StudyingIds
    {
        get { return studyingIds; }
        set { studyingIds = value; }
    }

    public RepeatedField<int> ShouluIds
    {
        get { return shouluIds; }
        set { shouluIds = value; }
    }

    public int GetDianjiTime(int id)
    {
        if (!timeMap.ContainsKey(id))
        {
            return 0;
        }
        return timeMap[id];
    }

    /// <summary>
    /// Counts how many ids in the config's shoulu_need list are in shouluIds; for example,
    /// shoulu_need [3,5,7] with shouluIds holding 5 and 7 gives 2. An id with no config gives 0.
    /// </summary>
    public int GetShouluCount(int id)
    {
        DianjiCfg cfg = DianjiProvider.Instance.GetConfById(id);
        if (cfg == null)
        {
            return 0;
        }
        return cfg.shoulu_need.FindAll(e => shouluIds.Contains(e)).Count;
    }

    /// <summary>
    /// Same count as GetShouluCount, still over shoulu_need, but matched against studyedIds.
    /// </summary>
    public int GetStudyCount(int id)
    {
        DianjiCfg cfg = DianjiProvider.Instance.GetConfById(id);
        if (cfg == null)
        {
            return 0;
        }
        return cfg.shoulu_need.FindAll(e => studyedIds.Contains(e)).Count;
    }

    public bool GetIsShouluById(int id)
    {
        return shouluIds.Contains(id);
    }

    public bool GetIsStudyedById(int id)
    {
        return studyedIds.Contains(id);
    }

    public bool GetIsStudyingById(int id)
    {
        return studyingIds.Contains(id);
    }

    /// <summary>
    /// Only the first id in studyingIds gains time: each call adds 1 to its timeMap entry, or sets
    /// it to 1 when it is absent, and any later ids stay unchanged.
    /// </summary>
    public void OnSecondUpdate()
    {
        if (studyingIds.Count == 0)
        {
            return;
        }
        int id = studyingIds[0];
        if (timeMap.ContainsKey(id))
        {
            timeMap[id] = timeMap[id] + 1;
        }
        else
        {
            timeMap[id] = 1;
        }
    }

    public RepeatedField<int> StudyedIds
    {
        get { return studyedIds; }
        set { studyedIds = value; }
    }

    /// <summary>
    /// The three id lists keep the message's own RepeatedField objects, so later Add and Remove
    /// calls change those objects. Zhushu triples and study times are merged into the existing maps
    /// rather than replacing them.
    /// </summary>
    public void OnLoginSuccess(PBCharLoginSuccess pb)
    {
        yanduSpeedTimes = pb.DianjiInfo.YanduSpeedTimes;
        yanduCompleteTimes = pb.DianjiInfo.YanduCompleteTimes;
        buyNum = pb.DianjiInfo.BuyQueueNum;
        shouluIds = pb.DianjiInfo.ShouluIds;
        studyedIds = pb.DianjiInfo.StudyedIds;
        studyingIds = pb.DianjiInfo.StudyingIds;
        // Each triple is (dianji id, slot, count); the inner dictionary is created on first use
        // for an id.
        foreach (PBTriple triple in pb.DianjiInfo.Zhushu)
        {
            if (!zhushuMap.ContainsKey(triple.A))
            {
                zhushuMap[triple.A] = new Dictionary<int, int>();
            }
            zhushuMap[triple.A][triple.B] = triple.C;
        }

        foreach (PBPair pair in pb.DianjiInfo.StudyTime)
        {
            timeMap[pair.Key] = pair.Value;
        }
    }

    public void OnDianjiBuyQueue(PBGainLose pb)
    {
        Singleton<PlayerManager>.Instance.OnGainLose(pb);
        // buyNum is raised by one locally for each purchase reply rather than read back from the
        // message.
        buyNum++;
        Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEDianjiBuyQueue, false);
        GameUtil.ShowUIMessage("研读队列解锁成功");
    }

    public void OnDianjiShoulu(PBPairGainLose pb)
    {
        shouluIds.Add(pb.Key);
        Singleton<PlayerManager>.Instance.OnGainLose(pb.GainLose);
        Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEDianjiShoulu, false).AddParameter(pb.Key);
        GameUtil.ShowUIMessage("收录成功");
    }

    public void OnDianjiYandu(PBInt pb)
    {
        studyingIds.Add(pb.Value);
        Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEDianjiYanduStop, false).AddParameter(pb.Value);
        GameUtil.ShowUIMessage("开始研读");
    }

    public void OnDianjiStopYandu(PBInt pb)
    {
        studyingIds.Remove(pb.Value);
        Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEDianjiYanduStop, false).AddParameter(pb.Value);
        GameUtil.ShowUIMessage("研读暂停");
    }

    /// <summary>
    /// The id moves from studying to studyed and loses its time entry, so GetDianjiTime reads 0 for
    /// it afterwards.
    /// </summary>
    public void OnDianjiCompleteYandu(PBPairGainLose pb)
    {
        studyedIds.Add(pb.Value);
        studyingIds.Remove(pb.Value);
        timeMap.Remove(pb.Value);
        Singleton<PlayerManager>.Instance.OnGainLose(pb.GainLose);
        Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEDianjiYanduComplete, false).AddParameter(pb.Value);
        GameUtil.ShowUIMessage("研读完毕");
    }

    public void OnDianjiYanduSpeed(PBTripleGainLose pb)
    {
        // C overwrites the stored study time for id A. A B of 0 counts one use of
        // yanduCompleteTimes; any other B is added to yanduSpeedTimes.
        timeMap[pb.A] = pb.C;
        if (pb.B == 0)
        {
            // 使用加速次数加速到最后
            yanduCompleteTimes++;
        }
        else
        {
            yanduSpeedTimes += pb.B;
        }
        Singleton<PlayerManager>.Instance.OnGainLose(pb.GainLose);
        Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEDianjiYanduStop, false).AddParameter(pb.A);
        GameUtil.ShowUIMessage("加速成功");
    }

    /// <summary>
    /// Removing the id from studyingIds stops OnSecondUpdate from advancing it, and its time is set
    /// to the configured DianjiDetailCfg.time value.
    /// </summary>
    public void OnDianjiTimeok(PBInt req)
    {
        studyingIds.Remove(req.Value);
        DianjiDetailCfg cfg = DianjiDetailProvider.Instance.GetConfById(req.Value);
        timeMap[req.Value] = cfg.time; //强行修改
        Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEDianjiYanduTimeOk, false).AddParameter(req.Value);
    }

    /// <summary>
    /// 根据典籍查看某个属性阶段是否完成
    /// </summary>
    /// <param name="dianjiId"></param>
    /// <returns></returns>
    public bool GetZhushuComplete(int dianjiId)
    {
        // True only if slots 0 through 8 all exist for this id and each holds 6 or more. A missing
        // id, a missing slot, or for example slot 4 at 5 returns false at once.
        for (int i = 0; i < 9; i ++)
        {
            if (zhushuMap.ContainsKey(dianjiId) && zhushuMap[dianjiId].ContainsKey(i))
            {
                if (zhushuMap[dianjiId][i] < 6)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// The currency change is applied first via OneCurrencyChange(A, Key). B is the dianji id and C
    /// the slot whose count rises by one, starting from 0 when the slot is absent.
    /// </summary>
    public void OnZhushu(PBPairLongTriple pb)
    {
        Singleton<PlayerManager>.Instance.OneCurrencyChange(pb.Value.A, pb.Key);
        if (!zhushuMap.ContainsKey(pb.Value.B))
        {
            zhushuMap[pb.Value.B] = new Dictionary<int, int>();
        }
        if (!zhushuMap[pb.Value.B].ContainsKey(pb.Value.C))
        {
            zhushuMap[pb.Value.B][pb.Value.C] = 0;
        }
        zhushuMap[pb.Value.B][pb.Value.C] = zhushuMap[pb.Value.B][pb.Value.C] + 1;

        // min becomes the smallest count over slots 0 to 7, or 0 as soon as one of those slots is
        // missing.
        int min = -1;
        for (int i = 0; i < 8; i++)
        {
            if (zhushuMap[pb.Value.B].ContainsKey(i))
            {
                if (min == -1)
                {
                    min = zhushuMap[pb.Value.B][i];
                }
                if (min > zhushuMap[pb.Value.B][i])
                {
                    min = zhushuMap[pb.Value.B][i];
                }
            }
            else
            {
                min = 0;
                break;
            }
        }
        // Slot 8 is written only when that minimum is at least 4. For example, seven slots at 5
        // and one at 4 give min 4, so slot 8 becomes 4; a missing slot leaves slot 8 as it was.
        if (min >= 4)
        {
            zhushuMap[pb.Value.B][8] = min;
        }
        // The detail view opens with the dianji id and the slot just raised.
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIZhushuDetail, true, new object[] { pb.Value.B, pb.Value.C }, null);
        Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEZhushuUpdate, false);

        // Runs after the grid and slot 8 are updated, so the complete event is raised on every
        // zhushu reply after which GetZhushuComplete holds.
        if (GetZhushuComplete(pb.Value.B))
        {
            Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEDjZhushuComplete, false).AddParameter(pb.Value.B);
        }
    }
}
