/// <summary>
/// Pieces for random names: surname, male names and female names.
/// </summary>
public class RandomNameCfg
{ /// <summary>
  ///id名字 
  /// </summary>
	public int id;
 /// <summary>
  ///姓 
  /// </summary>
	public string xing;
 /// <summary>
  ///随机男姓名 
  /// </summary>
	public string male;
 /// <summary>
  ///随机女姓名 
  /// </summary>
	public string female;
}
