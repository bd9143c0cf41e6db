/// <summary>
/// Elite dungeon. It belongs to chapter and fights monster.
/// </summary>
public class EliteDungeonCfg
{
	/// <summary>
	/// Unique key of this dungeon.
	/// </summary>
	public int id;
 /// <summary>
  ///副本所在章节 
  /// </summary>
	public int chapter;
 /// <summary>
  ///副本怪物 
  /// </summary>
	public int monster;
 /// <summary>
  ///副本名字 
  /// </summary>
	public string name;
}
