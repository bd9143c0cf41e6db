/// <summary>
/// Guild skill cost grows linearly. For example, base_coin 100 with step_coin 20 gives 140 at step
/// 2.
/// </summary>
public class GuildSkillCostCfg
{ /// <summary>
  ///id 
  /// </summary>
	public int id;
 /// <summary>
  ///基础消耗铜币 
  /// </summary>
	public int base_coin;
 /// <summary>
  ///基础消耗贡献 
  /// </summary>
	public int base_contri;
 /// <summary>
  ///消耗铜币步长 
  /// </summary>
	public int step_coin;
 /// <summary>
  ///消耗贡献步长 
  /// </summary>
	public int step_contri;
}
