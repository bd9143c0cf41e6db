using System;
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf.Collections;
using Protobuf;
using UnityEngine;
using UnityEngine.UI;
using view;

/// <summary>
/// Shared helpers of the hot-update screens: toasts, list items and tabs, the texts built from the
/// config tables (items, attributes, rewards, times), martial-art values and the quick jump to a
/// feature.
/// </summary>
public static class GameUtil
{
    #region 提示

    /// <summary>
    /// Floating toast. ToolsPanel draws it when the queued event is dispatched.
    /// </summary>
    public static void ShowUIMessage(string msg)
    {
        Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GECreateNewMessage).AddParameter(msg);
    }

    public static void ShowItemNotEnoughMessage(int conf)
    {
        ShowUIMessage(GetNameByConfId(conf) + "不足");
    }

    /// <summary>
    /// One toast per item gained ("获得") or spent ("消耗"), plus new equipment and martial arts. It
    /// must run before PlayerManager.OnGainLose applies the change, because ResChange holds the new
    /// totals and the amount shown is the difference to what the player holds now.
    /// </summary>
    public static void ShowCostGain(PBGainLose gl)
    {
        foreach (KeyValuePair<int, long> kv in GetGainLoseCounts(gl))
        {
            if (kv.Value > 0)
            {
                ShowUIMessage(string.Format("获得{0}x{1}", GetNameByConfId(kv.Key), kv.Value));
            }
            else if (kv.Value < 0)
            {
                ShowUIMessage(string.Format("消耗{0}x{1}", GetNameByConfId(kv.Key), -kv.Value));
            }
        }
        foreach (PBWugong wugong in gl.WugognChange)
        {
            if (Singleton<PlayerManager>.Instance.GetWugongByEntityId(wugong.EntityId) == null)
            {
                ShowUIMessage("获得武学" + Singleton<WugongProvider>.Instance.GetNameByConfId(wugong.ConfId));
            }
        }
    }

    /// <summary>
    /// Item id to amount gained, read the same way as ShowCostGain (before the change is applied);
    /// costs are left out.
    /// </summary>
    public static Dictionary<int, long> GetAllGainItems(PBGainLose gl)
    {
        Dictionary<int, long> items = new Dictionary<int, long>();
        foreach (KeyValuePair<int, long> kv in GetGainLoseCounts(gl))
        {
            if (kv.Value > 0)
            {
                items[kv.Key] = kv.Value;
            }
        }
        return items;
    }

    /// <summary>
    /// ResChange carries the currency's new total, except yueli (104), which is added. Items are
    /// deltas, and an equipment entity the player does not own yet counts as one of its config id.
    /// </summary>
    private static Dictionary<int, long> GetGainLoseCounts(PBGainLose gl)
    {
        Dictionary<int, long> counts = new Dictionary<int, long>();
        foreach (PBPairIntLong e in gl.ResChange)
        {
            long change = e.Key == (int)CurrencyType.YUELI ? e.Value : e.Value - Singleton<PlayerManager>.Instance.GetItemCountById(e.Key);
            AddCount(counts, e.Key, change);
        }
        foreach (PBPairIntLong e in gl.ItemChange)
        {
            AddCount(counts, e.Key, e.Value);
        }
        foreach (PBEquip e in gl.EquipChange)
        {
            if (Singleton<EquipManager>.Instance.GetEquipByEntityId(e.EntityId) == null)
            {
                AddCount(counts, e.EquipId, 1);
            }
        }
        return counts;
    }

    private static void AddCount(Dictionary<int, long> counts, int id, long count)
    {
        counts[id] = counts.ContainsKey(id) ? counts[id] + count : count;
    }

    /// <summary>
    /// Opens the item gain popup with id to count.
    /// </summary>
    public static void ShowGainItems(Dictionary<int, long> items)
    {
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIItemShow, true, new object[] { items }, null);
    }

    #endregion

    #region 界面元素

    /// <summary>
    /// A copy of prefab at the scene root, as Object.Instantiate makes it.
    /// </summary>
    public static GameObject CreateGameObject(GameObject prefab)
    {
        return UnityEngine.Object.Instantiate(prefab);
    }

    /// <summary>
    /// Puts a list item (new or pooled) under parent at the local origin, shows it and runs init at
    /// once, so init may read the caller's loop variable.
    /// </summary>
    public static GameObject InitPrefabItem(GameObject parent, GameObject item, Action<GameObject> init = null)
    {
        item.transform.SetParent(parent.transform, false);
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        item.SetActive(true);
        if (init != null)
        {
            init(item);
        }
        return item;
    }

    /// <summary>
    /// Clones prefab under parent with the prefab's local placement, shows it and runs init at once.
    /// </summary>
    public static GameObject CreateAndInitItem(GameObject parent, GameObject prefab, Action<GameObject> init)
    {
        GameObject go = UnityEngine.Object.Instantiate(prefab, parent.transform);
        go.SetActive(true);
        if (init != null)
        {
            init(go);
        }
        return go;
    }

    /// <summary>
    /// Re-parents and keeps the local position, rotation and scale.
    /// </summary>
    public static void SetParent(Transform child, Transform parent)
    {
        child.SetParent(parent, false);
    }

    public static void SetParentGo(GameObject child, GameObject parent)
    {
        SetParent(child.transform, parent.transform);
    }

    /// <summary>
    /// Destroys every object and empties the list.
    /// </summary>
    public static void DestroyObjs(List<GameObject> objs)
    {
        foreach (GameObject go in objs)
        {
            UnityEngine.Object.Destroy(go);
        }
        objs.Clear();
    }

    /// <summary>
    /// Sets the label, the button's "Text" child.
    /// </summary>
    public static void SetButtonText(GameObject go, string s)
    {
        CommonGameObject.GetChildComponent<Text>(go, "Text").text = s;
    }

    public static void SetButtonText(Button b, string s)
    {
        SetButtonText(b.gameObject, s);
    }

    /// <summary>
    /// Marks tab index as chosen: its "select" child is shown and the others' hidden. An index
    /// outside the list clears them all.
    /// </summary>
    public static void SetTabStatus(List<GameObject> tabs, int index)
    {
        for (int i = 0; i < tabs.Count; i++)
        {
            GameObject select = CommonGameObject.GetChild(tabs[i], "select");
            if (select != null)
            {
                select.SetActive(i == index);
            }
        }
    }

    public static void SetTabStatus(GameObject[] tabs, int index)
    {
        SetTabStatus(tabs.ToList(), index);
    }

    public static void SetTabStatus(Button[] tabs, int index)
    {
        SetTabStatus(tabs.Select(e => e.gameObject).ToList(), index);
    }

    /// <summary>
    /// SetTabStatus that also colours the labels: the chosen one white, the others white too when
    /// allWhite is set, else in the dark tone (colorInfo[8]).
    /// </summary>
    public static void SetTabStatusTextWhite(Button[] tabs, int index, bool allWhite)
    {
        SetTabStatus(tabs, index);
        for (int i = 0; i < tabs.Length; i++)
        {
            Text label = CommonGameObject.GetChildComponent<Text>(tabs[i].gameObject, "Text");
            if (label != null)
            {
                label.color = (i == index || allWhite) ? Color.white : StringConst.colorInfo[8];
            }
        }
    }

    /// <summary>
    /// Shows objs[index] and hides the rest.
    /// </summary>
    public static void SetTabObjectShow(GameObject[] objs, int index)
    {
        for (int i = 0; i < objs.Length; i++)
        {
            objs[i].SetActive(i == index);
        }
    }

    /// <summary>
    /// Lights the "star1" to "star5" children up to star.
    /// </summary>
    public static void FreshMillStar(GameObject go, int star)
    {
        for (int i = 1; i <= 5; i++)
        {
            GameObject starObj = CommonGameObject.GetChild(go, "star" + i);
            if (starObj != null)
            {
                starObj.SetActive(i <= star);
            }
        }
    }

    #endregion

    #region 道具

    public static string GetNameByConfId(int conf)
    {
        ItemCfg cfg = Singleton<ItemProvider>.Instance.GetConfById(conf);
        return cfg != null ? cfg.name : "";
    }

    public static string GetDescByConfId(int conf)
    {
        ItemCfg cfg = Singleton<ItemProvider>.Instance.GetConfById(conf);
        return cfg != null ? cfg.desc : "";
    }

    /// <summary>
    /// 1 (white) for an unknown id, so the result is always a valid colour index.
    /// </summary>
    public static int GetQualityByConfId(int conf)
    {
        ItemCfg cfg = Singleton<ItemProvider>.Instance.GetConfById(conf);
        return cfg != null ? cfg.quality : 1;
    }

    /// <summary>
    /// Item1 is the name, Item2 the quality.
    /// </summary>
    public static Tuple<string, int> GetItemInfoById(int conf)
    {
        return new Tuple<string, int>(GetNameByConfId(conf), GetQualityByConfId(conf));
    }

    public static void FreshItemNameWithQuality(Text t, int conf)
    {
        FreshItemNameWithQuality(t, GetNameByConfId(conf), GetQualityByConfId(conf));
    }

    public static void FreshItemNameWithQuality(Text t, string name, int quality)
    {
        t.text = name;
        t.color = StringConst.colorInfo[quality];
    }

    /// <summary>
    /// "name x count", e.g. "铜币x500".
    /// </summary>
    public static string GetItemDesc(int conf, int count)
    {
        return string.Format("{0}x{1}", GetNameByConfId(conf), count);
    }

    public static string GetItemDescByPair(PairConf p)
    {
        return GetItemDesc(p.key, p.value);
    }

    public static string GetItemDescByPair(List<PairConf> l)
    {
        return string.Join(" ", l.Select(e => GetItemDescByPair(e)));
    }

    public static string GetItemDescByPairWithColor(PairConf p)
    {
        return string.Format(StringConst.colorText[GetQualityByConfId(p.key)], GetItemDescByPair(p));
    }

    /// <summary>
    /// The rewards in their quality colours, each count multiplied by times.
    /// </summary>
    public static string GetItemDescByTableWithColor(List<PairConf> l, int times = 1)
    {
        return string.Join(" ", l.Select(e => string.Format(StringConst.colorText[GetQualityByConfId(e.key)], GetItemDesc(e.key, e.value * times))));
    }

    /// <summary>
    /// Below 10000 the plain number; then 万 and 亿 with one decimal, e.g. 12345 is "1.2万".
    /// </summary>
    public static string TranslateItemCount(long n)
    {
        if (Math.Abs(n) < 10000)
        {
            return n.ToString();
        }
        if (Math.Abs(n) < 100000000)
        {
            return (n / 1000 / 10f).ToString("0.#") + "万";
        }
        return (n / 10000000 / 10f).ToString("0.#") + "亿";
    }

    /// <summary>
    /// How many times id has been claimed, from a record of (id, times) pairs.
    /// </summary>
    public static int GetCount(RepeatedField<PBPair> record, int id)
    {
        foreach (PBPair pair in record)
        {
            if (pair.Key == id)
            {
                return pair.Value;
            }
        }
        return 0;
    }

    #endregion

    #region 属性

    /// <summary>
    /// "name+value", or "name：value" with total set (a stat rather than a bonus); green value
    /// with green set.
    /// </summary>
    public static string getAttrDesc(int attrId, int value, bool total = false, bool green = false)
    {
        string valueDesc = getAttrValueDesc(attrId, value);
        if (green)
        {
            valueDesc = string.Format(StringConst.colorText[(int)QColor.Green], valueDesc);
        }
        return Singleton<AttrNameProvider>.Instance.GetAttrDescById(attrId) + (total ? "：" : "+") + valueDesc;
    }

    public static string getAttrDesc(BattleAttribute attr, int value)
    {
        return getAttrDesc((int)attr, value);
    }

    /// <summary>
    /// Attributes in GameConst.AttrPercentType are kept in thousandths and shown as a percent: 15
    /// is "1.5%".
    /// </summary>
    public static string getAttrValueDesc(int attrId, int value)
    {
        if (GameConst.AttrPercentType.Contains((BattleAttribute)attrId))
        {
            return (value / 10f).ToString("0.#") + "%";
        }
        return value.ToString();
    }

    public static string getAttrDescByList(List<AttributeKV> attrs)
    {
        return getAttrDescByListForLine(attrs, false, "  ");
    }

    public static string getAttrDescByListForLine(List<AttributeKV> attrs, bool total, string sep)
    {
        return string.Join(sep, attrs.Select(e => getAttrDesc((int)e.key, e.value, total)));
    }

    public static string GetAttrDescNotInline(List<AttributeKV> attrs)
    {
        return getAttrDescByListForLine(attrs, false, "\n");
    }

    /// <summary>
    /// The value of a in a battle entity's attribute list, 0 when absent.
    /// </summary>
    public static long GetAttrValue(RepeatedField<PBPairIntLong> attrs, BattleAttribute a)
    {
        foreach (PBPairIntLong pair in attrs)
        {
            if (pair.Key == (int)a)
            {
                return pair.Value;
            }
        }
        return 0;
    }

    #endregion

    #region 武学

    /// <summary>
    /// Attributes at a level and realm: the config values times the level, raised by the realm
    /// bonus percent (WugongJJCostCfg attr_add summed up to the realm).
    /// </summary>
    public static List<AttributeKV> GetWugongAttrs(int conf, int level, int jingjie)
    {
        List<AttributeKV> list = new List<AttributeKV>();
        WugongCfg cfg = Singleton<WugongProvider>.Instance.GetConfById(conf);
        if (cfg == null)
        {
            return list;
        }
        int percent = 100 + Singleton<WugongJJCostProvider>.Instance.GetAddAttrPercent(jingjie);
        foreach (AttributeKV kv in cfg.attr)
        {
            list.Add(new AttributeKV() { key = kv.key, value = kv.value * level * percent / 100 });
        }
        return list;
    }

    public static List<AttributeKV> GetWugongAttrs(PBWugong w)
    {
        return GetWugongAttrs(w.ConfId, w.Level, w.Jingjie);
    }

    /// <summary>
    /// Power at a level and realm: the config power times the level, raised by the realm power
    /// percent (WugongJJCostCfg weili_add summed up to the realm).
    /// </summary>
    public static int GetWugongWeiLi(int conf, int level, int jingjie)
    {
        WugongCfg cfg = Singleton<WugongProvider>.Instance.GetConfById(conf);
        if (cfg == null)
        {
            return 0;
        }
        return cfg.power * level * (100 + Singleton<WugongJJCostProvider>.Instance.GetAddAttrWeiLiPercent(jingjie)) / 100;
    }

    public static int GetWugongWeiLi(PBWugong w)
    {
        return GetWugongWeiLi(w.ConfId, w.Level, w.Jingjie);
    }

    /// <summary>
    /// Inner-force cost per use: the config cost less the reduction of the break reached.
    /// </summary>
    public static int GetWugongCost(PBWugong w)
    {
        WugongCfg cfg = Singleton<WugongProvider>.Instance.GetConfById(w.ConfId);
        if (cfg == null)
        {
            return 0;
        }
        WgBreakCfg breakCfg = Singleton<WgBreakProvider>.Instance.GetConfById(w.BreakLevel);
        int reduce = breakCfg != null ? breakCfg.reduce_nei_1 : 0;
        return Math.Max(0, cfg.cost_nei - reduce);
    }

    /// <summary>
    /// Sum of the martial arts on the current formation page, one entry per attribute.
    /// </summary>
    public static List<AttributeKV> GetTotalWugongAttr()
    {
        Dictionary<BattleAttribute, int> total = new Dictionary<BattleAttribute, int>();
        foreach (long entityId in Singleton<PlayerManager>.Instance.GetUserWugongs())
        {
            PBWugong wugong = Singleton<PlayerManager>.Instance.GetWugongByEntityId(entityId);
            if (wugong == null)
            {
                continue;
            }
            foreach (AttributeKV kv in GetWugongAttrs(wugong))
            {
                total[kv.key] = total.ContainsKey(kv.key) ? total[kv.key] + kv.value : kv.value;
            }
        }
        return total.OrderBy(e => e.Key).Select(e => new AttributeKV() { key = e.Key, value = e.Value }).ToList();
    }

    /// <summary>
    /// Level cap at a break level: max_level of that WgBreakCfg row (row 0 is the unbroken cap).
    /// </summary>
    public static int GetMaxLevelByBreakLevel(int breakLevel)
    {
        WgBreakCfg cfg = Singleton<WgBreakProvider>.Instance.GetConfById(breakLevel);
        return cfg != null ? cfg.max_level : 0;
    }

    /// <summary>
    /// Unlocked moves; a locked move has a negative level.
    /// </summary>
    public static int GetActiveZhaoshiCount(PBWugong w)
    {
        int count = 0;
        foreach (int level in w.ZsLevel)
        {
            if (level >= 0)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// The effect text the martial art's config gives for the type.
    /// </summary>
    public static string GetEffectDesc(EffectType t, int conf, int level)
    {
        WugongCfg cfg = Singleton<WugongProvider>.Instance.GetConfById(conf);
        if (cfg == null)
        {
            return "";
        }
        switch (t)
        {
            case EffectType.CHUZHAO:
                return cfg.zhan_effect_desc;
            case EffectType.COMPOSITE:
                return cfg.composite_effect_desc;
            default:
                return cfg.formation_effect_desc;
        }
    }

    public static string GetEffectDesc(PBWugong w, EffectType t)
    {
        return GetEffectDesc(t, w.ConfId, w.Level);
    }

    /// <summary>
    /// A move's attributes followed by the buffs it applies.
    /// </summary>
    public static string GetAbilityDescByIdAndLevel(int abilityId, int level)
    {
        AbilityCfg cfg = Singleton<AbilityProvider>.Instance.GetConfById(abilityId);
        if (cfg == null)
        {
            return "";
        }
        List<string> parts = new List<string>();
        if (cfg.attrs != null && cfg.attrs.Count > 0)
        {
            parts.Add(getAttrDescByList(cfg.attrs));
        }
        foreach (int buffId in new int[] { cfg.buff1, cfg.buff2 })
        {
            BuffCfg buff = Singleton<BuffProvider>.Instance.GetConfById(buffId);
            if (buff != null)
            {
                parts.Add("附加【" + buff.name + "】");
            }
        }
        return string.Join("，", parts);
    }

    /// <summary>
    /// The buff's level and its three values.
    /// </summary>
    public static string GetAbilityBuffDescByBuffType(BuffParam p, int level)
    {
        return string.Format("{0}级：{1}/{2}/{3}", level, p.param1, p.parma2, p.param3);
    }

    #endregion

    #region 经脉 典籍 装备

    /// <summary>
    /// Page index from 0: -1 while the previous meridian has a slot not opened, 0 while the sect
    /// level is below the page's active_quality, 1 when it can be used.
    /// </summary>
    public static int GetJMOpenedStateByJmPage(int page)
    {
        QizhenMaiCfg cfg = Singleton<QizhenMaiProvider>.Instance.GetConfById(page + 1);
        if (cfg == null)
        {
            return 0;
        }
        QizhenMaiCfg prev = Singleton<QizhenMaiProvider>.Instance.GetConfById(page);
        if (page > 0 && prev != null)
        {
            Dictionary<int, int> info = Singleton<PlayerManager>.Instance.QizhenInfo;
            foreach (int slot in prev.zhen_infos)
            {
                if (!info.ContainsKey(slot) || info[slot] < 0)
                {
                    return -1;
                }
            }
        }
        if (Singleton<PlayerManager>.Instance.GetMenpaiLevel() < cfg.active_quality)
        {
            return 0;
        }
        return 1;
    }

    /// <summary>
    /// The needles set in slots, keyed by quality: a needle counts for its quality and every one
    /// below it, which is what "X以上" asks.
    /// </summary>
    public static Dictionary<int, List<int>> GetCurrentQizhenInfo()
    {
        Dictionary<int, List<int>> result = new Dictionary<int, List<int>>();
        foreach (int qizhenId in Singleton<PlayerManager>.Instance.QizhenInfo.Values)
        {
            QizhenCfg cfg = qizhenId > 0 ? Singleton<QizhenProvider>.Instance.GetConfById(qizhenId) : null;
            if (cfg == null)
            {
                continue;
            }
            for (int quality = 1; quality <= cfg.quality; quality++)
            {
                if (!result.ContainsKey(quality))
                {
                    result[quality] = new List<int>();
                }
                result[quality].Add(qizhenId);
            }
        }
        return result;
    }

    /// <summary>
    /// The highest 灵枢 tier reached, climbing ids from 1 while each tier's condition (quality,
    /// count) is met; null before tier 1.
    /// </summary>
    public static QizhenLsCfg GetCurrentQizhenLsCfg()
    {
        Dictionary<int, List<int>> info = GetCurrentQizhenInfo();
        QizhenLsCfg current = null;
        for (int id = 1; ; id++)
        {
            QizhenLsCfg cfg = Singleton<QizhenLsProvider>.Instance.GetConfById(id);
            if (cfg == null)
            {
                break;
            }
            int have = info.ContainsKey(cfg.condition.key) ? info[cfg.condition.key].Count : 0;
            if (have < cfg.condition.value)
            {
                break;
            }
            current = cfg;
        }
        return current;
    }

    /// <summary>
    /// Bonus of every classic: the collect bonus once all its fragments are collected, and each
    /// study bonus whose fragment count is reached.
    /// </summary>
    public static Dictionary<BattleAttribute, int> GetDianjiAttrInfo()
    {
        Dictionary<BattleAttribute, int> result = new Dictionary<BattleAttribute, int>();
        foreach (DianjiCfg cfg in Singleton<DianjiProvider>.Instance.GetAllConfig())
        {
            int value = 0;
            if (cfg.shoulu_attr.Count > 0 && Singleton<DianjiManager>.Instance.GetShouluCount(cfg.id) >= cfg.shoulu_need.Count)
            {
                value += cfg.shoulu_attr[0].value;
            }
            int studyCount = Singleton<DianjiManager>.Instance.GetStudyCount(cfg.id);
            foreach (PairConf e in cfg.study_attr)
            {
                if (studyCount >= e.key)
                {
                    value += e.value;
                }
            }
            if (value > 0)
            {
                result[cfg.attr_type] = result.ContainsKey(cfg.attr_type) ? result[cfg.attr_type] + value : value;
            }
        }
        return result;
    }

    /// <summary>
    /// Quality first, then tier, then strengthen level.
    /// </summary>
    public static int GetEquipNormalSortScore(PBEquip e)
    {
        EquipCfg cfg = Singleton<EquipProvider>.Instance.GetConfById(e.EquipId);
        if (cfg == null)
        {
            return e.Level;
        }
        return cfg.quality * 100000 + cfg.level * 1000 + e.Level;
    }

    /// <summary>
    /// Strengthen exp from consuming the chosen pieces: ExpSwallowExpCfg by each piece's tier
    /// above the target's and its quality.
    /// </summary>
    public static int GetChooseEquipExp(List<long> chosen, PBEquip target)
    {
        EquipCfg targetCfg = Singleton<EquipProvider>.Instance.GetConfById(target.EquipId);
        int exp = 0;
        foreach (long entityId in chosen)
        {
            PBEquip equip = Singleton<EquipManager>.Instance.GetEquipByEntityId(entityId);
            EquipCfg cfg = equip != null ? Singleton<EquipProvider>.Instance.GetConfById(equip.EquipId) : null;
            if (cfg == null)
            {
                continue;
            }
            int diff = cfg.level - (targetCfg != null ? targetCfg.level : 0);
            exp += Singleton<ExpSwallowExpProvider>.Instance.GetSwallowByDiffLevel(diff, cfg.quality);
        }
        return exp;
    }

    #endregion

    #region 帮会

    /// <summary>
    /// base at level 1, plus step for each level after.
    /// </summary>
    public static int GetCostByBaseStepAndLevel(int baseCost, int step, int level)
    {
        return baseCost + step * (level - 1);
    }

    /// <summary>
    /// Coins and guild contribution of an order, raised by the mill's add_rate percent.
    /// </summary>
    public static Tuple<int, int> GetGuildMillGain(int orderStar, int millLevel)
    {
        GuildMillOrderCfg order = Singleton<GuildMillOrderProvider>.Instance.GetConfById(orderStar);
        if (order == null)
        {
            return new Tuple<int, int>(0, 0);
        }
        GuildMillCfg mill = Singleton<GuildMillProvider>.Instance.GetConfById(millLevel);
        int percent = 100 + (mill != null ? mill.add_rate : 0);
        return new Tuple<int, int>(order.reward_1 * percent / 100, order.reward_2 * percent / 100);
    }

    #endregion

    #region 时间

    /// <summary>
    /// hh:mm:ss; negative counts show as zero.
    /// </summary>
    public static string GetCooldownDesc(int seconds)
    {
        return TimeManager.GetTimeString((uint)Math.Max(0, seconds));
    }

    /// <summary>
    /// Full date and time of a unix time in seconds.
    /// </summary>
    public static string GetTimestamp(long t)
    {
        return Singleton<TimeManager>.Instance.GetDateTime(t);
    }

    /// <summary>
    /// Month, day and time of a unix time in seconds, e.g. "05-01 20:30".
    /// </summary>
    public static string GetTimestamp1(int t)
    {
        return Singleton<TimeManager>.Instance.GetDateTimeByTicks(t).ToString("MM-dd HH:mm");
    }

    /// <summary>
    /// How long ago the member logged out, in minutes, hours or days.
    /// </summary>
    public static string GetGuildOfflineDesc(int logoutTime)
    {
        int passed = Math.Max(0, Singleton<TimeManager>.Instance.GetCurrentSecond() - logoutTime);
        if (passed < 3600)
        {
            return Math.Max(1, passed / 60) + "分钟前";
        }
        if (passed < 86400)
        {
            return passed / 3600 + "小时前";
        }
        return passed / 86400 + "天前";
    }

    /// <summary>
    /// Name of a 阅历 level.
    /// </summary>
    public static string GetLevelDesc(int level)
    {
        LevelCfg cfg = Singleton<LevelProvider>.Instance.GetConfById(level);
        return cfg != null ? cfg.desc : level.ToString();
    }

    #endregion

    #region 集合

    /// <summary>
    /// Sorts in place by ascending key; equal keys keep their order.
    /// </summary>
    public static void SortByFunction<T>(this List<T> list, Func<T, int> key)
    {
        List<T> sorted = list.OrderBy(key).ToList();
        list.Clear();
        list.AddRange(sorted);
    }

    public static T[] PBList2Array<T>(RepeatedField<T> l)
    {
        T[] array = new T[l.Count];
        for (int i = 0; i < l.Count; i++)
        {
            array[i] = l[i];
        }
        return array;
    }

    #endregion

    #region 功能跳转

    /// <summary>
    /// Bottom-bar destinations of the trace ids, { tab, mode }; MainBottomPanel opens them on
    /// GEFunTrace. Tabs: 0 main, 1 formation, 2 bag, 3 sect, 4 martial arts, 5 campaign.
    /// </summary>
    private static readonly Dictionary<int, int[]> traceTabs = new Dictionary<int, int[]>()
    {
        { 1, new int[] { 0, 0 } },
        { 2, new int[] { 1, 0 } },
        { 3, new int[] { 1, 1 } },
        { 4, new int[] { 1, 2 } },
        { 5, new int[] { 2, 0 } },
        { 6, new int[] { 5, 0 } },
        { 11, new int[] { 3, 0 } },
        { 12, new int[] { 3, 1 } },
        { 13, new int[] { 3, 2 } },
        { 14, new int[] { 3, 3 } },
        { 15, new int[] { 4, 0 } },
        { 16, new int[] { 4, 2 } },
    };

    /// <summary>
    /// Quick jump to a feature. The feature checked is the trace's TraceDescCfg fun_id, or the
    /// trace id itself when it has no row; a locked feature shows its tip and goes nowhere.
    /// </summary>
    public static void FuncTrace(int id)
    {
        TraceDescCfg desc = Singleton<TraceDescProvider>.Instance.GetConfById(id);
        int funId = desc != null ? desc.fun_id : id;
        if (!Singleton<FunOpenProvider>.Instance.GetFunIsOpenByFunId(funId, true))
        {
            return;
        }
        IL_UIManager ui = Singleton<IL_UIManager>.Instance;
        switch (id)
        {
            case FunId.GUILD:
                ui.ShowView(GameSetting.NameUIGuildMain);
                return;
            case 18:
                ui.ShowView(GameSetting.NameUIHeroCall);
                return;
            case FunId.WUGONG_DUNGEON:
                ui.ShowView(GameSetting.NameUIWgDungeon);
                return;
            case FunId.ARENA:
                ui.ShowView(GameSetting.NameUIArena);
                return;
            case FunId.HUSONG:
                ui.ShowView(GameSetting.NameUIHusong);
                return;
            case FunId.WORLD_BOSS:
                ui.ShowView(GameSetting.NameUIBoss);
                return;
            case FunId.BRANCH_DUNGEON:
                ui.ShowView(GameSetting.NameUIDailyDungeon);
                return;
            case FunId.TOWER:
                ui.ShowView(GameSetting.NameUITower);
                return;
            case 30:
                ui.ShowView(GameSetting.NameUIFuncShop, true, FuncShopType.JISHI);
                return;
        }
        if (traceTabs.ContainsKey(id))
        {
            ClientEvent e = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEFunTrace);
            e.AddParameter(traceTabs[id][0]);
            e.AddParameter(traceTabs[id][1]);
            return;
        }
        ShowUIMessage("暂未开放！");
    }

    #endregion

    /// <summary>
    /// A new account is one still at the first campaign stage; MainBottomPanel then starts guide 1.
    /// </summary>
    public static bool CheckNewAccountGuide()
    {
        List<MainDungeonCfg> stages = Singleton<MainDungeonProvider>.Instance.GetAllConfig();
        if (stages.Count == 0)
        {
            return false;
        }
        return Singleton<PlayerManager>.Instance.GetMainId() <= stages.Min(e => e.id);
    }
}
