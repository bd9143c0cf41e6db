/// <summary>
/// Monster combat stats. bonus is precision and bonus_resist is toughness. boss marks a boss.
/// </summary>
public class MonsterCfg
{ /// <summary>
  ///id 
  /// </summary>
	public int id;
 /// <summary>
  ///name 
  /// </summary>
	public string name;
 /// <summary>
  ///品质 
  /// </summary>
	public int quality;
 /// <summary>
  ///hp 
  /// </summary>
	public int hp;
 /// <summary>
  ///攻击 
  /// </summary>
	public int attack;
 /// <summary>
  ///防御 
  /// </summary>
	public int def;
 /// <summary>
  ///内力 
  /// </summary>
	public int neili;
 /// <summary>
  ///聚气 
  /// </summary>
	public int juqi;
 /// <summary>
  ///武功 
  /// </summary>
	public int wg;
 /// <summary>
  ///hit 
  /// </summary>
	public int hit;
 /// <summary>
  ///dodge 
  /// </summary>
	public int dodge;
 /// <summary>
  ///jingzhun 
  /// </summary>
	public int bonus;
 /// <summary>
  ///韧性 
  /// </summary>
	public int bonus_resist;
 /// <summary>
  ///连击 
  /// </summary>
	public int lianji;
 /// <summary>
  ///是否为boss 
  /// </summary>
	public bool boss;
}
