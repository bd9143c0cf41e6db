using System.Collections.Generic;

/// <summary>
/// Drop definition. type 0 is a preview or probability drop and type 1 is a direct drop. For direct
/// drops, the first entry of probablity is kept as spare data.
/// </summary>
public class DropCfg
{ /// <summary>
  ///掉落ID（一口气定义20000组，留有余地。） 
  /// </summary>
	public int id;
 /// <summary>
  ///掉落类型（预览，概率：0，直接：1） 
  /// </summary>
	public int type;
 /// <summary>
  ///数据（预览作为预览界面数据，概率作为生成非重复随机数） 
  /// </summary>
	public List<PairConf> data;
 /// <summary>
  ///掉落表（概率掉落表，数量进行分配，直接掉落是，走数量掉落，第一位作为备用数据） 
  /// </summary>
	public List<TripleConf> probablity;
 /// <summary>
  ///重复概率
  /// </summary>
	public int rate;
 /// <summary>
  ///描述 
  /// </summary>
	public string desc;
}
