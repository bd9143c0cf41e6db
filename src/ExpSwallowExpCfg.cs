using System.Collections.Generic;

/// <summary>
/// Swallow experience by quality. The list holds one value per step.
/// </summary>
public class ExpSwallowExpCfg
{ /// <summary>
  ///quality 
  /// </summary>
	public int id;
 /// <summary>
  ///exp 
  /// </summary>
	public List<int> exp;
}
