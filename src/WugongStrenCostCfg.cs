/// <summary>
/// Enhancement cost at the level given by id, in six cost columns.
/// </summary>
public class WugongStrenCostCfg
{ /// <summary>
  ///等级 
  /// </summary>
	public int id;
 /// <summary>
  ///提升消耗 
  /// </summary>
	public int cost1;
 /// <summary>
  ///(%d) 
  /// </summary>
	public int cost2;
 /// <summary>
  ///(%d) 
  /// </summary>
	public int cost3;
 /// <summary>
  ///(%d) 
  /// </summary>
	public int cost4;
 /// <summary>
  ///(%d) 
  /// </summary>
	public int cost5;
 /// <summary>
  ///(%d) 
  /// </summary>
	public int cost6;
}
