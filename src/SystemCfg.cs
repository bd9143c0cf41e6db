using System.Collections.Generic;

/// <summary>
/// System reward, together with its info and description text.
/// </summary>
public class SystemCfg
{ /// <summary>
  ///id 
  /// </summary>
	public int id;
 /// <summary>
  ///奖励 
  /// </summary>
	public List<PairConf> reward;
 /// <summary>
  ///info 
  /// </summary>
	public string info;
 /// <summary>
  ///describe 
  /// </summary>
	public string describe;
}
