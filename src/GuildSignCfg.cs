using System.Collections.Generic;

/// <summary>
/// Guild sign-in tier. It grants guild and personal contribution plus extra rewards.
/// </summary>
public class GuildSignCfg
{ /// <summary>
  ///id 
  /// </summary>
	public int id;
	/// <summary>
	/// Cost of this sign-in tier.
	/// </summary>
	public int cost;
 /// <summary>
  ///军团贡献 
  /// </summary>
	public int guild_contri;
 /// <summary>
  ///个人贡献 
  /// </summary>
	public int person_contri;
 /// <summary>
  ///额外奖励 
  /// </summary>
	public List<PairConf> reward;
}
