/// <summary>
/// Wugong break. max_level is also the level after the break, and the break costs cost_1 and
/// cost_2.
/// </summary>
public class WgBreakCfg
{ /// <summary>
  ///突破等级 
  /// </summary>
	public int id;
 /// <summary>
  ///最大等级（同时也是突破后等级） 
  /// </summary>
	public int max_level;
 /// <summary>
  ///消耗1 
  /// </summary>
	public int cost_1;
 /// <summary>
  ///消耗2 
  /// </summary>
	public int cost_2;
 /// <summary>
  ///减少内力1 
  /// </summary>
	public int reduce_nei_1;
 /// <summary>
  ///减少内力2 
  /// </summary>
	public int reduce_nei_2;
 /// <summary>
  ///增加战力 
  /// </summary>
	public int add_power;
}
