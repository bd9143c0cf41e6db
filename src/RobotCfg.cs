/// <summary>
/// Robot template. begin to end is the level range it applies to. Most stats are pairs, and ap is a
/// single value.
/// </summary>
public class RobotCfg
{ /// <summary>
  ///id 
  /// </summary>
	public int id;
 /// <summary>
  ///寻敌距离 
  /// </summary>
	public int seek_distance;
 /// <summary>
  ///等级范围 
  /// </summary>
	public int begin;
 /// <summary>
  ///等级范围 
  /// </summary>
	public int end;
 /// <summary>
  ///HP 
  /// </summary>
	public PairConf hp;
 /// <summary>
  ///攻击 
  /// </summary>
	public PairConf attack;
 /// <summary>
  ///破防 
  /// </summary>
	public int ap;
 /// <summary>
  ///防御 
  /// </summary>
	public PairConf defence;
 /// <summary>
  ///精准 
  /// </summary>
	public PairConf bonus;
 /// <summary>
  ///闪避 
  /// </summary>
	public PairConf dodge;
 /// <summary>
  ///命中 
  /// </summary>
	public PairConf hit;
 /// <summary>
  ///抗暴 
  /// </summary>
	public PairConf bonus_register;
}
