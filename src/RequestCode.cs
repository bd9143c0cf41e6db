/// <summary>
/// Assigns a number to each kind of request as a static readonly int, grouped mostly in blocks of
/// one hundred: 1xx for Ping, login and account, 2xx as the largest block, 3xx for boss and player,
/// then four-digit blocks from 1001 to 1904, and 8888 for GM. Replies use the separate numbers in
/// ResponseCode, and the two sets follow no single fixed offset: Ping 100 pairs by name with Pong
/// 10100, but UnWearEquip is 207 here and 10206 there. Because the fields are readonly rather than
/// const, they cannot appear as switch case labels.
/// </summary>
public class RequestCode
{
    /// <summary>
    /// Ping is 100, the lowest code here, and ResponseCode.Pong is exactly 10000 more.
    /// </summary>
    public static readonly int Ping = 100;
    public static readonly int AuthLogin = 101;
    public static readonly int CreateChar = 102;
    /// <summary>
    /// TokenCharge is 105 here, while ResponseCode.TokenCharge is 10106, so a shared name does not
    /// imply a value 10000 higher.
    /// </summary>
    public static readonly int TokenCharge = 105;

    /// <summary>
    /// Codes 201 to 267 run without gaps through this block, so the next free number after
    /// DianJiYanduSpeed is 268.
    /// </summary>
    public static readonly int MenpaiStudyWg = 201;
    public static readonly int MenpaiNextLevel = 202;
    public static readonly int BookWgStudy = 203;
    public static readonly int WugongInFormation = 204;
    public static readonly int WearEquip = 205;

    /// <summary>
    /// From here on the reply numbers drift: SellEquip has no reply of that name, and UnWearEquip
    /// 207 answers as 10206.
    /// </summary>
    public static readonly int SellEquip = 206;
    public static readonly int UnWearEquip = 207;
    public static readonly int StrengthenEquip = 208;
    public static readonly int EquipChuancheng = 209;
    public static readonly int EquipRonglian = 210;
    public static readonly int EquipRonglianRollback = 211;
    public static readonly int WugongLvUp = 212;
    public static readonly int WugongBreak = 213;
    public static readonly int WugongStarUp = 214;
    public static readonly int FragCompose = 215;
    public static readonly int MenpaiPvpInfo = 216;
    public static readonly int MenpaiPvpBattle = 217;
    public static readonly int MenpaiMasterXiulian = 218;
    public static readonly int DianjiShoulu = 219;
    public static readonly int DianJiYandu = 220;
    public static readonly int DianJiStopYandu = 221;
    public static readonly int DianJiCompleteYandu = 222;
    public static readonly int QizhenMaiOpen = 223;
    public static readonly int QizhenEquip = 224;
    public static readonly int GainHookReward = 225;
    public static readonly int WgZsActive = 226;
    public static readonly int WgZsLvUp = 227;
    public static readonly int DailyDungeonBattle = 228;
    public static readonly int WgDungeonBattle = 229;
    public static readonly int MailGain = 230;
    public static readonly int MailDelete = 231;
    public static readonly int MissionGain = 232;
    public static readonly int ArenaInfo = 233;
    public static readonly int ArenaGetPlayer = 234;
    public static readonly int RankInfo = 235;
    /// <summary>
    /// ItemUse 236 and PlayerItemUse further down are separate codes, and ResponseCode has only
    /// ItemUse, at 10240.
    /// </summary>
    public static readonly int ItemUse = 236;
    public static readonly int QianjiCall = 237;
    public static readonly int BookResolve = 238;
    public static readonly int WgIndexChange = 239;
    public static readonly int DungeonGainReward = 240;
    public static readonly int FastBattle = 241;
    public static readonly int DailyBuy = 242;
    public static readonly int WgDungeonBuy = 243;
    public static readonly int WgDungeonSweep = 244;
    public static readonly int ArenaBattle = 245;
    public static readonly int GainDailyProcess = 246;
    public static readonly int EquipTitle = 247;
    public static readonly int SevenGainReward = 248;
    public static readonly int KezhanGain = 249;
    public static readonly int QizhenZhuzao = 250;
    public static readonly int QizhenRongzhu = 251;
    public static readonly int BuyMenpaiPvpTimes = 252;
    public static readonly int DianjiBuyQueue = 253;
    public static readonly int Zhushu = 254;
    public static readonly int MailGainAll = 255;
    public static readonly int MailDeleteAll = 256;
    public static readonly int SevenBuy = 257;
    public static readonly int BuyCurrenry = 258;
    public static readonly int ResolveFrag = 259;
    public static readonly int ItemSell = 260;
    public static readonly int ArenaTimesBuy = 261;
    public static readonly int MenpaiRank = 262;
    public static readonly int HusongBuyTimes = 263;
    public static readonly int AdShopBuy = 264;
    public static readonly int AdGainProcess = 265;
    public static readonly int QizhenResolve = 266;
    public static readonly int DianJiYanduSpeed = 267;
    /// <summary>
    /// Boss replies sit at 10301 to 10307 in a different order: BOSS_BATTLE 302 pairs with
    /// BossBattle 10302, while GetBossRecord 305 pairs with 10306.
    /// </summary>
    public static readonly int BOSS_INFO = 301;
    public static readonly int BOSS_BATTLE = 302;
    public static readonly int BUY_BOSS_BATTLE = 303;
    public static readonly int BossGainReward = 304;
    public static readonly int GetBossRecord = 305;
    public static readonly int BossLeave = 306;

    public static readonly int PlayerItemUse = 306;
    public static readonly int PlayerEquipWing = 307;
    public static readonly int PlayerFragCompose = 308;
    public static readonly int PlayerLevelUp = 309;

    /// <summary>
    /// Codes 401 to 404 line up in order with ResponseCode 10401 to 10404, for example BuyBagCount
    /// 404 and 10404, though EquipJl appears there as EquipJinglian.
    /// </summary>
    public static readonly int EquipLevelUp = 401;
    public static readonly int EquipJl = 402;
    public static readonly int AutoSellEquip = 403;
    public static readonly int BuyBagCount = 404;

    /// <summary>
    /// The Horse, Treasure, Pet, Wing and Fashion blocks from 501 to 902 have no entries in the
    /// 105xx to 109xx range of ResponseCode.
    /// </summary>
    public static readonly int HorseTakeFood = 501;
    public static readonly int HorseStarUp = 502;

    public static readonly int TreasureLvUp = 601;
    public static readonly int TreasureJL = 602;

    public static readonly int PetLevelUp = 701;
    public static readonly int PetShenlian = 702;
    public static readonly int PetStarLvUp = 703;

    public static readonly int WingLvUp = 801;
    public static readonly int WingEquipGem = 802;
    public static readonly int WingReset = 803;

    public static readonly int FashionLvUp = 901;
    public static readonly int FashionReset = 902;

    /// <summary>
    /// Dungeon codes skip 1002. ResponseCode mirrors the same numbers plus 10000: 1001 to 11001,
    /// 1003 to 11003 and 1004 to 11004.
    /// </summary>
    public static readonly int DungeonNormal = 1001;
    public static readonly int DungeonBattleJy = 1003;
    public static readonly int DungeonGainJyBox = 1004;

    /// <summary>
    /// AccountBind is 106, in the range of Ping and AuthLogin, even though it is listed among the
    /// four-digit codes. Find codes by value, not by position.
    /// </summary>
    public static readonly int AccountBind = 106;
    public static readonly int OfflineInfo = 1101;
    public static readonly int OfflineBattle = 1102;

    /// <summary>
    /// Tower requests 1121 to 1126 and replies 11121 to 11126 share a block but not their pairing:
    /// TowerReset is 1122 here and 11121 there.
    /// </summary>
    public static readonly int TowerAttack = 1121;
    public static readonly int TowerReset = 1122;
    public static readonly int TowerRush = 1123;
    public static readonly int TowerPvpInfo = 1124;
    public static readonly int TowerPVPAttack = 1125;
    public static readonly int TowerPVPOccupy = 1126;

    /// <summary>
    /// Husong codes 1201 to 1204 match ResponseCode 11201 to 11204 both by name and by a 10000
    /// offset.
    /// </summary>
    public static readonly int HusongInfo = 1201;
    public static readonly int HusongFresh = 1202;
    public static readonly int HusongRob = 1203;
    public static readonly int HusongBegin = 1204;

    /// <summary>
    /// Guild codes run from 1301 to 1327 without gaps across these three groups. Their pairing with
    /// replies shifts, so GuildApplyList 1306 appears as 11304.
    /// </summary>
    public static readonly int GuildRecommend = 1301;
    public static readonly int GuildCreate = 1302;
    public static readonly int GuildApplyJoin = 1303;
    public static readonly int GuildSearch = 1304;

    public static readonly int GuildInfo = 1305;
    public static readonly int GuildApplyList = 1306;
    public static readonly int GuildAgreeJoin = 1307;
    public static readonly int GuildRefuseJoin = 1308;
    public static readonly int GuildContri = 1309;
    public static readonly int GuildContriRecord = 1310;

    public static readonly int GuildDungeonInfo = 1311;
    public static readonly int GuildDungeonBox = 1312;
    public static readonly int GuildBossAttack = 1313;
    public static readonly int GuildDungeonBoxGain = 1314;
    public static readonly int GuildSkillLevelUp = 1315;
    public static readonly int GuildSaveAnnounce = 1316;
    public static readonly int GuildExit = 1317;
    public static readonly int GuildModityJob = 1318;
    public static readonly int GuildKickMember = 1319;
    public static readonly int GuildDisband = 1320;

    public static readonly int GuildMillInfo = 1321;
    public static readonly int GuildMillContri = 1322;
    public static readonly int GuildMillContriRank = 1323;
    public static readonly int GuildMillMissionBegin = 1324;
    public static readonly int GuildMillMissionGain = 1325;
    public static readonly int GuildMillOrderUp = 1326;
    public static readonly int GuildMillOrderUpHigh = 1327;

    /// <summary>
    /// ResponseCode's 11401 to 11406 use these numbers plus 10000, though 11402 is named
    /// FriendBeApply and 11403 FriendAdd.
    /// </summary>
    public static readonly int FriendRecommend = 1401;
    public static readonly int FriendApply = 1402;
    public static readonly int FriendApplyRes = 1403;
    public static readonly int FriendDelete = 1404;
    public static readonly int FriendSendGift = 1405;
    public static readonly int FriendGainGift = 1406;

    /// <summary>
    /// ChatWithChannel and ChatHistory line up with 11501 and 11502, while ResponseCode has nothing
    /// at 11503 for WorldChat.
    /// </summary>
    public static readonly int ChatWithChannel = 1501;
    public static readonly int ChatHistory = 1502;
    public static readonly int WorldChat = 1503;

    /// <summary>
    /// Huodong requests do not line up with the replies: HuodongExchange is 1603 here but 11607 in
    /// ResponseCode.
    /// </summary>
    public static readonly int HuodongAccChargeGain = 1601;
    public static readonly int HuodongTurntablePlay = 1602;
    public static readonly int HuodongExchange = 1603;
    public static readonly int HuodongChargeGift = 1604;
    public static readonly int HuodongAccLoginGain = 1605;

    /// <summary>
    /// ShopSecretBuy 1703 has no counterpart at 11703, which ResponseCode uses for ShopChange.
    /// </summary>
    public static readonly int ShopFuncBuy = 1701;
    public static readonly int ShopFresh = 1702;
    public static readonly int ShopSecretBuy = 1703;
    public static readonly int ShopSecretFresh = 1704;

    /// <summary>
    /// The Tavern (18xx) and Dongfu (19xx) codes have no entries in ResponseCode.
    /// </summary>
    public static readonly int TavernMissionBegin = 1801;
    public static readonly int TavernMissionComplete = 1802;
    public static readonly int TavernMissionCancel = 1803;
    public static readonly int TavernMissionAdd = 1804;
    public static readonly int TavernMissionFresh = 1805;

    public static readonly int DongfuActive = 1901;
    public static readonly int DongfuLevelUp = 1902;
    public static readonly int DongfuGainProduct = 1903;
    public static readonly int DongfuLinggenLvUp = 1904;

    /// <summary>
    /// GMInfo 8888 stands apart from every feature block. The nearest value in ResponseCode is
    /// ServerMessageBox at 18888.
    /// </summary>
    public static readonly int GMInfo = 8888;
}
