/// <summary>
/// Localised text. key is the default, with simplified and traditional Chinese variants.
/// </summary>
public class StaticStringCfg
{ /// <summary>
  ///文字ID 
  /// </summary>
	public int id;
 /// <summary>
  ///文字默认key 
  /// </summary>
	public string key;
 /// <summary>
  ///简体中文 
  /// </summary>
	public string lang_cn;
 /// <summary>
  ///繁体中文 
  /// </summary>
	public string lang_tc;
}
