/*
 * Declares three battle enums: BattleResult (Win, Lose), AbilityConditon listing trigger
 * conditions such as skill casts, hits and attack types, and BattleLifeCycle numbering round
 * phases from ROUND_BEGIN (1) to ROUND_END (10).
 */
using UnityEngine;
using Protobuf;
/// <summary>
/// 战斗判断条件
/// </summary>
public enum BattleResult
{
    Win = 1,
    Lose = 2,
}
public enum AbilityConditon
{
    UNKNOW = 0,
    CAST_SKILL = 1,
    HIT = 2,
    ROUND = 3,
    ROUND8 = 4,
    BE_ATTACK = 5,
    BONUS = 6,
    QUAN_ATTACK = 7,
    DAO_ATTACK = 8,
    JIAN_ATTACK = 9,
    QI_ATTACK = 10,
    JUQI_SPEED_DA = 11,
    BE_BONUS = 12,
    ATTACK_END = 13,
}
public enum BattleLifeCycle
{
    UN_KNOW = 0,
    ROUND_BEGIN = 1,
    CAST_SKILL = 2,
    SKILL_HIT = 3,
    BEFORE_LIANJI = 4,
    LIANJI_BEGIN = 5,
    LIANJI_END = 6,
    BEFORE_LIANJI2 = 7,
    LIANJI2_BEGIN = 8,
    LIANJI_END2 = 9,
    ROUND_END = 10
}
