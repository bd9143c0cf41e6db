/// <summary>
/// Function-open ids, checked with FunOpenProvider.GetFunIsOpenByFunId. They follow the ids the
/// panels pass as literals: FormationPanel tabs use 2 + index, MenpaiPanel tabs 11 + index, and
/// MainPanel's buttons trace the same id they lock on (see GameUtil.FuncTrace).
/// </summary>
public static class FunId
{
    /// <summary>
    /// 奇针 (formation tab 1)
    /// </summary>
    public const int QIZHEN = 3;
    /// <summary>
    /// 典籍 (formation tab 2)
    /// </summary>
    public const int DIANJI = 4;
    /// <summary>
    /// 门派比武 (sect tab 1)
    /// </summary>
    public const int LIANGAJNSUO = 12;
    /// <summary>
    /// 门派修炼 (sect tab 2)
    /// </summary>
    public const int STUDY = 13;
    /// <summary>
    /// sect tab 3
    /// </summary>
    public const int MAP = 14;
    public const int GUILD = 17;
    public const int WUGONG_DUNGEON = 19;
    public const int ARENA = 20;
    public const int HUSONG = 21;
    public const int WORLD_BOSS = 22;
    /// <summary>
    /// 日常副本
    /// </summary>
    public const int BRANCH_DUNGEON = 23;
    public const int TOWER = 24;
}
