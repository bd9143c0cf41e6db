/// <summary>
/// One ad shop entry. The player receives item_count of item_id, and at most limit times.
/// </summary>
public class AdShopCfg
{
	/// <summary>
	/// Unique key of this entry.
	/// </summary>
	public int id;
 /// <summary>
  ///道具ID
  /// </summary>
	public int item_id;
 /// <summary>
  ///个数
  /// </summary>
	public int item_count;
 /// <summary>
  ///限制次数
  /// </summary>
	public int limit;
}
