/*
 * Caches shop goods, refresh counts and the free ad-shop counters on the client and updates them
 * from server replies. OnLoginSuccess loads refresh counts and ad data, while OnShopInfo and
 * OnShopChange fill shopMap, which decides whether a shop counts as open. Purchase, refresh and ad
 * handlers apply gains through PlayerManager, adjust the cached counters and raise a
 * ClientEventManager event for the UI.
 */
using System.Collections.Generic;
using UnityEngine;
using Protobuf;
using Google.Protobuf.Collections;

public class ShopManager : Singleton<ShopManager> {
    private RepeatedField<PBPair> buyRecord;

    /// <summary>
    /// Keyed by shop type times 100 plus sub type, e.g. type 3 with sub type 2 is 302; keys stay
    /// distinct only while sub type is below 100.
    /// </summary>
    private Dictionary<int, int> freshCount = new Dictionary<int, int>();

    /// <summary>
    /// One goods list per shop type, replaced as a whole by OnShopInfo and OnShopChange.
    /// </summary>
    private Dictionary<FuncShopType, RepeatedField<PBShopGoods>> shopMap = new Dictionary<FuncShopType, RepeatedField<PBShopGoods>>();

    private int adTimes = 0;//免费觅宝次数

    private int adCdTimes = 0;//免费觅宝cd时间

    /// <summary>
    /// Purchase counts in the ad shop, keyed by the pair key of each buy.
    /// </summary>
    private Dictionary<int, int> adBuyRecord = new Dictionary<int, int>();

    /// <summary>
    /// Null until OnLoginSuccess sets it to the login reply's AdProcess list; OnAdGainProcess
    /// appends to that same list.
    /// </summary>
    private RepeatedField<int> adGainList = null;

    public int AdTimes
    {
        get
        {
            return adTimes;
        }

        set
        {
            adTimes = value;
        }
    }

    public int AdCdTimes
    {
        get
        {
            return adCdTimes;
        }

        set
        {
            adCdTimes = value;
        }
    }

    public RepeatedField<int> AdGainList
    {
        get
        {
            return adGainList;
        }

        set
        {
            adGainList = value;
        }
    }

    public Dictionary<int, int> AdBuyRecord
    {
        get
        {
            return adBuyRecord;
        }

        set
        {
            adBuyRecord = value;
        }
    }

    public int GetAdShopBuyTimes(int id)
    {
        if (adBuyRecord.ContainsKey(id))
        {
            return adBuyRecord[id];
        }
        return 0;
    }

    public bool IsShopOpen(FuncShopType type)
    {
        // A shop counts as open once any shop message has stored a goods list for its type, even
        // an empty one.
        return shopMap.ContainsKey(type);
    }

    public int GetCurrentFreshCount(FuncShopType type,int subType)
    {
        // Same key scheme that OnShopFresh writes; a combination never refreshed returns 0.
        int key = (int)type * 100 + subType;
        if (freshCount.ContainsKey(key))
        {
            return freshCount[key];
        }
        return 0;
    }

    public void OnAdShopBuy(PBPairGainLose pb)
    {
        // adCdTimes takes the current second from TimeManager, so it holds the moment of the
        // latest ad buy.
        adTimes += 1;
        adCdTimes = Singleton<TimeManager>.Instance.GetCurrentSecond();
        if (adBuyRecord.ContainsKey(pb.Key))
        {
            adBuyRecord[pb.Key] += 1;
        }
        else
        {
            adBuyRecord[pb.Key] = 1;
        }
        GameUtil.ShowCostGain(pb.GainLose);
        Singleton<PlayerManager>.Instance.OnGainLose(pb.GainLose);
        Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEAdShopBuy);
    }

    public void OnAdGainProcess(PBPairGainLose pb)
    {
        GameUtil.ShowCostGain(pb.GainLose);
        Singleton<PlayerManager>.Instance.OnGainLose(pb.GainLose);
        // Needs OnLoginSuccess first, since adGainList is null before it.
        adGainList.Add(pb.Key);
        Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEAdShopProcessGain);
    }

    public void OnShopInfo(PBShopList list)
    {
        foreach (PBShop item in list.List)
        {
            // Overwrites only the types in this message; types it leaves out keep their earlier
            // goods.
            shopMap[(FuncShopType)item.Type] = item.Goods;
        }
    }

    public void OnLoginSuccess(PBCharLoginSuccess pb)
    {
        // Login keys are stored unchanged and read back with the type*100+subType key, so they
        // match only if they already have that form.
        foreach (PBPair item in pb.ShopFresh)
        {
            freshCount[item.Key] = item.Value;
        }
        adTimes = pb.AdTimes;
        adCdTimes = pb.AdCdTime;
        adGainList = pb.AdProcess;
        foreach (PBPair item in pb.AdRecord)
        {
            adBuyRecord[item.Key] = item.Value;
        }
    }

    public void OnShopFresh(PBPairGainLose pb)
    {
        Singleton<PlayerManager>.Instance.OnGainLose(pb.GainLose);
        // pb.Key is the shop type and pb.Value the sub type, combined as in GetCurrentFreshCount;
        // 3 and 2 give 302, whose count rises by one.
        int key = pb.Key * 100 + pb.Value;
        if (freshCount.ContainsKey(key))
        {
            freshCount[key] = freshCount[key]+1;
        }
        else
        {
            freshCount[key] = 1;
        }
        Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GESHopFreshCountChange);
    }

    public void OnShopChange(PBShop pb)
    {
        FuncShopType type = (FuncShopType)pb.Type;
        shopMap[type] = pb.Goods;
        Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GESHopItemsChange);
    }

    public void OnShopFuncBuy(PBTripleGainLose data)
    {
        GameUtil.ShowCostGain(data.GainLose);
        Singleton<PlayerManager>.Instance.OnGainLose(data.GainLose);

        // data.C is the shop type, data.A the goods index and data.B the amount, subtracted from
        // the cached Remain; the event then carries C and A in that order.
        PBShopGoods goods = GetShopByTypeAndIndex((FuncShopType)data.C, data.A);
        goods.Remain -= data.B;

        ClientEvent e = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEFuncShopBuy);
        e.AddParameter(data.C);
        e.AddParameter(data.A);
    }

    private PBShopGoods GetShopByTypeAndIndex(FuncShopType type,int index)
    {
        if (shopMap.ContainsKey(type) == false)
        {
            return null;
        }

        foreach(PBShopGoods item in shopMap[type])
        {
            if(item.Index == index)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Same lookup as the private GetShopByTypeAndIndex: null when the type is not stored or no
    /// goods has the index.
    /// </summary>
    public PBShopGoods GetShopGoodByTypeAndIndex(FuncShopType type, int index)
    {
        if (shopMap.ContainsKey(type) == false)
        {
            return null;
        }

        foreach (PBShopGoods item in shopMap[type])
        {
            if (item.Index == index)
            {
                return item;
            }
        }
        return null;
    }

    public List<PBShopGoods> GetShopGoodsByType(FuncShopType type,int subType = 0) {
        // The indexer throws KeyNotFoundException when the type has no goods stored yet;
        // IsShopOpen tells whether it does.
        RepeatedField<PBShopGoods> goods = shopMap[type];
        List<PBShopGoods> result = new List<PBShopGoods>();

        // Sub type 0 means all goods of the shop, any other value keeps only matching goods; the
        // list is new but holds the cached goods objects.
        if (subType == 0)
        {
            result.AddRange(goods);
        }
        else
        {
            foreach (PBShopGoods item in goods)
            {
                if (item.SubType == subType)
                {
                    result.Add(item);
                }
            }
        }

        return result;
    }

    public int GetBuyCount(int id)
    {
        foreach (PBPair item in buyRecord)
        {
            if(item.Key == id)
            {
                return item.Value;
            }
        }
        return 0;
    }
}
