/*
 * Holds battle lookup tables as static fields: a list of BattleAttribute values, a map from
 * MianyiType values to Chinese display names, and a four-entry int array. All three are built
 * once, when the class is first used, and no member in this class changes them after that. The
 * using directive supplies List and Dictionary, the only generic types the fields need.
 */
using System.Collections.Generic;

/// <summary>
/// Every field is static, so code reads it as GameConst.X without creating an instance. On the list
/// and the array, readonly fixes only the reference: their contents can still be changed through
/// it.
/// </summary>
public class GameConst
{
	//战斗中需要转换为千分位的属性
	public static readonly List<BattleAttribute> AttrPercentType = new List<BattleAttribute>
	{
		BattleAttribute.BONUS,
		BattleAttribute.WEILI_PERCENT,
		BattleAttribute.WG_HURT,
		BattleAttribute.QUAN_HURT,
		BattleAttribute.DAO_HURT,
		BattleAttribute.JIAN_HURT,
		BattleAttribute.QI_HURT,
		BattleAttribute.ATTACK_HURT,
		BattleAttribute.NEILI_PERCENT,
		BattleAttribute.LIANJI,
		BattleAttribute.HIT,
		BattleAttribute.DODGE,
		BattleAttribute.QUAN_BONUS,
		BattleAttribute.DAO_BONUS,
		BattleAttribute.JIAN_BONUS,
		BattleAttribute.QIMEN_BONUS,
		BattleAttribute.XIXUE,
		BattleAttribute.QUAN_HURT,
		BattleAttribute.XIXUE,
		BattleAttribute.QUAN_WEILI_PERCENT,
		BattleAttribute.JIAN_WEILI_PERCENT,
		BattleAttribute.QI_WEILI_PERCENT,
		BattleAttribute.DAO_WEILI_PERCENT,
		BattleAttribute.LIANJI_HURT,
		BattleAttribute.QUAN_LIANJI,
		BattleAttribute.JIAN_LIANJI,
		BattleAttribute.DAO_LIANJI,
		BattleAttribute.QIMEN_LIANJI,
		BattleAttribute.REDUCE_HURT,
		BattleAttribute.REDUCE_ATTACK_HURT,
		BattleAttribute.QUAN_BONUS_HURT,
		BattleAttribute.DAO_BONUS_HURT,
		BattleAttribute.JUQI_SPEED,
		BattleAttribute.REDUCE_BONUS,
		BattleAttribute.REDUCE_LIANJI,
		BattleAttribute.BONUS_REDUCE_HURT,
		BattleAttribute.LIANJI_REDUCE_HURT,
		BattleAttribute.SIXI_HURT,
		BattleAttribute.SIXI_REDUCE_HURT,
		BattleAttribute.ALL_WEILI_PERCENT,
		BattleAttribute.ATTACK_PERCENT,
		BattleAttribute.HP_PERCENT,
		BattleAttribute.DEFENCE_PERCENT,
		BattleAttribute.ATTACK_FINAL_HURT,

        BattleAttribute.QUAN_LIAN_HURT,
        BattleAttribute.DAO_LIAN_HURT,
        BattleAttribute.JIAN_LIAN_HURT,
        BattleAttribute.QI_LIAN_HURT,

        BattleAttribute.JIAN_BONUS_HURT,

        BattleAttribute.QUAN_JIGNTONG,
        BattleAttribute.DAO_JINGTONG,
        BattleAttribute.JIAN_JINGTONG,
        BattleAttribute.QI_JINGTONG,

		BattleAttribute.ALL_JIGNTONG,

		BattleAttribute.SHAOLIN_HURT_ADD,
		BattleAttribute.HUASHAN_HURT_ADD,
		BattleAttribute.XUEDAO_HURT_ADD,
		BattleAttribute.KONGTONG_HURT_ADD,
		BattleAttribute.SHAOLIN_HURT_REDUCE,
		BattleAttribute.HUASHAN_HURT_REDUCE,
		BattleAttribute.XUEDAO_HURT_REDUCE,
        BattleAttribute.KONGTONG_HURT_REDUCE,
		BattleAttribute.QUAN_HURT_REDUCE,
		BattleAttribute.DAO_HURT_REDUCE,
		BattleAttribute.JIAN_HURT_REDUCE,
		BattleAttribute.QI_HURT_REDUCE,

        BattleAttribute.NEISHANG_REDUCE,
        BattleAttribute.BINGFENG_REDUCE,
        BattleAttribute.HUANEI_REDUCE,
        BattleAttribute.SANGONG_REDUCE,
        BattleAttribute.LIUXUE_REDUCE,
        BattleAttribute.ZHONGDU_REDUCE,
        BattleAttribute.SHAQI_REDUCE,
        BattleAttribute.NEISHANG_ADD,
        BattleAttribute.BINGFENG_ADD,
        BattleAttribute.HUANEI_ADD,
        BattleAttribute.SANGONG_ADD,
        BattleAttribute.LIUXUE_ADD,
        BattleAttribute.ZHONGDU_ADD,
        BattleAttribute.SHAQI_ADD,
        BattleAttribute.QUAN_EQUIP_WEILI_PERCENT,
        BattleAttribute.DAO_EQUIP_WEILI_PERCENT,
        BattleAttribute.JIAN_EQUIP_WEILI_PERCENT,
        BattleAttribute.QI_EQUIP_WEILI_PERCENT

    };

    /// <summary>
    /// Holds fourteen entries, each with a distinct key. A collection initializer calls Add, so a
    /// repeated key would throw while the type initializes. Reading a MianyiType that has no entry
    /// here through the indexer throws KeyNotFoundException, while TryGetValue returns false
    /// instead. The field is not readonly, so another map can be assigned in its place.
    /// </summary>
    public static Dictionary<MianyiType, string> MianyiNameMap = new Dictionary<MianyiType, string>()
    {
        {MianyiType.SHAQI, "杀气"},
        {MianyiType.LIUXUE, "流血"},
        {MianyiType.BIGNFENG, "冰封"},
        {MianyiType.NEISHANG, "内伤"},
        {MianyiType.ZHOGNDU, "中毒"},
        {MianyiType.XINEI, "吸内"},
        {MianyiType.SHITI, "蚀体"},
        {MianyiType.HUANEI, "化内"},
        {MianyiType.FENGXUE, "封穴"},
        {MianyiType.DUOXUE, "夺血"},
        {MianyiType.DUONEI, "夺内"},
        {MianyiType.JIAOXIE, "缴械"},
        {MianyiType.SANGONG, "散功"},
        {MianyiType.POZHAN, "破绽"}
    };

    /// <summary>
    /// Four values at indexes 0 to 3, rising by 5 from 15, so WugongZhaoshiBasePro[2] is 25. A
    /// negative index, or one of 4 or above, throws IndexOutOfRangeException.
    /// </summary>
    public static readonly int[] WugongZhaoshiBasePro = { 15, 20, 25, 30 };
}
