/// <summary>
/// Master requirement for the group.
/// </summary>
public class MenpaiMasterCfg
{ /// <summary>
  ///组 
  /// </summary>
	public int id;
 /// <summary>
  ///需求 
  /// </summary>
	public int need;
}
