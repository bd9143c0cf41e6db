using UnityEngine;
using Spine.Unity;

// 货币类型
public enum CurrencyType
{
    /// <summary>
    /// Ids run 101 to 119 with no gaps. default(CurrencyType) is 0, which names no currency.
    /// </summary>
    TONGQIAN = 101, 	  //金币
    YUANBAO = 102,	  	  //元宝
    XUEXIDIAN = 103,	  //积分
    YUELI = 104,	  	  //钻石   --- 贝壳
    SEHNGONGDIAN = 105,	  //功勋点
    QIANJIDIAN = 106,	  //宝石
    BANGGONG = 107,	 	  //帮贡
    SHENGWANG = 108,	  //声望
    WUXUEDIAN = 109,	  //竞技场币
    LINGWUDIAN = 110,	  //体力（以后再区分）悟性    
    RONGWULING = 111,	  //荣誉点
    GUBI = 112,	  	  //武学点  --- 经验币
    HUSONGDIAN = 113,	  //熔炉点  --- 兑换券
    TABI = 114,	  	  //冥想卷  --- 武学书       
    AD_COIN = 115,        //内力    ---- 广告次数 
    QUAN_POINT = 116,     //真气
    DAO_POINT = 117,      //真气
    JIAN_POINT = 118,     //真气
    QI_POINT = 119,      //真气
}
/// <summary>
/// Values start at 1, so the zero default is not a camp.
/// </summary>
public enum Camp
{
    SHUI = 1,
    FENG = 2,
    HUO = 3,
    TU = 4,
    AN = 5,
    GUANG = 6,
}
/// <summary>
/// Slots run 1 to 8 and zero is not a slot. A zero-based index is the value minus one, so JIEZHI 8
/// maps to 7.
/// </summary>
public enum EquipPos
{
    WUQI = 1,
    YIFU = 2,
    YAODAI = 3,
    XIEZI = 4,
    XIANGLIAN = 5,
    HUFU = 6,
    HUSHOU = 7,
    JIEZHI = 8,
}
/// <summary>
/// Values run 1 to 3, and the zero default names no status.
/// </summary>
public enum BoxStatus
{
    Lock = 1,
    Open = 2,
    Empty = 3,
}
// 斗将当前选中的界面
public enum FuncShopType
{
    /// <summary>
    /// Values run 1 to 10, and the zero default names no shop.
    /// </summary>
    JISHI = 1,//极市
    RONGWUTANG = 2,//荣物堂
    MENPAI = 3,//门派
    JIFEN = 4,//积分
    SHENMI = 5,//神秘
    SHENGONG = 6,//圣堂
    GUILD = 7,//帮派
    SHUSI = 8,//书市
    HUSONG = 9,//护送
    WUGONG = 10//武功
}
/// <summary>
/// Values are explicit from 0 to 22, and unknow is the zero default.
/// </summary>
public enum FunctionType
{
    /// <summary>
    /// 不存在
    /// </summary>
    unknow = 0,
    /// <summary>
    /// 酒馆
    /// </summary>
    tavern = 1,
    /// <summary>
    /// 洞府
    /// </summary>
    dongfu = 2,
    /// <summary>
    /// 牺斩
    /// </summary>
    Xianzhi = 3,
    /// <summary>
    /// 许愿
    /// </summary>
    wish = 4,
    /// <summary>
    /// 竞技场
    /// </summary>
    arena = 5,
    /// <summary>
    /// 缘正
    /// </summary>
    yuanzheng = 6,
    /// <summary>
    /// 会晃
    /// </summary>
    huihuang = 7,
    /// <summary>
    /// 闯塔
    /// </summary>
    tower = 8,
    /// <summary>
    /// 石练
    /// </summary>
    wujinshilian = 9,
    /// <summary>
    /// 派宗
    /// </summary>
    guild = 10,
    /// <summary>
    /// 灵府
    /// </summary>
    pet = 11,
    /// <summary>
    /// 江湖
    /// </summary>
    dailyMission = 12,
    /// <summary>
    /// 会武
    /// </summary>
    huiwu = 13,
    /// <summary>
    /// 护送
    /// </summary>
    robfood = 14,
    /// <summary>
    /// 接逐
    /// </summary>
    jiezhu = 15,
    /// <summary>
    /// 实录
    /// </summary>
    mission = 16,
    /// <summary>
    /// 货市
    /// </summary>
    shop = 17,
    /// <summary>
    /// 贤舍
    /// </summary>
    heroCall = 18,
    /// <summary>
    /// 签
    /// </summary>
    sign = 19,
    /// <summary>
    /// 装备合成
    /// </summary>
    equipCompose = 20,
    /// <summary>
    /// 贤舍
    /// </summary>
    heroCreate = 21,
    // <summary>
    // /私聊
    // /</summary>
    chat = 22,

}
/// <summary>
/// Only UNKNOW has an explicit value, and every other member is the previous one plus one.
/// Inserting, removing or reordering a member shifts every later value, so anything that stores or
/// sends these numbers changes meaning. The MASTER run goes QUAN, JIAN, DAO, QIMEN (13 to 16),
/// unlike the QUAN, DAO, JIAN, QI order of the other four-style runs.
/// </summary>
public enum BattleAttribute
{
    /// <summary>
    /// Counting from here, HP is 1, MAX_HP is 2 and ATTACK is 3.
    /// </summary>
    UNKNOW = 0,
    /// <summary>
    /// 气血
    /// </summary>
    HP,


    MAX_HP ,
    /// <summary>
    /// 攻击力
    /// </summary>
    ATTACK,
    /// <summary>
    /// 防御力
    /// </summary>
    DEFENCE,
    /// <summary>
    /// 内力
    /// </summary>
    NEILI,
    /// <summary>
    /// 命中
    /// </summary>
    HIT,
    /// <summary>
    /// 躲闪
    /// </summary>
    DODGE,
    /// <summary>
    /// 连击
    /// </summary>
    LIANJI,
    /// <summary>
    /// 奇攻
    /// </summary>
    BONUS,
    /// <summary>
    /// 修养
    /// </summary>
    XIUYANG,
    /// <summary>
    /// 调息
    /// </summary>
    TIAOXI,
    /// <summary>
    /// 聚气速度
    /// </summary>
    JUQI,
    /// <summary>
    /// 拳掌熟练度
    /// </summary>
    QUAN_MASTER,
    /// <summary>
    /// 剑术熟练度
    /// </summary>
    JIAN_MASTER,
    /// <summary>
    /// 刀斧熟练度
    /// </summary>
    DAO_MASTER,
    /// <summary>
    /// 奇门熟练度
    /// </summary>
    QIMEN_MASTER,
    /// <summary>
    /// 内力上限
    /// </summary>
    MAX_NEILI,
    /// <summary>
    /// 聚气阈值
    /// </summary>
    JUQI_VALUE,
    /// <summary>
    /// 卫力百分比
    /// </summary>
    WEILI_PERCENT,
    /// <summary>
    /// 攻击力转化伤害
    /// </summary>
    ATTACK_HURT,
    /// <summary>
    /// 武功伤害
    /// </summary>
    WG_HURT,
    /// <summary>
    /// 奇武伤害
    /// </summary>
    BONUS_HURT,
    /// <summary>
    /// 吸血
    /// </summary>
    XIXUE,


    /// <summary>
    /// QUAN_BONUS is 24, and this run ends with QIMEN_BONUS at 27.
    /// </summary>
    QUAN_BONUS,
    DAO_BONUS,
    JIAN_BONUS,
    QIMEN_BONUS,
    /// <summary>
    /// 拳法连击
    /// </summary>
    QUAN_LIANJI,
    /// <summary>
    /// 刀法连击
    /// </summary>
    DAO_LIANJI,
    /// <summary>
    /// 剑法连击
    /// </summary>
    JIAN_LIANJI,
    /// <summary>
    /// 奇门连击
    /// </summary>
    QIMEN_LIANJI,

    /// <summary>
    /// 气血百分比
    /// </summary>
    HP_PERCENT,
    /// <summary>
    /// 防御力百分比
    /// </summary>
    DEFENCE_PERCENT,
    /// <summary>
    /// 攻击力百分比
    /// </summary>
    ATTACK_PERCENT,
    /// <summary>
    /// 内力百分比
    /// </summary>
    NEILI_PERCENT,

    /// <summary>
    /// 拳功伤害加成
    /// </summary>
    QUAN_HURT,
    /// <summary>
    /// 刀功伤害加成
    /// </summary>
    DAO_HURT,
    /// <summary>
    ///  剑功伤害加成
    /// </summary>
    JIAN_HURT,
    /// <summary>
    /// 奇门伤害加成
    /// </summary>
    QI_HURT,
    /// <summary>
    /// 箭疗
    /// </summary>
    JIANLIAO,
    /// <summary>
    /// 拳功卫力转化攻击力
    /// </summary>
    QUAN_WEILI_PERCENT,
    /// <summary>
    /// 刀功卫力转化攻击力
    /// </summary>
    DAO_WEILI_PERCENT,
    /// <summary>
    /// 剑功卫力转化攻击力
    /// </summary>
    JIAN_WEILI_PERCENT,
    /// <summary>
    /// 奇门卫力转化攻击力
    /// </summary>
    QI_WEILI_PERCENT,
    /// <summary>
    /// 连击伤害上升
    /// </summary>
    LIANJI_HURT,
    /// <summary>
    /// 总伤害衰减
    /// </summary>
	REDUCE_HURT,
    /// <summary>
    /// 攻击衰减
    /// </summary>
    REDUCE_ATTACK_HURT,
    /// <summary>
    /// 受到真实伤害提升
    /// </summary>
    FINAL_HURT,
    /// <summary>
    /// 拳功伤害附加
    /// </summary>
    QUAN_BONUS_HURT,
    /// <summary>
    /// 对气血低于80%敌人额外增加3%奇武章程伤害
    /// </summary>
    BIZHONG,
    /// <summary>
    /// 独孤刀法
    /// </summary>
    DAO_BONUS_HURT,
    /// <summary>
    /// 三连击概率 降低
    /// </summary>
    LIANJI_THREE,
    /// <summary>
    /// 连击比例
    /// </summary>
    BI_LIAN,
    /// <summary>
    /// 暴击倍率
    /// </summary>
    BI_BAO,
    /// <summary>
    /// 内息
    /// </summary>
    XINEI,
    /// <summary>
    /// 聚气速度
    /// </summary>
    JUQI_SPEED,
    /// <summary>
    /// 群体衰减奇武伤害
    /// </summary>
    REDUCE_BONUS,
    /// <summary>
    /// 群体衰减连击概率
    /// </summary>
    REDUCE_LIANJI,
    /// <summary>
    /// 武功上升奇武衰减伤害
    /// </summary>
    BONUS_REDUCE_HURT,
    /// <summary>
    /// 断刃刀术
    /// </summary>
    LIANJI_REDUCE_HURT,

    /// <summary>
    /// SIXI_HURT is 61, and the run through ATTACK_FINAL_HURT ends at 64.
    /// </summary>
    SIXI_HURT,
    /// <summary>
    /// 思绪降低总伤害
    /// </summary>
    SIXI_REDUCE_HURT,
    ALL_WEILI_PERCENT,
    ATTACK_FINAL_HURT,

    //拳4  杀绝
    QUAN_LIAN_HURT,
    //刀|1 哭刀
    DAO_LIAN_HURT,
    //剑4  闭目
    JIAN_LIAN_HURT,
    //气门2 九州万象
    QI_LIAN_HURT,

    /// <summary>
    /// JIAN_BONUS_HURT is 69. QUAN_BONUS_HURT (49) and DAO_BONUS_HURT (51) sit much earlier, so the
    /// per-style bonus-hurt values are not contiguous.
    /// </summary>
    JIAN_BONUS_HURT,

    //拳24 天魔
    QUAN_JIGNTONG,
    //刀19 无敌刀意
    DAO_JINGTONG,
    //- - 剑法 - - 
    JIAN_JINGTONG,
    //- - 奇门 -- 
    QI_JINGTONG,
    // - - 全系 - - 
    ALL_JIGNTONG,
    /// <summary>
    /// 少林拳加伤
    /// </summary>
    SHAOLIN_HURT_ADD,
    /// <summary>
    /// 华山剑加伤
    /// </summary>
    HUASHAN_HURT_ADD,
    /// <summary>
    /// 血刀刀加伤
    /// </summary>
    XUEDAO_HURT_ADD,
    /// <summary>
    /// 星宿气门加伤
    /// </summary>
    KONGTONG_HURT_ADD,

    /// <summary>
    /// 少林拳减免
    /// </summary>
    SHAOLIN_HURT_REDUCE,
    /// <summary>
    /// 华山剑减免
    /// </summary>
    HUASHAN_HURT_REDUCE,
    /// <summary>
    /// 血刀刀减免
    /// </summary>
    XUEDAO_HURT_REDUCE,
    /// <summary>
    /// 空桶无尘减免
    /// </summary>
    KONGTONG_HURT_REDUCE,
    /// <summary>
    /// The four style reductions run 83 to 86 in QUAN, DAO, JIAN, QI order.
    /// </summary>
    QUAN_HURT_REDUCE,//拳功伤害减免
    DAO_HURT_REDUCE ,// 刀功伤害减免
    JIAN_HURT_REDUCE ,// 剑功伤害减免
    QI_HURT_REDUCE,//气功伤害减免
    /// <summary>
    /// The REDUCE run (87 to 93) and the ADD run (94 to 100) list the same seven effects in the
    /// same order, so each ADD value is its REDUCE value plus 7. For example, NEISHANG_REDUCE is 87
    /// and NEISHANG_ADD is 94.
    /// </summary>
    NEISHANG_REDUCE,//减内伤   

    BINGFENG_REDUCE, //减冰封

    HUANEI_REDUCE,//减唤内
    SANGONG_REDUCE,
    LIUXUE_REDUCE,//内流血
    ZHONGDU_REDUCE,
    SHAQI_REDUCE,//减煞气

    /// <summary>
    /// Keep this run aligned with the REDUCE run above. Adding a member to only one of them breaks
    /// the plus-7 pairing and shifts everything after it.
    /// </summary>
    NEISHANG_ADD,//加内伤
    BINGFENG_ADD,
    HUANEI_ADD,//加唤内
    SANGONG_ADD,
    LIUXUE_ADD,//加内流血
    ZHONGDU_ADD,
    SHAQI_ADD,//减煞气

    /// <summary>
    /// These are the last members, 101 to 104. New members added after them leave every existing
    /// value unchanged.
    /// </summary>
    QUAN_EQUIP_WEILI_PERCENT,
    DAO_EQUIP_WEILI_PERCENT,
    JIAN_EQUIP_WEILI_PERCENT,
    QI_EQUIP_WEILI_PERCENT,

}
/// <summary>
/// Values 1 to 162 are set explicitly. The zero default names no buff.
/// </summary>
public enum BuffType
{
    QuanXin = 1,    // 1：拳心：少林
    Xixue = 2,    // 2：吸血：圣堂、星宿
    JiFa = 3,    // 3：极法：圣堂
    GuFang = 4,    // 4：固防：昆仑
    JiaLi = 5,    // 5：借力：各系
    Zhongdu = 6,    // 6：中毒：天地
    Shuadao = 7,    // 7：耍刀：逍遥
    Shaqi = 8,    // 8：煞气：星宿
    Jianxin = 9,    // 9：剑心：武当

    Jiqi = 10,   // 10:集气：昆仑、武当
    Bingfeng = 11,   // 11:冰封：冰火
    Qixin = 12,   // 12:齐心：天地
    Miexian = 13,   // 13:灭先：天地、天地
    Xuruo = 14,   // 14:虚弱：阴阳
    Kounei = 15,   // 15:扣内：阴阳
    Wuli = 16,   // 16:物理：阴阳
    Neishang = 17,   // 17:内伤：四川唐门
    Pozhan = 18,   // 18:破绽：四川唐门、天地
    AangYang = 19,   // 19:暗影：四川唐门、剑皇
    JianPercent = 20,   // 20:剑意：武当

    Lianji = 21,   // 21:连击：昆仑、各系
    Liuxue = 22,   // 22:流血：华山、刀皇
    Fengxue = 23,   // 23:封血：昆仑
    Tiqi = 24,   // 24:提气：各系
    Huoming = 25,   // 25:活命：圣堂、剑皇
    Zhiliao = 26,   // 26:治疗：圣堂
    Zhuoshao = 27,   // 27:灼烧：冰火
    Kuangbao = 28,   // 28:狂暴：峨眉
    Fenxin = 29,   // 29:分心：冰火、剑皇
    Mumang = 30,   // 30:目盲：华山

    Duoxue = 31,   // 31:夺血：圣堂
    Fanshi = 32,   // 32:反噬：圣堂
    Huixin = 33,   // 33:回心：昆仑、唐门
    Qinggong = 34,   // 34:轻功：各帮会
    Zhishen = 35,   // 35:置身：唐门
    Shiti = 36,   // 36:尸体：唐门
    Jiemai = 37,   // 37:解脉：唐门
    Ruohua = 38,   // 38:弱化：剑皇
    HuixiEx = 39,   // 39:回息：华山
    JinLiao = 40,   // 40:金疗：红花

    Dunhua = 41,   // 41:钝化：红花
    JieJing = 42,  // 42:洁净：四川唐门、剑皇
    FenNu = 43,    // 43:愤怒：刀皇
    Guiyuan = 44,   // 44:归元：峨眉、剑皇
    Shenzhao = 45,  // 45:神照：天地
    BaMai = 46,     // 46:霸脉：刀皇
    Jianyi = 47,    // 47:剑意：华山
    Qiyi = 48,     // 48:气意：华山
    Xiaowu = 49,   // 49:逍无：逍遥
    Shayi = 50,    // 50:煞意：星宿

    Nuoyi = 51,    // 51:懦意：武当
    Fenjin = 52,   // 52:分筋：逍遥
    Daoyi = 53,    // 53:刀意：血刀
    /// <summary>
    /// Numbering jumps from 53 to 55, so no member is 54. Casting 54 gives an unnamed value rather
    /// than an error.
    /// </summary>
    Yisheng = 55,   // 55:亦生：逍遥
    Duoqi = 56,    // 56:夺气：逍遥、刀皇
    Qusan = 57,    // 57:驱散：逍遥
    Canfei = 58,   // 58:残废：逍遥
    Pofang = 59,   // 59:破防：逍遥
    Jiayi = 60,    // 60:假意：武当
    Hanqi = 61,    // 61:憨气：灵蛇派

    Fengyun = 62,  // 62:风云：灵蛇派
    Xinei = 63,    // 63:心内：阴阳、灵蛇派
    Jiefu = 64,    // 64:解腐：天地
    Duonei = 65,    // 65:夺内：各系
    Kedi = 66,    // 66:克敌：武当
    MieShi = 67,    // 67:灭世：刀皇
    TianYa = 68,    // 68:天涯：阴阳
    YiSu = 69,      // 69:逸速：刀皇
    JinGang = 70,   // 70:金刚：血刀
    Jingxin = 71,   // 71:静心：武当

    Tinei = 72,    // 72:体内：一元、邪魔
    HuangDi = 73,   // 73:荒帝：刀皇
    Dujing = 74,    // 74:毒经：天地
    LiuxueEx = 75,    // 75:流血：刀皇、星宿
    Huagong = 76,    // 76:化功：天地
    Chiyan = 77,    // 77:赤炎：红花
    Hama = 78,    // 78:蛤蟆：天地
    Xixing = 79,    // 79:息醒：刀武
    Huanyin = 80,    // 80:唤阴：灵蛇派
    Yixing = 81,    // 81:意形：灵蛇派

    Quanyi = 82,    // 82:拳意：少林
    Yihua = 83,    // 83:意化：灵蛇派
    Niyun = 84,    // 84:逆运：天魔
    Longxiang = 85,    // 85:龙象：少林
    Bahuang = 86,    // 86:霸王：神志不清
    Beiming = 87,    // 87:北冥：升星
    BuMie = 88,    // 88:不灭：升星
    Mingri = 89,    // 89:名日：升星
    Mingri2 = 90,    // 90:名日：升星
    ZengShang = 91,    // 91:增伤：升星

    Xigong = 92,    // 92:系攻：升星
    Kongtong = 93,    // 93:空桶：少林空塔寺
    Xuedao = 94,    // 94:雪刀
    Huashan = 95,    // 95:华山
    Taixuan = 96,    // 96:太玄：武当
    Taixuan2 = 97,    // 97:二太玄
    Douzhuan = 98,    // 98:斗转：武当
    Douzhuan2 = 99,    // 99:二斗转
    Sizhao = 100,    // 100:思绪：稀有buff
    Sizhao2 = 101,    // 101:二思绪

    PuduZhongSheng = 102, // 102:普渡众生：少林
    NeishangEx = 103, // 103:内伤
    Wujue = 104,  // 104:无绝：血刀
    Jiuyang = 105,   // 105:九阳
    Jiuyang2 = 106,   // 106:二九阳
    Kuihua = 107,   // 107:溃化
    Kuihua2 = 108,  // 108:二溃化
    Jiuyin = 109,   // 109:九阴
    Jiuyin2 = 110,   // 110:二九阳
    Jianliao = 111, // 111:箭疗

    Xiqi = 112, // 112:吸气
    Huaxue = 113,   // 113:化血
    Huanei = 114,   // 114:唤内
    Jiaoxie = 115,   // 115:焦血
    Fengbu = 116,   // 116:封步
    Jiesu = 117,   // 117:解速
    LiZhan = 118,   // 118:力战
    Daduan = 119,   // 119:打断
    Sangong = 120,   // 120:散功
    PuduZhongSheng2 = 121,   // 121:二普渡众生

    Shehun = 122,   // 122:慑魂
    Huoming2 = 123,   // 123:二活命
    ReduceHpNeiliCurrent = 124,   // 124:打断流速
    ReduceHpNeiliMax = 125,   // 125:延迟衰竭
    QusanAll = 126,// 126:驱散姐
    Kurong = 127, // 127:枯攘

    Jiebu = 128, // 128:集部
    RecoveryHpCurrent = 129, // 129:部分持续治疗
    RecoveryNeiliCurrent = 130, // 130:返还真气
    Shihou = 131,  // 131:误国
    Tieyi = 132,  // 132:天魔
    Zhanshen = 133,  // 133:战神
    Zhanpo = 134,  // 134:战破
    Cixin = 135, // 135:赐星
    Fengjing = 136, // 136:疯颈
    FullQi = 137, // 137:满气
    ShiJia = 138, // 138:食家

    Fengmai = 139,// 139:封脉
    Rumo = 140,// 一元汇
    Zixia = 141,// 141:红活
    Foxin = 142,// 142:佛心
    Kongtong2 = 143,// 143:二空落
    Mabi = 144,// 144:麻痹
    Fugu = 145,// 145:伏骨
    Huashan2 = 146,// 146:二华山
    Shaolin = 147,// 147:少林
    Mingmu = 148,// 148:明目
    Yujia = 149,// 149:愚家
    Tieyi2 = 150,// 150:天魔
    Tunqi = 151,// 151:吞气
    Yungong = 152,// 152:运功
    Xiuyang =153,
    Tiaoxi =154,
    Podan=155,
    Qigong =156,
    XixingNei =157,
    XixingQi =158,
    Tianchan=159,
    Bigong = 160,
    Tudu=161,
    Sangong2=162,
    /// <summary>
    /// From here on values are implicit. HuangDi2 is 163, one more than Sangong2, and each member
    /// adds one up to RecoveryNeiliMax at 186.
    /// </summary>
    HuangDi2,
    DujingZhao1,
    DujingZhao2,
    Jiedu,
    Feitian,
    Mianqu,
    Huansan,
    Rumo2,
    NuoyiZhao,
    NiyunZhao1,
    NiyunZhao2,
    NiyunZhao3,
    LongxiangZhao,
    BeimingZhao,
    MianyiBingfeng,
    MianyiShaqi,
    Xinjing,
    Hama2,
    Yitian,
    Jiechu_qing_jiqi ,
    Feiyan ,
    JianShang,
    NuoyiHurt,
    RecoveryNeiliMax,
}
/// <summary>
/// 布阵效果点搞
/// </summary>
public enum EffectType
{
    /// <summary>
    /// CHUZHAO is the zero default, so an unassigned EffectType reads as CHUZHAO.
    /// </summary>
    CHUZHAO = 0,
    COMPOSITE = 1,
    ZHEN = 2,
}
