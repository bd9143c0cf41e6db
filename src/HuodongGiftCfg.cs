using System.Collections.Generic;

/// <summary>
/// Activity gift pack. It can be bought times times at price, and the reward list is the pack
/// contents.
/// </summary>
public class HuodongGiftCfg
{ /// <summary>
  ////id 
  /// </summary>
	public int id;
 /// <summary>
  ///活动id 
  /// </summary>
	public int huodong_id;
 /// <summary>
  ///礼包[] 
  /// </summary>
	public List<PairConf> reward;
 /// <summary>
  ///次数 
  /// </summary>
	public int times;
 /// <summary>
  ///价格 
  /// </summary>
	public int price;
 /// <summary>
  ///礼包名字 
  /// </summary>
	public string name;
}
