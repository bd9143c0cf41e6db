/// <summary>
/// Guild level data. need_exp is required to reach the level, and member_count is the cap.
/// </summary>
public class GuildCfg
{ /// <summary>
  ///id 
  /// </summary>
	public int id;
 /// <summary>
  ///等级所需经验 
  /// </summary>
	public int need_exp;
 /// <summary>
  ///成员数 
  /// </summary>
	public int member_count;
}
