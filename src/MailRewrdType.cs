/// <summary>
/// Numbers the kinds of mail reward as static readonly ints running from 1 to 12 without gaps, so
/// any value outside that range matches none of them.
/// </summary>
public class MailRewrdType
{
    public static readonly int SYSTEM_MAIL = 1; //系统邮件
    public static readonly int HUSONG = 2;
    public static readonly int BOSS_LUCK = 3;
    public static readonly int BOSS_KILL = 4;
    public static readonly int TOWER_PVP = 5;
    public static readonly int TREASURE_HUSONG_ROBBED = 6;
    public static readonly int PVP_RANK = 7;

    public static readonly int HUODONG_QIANJI_CALL = 8;

    public static readonly int MENPAI_PVP_REWARD = 9;

    public static readonly int BOSS_TOTAL_HURT_REWARD = 10; //boss 累计伤害奖励
    public static readonly int BOSS_HIGH_HURT_REWARD = 11; //boss 单次最高伤害奖励
    public static readonly int BOSS_GUILD_HURT_REWARD = 12; //boss 行会战奖励
}
