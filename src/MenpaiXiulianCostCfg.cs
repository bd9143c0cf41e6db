/// <summary>
/// Cost of the xiulian attempt whose count is given by id.
/// </summary>
public class MenpaiXiulianCostCfg
{ /// <summary>
  ///修炼次数 
  /// </summary>
	public int id;
 /// <summary>
  ///消耗 
  /// </summary>
	public PairConf cost;
}
