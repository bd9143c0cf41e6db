/// <summary>
/// Assigns a number to each kind of response as a static readonly int, mostly five-digit codes
/// whose lower digits echo the feature blocks of RequestCode: 101xx to 104xx, then 110xx to 117xx,
/// with ServerMessageBox at 18888. Every value here is distinct, so each code identifies one field.
/// Numbers line up with RequestCode only roughly: Pong is exactly 10000 above Ping, but StrenEquip
/// 10207 sits one below StrengthenEquip 208 plus 10000. Several entries, such as NewMail and
/// AttrChange, have no request of a matching name, and as readonly fields none of them can be a
/// switch case label.
/// </summary>
public class ResponseCode
{
    /// <summary>
    /// Pong is exactly Ping 100 plus 10000. The login replies then use 10101 and 10103, leaving
    /// 10102 without a field.
    /// </summary>
    public static readonly int Pong = 10100;
    public static readonly int LoginNoRole = 10101;
    public static readonly int LoginSuccess = 10103;
    /// <summary>
    /// TokenCharge here is 10106, while the request of the same name is 105.
    /// </summary>
    public static readonly int TokenCharge = 10106;

    /// <summary>
    /// Codes 10201 to 10275 run without gaps, but the distance from the matching request varies:
    /// StrenEquip 10207 is one below 208 plus 10000, while BookResolve 10242 is four above 238 plus
    /// 10000.
    /// </summary>
    public static readonly int MenpaiStudyWg = 10201;
    public static readonly int MenpaiNextLevel = 10202;
    public static readonly int BookWgStudy = 10203;
    public static readonly int WgIntoFormation = 10204;
    public static readonly int WearEquip = 10205;
    public static readonly int UnWearEquip = 10206;
    public static readonly int StrenEquip = 10207;
    public static readonly int ChuanchenEquip = 10208;
    public static readonly int RonglianEquip = 10209;
    public static readonly int RonglianEquipRollback = 10210;
    public static readonly int WugongLvUp = 10211;
    public static readonly int WugognBreak = 10212;
    public static readonly int WugongStarUp = 10213;
    public static readonly int FragCompose = 10214;
    public static readonly int MenpaiPvpInfo = 10215;
    public static readonly int MenpaiPvpBattle = 10216;
    public static readonly int MenpaiXiulianRes = 10217;
    public static readonly int DianjiShoulu = 10218;
    public static readonly int DianjiYandu = 10219;
    public static readonly int DianjiStopYandu = 10220;
    public static readonly int DianjiCompleteYandu = 10221;
    /// <summary>
    /// DianjiTimeok, like WugongSync, MissionChange, NewMail, ShopInfo and AttrChange below, has no
    /// same-named code in RequestCode.
    /// </summary>
    public static readonly int DianjiTimeok = 10222;
    public static readonly int QizhenOpen = 10223;
    public static readonly int QizhenEquip = 10224;
    public static readonly int GainHookReward = 10225;
    public static readonly int WugongZsActive = 10226;
    public static readonly int WugongZsLvUp = 10227;
    public static readonly int WugongSync = 10228;
    public static readonly int MissionChange = 10229;
    public static readonly int DailyBattle = 10230;
    public static readonly int WgDungeonBattle = 10231;
    public static readonly int MailGain = 10232;
    public static readonly int MailDelete = 10233;
    public static readonly int MissionGain = 10234;
    public static readonly int ArenaInfo = 10235;
    public static readonly int ArenaGetPlayer = 10236;
    public static readonly int NewMail = 10237;
    public static readonly int RankInfo = 10238;
    public static readonly int ShopInfo = 10239;
    public static readonly int ItemUse = 10240;
    public static readonly int QianjiCall = 10241;
    public static readonly int BookResolve = 10242;
    /// <summary>
    /// Named DungeonGainMainReward, where the matching request is DungeonGainReward at 240.
    /// </summary>
    public static readonly int DungeonGainMainReward = 10243;
    public static readonly int AttrChange = 10244;
    public static readonly int FastBattle = 10245;
    public static readonly int DailyBuy = 10246;
    public static readonly int WgDungeonBuy = 10247;
    public static readonly int WgDungeonSweep = 10248;
    public static readonly int ArenaBattle = 10249;
    public static readonly int GainDailyProcess = 10250;
    public static readonly int TitleProcessChange = 10251;
    public static readonly int TitleEquip = 10252;
    public static readonly int SevenChange = 10253;
    public static readonly int SevenGainReward = 10254;
    public static readonly int KezhanGain = 10255;
    public static readonly int QizhenZhuzao = 10256;
    public static readonly int QizhenRongzhu = 10257;
    public static readonly int BuyMenpaiPvpTimes = 10258;
    public static readonly int DianjiBuyQueue = 10259;
    public static readonly int Zhushu = 10260;
    public static readonly int MailGainAll = 10261;
    public static readonly int MailDeleteAll = 10262;
    public static readonly int SevenDayBuy = 10263;
    public static readonly int BuyCurrenry = 10264;
    public static readonly int ResolveFlag = 10265;
    public static readonly int ItemSell = 10266;
    public static readonly int ArenaTimesBuy = 10267;
    public static readonly int MenpaiRank = 10268;
    public static readonly int HusongBuyTimes = 10269;
    /// <summary>
    /// UpdateVipInfo and MasterDiscountTimesRecovery take 10270 and 10273 with no same-named
    /// request, and AdShopBuy lands at 10271 against request 264.
    /// </summary>
    public static readonly int UpdateVipInfo = 10270;
    public static readonly int AdShopBuy = 10271;
    public static readonly int AdShopGainProcess = 10272;
    public static readonly int MasterDiscountTimesRecovery = 10273;
    public static readonly int QizhenResolveSuccess = 10274;
    public static readonly int DianjiYanduSpeed = 10275;
    /// <summary>
    /// Boss replies 10301 to 10307 include BossHurt and BOSS_REBORN, which have no same-named
    /// request. No field holds 10308 or 10309 before PlayerGainLose.
    /// </summary>
    public static readonly int BOSS_INFO = 10301;
    public static readonly int BossBattle = 10302;
    public static readonly int BossHurt = 10303;
    public static readonly int BuyBossBattleTimes = 10304;
    public static readonly int GainBossReward = 10305;
    public static readonly int GetBossRecord = 10306;
    public static readonly int BOSS_REBORN = 10307;
    public static readonly int PlayerGainLose = 10310;
    public static readonly int PlayerGainExp = 10311;

    /// <summary>
    /// Equipment replies 10401 to 10404 follow the order of RequestCode 401 to 404.
    /// </summary>
    public static readonly int EquipLevelUp = 10401;
    public static readonly int EquipJinglian = 10402;
    public static readonly int EquipSell = 10403;
    public static readonly int BuyBagCount = 10404;

    /// <summary>
    /// Dungeon replies are the request codes plus 10000, including the gap at 11002.
    /// </summary>
    public static readonly int DungeonNormal = 11001;
    public static readonly int DungeonBattleJy = 11003;
    public static readonly int DungeonGainJyBox = 11004;

    /// <summary>
    /// OfflineInfo 1101 and OfflineBattle 1102 plus 10000 give these two values.
    /// </summary>
    public static readonly int OfflineInfo = 11101;
    public static readonly int OfflineBattle = 11102;

    /// <summary>
    /// Tower replies reorder the request block: TowerBattle is 11124 and TowerPVPBattle 11126,
    /// while RequestCode instead names TowerAttack and TowerPVPAttack.
    /// </summary>
    public static readonly int TowerReset = 11121;
    public static readonly int TowerRush = 11122;
    public static readonly int TowerPvpInfo = 11123;
    public static readonly int TowerBattle = 11124;
    public static readonly int TowerPVPOccupy = 11125;
    public static readonly int TowerPVPBattle = 11126;

    public static readonly int HusongInfo = 11201;
    public static readonly int HusongFresh = 11202;
    public static readonly int HusongRob = 11203;
    public static readonly int HusongBegin = 11204;

    /// <summary>
    /// Guild replies run from 11301 to 11327 without gaps. GuildJoinGuild, GuildMemberJoin and
    /// GuildBeKick have no same-named request.
    /// </summary>
    public static readonly int GuildRecommend = 11301;
    public static readonly int GuildCreate = 11302;
    public static readonly int GuildApplySuccess = 11303;
    public static readonly int GuildApplyList = 11304;

    public static readonly int GuildInfo = 11305;
    public static readonly int GuildAgreeJoin = 11306;
    public static readonly int GuildRefuseJoin = 11307;
    public static readonly int GuildJoinGuild = 11308;
    public static readonly int GuildMemberJoin = 11309;
    public static readonly int GuildContriRes = 11310;
    public static readonly int GuildContriRecord = 11311;
    public static readonly int GuildDungeonInfo = 11312;
    public static readonly int GuildDungeonBoxInfo = 11313;
    public static readonly int GuildBossAttack = 11314;
    public static readonly int GuildSkillLevelUp = 11315;
    public static readonly int GuildSaveAnnounce = 11316;
    public static readonly int GuildModityJob = 11317;
    public static readonly int GuildBeKick = 11318;
    public static readonly int GuildKick = 11319;
    public static readonly int GuildExit = 11320;

    public static readonly int GuildMillContri = 11321;
    public static readonly int GuildMillContriRank = 11322;
    public static readonly int GuildMillInfo = 11323;
    public static readonly int GuildMillMissionUp = 11324;
    public static readonly int GuildMillionMissionUpHigh = 11325;
    public static readonly int GuildMillMissionStart = 11326;
    public static readonly int GuildMillMissionGain = 11327;

    /// <summary>
    /// Replies 11401 to 11406 are the friend requests plus 10000, while 11407 and 11408 have no
    /// request of a matching name.
    /// </summary>
    public static readonly int FriendRecommend = 11401;
    public static readonly int FriendBeApply = 11402;
    public static readonly int FriendAdd = 11403;
    public static readonly int FriendDelete = 11404;
    public static readonly int FriendSendGift = 11405;
    public static readonly int FriendGainGift = 11406;
    public static readonly int FriendInfoChange = 11407;
    public static readonly int FriendDeleteAllApply = 11408;

    /// <summary>
    /// ChatRs is ChatWithChannel 1501 plus 10000, and no reply sits at 11503.
    /// </summary>
    public static readonly int ChatRs = 11501;
    public static readonly int ChatHistory = 11502;

    /// <summary>
    /// HuodongBegin and HuodongEnd come first, so HuodongAccChargeGain lands at 11604 rather than
    /// 11601.
    /// </summary>
    public static readonly int HuodongBegin = 11601;
    public static readonly int HuodongEnd = 11602;
    public static readonly int HuodongAccChargeChange = 11603;
    public static readonly int HuodongAccChargeGain = 11604;
    public static readonly int HuodongTurntableScoreChange = 11605;
    public static readonly int HuodongCallProcessChange = 11606;
    public static readonly int HuodongExchange = 11607;
    public static readonly int HuodongChargeGift = 11608;
    public static readonly int HuodongTurnPlay = 11609;
    public static readonly int HuodongAccLoginGain = 11610;

    /// <summary>
    /// ShopChange takes 11703, the number that ShopSecretBuy 1703 plus 10000 would give.
    /// </summary>
    public static readonly int ShopFuncBuy = 11701;
    public static readonly int ShopFresh = 11702;
    public static readonly int ShopChange = 11703;
    public static readonly int ShopSecretFresh = 11704;

    /// <summary>
    /// ServerMessageBox at 18888 is the only code outside the range 10100 to 11704.
    /// </summary>
    public static readonly int ServerMessageBox = 18888;
}
