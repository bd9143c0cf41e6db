/// <summary>
/// Jade card. Ids 1-36 are normal and 37-42 are orange. index is the slot, from 1 to 6. pre and
/// next link the card chain.
/// </summary>
public class QizhenMaiItemCfg
{ /// <summary>
  ///玉佩卡ID,1到36为普通卡，37到42为橙卡 
  /// </summary>
	public int id;
 /// <summary>
  ///玉佩卡名字 
  /// </summary>
	public string name;
 /// <summary>
  ///所属玉佩卡组 
  /// </summary>
	public int qizhen_id;
 /// <summary>
  ///位置ID，范围1到6 
  /// </summary>
	public int index;
 /// <summary>
  ///后继卡牌 
  /// </summary>
	public int next;
 /// <summary>
  ///前驱卡牌 
  /// </summary>
	public int pre;
 /// <summary>
  ///激活类型 
  /// </summary>
	public QizhenType type;
 /// <summary>
  ///激活花费 
  /// </summary>
	public PairConf openCost;
}
