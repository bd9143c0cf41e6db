using System.Collections.Generic;

/// <summary>
/// Jade card set. zhen_infos lists the card ids used to compute attributes. Activation depends on
/// condition and active_quality.
/// </summary>
public class QizhenMaiCfg
{ /// <summary>
  ///id 
  /// </summary>
	public int id;
 /// <summary>
  ///激活条件 
  /// </summary>
	public int condition;
 /// <summary>
  ///玉佩卡名称 
  /// </summary>
	public string name;
 /// <summary>
  ///玉佩卡属性1 
  /// </summary>
	public AttributeKV attr1;
 /// <summary>
  ///玉佩卡属性2 
  /// </summary>
	public AttributeKV attr2;
 /// <summary>
  ///激活需要的玉佩卡，用来计算属性 
  /// </summary>
	public List<int> zhen_infos;
 /// <summary>
  ///激活卡牌品质 
  /// </summary>
	public int active_quality;
}
