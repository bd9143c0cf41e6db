/// <summary>
/// Experience provided by the entry with this id.
/// </summary>
public class EquipStrenExpCfg
{
	/// <summary>
	/// Unique key of this entry.
	/// </summary>
	public int id;
 /// <summary>
  ///提供经验 
  /// </summary>
	public int exp;
}
