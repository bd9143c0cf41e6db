/// <summary>
/// Keys of the hot-tip (red dot) checks. ToolsPanel maps each key to its HotTipManager check, and
/// panels attach a key to a button through GERegisterHotTips. Each value is the constant's own name,
/// which SevenDayPanel relies on when it builds "ACTIVITY_SEVEN_DAY" + n and "ACTIVITY_SEVEN_TAB" + n.
/// </summary>
public static class StringKey
{
    /// <summary>
    /// The keys are plain strings compared by value, so two constants with the same text would
    /// share one check and one red dot; every value here is distinct.
    /// </summary>
    public const string MAIN_TIPS = "MAIN_TIPS";
    public const string MAIN_FORMATION_TIPS = "MAIN_FORMATION_TIPS";
    public const string MAIN_BAG_TIPS = "MAIN_BAG_TIPS";
    public const string MAIN_WUGONG_TIPS = "MAIN_WUGONG_TIPS";
    public const string MAIN_DUNGEON_TIPS = "MAIN_DUNGEON_TIPS";
    public const string MAIN_MENPAI_TIPS = "MAIN_MENPAI_TIPS";
    /// <summary>
    /// These are const, so their values are compiled into each caller; changing a value without
    /// rebuilding those callers leaves them using the old text.
    /// </summary>
    public const string FORMATION_HERO_TIPS = "FORMATION_HERO_TIPS";
    public const string FORMATION_QZ_TIPS = "FORMATION_QZ_TIPS";
    public const string FORMATION_DJ_TIPS = "FORMATION_DJ_TIPS";
    public const string FORMATION_EQUIP_ONE_TIPS = "FORMATION_EQUIP_ONE_TIPS";
    public const string FORMATION_DJ_ONE_TIPS = "FORMATION_DJ_ONE_TIPS";
    public const string FORMATION_QZ_ONE_TYPE_TIPS = "FORMATION_QZ_ONE_TYPE_TIPS";
    public const string FORMATION_QZ_ONE_TIPS = "FORMATION_QZ_ONE_TIPS";
    public const string BAG_WUGONG_ONE_TIPS = "BAG_WUGONG_ONE_TIPS";
    public const string BAG_WUGONG_ONE_STUDY_TIPS = "BAG_WUGONG_ONE_STUDY_TIPS";
    public const string BAG_WUGONG_ONE_JJ_TIPS = "BAG_WUGONG_ONE_JJ_TIPS";
    public const string BAG_FRAG_ONE_TIPS = "BAG_FRAG_ONE_TIPS";
    public const string WUGONG_ONE_TIPS = "WUGONG_ONE_TIPS";
    public const string WUGONG_ONE_LV_TIPS = "WUGONG_ONE_LV_TIPS";
    public const string WUGONG_ONE_LV10_TIPS = "WUGONG_ONE_LV10_TIPS";
    public const string WUGONG_ONE_TUPO_TIPS = "WUGONG_ONE_TUPO_TIPS";
    public const string WUGONG_ONE_ZS_TIPS = "WUGONG_ONE_ZS_TIPS";
    public const string WUGONG_ONE_JJ_TIPS = "WUGONG_ONE_JJ_TIPS";
    public const string DUNGEON_LEVEL_REWARD_TIPS = "DUNGEON_LEVEL_REWARD_TIPS";
    public const string DUNGEON_FAST_BATTLE_TIPS = "DUNGEON_FAST_BATTLE_TIPS";
    public const string DUNGEON_REWARD_TIPS = "DUNGEON_REWARD_TIPS";
    public const string ADS_TIPS = "ADS_TIPS";
    public const string SIGN_TIPS = "SIGN_TIPS";
    public const string MAIL_TIPS = "MAIL_TIPS";
    public const string TASK_TIPS = "TASK_TIPS";
    public const string TASK_DAILY_TIPS = "TASK_DAILY_TIPS";
    public const string TASK_TOTAL_TIPS = "TASK_TOTAL_TIPS";
    public const string CHAT_TIPS = "CHAT_TIPS";
    public const string CHAT_WORLD_TIPS = "CHAT_WORLD_TIPS";
    public const string CHAT_GUILD_TIPS = "CHAT_GUILD_TIPS";
    public const string ACTIVITY_NEW_LOGIN = "ACTIVITY_NEW_LOGIN";
    public const string ACTIVITY_KE_ZHAN = "ACTIVITY_KE_ZHAN";
    public const string ACTIVITY_SEVEN_LOGIN = "ACTIVITY_SEVEN_LOGIN";
    /// <summary>
    /// Only days 1 to 7 exist, so a key built as ACTIVITY_SEVEN_DAY plus a number outside 1..7
    /// matches none of these constants and finds no check.
    /// </summary>
    public const string ACTIVITY_SEVEN_DAY1 = "ACTIVITY_SEVEN_DAY1";
    public const string ACTIVITY_SEVEN_DAY2 = "ACTIVITY_SEVEN_DAY2";
    public const string ACTIVITY_SEVEN_DAY3 = "ACTIVITY_SEVEN_DAY3";
    public const string ACTIVITY_SEVEN_DAY4 = "ACTIVITY_SEVEN_DAY4";
    public const string ACTIVITY_SEVEN_DAY5 = "ACTIVITY_SEVEN_DAY5";
    public const string ACTIVITY_SEVEN_DAY6 = "ACTIVITY_SEVEN_DAY6";
    public const string ACTIVITY_SEVEN_DAY7 = "ACTIVITY_SEVEN_DAY7";
    /// <summary>
    /// Tabs run from 1 to 4 only; appending 0, or 5 and up, yields a string that is not a key here.
    /// </summary>
    public const string ACTIVITY_SEVEN_TAB1 = "ACTIVITY_SEVEN_TAB1";
    public const string ACTIVITY_SEVEN_TAB2 = "ACTIVITY_SEVEN_TAB2";
    public const string ACTIVITY_SEVEN_TAB3 = "ACTIVITY_SEVEN_TAB3";
    public const string ACTIVITY_SEVEN_TAB4 = "ACTIVITY_SEVEN_TAB4";
    public const string HUODONG_TIPS = "HUODONG_TIPS";
    /// <summary>
    /// The six tab keys are numbered from 1 and are separate constants, so another tab needs its
    /// own constant here and its own mapping to a check.
    /// </summary>
    public const string HUODONG_TAB1_TIPS = "HUODONG_TAB1_TIPS";
    public const string HUODONG_TAB2_TIPS = "HUODONG_TAB2_TIPS";
    public const string HUODONG_TAB3_TIPS = "HUODONG_TAB3_TIPS";
    public const string HUODONG_TAB4_TIPS = "HUODONG_TAB4_TIPS";
    public const string HUODONG_TAB5_TIPS = "HUODONG_TAB5_TIPS";
    public const string HUODONG_TAB6_TIPS = "HUODONG_TAB6_TIPS";
    public const string CALL_TIPS = "CALL_TIPS";
    public const string WGDUNGEON_TIPS = "WGDUNGEON_TIPS";
    public const string ARENA_TIPS = "ARENA_TIPS";
    public const string HUSONG_TIPS = "HUSONG_TIPS";
    public const string BOSS_TIPS = "BOSS_TIPS";
    /// <summary>
    /// The value is spelled the same as the constant name, so any lookup by string must use this
    /// exact spelling.
    /// </summary>
    public const string DAILYNGEON_TIPS = "DAILYNGEON_TIPS";
    public const string GUILD_TIPS = "GUILD_TIPS";
    public const string TOWER_TIPS = "TOWER_TIPS";
    public const string CALL_NORMAL_TIPS = "CALL_NORMAL_TIPS";
    public const string CALL_HIGH_TIPS = "CALL_HIGH_TIPS";
    public const string MENPAI_PVP_TIPS = "MENPAI_PVP_TIPS";
    public const string MENPAI_XIULIAN_TIPS = "MENPAI_XIULIAN_TIPS";
}
