// Stand-in for the game's server: turns the game's own protobuf messages into JSON for the log and builds them
// from the JSON of a reply script, by reflection over the generated classes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using Google.Protobuf;

public static class PbJson
{
    /// <summary>Writes JSON with its Chinese text as it is, for the log and the HTTP answers.</summary>
    public static readonly JsonSerializerOptions Options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    /// <summary>
    /// The message each request carries, as its senders in src build it (PBUtil.X or new PBX). Requests not named
    /// here are sent with no body.
    /// </summary>
    static readonly string[] requestTypes =
    {
        "PBChatRq: ChatWithChannel",
        "PBCreateChar: CreateChar",
        "PBGmInfo: GMInfo",
        "PBInt: AdGainProcess AdShopBuy BookWgStudy BossGainReward ChatHistory DailyBuy DailyDungeonBattle DianJiStopYandu DianJiYandu DianjiShoulu DungeonBattleJy EquipTitle GainDailyProcess GuildApplyList GuildInfo GuildMillContri GuildMillMissionBegin GuildMillOrderUp GuildMillOrderUpHigh GuildRecommend GuildSkillLevelUp HuodongAccChargeGain HuodongAccLoginGain HuodongChargeGift HuodongTurntablePlay KezhanGain MenpaiStudyWg MissionGain QizhenMaiOpen TokenCharge TowerAttack TowerPVPAttack TowerPVPOccupy WgDungeonBattle WgDungeonSweep WgIndexChange Zhushu",
        "PBIntList: QizhenRongzhu ResolveFrag",
        "PBLong: ArenaBattle EquipRonglianRollback FriendApply FriendDelete FriendGainGift FriendSendGift GuildAgreeJoin GuildKickMember GuildRefuseJoin HusongRob MailDelete MailGain SellEquip UnWearEquip WearEquip WgZsActive WugongBreak WugongStarUp",
        "PBLongLongList: StrengthenEquip",
        "PBPair: BookResolve BuyCurrenry DianJiCompleteYandu DianJiYanduSpeed FragCompose GuildContri HuodongExchange ItemSell MenpaiMasterXiulian QianjiCall QizhenEquip QizhenResolve QizhenZhuzao RankInfo SevenBuy SevenGainReward ShopFresh",
        "PBPairIntIntList: AutoSellEquip",
        "PBPairIntLong: FriendApplyRes GuildApplyJoin GuildModityJob MenpaiPvpBattle WgZsLvUp WugongInFormation WugongLvUp",
        "PBPairIntString: AuthLogin",
        "PBPairLong: EquipChuancheng",
        "PBString: GuildCreate GuildSaveAnnounce",
        "PBTriple: ItemUse ShopFuncBuy",
        "PBTripleLong: EquipRonglian",
    };

    static readonly Dictionary<string, string> requestType = requestTypes
        .SelectMany(l => l.Split(':')[1].Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(c => (c, t: l.Split(':')[0])))
        .ToDictionary(e => e.c, e => e.t);

    static readonly Dictionary<string, Type> messageTypes = typeof(RequestCode).Assembly.GetTypes()
        .Where(t => typeof(IMessage).IsAssignableFrom(t) && !t.IsAbstract)
        .GroupBy(t => t.Name).ToDictionary(g => g.Key, g => g.First());

    /// <summary>Request code names by value; where two names share a value, the one the client sends wins.</summary>
    public static readonly Dictionary<int, string> RequestNames = Codes(typeof(RequestCode))
        .OrderBy(f => requestType.ContainsKey(f.Key) ? 0 : 1)
        .GroupBy(f => f.Value).ToDictionary(g => g.Key, g => g.First().Key);

    public static readonly Dictionary<string, int> ResponseCodes = Codes(typeof(ResponseCode))
        .ToDictionary(f => f.Key, f => f.Value);

    static IEnumerable<KeyValuePair<string, int>> Codes(Type t)
    {
        return t.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int))
            .Select(f => new KeyValuePair<string, int>(f.Name, (int)f.GetValue(null)));
    }

    public static Type MessageType(string name)
    {
        if (messageTypes.TryGetValue(name, out var t)) return t;
        throw new ArgumentException("no message class " + name);
    }

    /// <summary>Decodes a request body with the class its senders use; null when the request has none.</summary>
    public static IMessage DecodeRequest(string code, byte[] body)
    {
        if (!requestType.TryGetValue(code, out var type)) return null;
        var parser = (MessageParser)MessageType(type).GetProperty("Parser").GetValue(null);
        return parser.ParseFrom(body);
    }

    public static IMessage Build(string type, JsonNode fields)
    {
        return (IMessage)FromJson(MessageType(type), fields ?? new JsonObject());
    }

    static object FromJson(Type t, JsonNode n)
    {
        if (!typeof(IMessage).IsAssignableFrom(t)) return n.Deserialize(t);
        var m = Activator.CreateInstance(t);
        foreach (var kv in n.AsObject())
        {
            var p = t.GetProperty(kv.Key, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase)
                ?? throw new ArgumentException(t.Name + " has no field " + kv.Key);
            var element = RepeatedElement(p.PropertyType);
            if (element == null)
            {
                p.SetValue(m, kv.Value == null ? null : FromJson(p.PropertyType, kv.Value));
                continue;
            }
            // Repeated fields have no setter: their items are added to the message's own list.
            var list = p.GetValue(m);
            var add = p.PropertyType.GetMethod("Add", new[] { element });
            foreach (var e in kv.Value.AsArray()) add.Invoke(list, new[] { FromJson(element, e) });
        }
        return m;
    }

    static Type RepeatedElement(Type t)
    {
        return t.IsGenericType && t.Name.StartsWith("RepeatedField") ? t.GetGenericArguments()[0] : null;
    }

    public static JsonNode ToJson(object v)
    {
        if (v == null) return null;
        if (v is IMessage)
        {
            var o = new JsonObject();
            foreach (var p in v.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                if (p.GetIndexParameters().Length == 0) o[p.Name] = ToJson(p.GetValue(v));
            return o;
        }
        if (v is IEnumerable e && !(v is string)) return new JsonArray(e.Cast<object>().Select(ToJson).ToArray());
        return JsonSerializer.SerializeToNode(v);
    }
}
