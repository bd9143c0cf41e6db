using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fixed display texts, names and colours. The name and colour tables are indexed by the game's
/// 1-based ids (quality, sect, slot, type), so entry 0 is a blank filler.
/// </summary>
public class StringConst
{
    /// <summary>
    /// Chinese numerals by value: numInfo[3] is "三", numInfo[12] is "十二". Covers 0 to 99.
    /// </summary>
    public static readonly string[] numInfo = BuildNumInfo(100);

    /// <summary>
    /// Rich-text colours by item quality (ItemQuality 1 white to 7 gold); 2 and 6 double as
    /// "enough" green and "not enough" red (QColor), and 8 is a dark tone used in place of white
    /// on light backgrounds.
    /// </summary>
    private static readonly string[] colorHex = { "#FFFFFF", "#FFFFFF", "#00CB00", "#2E8BFF", "#C040FF", "#FF8C00", "#FF0000", "#FFD700", "#6B4E2E" };

    /// <summary>
    /// Format strings that colour {0}, by the same indexes as colorInfo.
    /// </summary>
    public static readonly string[] colorText = Array.ConvertAll(colorHex, e => "<color=" + e + ">{0}</color>");

    public static readonly Color[] colorInfo = Array.ConvertAll(colorHex, HexToColor);

    /// <summary>
    /// 门派 names by MenpaiType.
    /// </summary>
    public static readonly string[] jobName = { "", "雪刀门", "华山派", "崆峒派", "少林寺" };

    /// <summary>
    /// Slot names by EquipPos.
    /// </summary>
    public static readonly string[] equipName = { "", "武器", "衣服", "腰带", "鞋子", "项链", "护符", "护手", "戒指" };

    /// <summary>
    /// Quality names by ItemQuality.
    /// </summary>
    public static readonly string[] equipQuality = { "", "白色", "绿色", "蓝色", "紫色", "橙色", "红色", "金色" };

    /// <summary>
    /// By WugongType.
    /// </summary>
    public static readonly string[] wugongTypeInfos = { "", "拳法", "刀法", "剑法", "奇门", "内功", "轻功", "杂学", "自创" };

    /// <summary>
    /// By QizhenType.
    /// </summary>
    public static readonly string[] qizhenTypeInfos = { "", "基础", "武学", "装备", "抗性", "克制", "特殊" };

    /// <summary>
    /// By GuildJob.
    /// </summary>
    public static readonly string[] guildJob = { "", "成员", "堂主", "帮主" };

    /// <summary>
    /// The four sect-master cultivation lines, by tab index from 0.
    /// </summary>
    public static readonly string[] masterNames = { "拳掌心法", "刀法心法", "剑法心法", "奇门心法" };

    /// <summary>
    /// The kind of martial art each cultivation line strengthens, by line index plus 1.
    /// </summary>
    public static readonly string[] waigongName = { "", "拳掌", "刀法", "剑法", "奇门" };

    /// <summary>
    /// [1] login refused, [2] game server unreachable.
    /// </summary>
    public static readonly string[] stringInfo = { "", "登录失败，请检查账号密码", "游戏服务器连接失败，请检查网络" };

    /// <summary>
    /// Title tab labels: [1] the four sub-tabs of the first main tab, [2] the eight of the second.
    /// </summary>
    public static readonly string[][] titleTypes =
    {
        new string[] { },
        new string[] { "精通", "出师", "阅历", "战阵" },
        new string[] { "武功等级", "武功境界", "玄铁套装", "天罡套装", "武功研读", "门派", "阅历", "其他" },
    };

    /// <summary>
    /// The 15 attributes offered by the martial-art filter, in button order.
    /// </summary>
    public static readonly int[] wugongSortAttrType =
    {
        (int)BattleAttribute.MAX_HP, (int)BattleAttribute.ATTACK, (int)BattleAttribute.DEFENCE, (int)BattleAttribute.NEILI,
        (int)BattleAttribute.HIT, (int)BattleAttribute.DODGE, (int)BattleAttribute.LIANJI, (int)BattleAttribute.BONUS,
        (int)BattleAttribute.XIUYANG, (int)BattleAttribute.TIAOXI, (int)BattleAttribute.JUQI, (int)BattleAttribute.QUAN_MASTER,
        (int)BattleAttribute.JIAN_MASTER, (int)BattleAttribute.DAO_MASTER, (int)BattleAttribute.QIMEN_MASTER,
    };

    /// <summary>
    /// Second line under an attribute on the hero screen; {0} is the derived value.
    /// </summary>
    public static readonly Dictionary<BattleAttribute, string> attrDesc = new Dictionary<BattleAttribute, string>()
    {
        { BattleAttribute.XIUYANG, "减免异常状态{0}%" },
        { BattleAttribute.TIAOXI, "每回合回复内力{0}点" },
        { BattleAttribute.JUQI, "每回合聚气{0:F2}点" },
    };

    /// <summary>
    /// Sub-tab labels of the shops that have them; the others show one list.
    /// </summary>
    public static readonly Dictionary<FuncShopType, List<string>> FuncShopBtns = new Dictionary<FuncShopType, List<string>>()
    {
        { FuncShopType.MENPAI, new List<string>() { "雪刀门", "华山派", "崆峒派", "少林寺" } },
        { FuncShopType.WUGONG, new List<string>() { "拳法", "刀法", "剑法", "奇门" } },
    };

    /// <summary>
    /// Mail title and body by the mail's reward type; the body's {n} are filled from the mail's
    /// params.
    /// </summary>
    public static readonly Dictionary<int, Tuple<string, string>> mailDesc = new Dictionary<int, Tuple<string, string>>()
    {
        { 0, new Tuple<string, string>("系统邮件", "请查收附件。") },
        { 1, new Tuple<string, string>("系统补偿", "少侠，这是给您的补偿，请查收附件。") },
        { 2, new Tuple<string, string>("华山之巅排名奖励", "您在华山之巅排名第{0}名，请查收奖励。") },
        { 3, new Tuple<string, string>("门派比武排名奖励", "您在门派比武排名第{0}名，请查收奖励。") },
        { 4, new Tuple<string, string>("首领伤害排名奖励", "您对首领的伤害排名第{0}名，请查收奖励。") },
        { 5, new Tuple<string, string>("殿主奖励", "您镇守第{0}层殿主之位，请查收奖励。") },
        { 6, new Tuple<string, string>("镖车被劫", "您的镖车被{0}劫走了。") },
        { 7, new Tuple<string, string>("帮会邮件", "{0}") },
    };

    /// <summary>
    /// Help page title and text by the page id the panels pass.
    /// </summary>
    public static readonly Dictionary<int, Tuple<string, string>> funHelpMap = new Dictionary<int, Tuple<string, string>>()
    {
        { 1, new Tuple<string, string>("经脉", "消耗材料打通穴位，穴位全部打通后经脉生效；在穴位刺入奇针获得额外属性。") },
        { 2, new Tuple<string, string>("典籍", "收录残卷并研读，可获得典籍属性加成。") },
        { 3, new Tuple<string, string>("武学", "消耗学习点提升武学等级，达到上限后突破。") },
        { 4, new Tuple<string, string>("熔针", "熔炼多余的奇针，获得铸针材料。") },
        { 5, new Tuple<string, string>("铸针", "消耗材料铸造新的奇针。") },
        { 6, new Tuple<string, string>("注疏", "研读完成的典籍可以注疏，获得更高属性。") },
        { 7, new Tuple<string, string>("奇针", "奇针可刺入已打通的穴位，品质越高属性越强。") },
        { 8, new Tuple<string, string>("门派晋升", "挑战门派长老，胜利后晋升门派阶位。") },
        { 9, new Tuple<string, string>("门派比武", "挑战排名在前的同门，胜利后交换排名。") },
        { 10, new Tuple<string, string>("门派修炼", "修炼心法，提升对应武学的最终威力。") },
        { 14, new Tuple<string, string>("武学组合", "上阵特定武学可激活组合效果。") },
        { 18, new Tuple<string, string>("护送", "护送镖车获得奖励，也可劫取他人镖车。") },
    };

    private static string[] BuildNumInfo(int count)
    {
        string[] digits = { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九" };
        string[] result = new string[count];
        for (int i = 0; i < count; i++)
        {
            if (i < 10)
            {
                result[i] = digits[i];
            }
            else
            {
                // 10 is "十", 20 is "二十", 21 is "二十一".
                result[i] = (i / 10 > 1 ? digits[i / 10] : "") + "十" + (i % 10 > 0 ? digits[i % 10] : "");
            }
        }
        return result;
    }

    private static Color HexToColor(string hex)
    {
        int rgb = Convert.ToInt32(hex.Substring(1), 16);
        return new Color((rgb >> 16 & 0xFF) / 255f, (rgb >> 8 & 0xFF) / 255f, (rgb & 0xFF) / 255f, 1f);
    }
}
