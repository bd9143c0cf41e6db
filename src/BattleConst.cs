/// <summary>
/// Numeric codes for battle events, covering skill casts, adding and removing buffs, damage,
/// gaining and losing energy, healing, death, rewards, dodging and rebirth. Each listed code is a
/// distinct int, so other code can tell event kinds apart by comparing against these fields. The
/// constructor does nothing, and every field is static.
/// </summary>
public class BattleConst     //战斗相关常量配置
{
    public BattleConst()
    {
    }

    /// <summary>
    /// These are static readonly rather than const, so readers get the value at run time instead of
    /// having it copied in at build time, and the fields cannot be used as switch case labels.
    /// </summary>
    public static readonly int CMD_Unknow = 0;                  //未知
    public static readonly int CMD_CAST_SKILL = 1;              //发动技能
    public static readonly int CMD_ADD_BUFF = 2;                //添加buff
    public static readonly int CMD_REMOVE_BUFF = 3;             //移除buff
    public static readonly int CMD_BUFF_ROUND_CHANGE = 4;       //回合buff1 会影响气桶
    public static readonly int CMD_SKILL_HURT = 5;              //受到技能伤害
    public static readonly int BUFF_ROUND_ATTR_CHANGE = 6;      //会影响气桶
    public static readonly int CMD_ADD_NEILI = 7;               //增加蛋
    public static readonly int CMD_DEAD = 8;                    //死亡
    public static readonly int CMD_REDUCE_NEILI = 9;            //扣蛋
    public static readonly int CMD_RECOVERY = 10;               //回复
    public static readonly int CMD_LIANJI_HURT_1 = 12;          //连击伤害1
    public static readonly int CMD_LIANJI_HURT_2 = 13;          //连击伤害2
    public static readonly int CMD_REDUCE_JUQI_VALUE = 14;      //扣气桶(cc当蛋用)
    public static readonly int BUFF_ATTR_CHANGE = 15;           //回合内属性改变类（CC），会影响气桶
    public static readonly int CMD_BUFF_REDUCE_JUQI = 16;       //怒气buff降低一定回合开始时怒气
    public static readonly int CMD_BUFF_ADD_HP = 17;            //回合开始回血
    public static readonly int CMD_BUFF_ADD_HP_IMMEDIATE = 18;  //立即回血
    public static readonly int CMD_BUFF_ADD_HP_AFTER_ATTACK = 19;// 攻击后回血
    public static readonly int CMD_BONUS = 20;                  //奖励
    public static readonly int CMD_DODGE = 21;                  //闪躲
    public static readonly int CMD_REBORN = 22;                 //重生
}
