/// <summary>
/// VIP level. up_exp is needed to reach the next level. The other fields are daily caps; a
/// boss_times of 0 means no limit.
/// </summary>
public class VipCfg
{ /// <summary>
  ///id 
  /// </summary>
	public int id;
 /// <summary>
  ///升到下一级需要经验 
  /// </summary>
	public int up_exp;
 /// <summary>
  ///加速次数(扫荡加速) 
  /// </summary>
	public int fast_times;
 /// <summary>
  ///爬塔重置次数(VIP重置) 
  /// </summary>
	public int tower_reset;
 /// <summary>
  ///购买铜币次数 
  /// </summary>
	public int buy_coin;
 /// <summary>
  ///购买学习次数 
  /// </summary>
	public int buy_xuexi;
 /// <summary>
  ///门派PK 
  /// </summary>
	public int menpai_pk;
 /// <summary>
  ///竞技挑战(次数) 
  /// </summary>
	public int arena_times;
 /// <summary>
  ///每日购买(次数) 
  /// </summary>
	public int daily_buy;
 /// <summary>
  ///每日押运(次数) 
  /// </summary>
	public int husong_buy;
 /// <summary>
  ///襄阳击败(Boss次数,0为不限制) 
  /// </summary>
	public int boss_times;
 /// <summary>
  ///武功每日购买(次数) 
  /// </summary>
	public int wg_daily_buy;
 /// <summary>
  ///联盟铜币捐献 
  /// </summary>
	public int guild_tongbi;
 /// <summary>
  ///联盟钻石捐献 
  /// </summary>
	public int guild_yuanbao;
}
