/// <summary>
/// EMaxType is a count sentinel, not a real state; new states must be added before it.
/// </summary>
public enum GameStateType
{
    ELogin = 0,
    EChrCreate,
    EMainGame,
    EMaxType
};

/// <summary>
/// Values are implicit and sequential from GEIdUndefined = -1, so inserting or reordering a member
/// shifts every later id; append new ids just before GEIdCount.
/// </summary>
public enum GameEventID
{
    /// <summary>
    /// Starts at -1 so the first real event, GEAccountBind, is 0.
    /// </summary>
    GEIdUndefined = -1,
    GEAccountBind,//微端账号绑定弹出
    GEDungeonDailyTimesChange,
    GEMainTopStateChange,//更改右上角按钮挂了红点的状态
    GEUpdateMainTopOrder,//通知UI吸附

    #region 发送
    GRChargeSucc, //用户充值成功后告知服务器
    #endregion

    GEAttrChange,// 监听服务器属性发送到界面

    #region 商店
    GEAdShopBuy,
    GEAdShopProcessGain,
    #endregion

    GEFunTrace, //记录点击功能路线事件
    GEChooseServerInfo,//选服界面数据返回事件
    #region 活动
    GEHuodongTurntableCoinChange,
    GEHuodongTurntablePlay,
    GEAccLoginGain,
    GEHuodongExchange,
    GEHuodongChargeGift,
    GEHuodongEnd,
    GEAccChargeGain,
    GEQianjiCall,
    #endregion
    GEArenaInfo, //擂台对手信息
    GEArenaGetPlayer,
    GEQizhenRongzhu,
    GEFuncShopBuy,
    #region boss
    GEBossInfo,
    GEBossHurt,
    #endregion
    GeGainDailyProcess, //领取每日进度
    GESevenGain, //七日领取
    GESevenBuy, //七日贩卖
    //称号
    GeTitleEquip, //称号装备

    GeKezhanGain, //可领取
    GEFastBattle, //快速战斗
    #region 门派
    GEMenpaiXiulian,
    GEWugongLevelUp,
    GEWugongZsChange,
    GEWugongJingjieUp,
    GEWugongBreak,
    #endregion
    GEQizhenOpen,
    GEQizhenEquip,
    #region 点击
    GEDianjiShoulu,
    GEDianjiBuyQueue,
    GEDianjiYanduBegin,
    GEDianjiYanduStop,
    GEDianjiYanduTimeOk,
    GEDianjiYanduComplete,
    #endregion
    #region 武功
    GEWugongStudyMenpai,
    GEMenpaiRank,
    GEMenpaiLevelUp,
    GEBagItemCountChange,
    GEWgIntoFormation,
    #endregion 
    GEPlayerWearEquip, //佩戴装备
    #region 装备
    GEStrengthenEquip,
    GEChuanchenEquip,
    GERonglianEquip,
    GERonglianEquipRollback,
    #endregion 
    #region 好友
    GEHeroShangzhen,
    GEHeroChangeFormation,
    GEHeroLevelUp,
    GEHeroBreak,
    GEHeroAwakeEquip,
    GEHeroAwake,
    GEHeroTm,
    GEHeroTrans,
    GEHero2Partner, // 设置好友为伙伴
    #endregion 
    GEUpdateBagInfo, //更新背包信息
    GEPlayerItemResolve,
    GEPlayerJianglignChange, //播放降龙特效
    GEPlayerItemUse, //使用道具
    GEPlayerEquipWing,    
    GEPlayerFragCompose, 
    #region 装备
    GEEquipLevelUp,
    GEEquipJinglian,
    GEEquipSell,
    GEEquipBagCount,
    #endregion 
    GEBuyCurrency,
    #region 坐骑
    GEHorseTakeFood,
    GEHorseStarUp,
    #endregion 
    GETreasureJl, //寻宝精灵播报
    GEPetShenlian,
    #region 主角
    GEWingLevelUp,
    GEWingReset,
    #endregion 
    #region 人物
    GEPlayerLevelUp,
    GEPlayerGainExp,
    GEWingEquipGem,
    #endregion
    GEDungeonLevelChange, 
    GEWgDungeonLevelChange,
    GEWgDungeonTimesChange,
    #region 时装
    GEFashionLevelUp,
    GEFashionReset,
    #endregion
    #region 离线
    GEOfflineInfo,
    GEOfflineBattle,
    #endregion 
    #region 护送
    GEHusongInfo,
    GEHusongFresh,
    GEHusongBegin,
    GEHusongRob,
    GEHusongBuyTimes, 
    #endregion 
    #region 商店
    GESHopFreshCountChange,
    GESHopItemsChange, 
    #endregion 
    #region 酒馆
    GETavernMissionBegin,
    GETavernMissionCancel,
    GETavernMissionComplete,
    GETavernMissionAdd,
    GETavernMissionChange,
    GETavernItemFresh,
    #endregion 
    GEShopSecretBuy,
    #region 好友
    GEFriendRecommend,
    GEFriendSendGift,
    GEFriendApplyChange,
    GEFriendChange, //好友
    #endregion 
    #region 邮件
    GEPlayerMailGain,
    GEPlayerMailDelete,
    GEPlayerMailAllChange, //设置已读
    #endregion
    #region 玩家任务
    GEMissionChange,
    GESignMissionComplete,
    #endregion 
    GENewLoginComplete, 
    #region 聊天
    GEChatResult,
    GEChatHistory,
    #endregion 
    #region 攀爬
    GEPanJunInfo,
    GEPanJunCall,
    #endregion 
    GEDungeonProcessChange, //副本信息        
    GETowerChange,//唐门逻辑
    GETowerPvpChange,
    GECreateNewMessage,
    GECurrencyChange,
    GETongbiChange,//货币
    GEExpChange,
    GEYuanbaoChange,
    GEWuxueChange,
    GEXuexiChange,
    GEAdCoinChange,
    GEShengwangChange,
    GEShengongChange,
    GEGubiChange,
    GEQmdChange,
    GEEnergyChange,
    #region 排行榜
    GERankInfo,
    #endregion 
    #region 动府
    GEDongfuLinggenLevelUp,
    #endregion
    #region 帮会
    GEGuildCreate,
    GEGuildInfo,
    GEGuildRecommend,
    GEGuildApplyChange,
    GEGuildSkillLevelUp,
    GEGuildApplyList,
    GEGuildAgreeJoin,
    GEGuildRefuseJoin,
    GEGuildMemberJoin,
    GEGuildContriRes,
    GEGuildBossAttack,
    GEGuildExit,
    GEGuildDungeonInfo,
    GEGuildDungeonBoxInfo,
    GEGuildContriRecord,
    GEGuildAnnounceInfo,
    GEGuildMillInfo,
    GEGuildMillGain,
    GEGuildMillSend,
    GEGuildMillStart,
    GEGuildMillMissionUp,
    #endregion
    #region 极品副本
    GEEliteDungeonWin,
    GEEliteDungeonBoxGain,
    #endregion
    #region 热点
    GERegisterHotTips, //注册热点监听事件
    GEUnRegisterHotTips, //取消注册热点监听事件
    #endregion
    #region 武功系统
    GEUpdateWugongShowType,
    #endregion

    #region 门派弟子挑战
    GEBuyMenpaiPvpTimes, //购买挑战门派弟子挑战次数
    #endregion
    #region boss
    GEBuyBossTimes,//购买boss副本挑战次数
    GEGainBossReward,//领取boss副本奖励后的返回
    GEGetBossRecord,
    #endregion
    #region 拓展方术
    GEZhushuUpdate,//方术更新事件
    GEDjZhushuComplete,//点击任务完成后关闭方术service界面
    #endregion
    #region 情缘
    GEResolveFlag,//取消书信的红点
    #endregion 
    GEItemSell, //出售道具
    GEArenaBuyTime, //擂台挑战购买次数
    // 玩法解锁
    GECheckGameFunLockState,
    // 新手引导
    GEGuideStateUpdate,
    GEGuideEvent,
    /// <summary>
    /// Count sentinel that equals the number of real ids; it stays correct only while it remains
    /// last.
    /// </summary>
    GEIdCount,
}// end GameEventID

/// <summary>
/// Starts at 1, so a zero value matches no quality.
/// </summary>
public enum ItemQuality
{
    WHITE = 1, //白色
    GREEN, //绿色
    BLUE, //蓝色
    PURPLE, //紫色
    ORANGE, //橙色
    RED, //红色
    GOLD,//金色    
}

/// <summary>
/// Starts at 1; zero matches no item type.
/// </summary>
public enum ItemType
{
    CURRENCY = 1, //货币
    WUGONG, //武功
    FRAG, //碎片
    EQUIP, //装备
    NORMAL, //普通道具
    QIZHEN, //契阵
}

/// <summary>
/// Values are explicit, so reordering members does not change their numbers.
/// </summary>
public enum ItemUseFunc
{
    UNKNOW = 0,
    RANDOM_DROP = 1,
    CHOOSE_DROP = 2,
    FAST_BATTLE = 3,
    OPEN_BOOK = 4,
}


/// <summary>
/// Explicit values 1 to 4; zero is not a valid sect.
/// </summary>
public enum MenpaiType
{
    XUEDAO = 1, //雪刀门	刀
    HUASHAN = 2, //华山派	剑
    KONGTONG = 3, //崆峒派	棍棒
    SHAOLIN = 4, //少林寺	拳掌
}

/// <summary>
/// Explicit values 1 to 14, each pairing an effect with the attribute noted beside it.
/// </summary>
public enum MianyiType
{
    SHAQI = 1, //杀气 + ATK
    LIUXUE = 2, //流血 + MAXHP
    BIGNFENG = 3, //冰封 + PDEF
    NEISHANG = 4, //内伤 + MDEF
    ZHOGNDU = 5, //中毒 + MEMEY
    XINEI = 6, //心惧 + SPEED
    SHITI = 7, //失魄 + ACUTE
    HUANEI = 8, //幻魅 + RESIST
    FENGXUE = 9, //疯癫 + HATRED
    DUOXUE = 10, //夺魂 + DEPRESS
    DUONEI = 11, //夺魄 + TENACITY
    JIAOXIE = 12, //绞血 + PRESTRIKE
    SANGONG = 13,    //散功 + PRAYER
    POZHAN = 14, // 破阵 + FORMATION
}

public enum QizhenType
{
    BASE = 1, //军师
    WUXUE,
    EQUIP,
    KANGXING,//克制
    KEXING,
    TESHU,
}

/// <summary>
/// Implicit values run 1 to 6 in declaration order.
/// </summary>
public enum HuodongType
{
    TOTAL_CHARGE = 1,
    CONSUME_TURNTABLE,
    EXCHANGE,
    CHARGE_GIFT,
    QIANJI_CALL,
    ACC_LOGIN,
}

/// <summary>
/// Higher value means higher rank: Member 1, Duozhu 2, Bangzhu 3.
/// </summary>
public enum GuildJob
{
    Member = 1, //成员
    Duozhu = 2, //堂主
    Bangzhu = 3//帮主
}

public enum MissionType
{
    NORMAL = 1, //主线任务
    DAILY, //每日任务
    SIGN, //签到
    CHENGJIU, //成就
    NEW, //新手        
}
/// <summary>
/// Members up to MAIN_CHAPTER count up from 1 to 11, so STUDY_QUAN = 12 follows straight on.
/// </summary>
public enum MissionCondition
{  
    GAIN_HOOK = 1, //挂机
    GAIN_COIN, //通天塔获得铜币
    GAIN_WUXUE, //通天塔获得武学点
    MENPAI_PK, //门派挑战
    FAST_BATTLE, //扫荡                
    PLAYER_LEVEL, //等级
    MAIN_DUNGEON_LEVEL, //主线副本
    BATTLE_SCORE, //战力
    VIP_LEVEL, //VIP等级
    DAILY_LOGIN, //每日登陆        
    MAIN_CHAPTER, //主线章节
    /// <summary>
    /// The STUDY group runs 12 to 19, and TOWER_LEVEL = 20 continues the sequence; adding a STUDY
    /// member would clash with 20.
    /// </summary>
    STUDY_QUAN = 12, //研读
    STUDY_DAO,
    STUDY_JIAN,
    STUDY_QI,
    STUDY_NEI,
    STUDY_QING,
    STUDY_ZA,
    STUDY_ALL,
    /// <summary>
    /// From here the values continue to 25, matching the explicit 26 to 28 that follow.
    /// </summary>
    TOWER_LEVEL = 20, //通天塔
    QIANJI_CALL, //钱姬召唤
    HUSONG_TIMES, //护送
    GUILD_CONTRI, //帮贡
    DAILY_DUNGEON, //每日副本
    ARENA_TIMES, //擂台挑战
    MASTER_XIULIAN = 26, //指导弟子修炼
    DIANJI_SHOULU = 27, //设置庄园收益保管期限
    OPEN_MAI = 28, //打通任意穴位
}//end MissionCondition
/// <summary>
/// Implicit values run from 1 to 21 in declaration order, so inserting a member renumbers every
/// later condition.
/// </summary>
public enum TitleCondition
{
    FOUR_JINGTONG = 1,//四经通
    QUAN_JINGTONG,//拳
    DAO_JINGTONG,//刀
    JIAN_JINGTONG,//剑
    QI_JINGTONG,//棍
    CHUSHI,//门派成等大侠通缉榜
    YUELI_1,//月离一封
    YUELI_2,//月离二封
    YUELI_3,//月离三封
    YUELI_4,//月离四封
    ZHEN_1,//战场逍遥游
    ZHEN_2,//战场潜龙
    ZHEN_3,//战场武侠
    ZHEN_4,//战场大侠
    ZHEN_5,//战场豪侠
    ZHEN_6,//战场侠圣
    WG_120,//武功升级至120级
    WG_JJ_10,//武功进阶到圆满
    EQUIP_XUANTIE,//玄铁套装
    EQUIP_TIANGANG,//天罡套装
    WG_STUDY,//武功研读
}//end TitleCondition
/// <summary>
/// Implicit values run from 1 to 24; inserting a member renumbers every later condition.
/// </summary>
public enum SevenCondition
{
    DAY_LOGIN = 1, //登陆天数
    MAIN_CHAPTER, //通关章节
    MAIN_FASTER, //章节速通
    MENPAI_PK_TIMES, //门派挑战次数
    MENPAI_PK_RANK, //门派挑战                
    ARENA_PK_TIMES, //擂台挑战
    ARENA_PK_WIN, //擂台胜利
    DAILY_MISSION_TIMES, //活跃度
    TOWER_LAYER, //通天塔层数
    BOSS_TIMES, //挑战boss    
    DAILY_DUNGEON_TIMES, //每日副本
    HUSONG_TIMES, //护送次数
    LEVEL, //少侠等级
    MENPAI_BUY_TIMES, //购买门派弟子挑战次数
    GUILD_BUY_TIMES, //购买帮会次数
    WG_LV_UP, //武功升级
    WG_LV_UP_40, //x 武功达到x阶
    WG_LV_UP_60,
    WG_LV_UP_80,
    EQUIP_UP_30, //装备强化
    EQUIP_UP_60,
    EQUIP_UP_90,
    EQUIP_RONGLIAN, //装备熔炼
    MASTER_XIULIAN, //指导弟子修炼
}
/// <summary>
/// Starts at 1 and counts up in declaration order to ZICHUANG = 8.
/// </summary>
public enum WugongType
{
    QUAN = 1, //拳法
    DAO, //刀法
    JIAN, //剑法
    QIMEN, //奇门
    NEIGONG, //内功 
    QINGGONG, //轻功
    ZAXUE, //杂学
    ZICHUANG, //自创    
}
