/// <summary>
/// Activity definition. Id ranges: 10001-20000 is the timed mall, 20001-30000 is charge, and above
/// 30000 are theme activities. begin and end are "yyyy-MM-dd HH:mm:ss" strings.
/// </summary>
public class HuodongCfg
{ /// <summary>
  ///ID(10001-20000为限时商城，20001-30000为充值，30001以后为主题活动) 
  /// </summary>
	public int id;
 /// <summary>
  ///开始时间 "2016-09-16 00:00:00" 
  /// </summary>
	public string begin;
 /// <summary>
  ///结束时间 "2016-09-18 00:00:00" 
  /// </summary>
	public string end;
 /// <summary>
  ///活动类型 
  /// </summary>
	public HuodongType type;
 /// <summary>
  ///全服活动[]:id,其他为无全局规则，每日刷新等。 
  /// </summary>
	public PairConf world;
 /// <summary>
  ///活动名字 
  /// </summary>
	public string name;
}
