using System.Collections.Generic;

/// <summary>
/// Spirit stone inlay. condition is a pair, and add_attr is granted when it is met.
/// </summary>
public class QizhenLsCfg
{ /// <summary>
  ///id 
  /// </summary>
	public int id;
 /// <summary>
  ///附加属性组 
  /// </summary>
	public List<AttributeKV> add_attr;
 /// <summary>
  ///镶嵌条件 
  /// </summary>
	public PairConf condition;
}
