/*
 * Keeps the client's copy of the player's state (profile fields, bag items, currencies, owned
 * wugong entities, missions, seven-day items, battle attributes and qizhen slots) and answers UI
 * queries from it, often joined with config providers. OnLoginSuccess fills everything from the
 * login message, passes the same message to the other managers, then registers OnSecondUpdate as a
 * recurring update. The On* handlers apply later server responses. Most of them route item,
 * currency and wugong deltas through OnGainLose into OneCurrencyChange, OneItemChange and
 * wugongMap, then raise ClientEventManager events for the views. Several getters assume login has
 * already run, because the RepeatedField fields and the userWugongs rows stay null until then.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System.Timers;
using Protobuf;
using Google.Protobuf.Collections;
using view;
/// <summary>
/// 玩家属性manager
/// </summary>
public class PlayerManager : Singleton<PlayerManager>
{
    private JsonData serverInfo;
    public int AccountType
    {
        get { return accountType; }
        set { accountType = value; }
    }

    public int OfflineRewardTick
    {
        get { return offlineRewardTick; }
        set { offlineRewardTick = value; }
    }
    public JsonData ServerInfo
    {
        get { return serverInfo; }
        set { serverInfo = value; }
    }
    /// <summary>
    /// Six wugong pages, one row each; OnLoginSuccess gives every row nine entity ids and wgIndex
    /// picks the active row. An entry of 0 is an empty slot, which is what
    /// GetWugongFormationRemainCount counts.
    /// </summary>
    private long[][] userWugongs = new long[6][];
    /// <summary>
    /// Item config id to count for every bag item, including items with no config; OneItemChange
    /// removes an entry once its count drops to 0 or below.
    /// </summary>
    private Dictionary<int, long> bagMap = new Dictionary<int, long>();
    /// <summary>
    /// The same counts grouped by the item's config type; items without a config appear only in
    /// bagMap. OnLoginSuccess and OneItemChange keep the two maps in step, so any new writer must
    /// update both.
    /// </summary>
    private Dictionary<ItemType, Dictionary<int, long>> typeBagMap = new Dictionary<ItemType, Dictionary<int, long>>();
    /// <summary>
    /// Currency id to amount. Id 104 holds experience toward the next level, which
    /// OneCurrencyChange folds into level; every other id stores the absolute amount sent by the
    /// server.
    /// </summary>
    private Dictionary<int, long> currencyMap = new Dictionary<int, long>();
    /// <summary>
    /// Keyed by entity id, not config id, so lookups by config or book id scan all values.
    /// </summary>
    private Dictionary<long, PBWugong> wugongMap = new Dictionary<long, PBWugong>();
    /// <summary>
    /// Keyed by mission id; OnMissionGain moves a chain mission to its next id, so the key follows
    /// the mission's current step.
    /// </summary>
    private Dictionary<int, PBMission> missionMap = new Dictionary<int, PBMission>();
    /// <summary>
    /// Filled at login; OnSevenChange only updates entries already present and never adds new ones.
    /// </summary>
    private Dictionary<int, PBSevenDayItem> sevenMap = new Dictionary<int, PBSevenDayItem>();
    /// <summary>
    /// OnAttrChange clears and refills this, while login only merges into it.
    /// </summary>
    private Dictionary<BattleAttribute, long> attrs = new Dictionary<BattleAttribute, long>();
    /// <summary>
    /// Qizhen slot id to value; per the login comment, a negative value means not activated and 0
    /// means activated but not equipped.
    /// </summary>
    private Dictionary<int, int> qizhenInfo = new Dictionary<int, int>();
    private bool isAdmin;             //是否为GM
    private int accountType;         //账号类型
    private string name;              //玩家名字，展示用的
    private int level;               //玩家等级
    private int menpai;				//门派
    private int menpaiLevel;			//门派心法修为
    private long playerId;              //玩家id
    private int battleScore;        //战力
    private int serverTime;         //服务器时间
    private int mainId;             //主线副本
    private PBFormation formation;
    /// <summary>
    /// These RepeatedField fields hold the lists from the login message itself and stay null until
    /// OnLoginSuccess runs.
    /// </summary>
    private RepeatedField<long> wearEquips;//穿戴装备
    private RepeatedField<int> gainDaily;   //每日奖励
    private RepeatedField<PBPair> menpaiMaster;  //门派心法
    /// <summary>
    /// Discount draw count; while it is below 10, OnSecondUpdate counts mpDiscountRecoveryTime down
    /// toward 0.
    /// </summary>
    private int mpDiscountTimes;
    /// <summary>
    /// Countdown in OnSecondUpdate ticks; OnMasterDiscountTimesRecovery restarts it at 300.
    /// </summary>
    private int mpDiscountRecoveryTime;
    private int mpHighFreeTimes;
    private bool normalFree;       //普通千机坊免费
    private bool highFree;     //高级千机坊免费
    /// <summary>
    /// Zero-based index into userWugongs; the WgIndex setter takes a one-based value, while login
    /// stores the server value unchanged.
    /// </summary>
    private int wgIndex;            //武功页标
    private int bagMaxCount;        //装备背包总数量
    private int bagBuyTimes;        //装备背包购买次数

    private int buyTongbiTimes;
    private int buyXuexiTimes;

    private int arenaTimes;         //剩余挑战次数
    private int arenaBuyTimes;      //购买挑战次数次数
    /// <summary>
    /// Bought gift ids encoded as day * 10 + index, written by OnSevenDayBuy and read by
    /// IsSevenBuy.
    /// </summary>
    private RepeatedField<int> sevenBuyList;  //七日限时礼包

    private int kezhanGain1;//刻战免费次数
    private int kezhanGain2;//刻战额外次数

    private int fastBattleTimes;//快速战斗次数

    /// <summary>
    /// Zeroed at login and by OnGainHookReward, then raised by one on each OnSecondUpdate call.
    /// </summary>
    private int offlineRewardTick;

    public int FastBattleTimes
    {
        get { return fastBattleTimes; }
        set { fastBattleTimes = value; }
    }
    public int BattleScore
    {
        get { return battleScore; }
        set { battleScore = value; }
    }
    public int ArenaTimes
    {
        get { return arenaTimes; }
        set { arenaTimes = value; }
    }

    public int ArenaBuyTimes
    {
        get { return arenaBuyTimes; }
        set { arenaBuyTimes = value; }
    }

    public int BuyTongbiTimes
    {
        get { return buyTongbiTimes; }
        set { buyTongbiTimes = value; }
    }

    public int BuyXuexiTimes
    {
        get { return buyXuexiTimes; }
        set { buyXuexiTimes = value; }
    }
    public int KezhanGain1
    {
        get { return kezhanGain1; }
        set { kezhanGain1 = value; }
    }
    public int KezhanGain2
    {
        get { return kezhanGain2; }
        set { kezhanGain2 = value; }
    }

    /// <summary>
    /// Returns null for an id that was not in the login data.
    /// </summary>
    public PBSevenDayItem GetSevenItemById(int id)
    {
        if (sevenMap.ContainsKey(id))
        {
            return sevenMap[id];
        }
        return null;
    }

    /// <summary>
    /// 七日活动是否已经超过7天
    /// </summary>
    /// <returns></returns>
    public bool IsSevenMissionOutDate()
    {
        //目前登录时第8天
        if (GetSevenItemById(1).Process > 7)
        {
            // Reached when item 1's Process is 8 or more. GetSevenItemById returns null when item
            // 1 is absent, so callers need the seven-day data loaded first.
            return true;
        }
        return false;

    }
    /// <summary>
    /// Attributes missing from attrs read as 0, so a missing attribute and a zero attribute look
    /// the same to callers.
    /// </summary>
    public long GetAttrValueByAttrbute(BattleAttribute battleAttribute)
    {
        if (attrs.ContainsKey(battleAttribute))
        {
            return attrs[battleAttribute];
        }

        return 0;
    }

    public RepeatedField<int> GainDaily
    {
        get { return gainDaily; }
        set { gainDaily = value; }
    }

    public bool HighFree
    {
        get { return highFree; }
        set { highFree = value; }
    }
    public bool NormalFree
    {
        get { return normalFree; }
    }
    public Dictionary<BattleAttribute, long> Attrs
    {
        get { return attrs; }
        set { attrs = value; }
    }
    public Dictionary<int, int> QizhenInfo
    {
        get { return qizhenInfo; }
        set { qizhenInfo = value; }
    }
    public RepeatedField<PBPair> MenpaiMaster
    {
        get { return menpaiMaster; }
        set { menpaiMaster = value; }
    }
    public int WgIndex
    {
        get { return wgIndex; }
        set
        {
            // The stored index is one less than the value given, and the server is sent that
            // zero-based index; for example, setting 2 stores 1 and sends 1. The getter returns
            // the zero-based value.
            wgIndex = value - 1;
            IL_NetManager.Instance.SendMessage2Server(RequestCode.WgIndexChange, PBUtil.Int(wgIndex));
        }
    }

    public int MpDiscountTimes
    {
        get { return mpDiscountTimes; }
        set { mpDiscountTimes = value; }
    }
    public int MpDiscountRecoveryTime
    {
        get { return mpDiscountRecoveryTime; }
        set { mpDiscountRecoveryTime = value; }
    }
    public int MpHighFreeTimes
    {
        get { return mpHighFreeTimes; }
        set { mpHighFreeTimes = value; }
    }
    public int BagMaxCount
    {
        get { return bagMaxCount; }
        set { bagMaxCount = value; }
    }
    public int BagBuyTimes
    {
        get { return bagBuyTimes; }
        set { bagBuyTimes = value; }
    }

    public long[] GetUserWugongs()
    {
        // Returns the live row of the active page, not a copy; it is null before login has filled
        // the rows.
        return userWugongs[wgIndex];
    }
    public int GetWugongFormationRemainCount()
    {
        long[] userWugongs = GetUserWugongs();
        int count = 0;
        // Only the first six of the nine slots are counted. A page starting 5,0,7,0,0,9 gives 3.
        for (int i = 0; i < 6; i++)
        {
            if (userWugongs[i] == 0)
            {
                count++;
            }
        }
        return count;
    }
    public RepeatedField<long> GetWearEquips()
    {
        return wearEquips;
    }
    public List<PBWugong> GetWugongList()
    {
        // A fresh list in dictionary enumeration order, so changing it leaves wugongMap untouched.
        List<PBWugong> list = new List<PBWugong>();
        foreach (PBWugong item in wugongMap.Values)
        {
            list.Add(item);
        }

        return list;
    }

    /// <summary>
    /// 判断这一天和这个索引是否已经购买
    /// </summary>
    /// <param name="day"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    public bool IsSevenBuy(int day, int index)
    {
        // Same encoding as OnSevenDayBuy: day 3, index 2 gives id 32. Every bought id is logged
        // before the membership check.
        int id = day * 10 + index;
        CommonDebugLog.Log(string.Format("day is {0} and index is {1}", day, index));
        foreach (var iterator in sevenBuyList)
        {
            CommonDebugLog.Log(" id is " + iterator);
        }
        return sevenBuyList.Contains(id);
    }

    public List<PBWugong> GetWugongListBySortType(List<PBWugong> list, int sortType)
    {
        // A null list means every owned wugong is sorted.
        if (list == null)
        {
            list = GetWugongList();
        }

        List<PBWugong> listFormation = new List<PBWugong>();
        List<PBWugong> listNotFormation = new List<PBWugong>();

        for (int i = 0; i < list.Count; i++)
        {
            // Equipped wugongs, those with a slot on the active page, are kept apart and always
            // placed ahead of the rest.
            if (PlayerManager.Instance.WugongWearPos(list[i].ConfId) > 0)
            {
                listFormation.Add(list[i]);
            }
            else
            {
                listNotFormation.Add(list[i]);
            }
        }

        if (listFormation.Count > 0)
        {
            // Equipped entries are sorted by ascending slot, so slot 1 comes first.
            listFormation.Sort(delegate (PBWugong a, PBWugong b)
            {
                int aIndex = PlayerManager.Instance.WugongWearPos(a.ConfId);
                int bIndex = PlayerManager.Instance.WugongWearPos(b.ConfId);
                if (aIndex > bIndex)
                {
                    return 1;
                }
                else if (aIndex == bIndex)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            });
        }

        if (listNotFormation.Count > 0)
        {
            listNotFormation.Sort(delegate (PBWugong a, PBWugong b)
            {
                // A sortType of 0 or 1 orders by config quality, 2 by level, and any other value
                // by GameUtil.GetWugongWeiLi, each from highest to lowest. List.Sort is not
                // stable, so entries that tie have no fixed order.
                if (sortType <= 1)
                {
                    WugongCfg aConf = WugongProvider.Instance.GetConfById(a.ConfId);
                    WugongCfg bConf = WugongProvider.Instance.GetConfById(b.ConfId);
                    //排序-品阶，数字越大越靠前
                    if (aConf.quality < bConf.quality)
                    {
                        return 1;
                    }
                    else if (aConf.quality == bConf.quality)
                    {
                        return 0;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else if (sortType == 2)
                {
                    //排序-等级，数字越大越靠前
                    if (a.Level < b.Level)
                    {
                        return 1;
                    }
                    else if (a.Level == b.Level)
                    {
                        return 0;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    // GetWugongWeiLi is evaluated up to four times per comparison, which matters
                    // if it is expensive.
                    if (GameUtil.GetWugongWeiLi(a) < GameUtil.GetWugongWeiLi(b))
                    {
                        return 1;
                    }
                    else if (GameUtil.GetWugongWeiLi(a) == GameUtil.GetWugongWeiLi(b))
                    {
                        return 0;
                    }
                    else
                    {
                        return -1;
                    }
                }
            });

            // Unequipped entries are appended after the equipped ones, so the returned list is
            // listFormation with both groups in it.
            for (int i = 0; i < listNotFormation.Count; i++)
            {
                listFormation.Add(listNotFormation[i]);
            }
        }

        return listFormation;
    }

    public List<PBWugong> GetWugongListByShowType(int showType, int[] showList, int sortType)
    {
        List<PBWugong> list = new List<PBWugong>();

        foreach (PBWugong item in wugongMap.Values)
        {
            WugongCfg conf = WugongProvider.Instance.GetConfById(item.ConfId);
            // With showType 0, showList[0] == 1 means show all types. Otherwise an item is kept
            // when showList[i] is 1 and i equals its config type's integer value; for example
            // {0,1,0} keeps only items whose type value is 1.
            if (showType == 0)
            {
                //展示-类型
                //原-全部类型
                if (showList[0] == 1)
                {
                    list.Add(item);
                    continue;
                }

                //内功和武功显示
                for (int i = 0; i < showList.Length; i++)
                {
                    if (showList[i] == 1 && i == (int)conf.type)
                    {
                        list.Add(item);
                        break;
                    }
                }
            }
            else if (showType == 1)
            {
                //按属性显示

                bool isShow = false;

                // With showType 1, each selected index i is mapped through
                // StringConst.wugongSortAttrType[i] to an attribute key. The item is kept as soon
                // as any selected key appears in its config attrs, so the filter is an OR across
                // the selection.
                for (int i = 0; i < showList.Length; i++)
                {
                    if (showList[i] == 1)
                    {
                        foreach (AttributeKV attrItem in conf.attr)
                        {
                            if ((int)attrItem.key == StringConst.wugongSortAttrType[i])
                            {
                                isShow = true;
                                break;
                            }
                        }
                    }

                    // Stops scanning the selection once a match is found.
                    if (isShow)
                    {
                        break;
                    }
                }

                if (isShow)
                {
                    list.Add(item);
                }
            }
            else
            {
                // Any other showType applies no filter.
                list.Add(item);
            }
        }

        // Filtered results go through the same equipped-first sort as the unfiltered list.
        return GetWugongListBySortType(list, sortType);
    }
    public PBWugong GetWugongByEntityId(long entityId)
    {
        if (!wugongMap.ContainsKey(entityId))
        {
            return null;
        }
        return wugongMap[entityId];
    }
    public PBWugong GetWugongByConfId(int confId)
    {
        // Returns the first match in dictionary order, or null when no owned wugong has this
        // config id.
        foreach (PBWugong iterator in wugongMap.Values)
        {
            if (iterator.ConfId == confId)
            {
                return iterator;
            }
        }
        return null;
    }

    public PBWugong GetWugongByBookId(int bookId)
    {
        foreach (PBWugong iterator in wugongMap.Values)
        {
            // A book id is turned into a wugong config id by subtracting 20000; book 20105 matches
            // config 105.
            if (iterator.ConfId == bookId - 20000)
            {
                return iterator;
            }
        }
        return null;
    }

    /// <summary>
    /// 获取武功学习的前置武功和需要修炼等级 null则没有条件
    /// </summary>    
    public Tuple<int, int> GetMenpaiWugongPre(int id)
    {
        WugongCfg conf = WugongProvider.Instance.GetConfById(id);
        // Every no-prerequisite case returns (0, 0) rather than null, so callers should test the
        // values, not the reference.
        if (conf.quality == 1)
        {
            return new Tuple<int, int>(0, 0);
        }
        MenpaiCfg menpaiConf = MenpaiProvider.Instance.GetConfById(menpai);
        if (menpaiConf == null)
        {
            return new Tuple<int, int>(0, 0);
        }
        // The menpai's wugong rows are indexed by quality minus 2, so quality 2 reads row 0. The
        // first entry in that row of the same wugong type is the prerequisite, and entries without
        // a config are skipped.
        int index = menpaiConf.wugong[conf.quality - 2].FindIndex(delegate (int wgId)
        {
            WugongCfg wconf = WugongProvider.Instance.GetConfById(wgId);
            if (wconf == null)
            {
                return false;
            }
            if (wconf.type == conf.type)
            {
                return true;
            }
            return false;
        });
        if (index < 0)
        {
            return new Tuple<int, int>(0, 0);
        }
        // The required level comes from MenpaiNeedLevel[quality - 1]; for example, quality 3 uses
        // row 1 of the menpai table and MenpaiNeedLevel[2].
        return new Tuple<int, int>(menpaiConf.wugong[conf.quality - 2][index], GameSetting.MenpaiNeedLevel[conf.quality - 1]);
    }

    public List<Tuple<int, long>> GetItemListByType(ItemType type, int fragType = -1)
    {
        List<Tuple<int, long>> list = new List<Tuple<int, long>>();
        // Returns an empty list, not null, when no item of this type is held.
        if (!typeBagMap.ContainsKey(type))
        {
            return list;
        }
        foreach (KeyValuePair<int, long> iterator in typeBagMap[type])
        {
            if (fragType == -1)
            {
                list.Add(new Tuple<int, long>(iterator.Key, iterator.Value));
            }
            else
            {
                // A fragType other than -1 keeps only items whose config sub_type is fragType + 1,
                // so fragType 0 selects sub_type 1.
                if (ItemProvider.Instance.GetConfById(iterator.Key).sub_type == fragType + 1)
                {
                    list.Add(new Tuple<int, long>(iterator.Key, iterator.Value));
                }
            }

        }
        return list;
    }
    public Dictionary<int, long> GetHotTipQizhenList()
    {
        // Returns the bag's own dictionary rather than a copy, so changes made by callers alter
        // typeBagMap. Returns null when no qizhen is held.
        if (!typeBagMap.ContainsKey(ItemType.QIZHEN))
        {
            return null;
        }
        return typeBagMap[ItemType.QIZHEN];
    }

    //碎片
    public List<Tuple<int, long>> GetResolveList()
    {
        // Gathers FRAG and WUGONG items whose config resolve is above 0, sorts each group by
        // config quality through GameUtil.SortByFunction, and returns the frags followed by the
        // wugong items. Items without a config are skipped.
        List<Tuple<int, long>> listFrag = new List<Tuple<int, long>>();
        List<Tuple<int, long>> listWugong = new List<Tuple<int, long>>();

        foreach (KeyValuePair<int, long> iterator in bagMap)
        {
            ItemCfg conf = ItemProvider.Instance.GetConfById(iterator.Key);
            if (conf == null)
            {
                continue;
            }
            if (conf.type == ItemType.FRAG)
            {
                if (conf.resolve > 0)
                {
                    listFrag.Add(new Tuple<int, long>(iterator.Key, iterator.Value));
                }
            }

            if (conf.type == ItemType.WUGONG)
            {
                if (conf.resolve > 0)
                {
                    listWugong.Add(new Tuple<int, long>(iterator.Key, iterator.Value));
                }
            }
        }

        GameUtil.SortByFunction(listFrag, (item) =>
        {
            ItemCfg conf = ItemProvider.Instance.GetConfById(item.Item1);
            return conf.quality;
        });

        GameUtil.SortByFunction(listWugong, (item) =>
        {
            ItemCfg conf = ItemProvider.Instance.GetConfById(item.Item1);
            return conf.quality;
        });

        for (int i = 0; i < listWugong.Count; i++)
        {
            listFrag.Add(listWugong[i]);
        }

        return listFrag;
    }
    public int GetMenpaiLevel()
    {
        return menpaiLevel;
    }
    public int GetMenpai()
    {
        return menpai;
    }
    public bool GetIsAdmin()
    {
        return isAdmin;
    }

    public string getName()
    {
        return name;
    }
    public int GetLevel()
    {
        return level;
    }
    public long GetPlayerId()
    {
        return playerId;
    }
    public PBFormation GetFormation()
    {
        return formation;
    }
    public int GetMainId()
    {
        return mainId;
    }
    public void AddMainId()
    {
        // Advances only the local main dungeon id; nothing is sent to the server here.
        mainId++;
    }
    public int GetServerTime()
    {
        return serverTime;
    }
    //第几号位的武功，返回0没有
    public int WugongWearPos(int id)
    {
        // Returns the one-based slot on the active page that holds a wugong with this config id; a
        // match at index 2 returns 3. All nine slots are scanned here, unlike the six counted by
        // GetWugongFormationRemainCount. Returns 0 when the wugong is not equipped or before
        // login.
        long[] wgs = GetUserWugongs();
        if (wgs == null)
        {
            return 0;
        }
        for (int i = 0; i < wgs.Length; i++)
        {
            PBWugong item = GetWugongByEntityId(wgs[i]);
            if (item != null)
            {
                if (item.ConfId == id)
                {
                    return i + 1;
                }
            }
        }
        return 0;
    }
    /// <summary>
    /// 是否已经习得武功
    /// </summary>
    public bool isStudyWugongByWgId(int id)
    {
        // Matches by config id, so owning any entity of that wugong counts.
        foreach (PBWugong iterator in wugongMap.Values)
        {
            if (iterator.ConfId == id)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 使用武功秘籍时，判断武功是否已经习得
    /// </summary>
    public bool IsStudyWugongByBookId(int id)
    {
        foreach (PBWugong iterator in wugongMap.Values)
        {
            // The same item config is looked up on every pass. The result is true only for a
            // WUGONG-type item whose compose_target equals the config id of an owned wugong, and
            // false when no wugong is owned.
            ItemCfg itemConf = ItemProvider.Instance.GetConfById(id);
            if (itemConf == null)
            {
                continue;
            }
            if (itemConf.type == ItemType.WUGONG && iterator.ConfId == itemConf.compose_target)
            {
                return true;
            }
        }
        return false;
    }


    public void OnQizhenOpen(PBPairIntLong pb)
    {
        // The opened slot becomes activated but unequipped, matching the 0 meaning noted at login.
        qizhenInfo[pb.Key] = 0;
        // OneCurrencyChange stores pb.Value as the new total of currency 103, not as a delta.
        OneCurrencyChange(103, pb.Value);
        ClientEventManager.Instance.AddEvent(GameEventID.GEQizhenOpen).AddParameter(pb.Key);
    }
    public void OnQizhenEquip(PBPairGainLose pb)
    {
        // Gains are applied before the slot map changes, so listeners of the equip event see both.
        OnGainLose(pb.GainLose);
        // Key 0 resets every slot listed by the mai config at pb.Value + 1 to 0, and only slots
        // already present are touched. Any other key stores pb.Value for that slot.
        if (pb.Key == 0)
        {
            QizhenMaiCfg qizhenMaiCfg = QizhenMaiProvider.Instance.GetConfById(pb.Value + 1);
            for (int i = 0; i < qizhenMaiCfg.zhen_infos.Count; i++)
            {
                if (qizhenInfo.ContainsKey(qizhenMaiCfg.zhen_infos[i]))
                {
                    qizhenInfo[qizhenMaiCfg.zhen_infos[i]] = 0;
                }
            }
        }
        else
        {
            qizhenInfo[pb.Key] = pb.Value;
        }
        ClientEventManager.Instance.AddEvent(GameEventID.GEQizhenEquip).AddParameter(pb.Key);
    }
    public void OnWgIntoFormation(PBLongList pb)
    {
        // The server's list replaces the whole active page, not just one slot.
        userWugongs[wgIndex] = GameUtil.PBList2Array(pb.List);
        ClientEventManager.Instance.AddEvent(GameEventID.GEWgIntoFormation);
    }
    public void OnMenpaiRank(PBOfflinePvpItemList pb)
    {
        ClientEventManager.Instance.AddEvent(GameEventID.GEMenpaiRank).AddParameter(pb);
    }
    public void OnMenpaiNextLevel(PBCombatData pb)
    {
        IL_UIManager.Instance.ShowView(GameSetting.NameUIShowCombat, true, new object[] { pb, new Action(() =>
        {
            // A won fight's gains are applied when the combat view runs the callback.
            if (pb.Result == 1)
            {
                OnGainLose(pb.GainLose);
            }
        }) }, null);
        // The level increase and both events happen at once, before the combat view runs its
        // callback, so listeners see the new menpaiLevel before the fight's gains are applied.
        if (pb.Result == 1)
        {
            menpaiLevel++;
            ClientEventManager.Instance.AddEvent(GameEventID.GEPlayerLevelUp);
            ClientEventManager.Instance.AddEvent(GameEventID.GEMenpaiLevelUp);
        }
    }
    public void OnWugongStudyMenpai(PBGainLose data)
    {
        OnGainLose(data);
        ClientEventManager.Instance.AddEvent(GameEventID.GEWugongStudyMenpai);
        GameUtil.ShowUIMessage("门派武功学习成功！");
    }
    public void OnBookWgStudy(PBPairGainLose data)
    {
        OnGainLose(data.GainLose);
        ClientEventManager.Instance.AddEvent(GameEventID.GEBagItemCountChange).AddParameter(data.Key);
        GameUtil.ShowUIMessage("学习成功！");
    }
    public void OnGainExp(PBInt pb)
    {
        // Adds directly to id 104 without the level conversion that OneCurrencyChange applies to
        // the same id.
        if (currencyMap.ContainsKey(104))
        {
            currencyMap[104] += pb.Value;
        }
        else
        {
            currencyMap[104] = pb.Value;
        }
        ClientEventManager.Instance.AddEvent(GameEventID.GEExpChange);
    }
    public PBMission GetSignMission()
    {
        // Returns the first SIGN mission in dictionary order, skipping missions without a config.
        foreach (PBMission iterator in missionMap.Values)
        {
            MissionCfg conf = MissionProvider.Instance.GetConfById(iterator.Id);
            if (conf == null)
            {
                continue;
            }
            if (conf.mission_type == MissionType.SIGN)
            {
                return iterator;
            }
        }
        return null;
    }
    public PBMission GetNewLoginMission()
    {
        foreach (PBMission iterator in missionMap.Values)
        {
            MissionCfg conf = MissionProvider.Instance.GetConfById(iterator.Id);
            if (conf == null)
            {
                continue;
            }
            if (conf.mission_type == MissionType.NEW)
            {
                return iterator;
            }
        }
        return null;
    }
    public List<PBMission> GetMissionListByType(int missionType)
    {
        List<PBMission> list = new List<PBMission>();
        foreach (PBMission iterator in missionMap.Values)
        {
            // Compares the config's mission type by integer value, so callers pass the enum's
            // number.
            if ((int)MissionProvider.Instance.GetConfById(iterator.Id).mission_type == missionType)
            {
                list.Add(iterator);
            }
        }
        return list;
    }
    public long GetItemCountById(int id)
    {
        // The bag is checked first, so an id held in both maps reports the bag count; 0 means
        // neither map has it.
        if (!bagMap.ContainsKey(id))
        {
            if (!currencyMap.ContainsKey(id))
            {
                return 0;
            }
            return currencyMap[id];
        }
        return bagMap[id];
    }

    //根据类型获取奇珍信息
    public List<Tuple<int, long>> GetQizhenListByType(QizhenType type)
    {
        List<Tuple<int, long>> list = new List<Tuple<int, long>>();
        if (!typeBagMap.ContainsKey(ItemType.QIZHEN))
        {
            return list;
        }
        foreach (KeyValuePair<int, long> iterator in typeBagMap[ItemType.QIZHEN])
        {
            // Uses the qizhen config table, and items without a qizhen config are left out.
            QizhenCfg qiZhenConf = QizhenProvider.Instance.GetConfById(iterator.Key);
            if (qiZhenConf != null && qiZhenConf.type == type)
            {
                list.Add(new Tuple<int, long>(iterator.Key, iterator.Value));
            }
        }
        return list;
    }
    public long GetItemCountById(CurrencyType id)
    {
        // Reads only currencies and returns 0 for an absent id.
        if (!currencyMap.ContainsKey((int)id))
        {
            return 0;
        }
        return currencyMap[(int)id];
    }
    public void OnRankInfo(PBRankInfo rankInfo)
    {
        ClientEventManager.Instance.AddEvent(GameEventID.GERankInfo).AddParameter(rankInfo);
    }

    public void OnWugognJingjieUp(PBGainLose pb)
    {
        OnGainLose(pb);
        GameUtil.ShowUIMessage("武学潜修成功！");
        ClientEventManager.Instance.AddEvent(GameEventID.GEWugongJingjieUp);
        ClientEventManager.Instance.AddEvent(GameEventID.GEPlayerFragCompose);
    }
    public void OnWugognBreak(PBGainLose pb)
    {
        OnGainLose(pb);
        GameUtil.ShowUIMessage("武学突破成功！");

        ClientEventManager.Instance.AddEvent(GameEventID.GEWugongBreak);
    }

    public void OnWugognLevelUp(PBGainLose pb)
    {
        OnGainLose(pb);
        GameUtil.ShowUIMessage("武学升级成功！");
        ClientEventManager.Instance.AddEvent(GameEventID.GEWugongLevelUp);
    }
    public void OnWugongZsActive(PBGainLose pb)
    {
        OnGainLose(pb);
        GameUtil.ShowUIMessage("招式激活成功！");
        ClientEventManager.Instance.AddEvent(GameEventID.GEWugongZsChange);
    }
    public void OnWugongZsLevelUp(PBGainLose pb)
    {
        OnGainLose(pb);
        GameUtil.ShowUIMessage("招式精研成功，概率提高1%！");
        ClientEventManager.Instance.AddEvent(GameEventID.GEWugongZsChange);
    }


    public void OnWugongSync(PBWugongList pb)
    {
        foreach (PBWugong item in pb.List)
        {
            // Inserts or replaces by entity id; entities missing from the message are kept, and no
            // event is raised.
            wugongMap[item.EntityId] = item;
        }
    }

    public void OnMissionChange(PBMissionList pb)
    {
        foreach (PBMission item in pb.List)
        {
            missionMap[item.Id] = item;
        }
        ClientEventManager.Instance.AddEvent(GameEventID.GEMissionChange);
    }

    public void OnGainDailyProcess(PBPairGainLose pb)
    {
        // Shows the result, applies it, then records pb.Key. gainDaily is the login message's
        // list, so the Add changes that list.
        GameUtil.ShowCostGain(pb.GainLose);
        OnGainLose(pb.GainLose);
        gainDaily.Add(pb.Key);
        ClientEventManager.Instance.AddEvent(GameEventID.GeGainDailyProcess);
    }

    public void OnSevenGainReward(PBPairGainLose pb)
    {
        GameUtil.ShowCostGain(pb.GainLose);
        OnGainLose(pb.GainLose);
        // pb.Key must already be in sevenMap, because the Dictionary indexer throws on a missing
        // key.
        sevenMap[pb.Key].GainList.Add(pb.Value);
        ClientEventManager.Instance.AddEvent(GameEventID.GESevenGain);
    }

    public void OnSevenChange(PBPairList pb)
    {

        foreach (var item in pb.List)
        {
            if (sevenMap.ContainsKey(item.Key))
            {
                // Ids not loaded at login are ignored, and no event is raised for progress
                // changes.
                sevenMap[item.Key].Process = item.Value;
            }
        }

    }

    public void OnSevenDayBuy(PBPairGainLose pb)
    {
        GameUtil.ShowCostGain(pb.GainLose);
        OnGainLose(pb.GainLose);
        // Same day * 10 + index encoding that IsSevenBuy checks.
        int id = pb.Key * 10 + pb.Value;
        sevenBuyList.Add(id);
        ClientEventManager.Instance.AddEvent(GameEventID.GESevenBuy);
    }

    public void OnMissionGain(PBPairGainLose pb)
    {
        GameUtil.ShowCostGain(pb.GainLose);
        OnGainLose(pb.GainLose);
        // pb.Key must already be in missionMap, because the Dictionary indexer throws on a missing
        // key.
        PBMission mission = missionMap[pb.Key];
        if (mission == null)
        {
            return;
        }
        MissionCfg conf = MissionProvider.Instance.GetConfById(pb.Key);
        // Last steps (next_id 0) and DAILY, SIGN and NEW missions stay under their id with Status
        // 2.
        if (conf.next_id == 0 ||
            conf.mission_type == MissionType.DAILY ||
            conf.mission_type == MissionType.SIGN ||
            conf.mission_type == MissionType.NEW)
        {
            mission.Status = 2;
        }
        else
        {
            // A chain mission reuses its object under the next id, so the old key is removed
            // before Id changes; for example, 1001 with next_id 1002 ends up stored only under
            // 1002.
            missionMap.Remove(mission.Id);
            mission.Id = conf.next_id;
            missionMap[mission.Id] = mission;
        }

        // Sign-in and new-login missions raise their own events instead of GEMissionChange.
        if (conf.mission_type == MissionType.SIGN)
        {
            ClientEventManager.Instance.AddEvent(GameEventID.GESignMissionComplete);
        }
        else if (conf.mission_type == MissionType.NEW)
        {
            ClientEventManager.Instance.AddEvent(GameEventID.GENewLoginComplete);
        }
        else
        {
            ClientEventManager.Instance.AddEvent(GameEventID.GEMissionChange);
        }

    }

    public void OnArenaInfo(PBArenaInfo pb)
    {
        ClientEventManager.Instance.AddEvent(GameEventID.GEArenaInfo).AddParameter(pb);
    }
    public void OnArenaPlayer(PBArenaList pb)
    {
        ClientEventManager.Instance.AddEvent(GameEventID.GEArenaGetPlayer).AddParameter(pb);
    }

    public void OnArenaBattle(PBCombatData pb)
    {
        // The count is lowered locally before the fresh arena info requested below arrives.
        arenaTimes--;
        IL_UIManager.Instance.ShowView(GameSetting.NameUIShowCombat, true, new object[] { pb, new Action(() =>
        {
            // Unlike the menpai fights, arena gains are applied whatever the result, once the
            // combat view runs this callback.
            OnGainLose(pb.GainLose);
        }) }, null);
        IL_NetManager.Instance.SendMessage2Server(RequestCode.ArenaInfo);
    }

    public void OnBossInfo(PBBossInfo pb)
    {
        ClientEventManager.Instance.AddEvent(GameEventID.GEBossInfo).AddParameter(pb);
    }
    public void OnBossBattle(PBBattleBoss data)
    {
        Action act = new Action(() =>
        {
            OnGainLose(data.Combat.GainLose);
        });

        //减少世界boss次数
        DungeonManager.Instance.reduceBossTimes();
        IL_UIManager.Instance.ShowView(GameSetting.NameUIShowCombat, true, new object[] { data.Combat, act }, null);
        // The boss info event fires at once, while gains wait for the combat view's callback.
        ClientEventManager.Instance.AddEvent(GameEventID.GEBossInfo).AddParameter(data.BossInfo);
    }
    public void OnBossHurt(PBBossBeHurt pb)
    {
        ClientEventManager.Instance.AddEvent(GameEventID.GEBossHurt).AddParameter(pb);
    }
    public void OnBossReborn(PBBossInfo pb)
    {
        ClientEventManager.Instance.AddEvent(GameEventID.GEBossInfo).AddParameter(pb);
    }
    public void OnAttrChange(PBPairIntLongList pb)
    {
        // Clearing first means attributes missing from the message read as 0 afterward.
        attrs.Clear();
        foreach (PBPairIntLong iterator in pb.List)
        {
            attrs[(BattleAttribute)iterator.Key] = iterator.Value;
        }
        ClientEventManager.Instance.AddEvent(GameEventID.GEAttrChange);
    }

    public void OnTokenCharge(PBPairGainLose pb)
    {
        GameUtil.ShowCostGain(pb.GainLose);
        OnGainLose(pb.GainLose);
        ClientEventManager.Instance.AddEvent(GameEventID.GRChargeSucc);
    }
    public void OnQizhenRongzhu(PBGainLose pb)
    {
        GameUtil.ShowCostGain(pb);
        OnGainLose(pb);
        ClientEventManager.Instance.AddEvent(GameEventID.GEQizhenRongzhu);
        ClientEventManager.Instance.AddEvent(GameEventID.GEPlayerFragCompose);
    }
    public void OnQizhenZhuzao(PBGainLose pb)
    {
        GameUtil.ShowCostGain(pb);
        OnGainLose(pb);
    }

    public void OnKezhanGain(PBPairGainLose pb)
    {
        GameUtil.ShowCostGain(pb.GainLose);
        OnGainLose(pb.GainLose);
        // Key 0 sets the free count and any other key sets the extra count, each to the absolute
        // pb.Value.
        if(pb.Key == 0)
        {
            kezhanGain1 = pb.Value;
        }
        else
        {
            kezhanGain2 = pb.Value;
        }
        ClientEventManager.Instance.AddEvent(GameEventID.GeKezhanGain).AddParameter(pb.Key);
    }

    private void checkGuildInfo()
    {
        // Runs at the end of login, after GuildManager has received its login data, so HaveGuild
        // reflects that data.
        if (GuildManager.Instance.HaveGuild())
        {
            IL_NetManager.Instance.SendMessage2Server(RequestCode.GuildInfo, PBUtil.Int(1)); //type:1为请求应用列表，0为完整列表
        }
    }

    public void OnLoginSuccess(PBCharLoginSuccess pb)
    {
        isAdmin = pb.IsAdmin;
        accountType = pb.AccountType;
        name = pb.Name;
        Util.onTalkingDataLogin(name);
        level = pb.Level;
        playerId = pb.PlayerId;
        menpai = pb.Menpai;
        battleScore = pb.BattleScore;

        highFree = pb.HighFree;
        normalFree = pb.NormalFree;
        menpaiLevel = pb.MenpaiLevel;

        kezhanGain1 = pb.KezhanGain1;
        kezhanGain2 = pb.KezhanGain2;

        // Unpacks six pages of nine slots from the flat UseWgs list: page i, slot j reads index i
        // * 9 + j, so page 2 slot 4 reads 22. The list needs at least 54 entries.
        for (int i = 0; i < 6; i++)
        {
            userWugongs[i] = new long[9];
            for (int j = 0; j < 9; j++)
            {
                userWugongs[i][j] = pb.UseWgs[i * 9 + j];
            }
        }

        // These keep the message's RepeatedField instances, so the later Adds on gainDaily and
        // sevenBuyList change those lists.
        gainDaily = pb.GainDaily;
        wearEquips = pb.WearEquips;
        menpaiMaster = pb.MenpaiMaster;
        serverTime = pb.ServerTime;
        // Stored zero-based as the server sends it; only the WgIndex setter subtracts one.
        wgIndex = pb.WgIndex;
        sevenBuyList = pb.BuySevenHalf;
        mpDiscountTimes = pb.MpMasterDiscountTimes;
        mpDiscountRecoveryTime = pb.MpMasterRecoveryTime;
        mpHighFreeTimes = pb.MpMasterFreeTimes;

        bagMaxCount = pb.BagMaxCount;
        bagBuyTimes = pb.BagBuyTimes;

        buyTongbiTimes = pb.TongbiBuyTimes;
        buyXuexiTimes = pb.XuexiBuyTimes;

        arenaTimes = pb.ArenaChallgeTimes;
        arenaBuyTimes = pb.ArenaBuyTimes;

        fastBattleTimes = pb.FastBattleTimes;

        offlineRewardTick = 0;
        // The map fills here and below merge into existing entries without clearing, so keys
        // absent from this message keep any earlier values.
        foreach (PBPairIntLong iterator in pb.Attrs)
        {
            attrs[(BattleAttribute)iterator.Key] = iterator.Value;
        }
        foreach (PBPairIntLong iterator in pb.BagItems)
        {
            // Every item goes into bagMap before the config check, so items without a config are
            // counted there but not in typeBagMap.
            bagMap[iterator.Key] = iterator.Value;
            ItemCfg itemConf = ItemProvider.Instance.GetConfById(iterator.Key);
            if (itemConf == null)
            {
                continue;
            }
            if (typeBagMap.ContainsKey(itemConf.type))
            {
                typeBagMap[itemConf.type][iterator.Key] = iterator.Value;
            }
            else
            {
                // Creates the type bucket the first time an item of that type appears.
                typeBagMap[itemConf.type] = new Dictionary<int, long>();
                typeBagMap[itemConf.type][iterator.Key] = iterator.Value;
            }

        }
        // DungeonInfo must be present in the login message, as it is read without a null check.
        mainId = pb.DungeonInfo.MainId;
        foreach (PBPairIntLong iterator in pb.Currency)
        {
            currencyMap[iterator.Key] = iterator.Value;
        }
        foreach (PBPair iterator in pb.QzInfo)
        {
            qizhenInfo[iterator.Key] = iterator.Value;        //v<0表示未激活，==0表示激活未装备
        }

        foreach (PBMission iterator in pb.Mission.List)
        {
            missionMap[iterator.Id] = iterator;
        }

        foreach (PBSevenDayItem item in pb.SevenDays)
        {
            sevenMap[item.Id] = item;
        }

        // The other managers get the same message after this manager's state is filled and before
        // the state switch below.
        DianjiManager.Instance.OnLoginSuccess(pb);
        EquipManager.Instance.OnLoginSuccess(pb);
        DungeonManager.Instance.OnLoginSuccess(pb);
        ShejiaoManager.Instance.OnLoginSuccess(pb);
        TitleManager.Instance.OnLoginSuccess(pb);
        GuildManager.Instance.OnLoginSuccess(pb);
        VipManager.Instance.OnLoginSuccess(pb);
        ShopManager.Instance.OnLoginSuccess(pb);
        HuodongManager.Instance.OnLoginSuccess(pb);
        checkGuildInfo();
        // The main-game state is entered only once all managers have their login data.
        GameStateManager.Instance.SetActiveState(GameStateType.EMainGame);
        // From here on OnSecondUpdate drives serverTime, offlineRewardTick and the discount
        // countdown.
        GameStateManager.GetInstance().RegisterUpdate("playerManager", OnSecondUpdate);        //定时触发
        GameStateManager.GetInstance().RegisterUpdate("NetWork", IL_NetManager.Instance.OnUpdate);        //定时触发
    }

    public void OnFragCompose(PBPairGainLose pb)
    {
        GameUtil.ShowCostGain(pb.GainLose);
        OnGainLose(pb.GainLose);
        ClientEventManager.Instance.AddEvent(GameEventID.GEPlayerFragCompose);
    }
    public void OnPlayerGainLose(PBGainLose message)
    {
        OnGainLose(message);
    }

    public void OnPlayerItemUse(PBGainLose message)
    {
        GameUtil.ShowCostGain(message);
        OnGainLose(message);
        ClientEventManager.Instance.AddEvent(GameEventID.GEPlayerFragCompose);
    }

    public void OnBookResolve(PBGainLose pb)
    {
        GameUtil.ShowCostGain(pb);
        OnGainLose(pb);
        ClientEventManager.Instance.AddEvent(GameEventID.GEPlayerFragCompose);
    }
    public void OnQizhenResolveSuccess(PBPairGainLose pb)
    {
        GameUtil.ShowCostGain(pb.GainLose);
        OnGainLose(pb.GainLose);
        ClientEventManager.Instance.AddEvent(GameEventID.GEBagItemCountChange).AddParameter(pb.Key);
    }

    public void OnMasterDiscountTimesRecovery(PBInt pb)
    {
        mpDiscountTimes = pb.Value;
        // Restarts the countdown that OnSecondUpdate lowers by one per call.
        mpDiscountRecoveryTime = 300;
    }

    //调用千机匣 PBPair Key-free-type, Value-1表示是免费 GainLose
    public void OnQianjiCall(PBPairGainLose pb)
    {
        GameUtil.ShowCostGain(pb.GainLose);
        OnGainLose(pb.GainLose);
        // Value 1 marks the draw as the free one. Key 1 clears the normal free flag and any other
        // key clears the high free flag.
        if (pb.Value == 1)
        {
            if (pb.Key == 1)
            {
                normalFree = false;
            }
            else
            {
                highFree = false;
            }
        }

        ClientEventManager.Instance.AddEvent(GameEventID.GEQianjiCall);
    }

    public void OnPlayerItemResolve(PBGainLose message)
    {
        GameUtil.ShowCostGain(message);
        OnGainLose(message);

        ClientEventManager.Instance.AddEvent(GameEventID.GEPlayerItemUse);
    }

    public void OnMenpaiXiulianRes(PBMenpaiMasterXlRes pb)
    {
        // Type is one-based: Type 1 updates entry 0. Key holds the level and Value holds the
        // experience.
        menpaiMaster[pb.Type - 1].Key = pb.Level;
        menpaiMaster[pb.Type - 1].Value = pb.Exp;
        mpDiscountTimes = pb.DiscountTimes;
        mpDiscountRecoveryTime = pb.DiscountTime;
        mpHighFreeTimes = pb.FreeTimes;
        OnGainLose(pb.GainLose);
        //门派修炼
        ClientEventManager.Instance.AddEvent(GameEventID.GEMenpaiXiulian).AddParameter(pb);
        //弹一个窗口提示恭喜获得x倍暴击，大于1时显示
        if (pb.Bonus > 1)
        {
            // The bonus message appears only for a multiplier above 1.
            GameUtil.ShowUIMessage(string.Format("恭喜获得{0}倍的暴击", pb.Bonus));
        }
    }
    public void OnMenpaiPvpBattle(PBCombatData message)
    {
        Action act = new Action(() =>
        {
            // Gains are applied only on a win, and only when the combat view runs the callback.
            if (message.Result == 1)
            {
                OnGainLose(message.GainLose);
            }
        });
        // The pvp count is lowered locally and fresh pvp info is requested from the server below.
        DungeonManager.Instance.reducePvpTimes();
        IL_UIManager.Instance.ShowView(GameSetting.NameUIShowCombat, true, new object[] { message, act }, null);

        IL_NetManager.Instance.SendMessage2Server(RequestCode.MenpaiPvpInfo);
    }
    public void OnMenpaiPvpInfo(PBOfflinePvpItemList message)
    {
        ClientEventManager.Instance.AddEvent(GameEventID.GEOfflineInfo).AddParameter(message);
    }

    public void OnGainHookReward(PBGainLose gainLose)
    {
        // Restarts the offline reward count once the reward has been collected.
        offlineRewardTick = 0;
        GameUtil.ShowCostGain(gainLose);
        OnGainLose(gainLose);
    }

    public void OnSecondUpdate()
    {
        serverTime++;
        offlineRewardTick++;
        // Counts down only while discount times are below 10, stopping at 0. The times are
        // restored by OnMasterDiscountTimesRecovery, not here.
        if (mpDiscountTimes < 10 && mpDiscountRecoveryTime > 0)
        {
            mpDiscountRecoveryTime--;
        }
        DianjiManager.Instance.OnSecondUpdate();
    }
    public void OnGainLose(PBGainLose data)
    {
        // Currency values are absolute totals and item values are deltas, as handled by the two
        // methods called. Item and wugong changes raise no events here.
        foreach (PBPairIntLong iterator in data.ResChange)
        {
            OneCurrencyChange(iterator.Key, iterator.Value);
        }

        foreach (PBPairIntLong iterator in data.ItemChange)
        {
            OneItemChange(iterator.Key, iterator.Value);
        }

        foreach (PBWugong iterator in data.WugognChange)
        {
            // Changed wugongs are inserted or replaced by entity id; none are removed.
            wugongMap[iterator.EntityId] = iterator;
        }
        // The same data is passed to EquipManager after this manager has applied its part.
        EquipManager.Instance.EquipGainLose(data);
    }
    public void OneCurrencyChange(int id, long count)
    {
        if (id == 104)
        {
            // The incoming count is added to stored experience and ItemLvUpProvider returns the
            // levels gained and the experience left. For example, level 10 with 80 stored and
            // count 50 asks for (10, 130); an answer of (1, 30) leaves level 11 with 30 stored.
            long old = currencyMap.ContainsKey(id) ? currencyMap[id] : 0;
            Tuple<int, long> upAndRemain = ItemLvUpProvider.Instance.GetAddLevelAndRemainExp(level, old + count);
            level += upAndRemain.Item1;
            currencyMap[id] = upAndRemain.Item2;
            if (upAndRemain.Item1 > 0)
            {
                ClientEventManager.Instance.AddEvent(GameEventID.GEPlayerLevelUp);
            }
        }
        else
        {
            // Every other currency is overwritten, so count must be the new total.
            currencyMap[id] = count;
        }
        CurrencyType type = (CurrencyType)id;

        // GECurrencyChange fires for every id, and a type-specific event follows only for the
        // types listed with one.
        ClientEventManager.Instance.AddEvent(GameEventID.GECurrencyChange);
        switch (type)
        {
            case CurrencyType.TONGQIAN:
                ClientEventManager.Instance.AddEvent(GameEventID.GETongbiChange);
                break;
            case CurrencyType.YUELI:
                ClientEventManager.Instance.AddEvent(GameEventID.GEExpChange);
                break;
            case CurrencyType.YUANBAO:
                ClientEventManager.Instance.AddEvent(GameEventID.GEYuanbaoChange);
                break;
            case CurrencyType.WUXUEDIAN:
                ClientEventManager.Instance.AddEvent(GameEventID.GEWuxueChange);
                break;
            case CurrencyType.XUEXIDIAN:
                ClientEventManager.Instance.AddEvent(GameEventID.GEXuexiChange);
                break;
            case CurrencyType.AD_COIN:
                ClientEventManager.Instance.AddEvent(GameEventID.GEAdCoinChange);
                break;
            case CurrencyType.SHENGWANG:
                ClientEventManager.Instance.AddEvent(GameEventID.GEShengwangChange);
                break;
            case CurrencyType.SEHNGONGDIAN:
                ClientEventManager.Instance.AddEvent(GameEventID.GEShengongChange);
                break;
            case CurrencyType.GUBI:
                ClientEventManager.Instance.AddEvent(GameEventID.GEGubiChange);
                break;
            case CurrencyType.QIANJIDIAN:
                break;
            case CurrencyType.BANGGONG:
                break;
            case CurrencyType.LINGWUDIAN:
                break;
            case CurrencyType.RONGWULING:
                break;
            case CurrencyType.HUSONGDIAN:
                break;
            case CurrencyType.TABI:
                break;
            default: break;
        }
    }

    public void OneItemChange(int id, long count)
    {
        if (bagMap.ContainsKey(id))
        {
            // Counts are deltas: a bag of 5 and a count of -5 removes the entry.
            bagMap[id] += count;
            if (bagMap[id] <= 0)
            {
                bagMap.Remove(id);
            }
        }
        else
        {
            // A new id is stored as given, even when the count is 0 or negative.
            bagMap[id] = count;
        }
        ItemCfg itemConf = ItemProvider.Instance.GetConfById(id);
        if (itemConf == null)
        {
            // Items without a config stop here, so they update bagMap but not typeBagMap.
            return;
        }
        if (!typeBagMap.ContainsKey(itemConf.type))
        {
            typeBagMap[itemConf.type] = new Dictionary<int, long>();
        }
        Dictionary<int, long> tmpTypeBag = typeBagMap[itemConf.type];
        // Applies the same delta and removal rule to the type bucket, keeping it in step with
        // bagMap.
        if (tmpTypeBag.ContainsKey(id))
        {
            tmpTypeBag[id] += count;
            if (tmpTypeBag[id] <= 0)
            {
                tmpTypeBag.Remove(id);
            }
        }
        else
        {
            tmpTypeBag[id] = count;
        }
    }

    public void OnBuyBagCount(PBPairIntLong pb)
    {
        // pb.Key is the new bag size and pb.Value the new total of currency 102; the purchase
        // count is only increased locally.
        BagMaxCount = pb.Key;
        bagBuyTimes++;
        OneCurrencyChange(102, pb.Value);
        ClientEventManager.Instance.AddEvent(GameEventID.GEEquipBagCount);
        GameUtil.ShowUIMessage("装备背包扩充成功");
    }

    public void OnBuyCurrency(PBTripleGainLose pb)
    {
        // keyUpdate is the rise in the tongbi purchase count, or the xuexi rise when tongbi did
        // not change. It must be computed before the counters are overwritten below. For example,
        // tongbi going from 3 to 8 gives 5, which selects the multi-purchase message.
        int keyUpdate = pb.A - buyTongbiTimes;
        //都可以更新同时只能更新一个变量
        if (keyUpdate == 0)
        {
            keyUpdate = pb.B - buyXuexiTimes;
        }
        buyTongbiTimes = pb.A;
        buyXuexiTimes = pb.B;

        GameUtil.ShowCostGain(pb.GainLose);
        OnGainLose(pb.GainLose);
        ClientEventManager.Instance.AddEvent(GameEventID.GEBuyCurrency);
        // A message appears only when the multiplier pb.C is above 1; a rise of exactly 1 uses the
        // single-purchase wording.
        if (pb.C > 1)
        {
            if (keyUpdate > 1)
            {
                GameUtil.ShowUIMessage(string.Format("单次最高击中{0}倍的暴击！", pb.C));
            }
            else
            {
                GameUtil.ShowUIMessage(string.Format("恭喜击中{0}倍的暴击！", pb.C));
            }
        }

    }

    public void OnResolveFlag(PBGainLose pb)
    {
        GameUtil.ShowCostGain(pb);
        OnGainLose(pb);
        ClientEventManager.Instance.AddEvent(GameEventID.GEResolveFlag);
    }

    public void OnItemSell(PBPairGainLose pb)
    {
        GameUtil.ShowCostGain(pb.GainLose);
        OnGainLose(pb.GainLose);
        ClientEventManager.Instance.AddEvent(GameEventID.GEItemSell).AddParameter(pb.Key);

    }

    public void OnArenaTimesBuy(PBPairIntLong pb)
    {
        arenaBuyTimes++;
        // pb.Key is the new remaining challenge count and pb.Value the new total of currency 102,
        // while the purchase count is only increased locally.
        arenaTimes = pb.Key;
        OneCurrencyChange(102, pb.Value);
        ClientEventManager.Instance.AddEvent(GameEventID.GEArenaBuyTime).AddParameter(pb.Key);
        GameUtil.ShowUIMessage("挑战次数购买成功!");
    }
};
