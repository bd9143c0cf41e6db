public class HusongLvCfg
{ /// <summary>
  ///id 
  /// </summary>
	public int id;
 /// <summary>
  ///增益 
  /// </summary>
	public int @add;
 /// <summary>
  ///升级所需经验 
  /// </summary>
	public int need_exp;
}
