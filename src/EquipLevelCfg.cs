/// <summary>
/// Maps a quality and enhancement level to the required jie_level.
/// </summary>
public class EquipLevelCfg
{ /// <summary>
  ///id 
  /// </summary>
	public int id;
 /// <summary>
  ///品质 
  /// </summary>
	public int quality;
 /// <summary>
  ///强化等级 
  /// </summary>
	public int level;
 /// <summary>
  ///境界等级 
  /// </summary>
	public int jie_level;
}
