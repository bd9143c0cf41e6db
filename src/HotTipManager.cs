/*
 * Decides whether red-dot hints should show for game screens by polling singleton managers and
 * config providers for claimable rewards, free attempts or affordable upgrades. Every checker uses
 * one calling convention: it receives an object array whose slot 0 holds a boxed bool flag, which
 * checkers only ever set to true. For per-item checks, slot 1 holds a nested object array of
 * arguments such as a day, slot, page or entity id. Aggregate checkers call their children in a
 * fixed order and return as soon as the flag turns true, so earlier checks cut later ones short.
 * Nested checks get a fresh array of their own and copy a true result into the caller's flag, so
 * callers must seed slot 0 with a boxed bool, because unboxing null throws.
 */
using System.Collections.Generic;
using DG.Tweening;
using Google.Protobuf.Collections;
using Protobuf;
using UnityEngine;

/// <summary>
/// Static-only class with no state of its own. Every answer depends on what the managers and
/// providers hold at call time, so a check reflects the data as it is when it runs.
/// </summary>
public class HotTipManager
{
	#region 主界面

	/// <summary>
	/// Categories are tried from ads down to general events, and the first one that sets the flag
	/// ends the walk. Reordering changes only which checks run, not the final answer, because no
	/// child ever resets the flag to false.
	/// </summary>
	public static void GetMainTips(object[] info)
	{
		GetAdsTips(info);
		if ((bool)info[0])
		{
			return;
		}
		GetSignTips(info);
		if ((bool)info[0])
		{
			return;
		}
		GetMailTips(info);
		if ((bool)info[0])
		{
			return;
		}
		GetTaskTips(info);
		if ((bool)info[0])
		{
			return;
		}
		GetChatTips(info);
		if ((bool)info[0])
		{
			return;
		}
		GetCallTips(info);
		if ((bool)info[0])
		{
			return;
		}
		GetWgDungeonTips(info);
		if ((bool)info[0])
		{
			return;
		}
		GetArenaTips(info);
		if ((bool)info[0])
		{
			return;
		}
		GetHusongTips(info);
		if ((bool)info[0])
		{
			return;
		}
		GetBossTips(info);
		if ((bool)info[0])
		{
			return;
		}
		GetDailyDungeonTips(info);
		if ((bool)info[0])
		{
			return;
		}
		GetGuildTips(info);
		if ((bool)info[0])
		{
			return;
		}
		GetTowerTips(info);
		if ((bool)info[0])
		{
			return;
		}
		GetActivityNewLoginTips(info);
		if ((bool)info[0])
		{
			return;
		}
		GetActivityKezhanTips(info);
		if ((bool)info[0])
		{
			return;
		}
		GetActivitySevenDayTips(info);
		if ((bool)info[0])
		{
			return;
		}
		GetHuodongTips(info);
		if ((bool)info[0])
		{
			return;
		}
	}
	//摇一摇红点
	public static void GetAdsTips(object[] info)
	{
		//广告次数
		if(Singleton<ShopManager>.Instance.AdTimes<20&&Singleton<TimeManager>.Instance.GetCurrentSecond()-Singleton<ShopManager>.Instance.AdCdTimes>=30)
		{
			// Fires only while fewer than 20 ad views were used and at least 30 seconds have
			// passed since the stored cooldown second. With now at 1000 and AdCdTimes at 975 the
			// gap is 25, so no hint shows.
			info[0] = true;
			return;
		}
	}

    public static void GetSignTips(object[] info)
    {
		// A status of 2 is the only value that suppresses the hint; every other status of the sign
		// mission sets the flag.
		if (Singleton<PlayerManager>.Instance.GetSignMission().Status == 2)
        {
			return;
        }
		info[0] = true;
    }

	public static void GetNewPlayerTips(object[] info)
	{
	}

	public static void GetMailTips(object[] info)
	{
		// Any single unread mail is enough, and the loop stops at the first one. An empty list
		// leaves the flag untouched.
		var list = Singleton<ShejiaoManager>.Instance.GetMailList();
		if (list.Count>0)
		{
			for (int i = 0; i < list.Count; i++)
			{
				if (!list[i].Read)
				{
					info[0] = true;
					break;
				}
			}
		}
	}

    public static void GetTaskTips(object[] info)
    {
        // Daily missions are checked before achievements; achievements run only when no daily hint
        // was found.
        GetTaskDailyTips(info);
        if ((bool)info[0])
        {
            return;
        }
		GetTaskAllTips(info);
		if ((bool)info[0])
		{
			return;
		}
    }
	public static void GetTaskDailyTips(object[] info)
    {
		// finished counts dailies with status 2 and feeds the tier rewards below. It only reaches
		// its full value when the first loop runs to the end without finding a claimable mission.
		int finished = 0;
		var dailys = Singleton<PlayerManager>.Instance.GetMissionListByType((int)MissionType.DAILY);
		for (int i = 0; i < dailys.Count; i++)
        {
			if (dailys[i].Status==2)
            {
				finished++;
			}
			else
			{
				// An unclaimed daily whose progress has reached its config target is claimable at
				// once; for example, process 5 against target 5 sets the flag.
				if (dailys[i].Process >= Singleton<MissionProvider>.Instance.GetConfById(dailys[i].Id).target)
				{
					info[0] = true;
					return;
				}
			}
        }
		for (int i = 1; i <=3; i++)
		{
			// With five finished dailies, reward 2 needing 4, and 2 absent from GainDaily, the
			// flag is set. Tiers whose id is already in GainDaily are ignored.
			var conf = Singleton<DailyMissionRewardProvider>.Instance.GetConfById(i);
			if (conf != null)
			{
				// As many completed dailies as the reward's need are required. Reward ids 1 to 3 are
				// tried and missing configs are skipped.
				if (finished>=conf.need&&!Singleton<PlayerManager>.Instance.GainDaily.Contains(i))
                {
					info[0] = true;
					return;
				}
			}
		}
	}
	public static void GetTaskAllTips(object[] info)
	{
		// Uses the same claimable rule as the dailies but over CHENGJIU missions, with no tier
		// rewards; the dailys variable holds those missions here.
		var dailys = Singleton<PlayerManager>.Instance.GetMissionListByType((int)MissionType.CHENGJIU);
		for (int i = 0; i < dailys.Count; i++)
		{
			if (dailys[i].Status != 2)
			{
				if (dailys[i].Process >= Singleton<MissionProvider>.Instance.GetConfById(dailys[i].Id).target)
				{
					info[0] = true;
					return;
				}
			}
		}
	}

    public static void GetChatTips(object[] info)
    {
		// World chat is consulted first. Both children just mirror the boolean new-message flags
		// kept by ShejiaoManager.
		GetChatWorldTips(info);
		if ((bool)info[0])
		{
			return;
		}
		GetChatGuildTips(info);
		if ((bool)info[0])
		{
			return;
		}
	}
	public static void GetChatWorldTips(object[] info)
	{
		if (Singleton<ShejiaoManager>.Instance.WorldNewMessage)
		{
			info[0] = true;
		}
	}
	public static void GetChatGuildTips(object[] info)
	{
		if (Singleton<ShejiaoManager>.Instance.GuildNewMessage)
		{
			info[0] = true;
		}
	}

	//新手七日登录红点
	public static void GetActivityNewLoginTips(object[] info)
	{
		var newLoginMission = Singleton<PlayerManager>.Instance.GetNewLoginMission();
		// No new-login mission means no hint; otherwise any status other than 2 sets the flag.
		if (newLoginMission == null) return;
		if (newLoginMission.Status != 2)
		{
			info[0] = true;
		}
	}
	//可战一二
	public static void GetActivityKezhanTips(object[] info)
    {
        // Iteration 0 pairs KezhanGain1 with hour 12, and iteration 1 pairs KezhanGain2 with hour
        // 18. A slot shows a hint when its gain is zero or less and the local hour has reached its
        // threshold.
        for (int i = 0; i < 2; i++)
        {
			var gain = i == 0 ? Singleton<PlayerManager>.Instance.KezhanGain1 : Singleton<PlayerManager>.Instance.KezhanGain2;
			// Server time is taken as seconds since the Unix epoch. The DateTime built here has
			// Unspecified kind, which ToLocalTime treats as UTC, so the hour compared is the
			// device's local hour. Example: at local 13:00 with KezhanGain1 at 0, slot 0 fires,
			// while slot 1 waits until 18:00.
			System.DateTime utcStartTime = new System.DateTime(1970, 1, 1);
			utcStartTime= utcStartTime.AddSeconds(Singleton<PlayerManager>.Instance.GetServerTime());
			System.DateTime now = utcStartTime.ToLocalTime();
			if (gain<=0&& now.Hour >= (i == 0 ? 12 : 18))
			{
				info[0] = true;
				return;
			}
		}
	}
	//开服七日
	public static void GetActivitySevenDayTips(object[] info)
	{
		// Once the seven-day event is out of date, no day is checked; otherwise days 1 to 7 are
		// tried in order.
		if (Singleton<PlayerManager>.Instance.IsSevenMissionOutDate()) return;
		GetActivitySevenDay1Tips(info);
		if ((bool)info[0])
		{
			return;
		}
		GetActivitySevenDay2Tips(info);
		if ((bool)info[0])
		{
			return;
		}
		GetActivitySevenDay3Tips(info);
		if ((bool)info[0])
		{
			return;
		}
		GetActivitySevenDay4Tips(info);
		if ((bool)info[0])
		{
			return;
		}
		GetActivitySevenDay5Tips(info);
		if ((bool)info[0])
		{
			return;
		}
		GetActivitySevenDay6Tips(info);
		if ((bool)info[0])
		{
			return;
		}
		GetActivitySevenDay7Tips(info);
		if ((bool)info[0])
		{
			return;
		}
	}
    public static void GetActivitySevenDay1Tips(object[] info)
    {
		var day = 1;
        // The progress of seven-day item 1 acts as the number of unlocked days. With Process 3,
        // days 1 to 3 are examined and days 4 to 7 are skipped.
        if (Singleton<PlayerManager>.Instance.GetSevenItemById(1).Process>=day)
        {
			// The day reaches each tab checker in a fresh array whose slot 1 holds { day }. The
			// tabs therefore write only to obj, and a true result is copied into info here.
			var obj = new object[] { false , new object[] { day } };
			GetActivitySevenTab1Tips(obj);
			if ((bool)obj[0])
			{
				info[0] = true;
				return;
			}
			GetActivitySevenTab2Tips(obj);
			if ((bool)obj[0])
			{
				info[0] = true;
				return;
			}
			GetActivitySevenTab3Tips(obj);
			if ((bool)obj[0])
			{
				info[0] = true;
				return;
			}
			GetActivitySevenTab4Tips(obj);
			if ((bool)obj[0])
			{
				info[0] = true;
				return;
			}
		}
	}
    /// <summary>
    /// Identical to day 1 except for the day number, so all seven day methods must change together
    /// when the tab list changes.
    /// </summary>
    public static void GetActivitySevenDay2Tips(object[] info)
    {
		var day = 2;
		if (Singleton<PlayerManager>.Instance.GetSevenItemById(1).Process >= day)
		{
			var obj = new object[] { false, new object[] { day } };
			GetActivitySevenTab1Tips(obj);
			if ((bool)obj[0])
			{
				info[0] = true;
				return;
			}
			GetActivitySevenTab2Tips(obj);
			if ((bool)obj[0])
			{
				info[0] = true;
				return;
			}
			GetActivitySevenTab3Tips(obj);
			if ((bool)obj[0])
			{
				info[0] = true;
				return;
			}
			GetActivitySevenTab4Tips(obj);
			if ((bool)obj[0])
			{
				info[0] = true;
				return;
			}
		}
	}
	public static void GetActivitySevenDay3Tips(object[] info)
	{
		var day = 3;
		if (Singleton<PlayerManager>.Instance.GetSevenItemById(1).Process >= day)
		{
			var obj = new object[] { false, new object[] { day } };
			GetActivitySevenTab1Tips(obj);
			if ((bool)obj[0])
			{
				info[0] = true;
				return;
			}
			GetActivitySevenTab2Tips(obj);
			if ((bool)obj[0])
			{
				info[0] = true;
				return;
			}
			GetActivitySevenTab3Tips(obj);
			if ((bool)obj[0])
			{
				info[0] = true;
				return;
			}
			GetActivitySevenTab4Tips(obj);
			if ((bool)obj[0])
			{
				info[0] = true;
				return;
			}
		}
	}
	public static void GetActivitySevenDay4Tips(object[] info)
	{
		var day = 4;
		if (Singleton<PlayerManager>.Instance.GetSevenItemById(1).Process >= day)
		{
			var obj = new object[] { false, new object[] { day } };
			GetActivitySevenTab1Tips(obj);
			if ((bool)obj[0])
			{
				info[0] = true;
				return;
			}
			GetActivitySevenTab2Tips(obj);
			if ((bool)obj[0])
			{
				info[0] = true;
				return;
			}
			GetActivitySevenTab3Tips(obj);
			if ((bool)obj[0])
			{
				info[0] = true;
				return;
			}
			GetActivitySevenTab4Tips(obj);
			if ((bool)obj[0])
			{
				info[0] = true;
				return;
			}
		}
	}
	public static void GetActivitySevenDay5Tips(object[] info)
	{
		var day = 5;
		if (Singleton<PlayerManager>.Instance.GetSevenItemById(1).Process >= day)
		{
			var obj = new object[] { false, new object[] { day } };
			GetActivitySevenTab1Tips(obj);
			if ((bool)obj[0])
			{
				info[0] = true;
				return;
			}
			GetActivitySevenTab2Tips(obj);
			if ((bool)obj[0])
			{
				info[0] = true;
				return;
			}
			GetActivitySevenTab3Tips(obj);
			if ((bool)obj[0])
			{
				info[0] = true;
				return;
			}
			GetActivitySevenTab4Tips(obj);
			if ((bool)obj[0])
			{
				info[0] = true;
				return;
			}
		}
	}
	public static void GetActivitySevenDay6Tips(object[] info)
	{
		var day = 6;
		if (Singleton<PlayerManager>.Instance.GetSevenItemById(1).Process >= day)
		{
			var obj = new object[] { false, new object[] { day } };
			GetActivitySevenTab1Tips(obj);
			if ((bool)obj[0])
			{
				info[0] = true;
				return;
			}
			GetActivitySevenTab2Tips(obj);
			if ((bool)obj[0])
			{
				info[0] = true;
				return;
			}
			GetActivitySevenTab3Tips(obj);
			if ((bool)obj[0])
			{
				info[0] = true;
				return;
			}
			GetActivitySevenTab4Tips(obj);
			if ((bool)obj[0])
			{
				info[0] = true;
				return;
			}
		}
	}
	/// <summary>
	/// Day 7 is the last one checked; an item 1 progress of 7 or more unlocks every day.
	/// </summary>
	public static void GetActivitySevenDay7Tips(object[] info)
	{
		var day = 7;
		if (Singleton<PlayerManager>.Instance.GetSevenItemById(1).Process >= day)
		{
			var obj = new object[] { false, new object[] { day } };
			GetActivitySevenTab1Tips(obj);
			if ((bool)obj[0])
			{
				info[0] = true;
				return;
			}
			GetActivitySevenTab2Tips(obj);
			if ((bool)obj[0])
			{
				info[0] = true;
				return;
			}
			GetActivitySevenTab3Tips(obj);
			if ((bool)obj[0])
			{
				info[0] = true;
				return;
			}
			GetActivitySevenTab4Tips(obj);
			if ((bool)obj[0])
			{
				info[0] = true;
				return;
			}
		}
	}

	public static void GetActivitySevenTab1Tips(object[] info)
    {
		// Slot 1 must be an object array whose first element is a boxed int day; otherwise the
		// casts throw.
		var day = (int)((object[])info[1])[0];
		// Tab 1 reads the first id list of that day's server-day config; tabs 2 and 3 read indexes
		// 1 and 2.
		var list = Singleton<ServerDayProvider>.Instance.GetConfById(day).items[0];
	
		for (int i = 0; i < list.Count; i++)
		{
			var itemCfg = Singleton<SevenDayItemProvider>.Instance.GetConfById(list[i]);
			// Ids that have no seven-day item config are skipped.
			if (itemCfg != null)
			{
				for (int j = 0; j < itemCfg.target.Count; j++)
				{
					var target = itemCfg.target[j];
					var item = Singleton<PlayerManager>.Instance.GetSevenItemById(itemCfg.id);
					// Each target index j is a separate reward stage. With targets [1, 3, 5],
					// Process 3 and GainList {0}, stage 1 is reached and unclaimed, so the flag is
					// set.
					if (item.Process>=target&&!item.GainList.Contains(j))
                    {
						info[0] = true;
						return;
					}
				}
			}
		}
	}
	public static void GetActivitySevenTab2Tips(object[] info)
	{
		var day = (int)((object[])info[1])[0];
		// Applies the same staged-target rule as tab 1 to the second id list of the day.
		var list = Singleton<ServerDayProvider>.Instance.GetConfById(day).items[1];

		for (int i = 0; i < list.Count; i++)
		{
			var itemCfg = Singleton<SevenDayItemProvider>.Instance.GetConfById(list[i]);
			if (itemCfg != null)
			{
				for (int j = 0; j < itemCfg.target.Count; j++)
				{
					var target = itemCfg.target[j];
					var item = Singleton<PlayerManager>.Instance.GetSevenItemById(itemCfg.id);
					if (item.Process >= target && !item.GainList.Contains(j))
					{
						info[0] = true;
						return;
					}
				}
			}
		}
	}
	public static void GetActivitySevenTab3Tips(object[] info)
	{
		var day = (int)((object[])info[1])[0];
		// Applies the staged-target rule to the third id list of the day.
		var list = Singleton<ServerDayProvider>.Instance.GetConfById(day).items[2];

		for (int i = 0; i < list.Count; i++)
		{
			var itemCfg = Singleton<SevenDayItemProvider>.Instance.GetConfById(list[i]);
			if (itemCfg != null)
			{
				for (int j = 0; j < itemCfg.target.Count; j++)
				{
					var target = itemCfg.target[j];
					var item = Singleton<PlayerManager>.Instance.GetSevenItemById(itemCfg.id);
					if (item.Process >= target && !item.GainList.Contains(j))
					{
						info[0] = true;
						return;
					}
				}
			}
		}
	}
	public static void GetActivitySevenTab4Tips(object[] info)
	{
	}

	//活动
	public static void GetHuodongTips(object[] info)
	{
		// With no active event ids, none of the tabs are consulted.
		if(Singleton<HuodongManager>.Instance.ActiveIds.Count==0)
			return;
		
		GetHuodongTab1Tips(info);
		if ((bool)info[0])
		{
			return;
		}
		GetHuodongTab2Tips(info);
		if ((bool)info[0])
		{
			return;
		}
		GetHuodongTab3Tips(info);
		if ((bool)info[0])
		{
			return;
		}
		GetHuodongTab4Tips(info);
		if ((bool)info[0])
		{
			return;
		}
		GetHuodongTab5Tips(info);
		if ((bool)info[0])
		{
			return;
		}
		GetHuodongTab6Tips(info);
		if ((bool)info[0])
		{
			return;
		}
	}
    public static void GetHuodongTab1Tips(object[] info)
    {
        // Runs only when the current event types include TOTAL_CHARGE. An id without an event
        // config, or missing charge info, yields no hint.
        if (Singleton<HuodongManager>.Instance.GetTotalHuodongType().Contains(HuodongType.TOTAL_CHARGE)) {
			int accLoginId = Singleton<HuodongManager>.Instance.GetHuodongIdByType(HuodongType.TOTAL_CHARGE);
			if (Singleton<HuodongProvider>.Instance.GetConfById(accLoginId) == null)
			{
				return;
			}
			PBHuodongAccCharge accChargeInfo = Singleton<HuodongManager>.Instance.HuodongInfo.AccCharge;
			if (accChargeInfo == null) return;
			// Every charge tier of this event is checked: a tier is claimable when its id is not
			// in Gains and Process has reached its need. The return inside the ForEach callback
			// only ends that callback, so later tiers are still visited.
			Singleton<AccChargeProvider>.Instance.GetConfListByCondition((AccChargeCfg e) => {
				return e.huodong_id == accLoginId;
			}).ForEach((AccChargeCfg e) => {
				if (!accChargeInfo.Gains.Contains(e.id) && accChargeInfo.Process >= e.need)
				{
					info[0] = true;
					return;
				}
			});
		}
    }
    public static void GetHuodongTab2Tips(object[] info)
    {
		if (Singleton<HuodongManager>.Instance.GetTotalHuodongType().Contains(HuodongType.CONSUME_TURNTABLE))
		{
			// A turntable score of 2500 or more is enough for a hint.
			if (Singleton<HuodongManager>.Instance.HuodongInfo.Turntable.Score >= 2500)
            {
				info[0] = true;
				return;
			}
		}
	}
	public static void GetHuodongTab3Tips(object[] info)
	{
	}
	public static void GetHuodongTab4Tips(object[] info)
	{
	}
	public static void GetHuodongTab5Tips(object[] info)
	{
	}
	public static void GetHuodongTab6Tips(object[] info)
	{
		// Mirrors the charge check but for ACC_LOGIN, comparing login progress with each entry's
		// day. For example, Process 3 makes the entries for days 1 to 3 claimable unless their ids
		// are already in Gains.
		if (Singleton<HuodongManager>.Instance.GetTotalHuodongType().Contains(HuodongType.ACC_LOGIN))
		{
			int accLoginId = Singleton<HuodongManager>.Instance.GetHuodongIdByType(HuodongType.ACC_LOGIN);
			if (Singleton<HuodongProvider>.Instance.GetConfById(accLoginId) == null)
			{
				return;
			}
			PBAccLoginInfo accLoginInfo = Singleton<HuodongManager>.Instance.HuodongInfo.AccLogin;
			if (accLoginInfo == null) return;
			Singleton<HuodongAccLoginProvider>.Instance.GetConfListByCondition((HuodongAccLoginCfg e) => {
				return e.huodong_id == accLoginId;
			}).ForEach((HuodongAccLoginCfg e) => {
				if (!accLoginInfo.Gains.Contains(e.id) && accLoginInfo.Process >= e.day)
				{
					info[0] = true;
					return;
				}
			});
		}
	}

	#endregion

	#region 补给界面

	public static void GetCallTips(object[] info)
    {
		// Two free-summon flags are checked, normal first; either one being set shows the hint.
		GetCallNormalTips(info);
		if ((bool)info[0])
		{
			return;
		}
		GetCallHighTips(info);
		if ((bool)info[0])
		{
			return;
		}
	}
	public static void GetCallNormalTips(object[] info)
	{

		if (Singleton<PlayerManager>.Instance.NormalFree)
		{
			info[0] = true;
		}
	}
	public static void GetCallHighTips(object[] info)
	{

		if (Singleton<PlayerManager>.Instance.HighFree)
		{
			info[0] = true;
		}
	}

	#endregion

	#region 副本界面

	public static void GetWgDungeonTips(object[] info)
    {
		// Every check in this region first asks FunOpenProvider whether its feature is open. A
		// closed feature never shows a hint, whatever attempts remain.
		if (!Singleton<FunOpenProvider>.Instance.GetFunIsOpenByFunId(FunId.WUGONG_DUNGEON))
		{
			return;
		}
		if (Singleton<DungeonManager>.Instance.WgDungeonTimes > 0)
		{
			info[0] = true;
		}
	}
	public static void GetArenaTips(object[] info)
	{
		if (!Singleton<FunOpenProvider>.Instance.GetFunIsOpenByFunId(FunId.ARENA))
		{
			return;
		}
		if (Singleton<PlayerManager>.Instance.ArenaTimes > 0)
		{
			info[0] = true;
		}
	}
	public static void GetHusongTips(object[] info)
	{
		if (!Singleton<FunOpenProvider>.Instance.GetFunIsOpenByFunId(FunId.HUSONG))
		{
			return;
		}
		// Either remaining escorts or remaining robberies count.
		if (Singleton<DungeonManager>.Instance.BaokuInfo.HusongTimes > 0 || Singleton<DungeonManager>.Instance.BaokuInfo.RobTimes>0)
		{
			info[0] = true;
		}
	}
	public static void GetBossTips(object[] info)
	{
		if (!Singleton<FunOpenProvider>.Instance.GetFunIsOpenByFunId(FunId.WORLD_BOSS))
		{
			return;
		}
		// The boss hint is limited to hours 9 through 20 inclusive of the current time date: at
		// 20:59 it can still show, and at 21:00 it cannot.
		if (Singleton<TimeManager>.GetInstance().GetCurrentTimeDate().Hour < 9 || Singleton<TimeManager>.GetInstance().GetCurrentTimeDate().Hour > 20)
		{
			return;
		}
		if (Singleton<DungeonManager>.Instance.BossTimes > 0)
		{
			info[0] = true;
		}
	}
	public static void GetDailyDungeonTips(object[] info)
	{
		if (!Singleton<FunOpenProvider>.Instance.GetFunIsOpenByFunId(FunId.BRANCH_DUNGEON))
		{
			return;
		}
		// Any daily dungeon entry with attempts above zero is enough.
		for (int i = 0; i < Singleton<DungeonManager>.Instance.DailyTimes.Count; i++)
		{
			if (Singleton<DungeonManager>.Instance.DailyTimes[i] > 0)
			{
				info[0] = true;
				return;
			}
		}
	}
	public static void GetGuildTips(object[] info)
	{
		if (!Singleton<FunOpenProvider>.Instance.GetFunIsOpenByFunId(FunId.GUILD))
		{
			return;
		}
	}
	public static void GetTowerTips(object[] info)
	{
		if (!Singleton<FunOpenProvider>.Instance.GetFunIsOpenByFunId(FunId.TOWER))
		{
			return;
		}
		// Resets used are compared with the tower_reset allowance in the VIP config for the
		// player's current VIP level. With an allowance of 2 and one reset used, the hint shows.
		if (Singleton<DungeonManager>.Instance.GetTowerInfo().ResetTimes < Singleton<VipProvider>.Instance.GetConfById(Singleton<VipManager>.Instance.VipInfo.VipLevel).tower_reset)
		{
			info[0] = true;
		}
	}

	#endregion

	#region 背包界面

	public static void GetBagTips(object[] info)
	{
	}
	public static void GetWugongTips(object[] info)
	{
	}

	#endregion

	#region 门派界面

	public static void GetMenpaiTips(object[] info)
	{
		// The Pvp, Xiulian and Huazong checks run in that order, and each first gates on its own
		// feature being open.
		GetMenpaiPvpTips(info);
		if ((bool)info[0])
		{
			return;
		}
		GetMenpaiXiulianTips(info);
		if ((bool)info[0])
		{
			return;
		}
		GetMenpaiHuazongTips(info);
		if ((bool)info[0])
		{
			return;
		}
	}
	public static void GetMenpaiPvpTips(object[] info)
    {
		if (!Singleton<FunOpenProvider>.Instance.GetFunIsOpenByFunId(FunId.LIANGAJNSUO))
		{
			return;
		}
		if (Singleton<DungeonManager>.Instance.PvpTimes > 0)
		{
			info[0] = true;
		}
	}
	public static void GetMenpaiXiulianTips(object[] info)
	{
		if (!Singleton<FunOpenProvider>.Instance.GetFunIsOpenByFunId(FunId.STUDY))
		{
			return;
		}
		// Any remaining MpHighFreeTimes sets the flag.
		if (Singleton<PlayerManager>.Instance.MpHighFreeTimes>0)
		{
			info[0] = true;
		}
	}
	public static void GetMenpaiHuazongTips(object[] info)
	{
		if (!Singleton<FunOpenProvider>.Instance.GetFunIsOpenByFunId(FunId.MAP))
		{
			return;
		}
	}

	#endregion

	#region 闯关界面

	public static void GetDungeonTips(object[] info)
    {
		GetDungeonFastBattleTips(info);
		if ((bool)info[0])
		{
			return;
		}
		GetDungeonLevelRewardTips(info);
		if ((bool)info[0])
		{
			return;
		}
		GetDungeonRewardTips(info);
		if ((bool)info[0])
		{
			return;
		}
	}
	public static void GetDungeonFastBattleTips(object[] info)
	{
		// Needs both spare fast battles under the VIP level's fast_times limit and a configured
		// cost of zero or less, so a fast battle that costs something never triggers it.
		if (Singleton<PlayerManager>.Instance.FastBattleTimes < Singleton<VipProvider>.Instance.GetConfById(Singleton<VipManager>.Instance.VipInfo.VipLevel).fast_times
			&&Singleton<SystemProvider>.Instance.GetFastBattleCost()<=0)
		{
			info[0] = true;
			return;
		}
	}
	public static void GetDungeonLevelRewardTips(object[] info)
	{
		// The next main-dungeon reward id comes from DungeonManager, and a missing config means
		// there is nothing to claim. Otherwise the reward is claimable once the player's main id
		// has reached cfg.count, for example count 30 with main id 32.
		int rewardId = Singleton<DungeonManager>.Instance.GetMainRewardId();
		MainDungeonRewardCfg cfg = Singleton<MainDungeonRewardProvider>.Instance.GetConfById(rewardId);
		if (cfg == null)
		{
			return;
		}
		if (cfg.count <= Singleton<PlayerManager>.Instance.GetMainId())
		{
			info[0] = true;
		}
	}
	public static void GetDungeonRewardTips(object[] info)
	{
		// Offline reward ticks of 10 or more show the hint.
		if (Singleton<PlayerManager>.Instance.OfflineRewardTick >= 10)
		{
			info[0] = true;
		}
	}

	#endregion

	#region 武功

	public static void GetFormationTips(object[] info)
	{
		// Checks equipment first, then Dianji entries, then the Qizhen pages.
		GetEquipsTips(info);
		if ((bool)info[0])
		{
			return;
		}
		GetDianjiMainTips(info);
		if ((bool)info[0])
		{
			return;
		}
		GetQzMainTips(info);
		if ((bool)info[0])
		{
			return;
		}
	}
	public static void GetEquipsTips(object[] info)
	{
		// Slots run from 0 up to but not including the last EquipPos value.
		for (int i = 0; i < (int)EquipPos.JIEZHI; i++)
		{
			// Each slot is checked with its own argument array, which holds the slot index in slot
			// 1.
			object[] arg = new object[] { false, new object[] { i } };
			GetWearEquipTipsByPos(arg);
			if ((bool)arg[0])
			{
				info[0] = true;
				break;
			}
		}
	}
	public static void GetWearEquipTipsByPos(object[] info)
	{
		PBEquip wearEquip = null;
		EquipCfg equipCfg = null;
		// wearEquips is indexed by slot from 0, and a value of 0 or less means nothing is worn
		// there.
		RepeatedField<long> wearEquips = Singleton<PlayerManager>.Instance.GetWearEquips();
		int pos = (int)((object[])info[1])[0];

		if (wearEquips[pos] > 0L)
		{
			// If the worn entity id no longer resolves, wearEquip stays null and the slot is
			// treated as empty below.
			var entityWear = Singleton<EquipManager>.Instance.GetEquipByEntityId(wearEquips[pos]);
			if (entityWear != null)
			{
				wearEquip = entityWear;
				equipCfg = Singleton<EquipProvider>.Instance.GetConfById(wearEquip.EquipId);
			}
		}
		var cacherEquips = Singleton<EquipManager>.Instance.GetCacherEquips();
		for (int i = 0; i < cacherEquips.Count; i++)
		{
			var cacherEquip = Singleton<EquipProvider>.Instance.GetConfById(cacherEquips[i].EquipId);
			// Config positions are one higher than slot indexes, so slot 0 is matched with cached
			// equipment whose config pos is 1.
			if ((int)cacherEquip.pos == pos + 1)
			{
				// An empty slot with any fitting cached piece shows the hint.
				if (wearEquip == null)
				{
					info[0] = true;
					break;
				}
				// A candidate must be at least the worn item's config level. It then needs either
				// better quality at the same enhancement level, or equal quality at a higher
				// enhancement level. Example: worn quality 3 at Level 5 versus a candidate of
				// quality 4 at Level 5 fires, but quality 4 at Level 6 does not.
				if (cacherEquip.level>=equipCfg.level)
				{
					if (cacherEquip.quality > equipCfg.quality && cacherEquips[i].Level == wearEquip.Level)
					{
						info[0] = true;
						return;
					}
					if (cacherEquip.quality == equipCfg.quality && cacherEquips[i].Level > wearEquip.Level)
					{
						info[0] = true;
						return;
					}
				}
			}
		}
	}

	public static void GetQzMainTips(object[] info)
	{
		if (!Singleton<FunOpenProvider>.Instance.GetFunIsOpenByFunId(FunId.QIZHEN))
		{
			return;
		}
		// Pages 0 to 7 are checked, and each page's config id is its index plus 1.
		for (int i = 0; i < 8; i++)
		{
			object[] arg = new object[] { false, new object[] { i } };
			GetQizhenPageTips(arg);
			if ((bool)arg[0])
			{
				info[0] = true;
				break;
			}
		}
	}
	public static void GetQizhenPageTips(object[] info)
	{
		if (!Singleton<FunOpenProvider>.Instance.GetFunIsOpenByFunId(FunId.QIZHEN))
		{
			return;
		}
		var page = (int)((object[])info[1])[0];
		var cfg = Singleton<QizhenMaiProvider>.Instance.GetConfById(page + 1);
		// Each zhen entry of the page is checked with the args { page, index }.
		for (int i = 0; i < cfg.zhen_infos.Count; i++)
		{
			object[] arg = new object[] { false, new object[] { page, i } };
			GetQizhenOneTips(arg);
			if ((bool)arg[0])
			{
				info[0] = true;
				break;
			}
		}
	}
	public static void GetQizhenOneTips(object[] info)
	{
		if (!Singleton<FunOpenProvider>.Instance.GetFunIsOpenByFunId(FunId.QIZHEN))
		{
			return;
		}
		int page = (int)((object[])info[1])[0];
		int index = (int)((object[])info[1])[1];

		// A page whose opened state is -1 is skipped entirely.
		if (GameUtil.GetJMOpenedStateByJmPage(page)==-1)
		{
			return;
		}
		var cfg = Singleton<QizhenMaiProvider>.Instance.GetConfById(page + 1);
		QizhenMaiItemCfg itemCfg = Singleton<QizhenMaiItemProvider>.Instance.GetConfById(cfg.zhen_infos[index]);

		//有没有空缺和装备气阵提示
		if (Singleton<PlayerManager>.Instance.QizhenInfo.ContainsKey(itemCfg.id))//有空缺
		{
			var wearQizhen = Singleton<PlayerManager>.Instance.QizhenInfo[itemCfg.id];
			// Candidates come from GetHotTipQizhenList, keyed by Qizhen config id; candidates
			// without a config or of another type are ignored.
			Dictionary<int, long> qizhenList = Singleton<PlayerManager>.Instance.GetHotTipQizhenList();
			if (qizhenList != null)
			{
				foreach (var item in qizhenList)
				{
					var qzCfg = Singleton<QizhenProvider>.Instance.GetConfById(item.Key);
					if (qzCfg != null)
					{
						if (qzCfg.type == itemCfg.type)
						{
							// A worn value of 0 means the slot is empty, so any matching candidate
							// fires. Otherwise the candidate needs strictly higher quality, for
							// example quality 4 against a worn quality 3.
							if (wearQizhen != 0)
							{
								var wearCfg = Singleton<QizhenProvider>.Instance.GetConfById(wearQizhen);
								if (qzCfg.quality > wearCfg.quality)
								{
									info[0] = true;
									return;
								}
							}
							else
							{
								info[0] = true;
								return;
							}
						}
					}
				}
			}
		}
		else
		{
			// When the slot's id is absent from QizhenInfo, the hint depends only on the menpai
			// level having reached the page's active_quality.
			if (Singleton<PlayerManager>.Instance.GetMenpaiLevel() >= cfg.active_quality)
			{
				info[0] = true;
				return;
			}
		}
	}
	public static void GetDianjiMainTips(object[] info)
	{
		if (!Singleton<FunOpenProvider>.Instance.GetFunIsOpenByFunId(FunId.DIANJI))
		{
			return;
		}
		// Every Dianji config is checked by id until one of them fires.
		var cfgList = Singleton<DianjiProvider>.Instance.GetAllConfig();
		for (int i = 0; i < cfgList.Count; i++)
		{
			object[] arg = new object[] { false, new object[] { cfgList[i].id } };
			GetDianjiOneTips(arg);
			if ((bool)arg[0])
			{
				info[0] = true;
				break;
			}
		}
	}
	public static void GetDianjiOneTips(object[] info)
	{
		if (!Singleton<FunOpenProvider>.Instance.GetFunIsOpenByFunId(FunId.DIANJI))
		{
			return;
		}
		var mainId = (int)((object[])info[1])[0];
		var dianjiCfg = Singleton<DianjiProvider>.Instance.GetConfById(mainId);
		// For each required entry that is not yet collected, the hint needs enough of the item
		// named by need.key, for example need 5 with 6 held. For an entry that is collected, it
		// fires unless that entry is already studied or being studied.
		for (int i = 0; i < dianjiCfg.shoulu_need.Count; i++)
		{
			var id = dianjiCfg.shoulu_need[i];
			var detailCfg = Singleton<DianjiDetailProvider>.Instance.GetConfById(id);
			if (!Singleton<DianjiManager>.Instance.ShouluIds.Contains(id))
			{
				if(Singleton<PlayerManager>.Instance.GetItemCountById(detailCfg.need.key)>= detailCfg.need.value)
                {
					info[0] = true;
					break;
				}
			}
			else
			{
				if (!Singleton<DianjiManager>.Instance.StudyedIds.Contains(id) && !Singleton<DianjiManager>.Instance.StudyingIds.Contains(id))
				{
					info[0] = true;
					break;
				}
			}
		}
	}
	#endregion

	#region 武功界面

	/// <summary>
	/// Slot 1 must hold a boxed long entity id, because unboxing a boxed int as long throws
	/// InvalidCastException.
	/// </summary>
	public static void GetWugongOneTips(object[] info)
    {
		GetWugongLvTips(info);
		if ((bool)info[0])
		{
			return;
		}
		GetWugongLv10Tips(info);
		if ((bool)info[0])
		{
			return;
		}
		GetWugongTupoTips(info);
		if ((bool)info[0])
		{
			return;
		}
		GetWugongZsTips(info);
		if ((bool)info[0])
		{
			return;
		}
		GetWugongJingjieTips(info);
		if ((bool)info[0])
		{
			return;
		}
	}
	public static void GetWugongLvTips(object[] info)
	{
		var entityId = (long)((object[])info[1])[0];
		PBWugong wugong = Singleton<PlayerManager>.Instance.GetWugongByEntityId(entityId);
		var curLv = wugong.Level;
		// The level cap comes from the wugong's current break level.
		var nextMaxLv = GameUtil.GetMaxLevelByBreakLevel(wugong.BreakLevel);
		// Upgrading needs room under the break cap; with cap 40 and level 40 no tip shows.
		if (nextMaxLv- curLv>0)
		{
			WugongCfg conf = Singleton<WugongProvider>.Instance.GetConfById(wugong.ConfId);
			long haveItem = Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.XUEXIDIAN);
			// The cost is the study points for one level at the wugong's current level and
			// quality.
			int consume = Singleton<WugongStrenCostProvider>.Instance.GetStrenNeedStudyPoint(wugong.Level, conf.quality, 1);
			if (haveItem >= consume)
			{
				info[0] = true;
				return;
			}
		}
	}
	public static void GetWugongLv10Tips(object[] info)
	{
		var entityId = (long)((object[])info[1])[0];
		PBWugong wugong = Singleton<PlayerManager>.Instance.GetWugongByEntityId(entityId);
		var curLv = wugong.Level;
		var nextMaxLv = GameUtil.GetMaxLevelByBreakLevel(wugong.BreakLevel);
		var rest = nextMaxLv - curLv;
		if (rest> 0)
		{
			// Prices a batch of up to 10 levels: cap 40 and level 35 give rest 5, so the cost of 5
			// levels is compared with the study points held.
			int addLv = Mathf.Min(10, rest);
			WugongCfg conf = Singleton<WugongProvider>.Instance.GetConfById(wugong.ConfId);
			long haveItem = Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.XUEXIDIAN);
			int consume = Singleton<WugongStrenCostProvider>.Instance.GetStrenNeedStudyPoint(wugong.Level, conf.quality, addLv);
			if (haveItem >= consume)
			{
				info[0] = true;
				return;
			}
		}
	}
	public static void GetWugongTupoTips(object[] info)
	{
		var entityId = (long)((object[])info[1])[0];
		PBWugong wugong = Singleton<PlayerManager>.Instance.GetWugongByEntityId(entityId);
		var breakCfg = Singleton<WgBreakProvider>.Instance.GetConfById(wugong.BreakLevel);
		if (breakCfg==null)
        {
			return;
        }
		// A breakthrough needs the level to sit exactly at the break config's max_level, and both
		// pill counts to cover cost_1 and cost_2.
		if (wugong.Level == breakCfg.max_level && Singleton<PlayerManager>.Instance.GetItemCountById(ItemConst.Tupodan) >= breakCfg.cost_1 
			&&Singleton<PlayerManager>.Instance.GetItemCountById(ItemConst.TupodanHigh) >= breakCfg.cost_2)
		{
			info[0] = true;
			return;
		}
	}
	public static void GetWugongZsTips(object[] info)
	{
		var entityId = (long)((object[])info[1])[0];
		PBWugong wugong = Singleton<PlayerManager>.Instance.GetWugongByEntityId(entityId);
		var conf = Singleton<WugongProvider>.Instance.GetConfById(wugong.ConfId);
		// Runs only when fewer moves are active than the config lists. The cost row sought is the
		// next move level with type 1 and the same quality, so 2 active moves look for level 3.
		var activeCount = GameUtil.GetActiveZhaoshiCount(wugong);
		if (activeCount < conf.zhaoshi_id.Count)
		{
			var zsCfg = Singleton<WgZsCostProvider>.Instance.GetConfByCondition(e => {
				return e.level == activeCount + 1 && e.type == 1 && e.quality==conf.quality;
			});
			if (zsCfg==null)
            {
				return;
            }
			if (Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.TONGQIAN) >= zsCfg.coin && wugong.Level >= zsCfg.need_level)
			{
				// Every listed cost must be covered, and the first item that falls short ends the
				// check without a hint.
				for (int i = 0; i < zsCfg.cost.Count; i++)
				{
					var cost = zsCfg.cost[i];
					if (Singleton<PlayerManager>.Instance.GetItemCountById(cost.key) < cost.value)
					{
						return;
					}
				}
				info[0] = true;
				return;
			}
		} 
	}
	public static void GetWugongJingjieTips(object[] info)
    {
		var entityId = (long)((object[])info[1])[0];
		PBWugong wugong = Singleton<PlayerManager>.Instance.GetWugongByEntityId(entityId);
		var conf = Singleton<WugongProvider>.Instance.GetConfById(wugong.ConfId);
		var curJingjie = wugong.Jingjie;
		// Jingjie 10 is treated as the cap.
		if (curJingjie== 10)
		{
			return;
		}
		WugongJJCostCfg jingjieCost = Singleton<WugongJJCostProvider>.Instance.GetConfById(conf.jj_cost);
		// Both cost arrays are indexed by the current jingjie, so jingjie 3 reads cost[3] and
		// cost_coin[3].
		int cost = jingjieCost.cost[curJingjie];
		// The required item id is the config id plus 20000, so config 105 needs item 20105.
		var needItemId = conf.id + 20000;
		if (Singleton<PlayerManager>.Instance.GetItemCountById(needItemId) >= cost&&
			Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.TONGQIAN) >= jingjieCost.cost_coin[curJingjie])
		{
			info[0] = true;
			return;
		}
	}
	public static void GetBagWugongTips(object[] info)
    {
		GetBagWugongStudyTips(info);
		if ((bool)info[0])
		{
			return;
		}
		GetBagWugongJjTips(info);
		if ((bool)info[0])
		{
			return;
		}
	}
	public static void GetBagWugongStudyTips(object[] info)
	{
		// Bag checks take a boxed int book id in slot 1, unlike the long entity ids of the
		// per-wugong checks.
		var entityId = (int)((object[])info[1])[0];
		// A book whose wugong is not yet learned always shows a hint.
		if (!Singleton<PlayerManager>.Instance.IsStudyWugongByBookId(entityId))
		{
			info[0] = true;
			return;
		}
	}
	public static void GetBagWugongJjTips(object[] info)
	{
		var entityId = (int)((object[])info[1])[0];
		if (Singleton<PlayerManager>.Instance.IsStudyWugongByBookId(entityId))
		{
			var wugong = Singleton<PlayerManager>.Instance.GetWugongByBookId(entityId);
			if (wugong != null)
			{
				// Reuses the jingjie check by passing the learned wugong's EntityId in a fresh
				// argument array.
				object[] arg = new object[] { false , new object[] { wugong.EntityId } };
				GetWugongJingjieTips(arg);
				if ((bool)arg[0])
				{
					info[0] = true;
					return;
				}
			}
		}
	}
	public static void GetBagFragTips(object[] info)
	{
		var itemId = (int)((object[])info[1])[0];
		var itemCfg = Singleton<ItemProvider>.Instance.GetConfById(itemId);
		if(itemCfg==null)
        {
			return;
        }
		// A fragment shows a hint once the count held reaches the item config's need_count.
		if (Singleton<PlayerManager>.Instance.GetItemCountById(itemId) >= itemCfg.need_count)
		{
			info[0] = true;
			return;
		}
	}
	#endregion
}
