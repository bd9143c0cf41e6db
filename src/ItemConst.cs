/*
 * Names fixed item ids as static readonly ints, so item checks compare against a field rather than
 * a bare number.
 */
using UnityEngine;

public class ItemConst
{
    public static readonly int TRANS_DAN = 300002; //洗点
    public static readonly int TMDan = 300003; //突破
    public static readonly int GuildCoin = 0; //行会贡献物品id
    public static readonly int Qianjiquan = 10038;
    public static readonly int Tupodan = 10039;
    public static readonly int Jingshu = 10051;
    public static readonly int QizhenFrag = 10052;
    /// <summary>
    /// SpeedCard1 holds the larger id; the suffixes do not follow id order.
    /// </summary>
    public static readonly int SpeedCard1 = 10054;
    public static readonly int SpeedCard2 = 10053;
    public static readonly int TupodanHigh = 10058;
}
