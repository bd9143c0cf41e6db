/// <summary>
/// Absolute screen position and scale for a battle slot id.
/// </summary>
public class BattlePosCfg
{ /// <summary>
  ///位置ID 
  /// </summary>
	public int id;
 /// <summary>
  ///绝对x坐标 
  /// </summary>
	public int x;
 /// <summary>
  ///绝对y坐标 
  /// </summary>
	public int y;
 /// <summary>
  ///缩放比例 
  /// </summary>
	public float scale;
}
