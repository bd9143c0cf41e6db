/*
 * Keeps the client's copy of guild state and updates it from server protobuf messages, then raises
 * a ClientEventManager event after most updates so other code can react. Each On* handler either
 * replaces a whole cached message (guild, recommend list, apply list, mill info) or edits one in
 * place, while the getters read the cache back. The guild id decides membership: login, create and
 * join set it, and exit or kick reset it to 0. Handlers that edit a cached message use its field
 * directly, so the matching full message must arrive first, for example OnGuildMillInfo before any
 * mill mission handler.
 */
using System;
using System.Collections.Generic;
using Protobuf;
using UnityEngine;

public class GuildManager : Singleton<GuildManager>
{
	private long guildId;
	private int orderTime;
	private int tongbiContriTimes;
	private int yuanbaoContriTimes;
	private int bossAttackTimes;
	private PBGuild guildInfo;
	private PBGuildList guildList;
	private PBApplyList guildApplyList;
	private PBGuildMillInfo tempMillInfo;
	/// <summary>
	/// Guild skill levels keyed by skill id; filled at login or guild creation and incremented by
	/// AddSkillLevel.
	/// </summary>
	private Dictionary<int, int> skilLevel = new Dictionary<int, int>();
	public PBGuildMillInfo TempMillInfo
	{
		get
		{
			return tempMillInfo;
		}
	}
	public int TongbiContriTimes
	{
		get
		{
			return tongbiContriTimes;
		}
	}
	public int YuanbaoContriTimes
	{
		get
		{
			return yuanbaoContriTimes;
		}
	}
	public int BossAttackTimes
	{
		get
		{
			return bossAttackTimes;
		}
	}
	public PBGuild GetGuildInfo()
	{
		return guildInfo;
	}
	public PBGuildList GetGuildList()
	{
		return guildList;
	}
	public PBApplyList GetGuildApplyList()
	{
		return guildApplyList;
	}
	/// <summary>
	/// Matches on the exact name or on the decimal form of the id, so "1024" finds the guild with
	/// GuildId 1024. It searches only the cached recommend list, not the server.
	/// </summary>
	public List<PBGuild> GetGuildSearchResult(string info)
	{
		List<PBGuild> list = new List<PBGuild>();
		for (int i = 0; i < guildList.Guilds.Count; i++)
		{
			if (guildList.Guilds[i].Name.Equals(info) || info.Equals(string.Concat(guildList.Guilds[i].GuildId)))
			{
				list.Add(guildList.Guilds[i]);
			}
		}
		return list;
	}
	/// <summary>
	/// Returns 1 both when the player has no guild and when the player's id is not among the cached
	/// members.
	/// </summary>
	public int GetMyGuildJob()
	{
		if (HaveGuild())
		{
			using (List<PBGuildMember>.Enumerator enumerator = guildInfo.Members.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					PBGuildMember current = enumerator.Current;
					if (current.PlayerId == Singleton<PlayerManager>.Instance.GetPlayerId())
					{
						return current.Job;
					}
				}
			}
		}
		return 1;
	}
	public PBGuildMember GetMyGuildInfo()
	{
		if (HaveGuild())
		{
			using (List<PBGuildMember>.Enumerator enumerator = guildInfo.Members.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					PBGuildMember current = enumerator.Current;
					if (current.PlayerId == Singleton<PlayerManager>.Instance.GetPlayerId())
					{
						return current;
					}
				}
			}
		}
		return null;
	}
	/// <summary>
	/// Overwrites level, experience and contribution counts with the server's values instead of
	/// adding to them. It needs the player to be in guildInfo.Members, because the player's own
	/// contribution is written through GetMyGuildInfo.
	/// </summary>
	public void OnGuildContriRes(PBGuildContriRes pb)
	{
		guildInfo.Level = pb.Level;
		tongbiContriTimes = pb.TongbiContriTimes;
		yuanbaoContriTimes = pb.YuanbaoContriTimes;
		guildInfo.Contri = pb.Exp;
		GetMyGuildInfo().Contri = pb.SelfContri;
		Singleton<PlayerManager>.Instance.OnGainLose(pb.GainLose);
		Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEGuildContriRes, false).AddParameter(pb);
		GameUtil.ShowUIMessage("捐献成功！");
	}
	public void OnGuildContriRecord(PBGuildLogItemList pb)
	{
		Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEGuildContriRecord, false).AddParameter(pb);
	}
	public void OnGuildAnnounceSave(PBString pb)
	{
		guildInfo.Announce = pb.Value;
		Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEGuildAnnounceInfo, false);
	}
	/// <summary>
	/// The loop breaks right after Remove. Changing a List makes its enumerator invalid, so another
	/// MoveNext would throw.
	/// </summary>
	public void OnGuildAgreeJoin(PBLong pb)
	{
		using (List<PBGuildMember>.Enumerator enumerator = guildApplyList.Members.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				PBGuildMember current = enumerator.Current;
				if (current.PlayerId == pb.Value)
				{
					guildApplyList.Members.Remove(current);
					break;
				}
			}
		}
		Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEGuildAgreeJoin, false).AddParameter(pb.Value);
	}
	public void OnGuildRefuseJoin(PBLong pb)
	{
		using (List<PBGuildMember>.Enumerator enumerator = guildApplyList.Members.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				PBGuildMember current = enumerator.Current;
				if (current.PlayerId == pb.Value)
				{
					guildApplyList.Members.Remove(current);
					break;
				}
			}
		}
		Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEGuildRefuseJoin, false).AddParameter(pb.Value);
	}
	/// <summary>
	/// Sets both the id and the info, so HaveGuild turns true and the membership lookups can find
	/// the player.
	/// </summary>
	public void OnJoinGuild(PBGuild pb)
	{
		guildId = pb.GuildId;
		guildInfo = pb;
		Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildInfo, false);
	}
	public void OnMemberJoin(PBGuildMember pb)
	{
		guildInfo.Members.Add(pb);
		guildInfo.CurrNum++;
		Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEGuildMemberJoin, false).AddParameter(pb);
	}
	public void OnGuildApplyList(PBApplyList pb)
	{
		guildApplyList = pb;
		Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEGuildApplyList, false);
	}
	/// <summary>
	/// The mission deadline is stored as an absolute server time. Skill entries are overwritten by
	/// key, and ids that are not in the message keep any level already stored.
	/// </summary>
	public void OnLoginSuccess(PBCharLoginSuccess pb)
	{
		orderTime = Singleton<PlayerManager>.Instance.GetServerTime() + pb.GuildInfo.MissionRemainTime;
		guildId = pb.GuildId;
		tongbiContriTimes = pb.GuildInfo.TongbiContriTimes;
		yuanbaoContriTimes = pb.GuildInfo.YuanbaoContriTimes;
		bossAttackTimes = pb.GuildInfo.BossTimes;
		using (List<PBPair>.Enumerator enumerator = pb.GuildInfo.Skill.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				PBPair current = enumerator.Current;
				skilLevel[current.Key] = current.Value;
			}
		}
	}
	/// <summary>
	/// Key 0 clears the apply flag and Key 1 sets it; any other key leaves it as it is. There is no
	/// break, so every cached guild with that id is updated, and the event is raised even if none
	/// matches.
	/// </summary>
	public void OnGuildApplySuccess(PBPairIntLong pb)
	{
		using (List<PBGuild>.Enumerator enumerator = guildList.Guilds.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				PBGuild current = enumerator.Current;
				if (current.GuildId == pb.Value)
				{
					switch (pb.Key)
					{
					case 0:
						current.Apply = false;
						break;
					case 1:
						current.Apply = true;
						break;
					}
				}
			}
		}
		Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEGuildApplyChange, false).AddParameter(pb.Value);
	}
	/// <summary>
	/// Does the same as OnLoginSuccess but takes the guild itself from the create message and
	/// raises a create event.
	/// </summary>
	public void OnGuildCreate(PBGuildCreateInfo pb)
	{
		guildInfo = pb.Guild;
		guildId = guildInfo.GuildId;
		orderTime = Singleton<PlayerManager>.Instance.GetServerTime() + pb.GuildInfo.MissionRemainTime;
		tongbiContriTimes = pb.GuildInfo.TongbiContriTimes;
		yuanbaoContriTimes = pb.GuildInfo.YuanbaoContriTimes;
		bossAttackTimes = pb.GuildInfo.BossTimes;
		using (List<PBPair>.Enumerator enumerator = pb.GuildInfo.Skill.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				PBPair current = enumerator.Current;
				skilLevel[current.Key] = current.Value;
			}
		}
		Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildCreate, false);
	}
	/// <summary>
	/// Replaces only the info; guildId is left as it is, so HaveGuild does not change here.
	/// </summary>
	public void OnGuildInfo(PBGuild pb)
	{
		guildInfo = pb;
		Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildInfo, false);
	}
	public void OnGuildRecommendList(PBGuildList pb)
	{
		guildList = pb;
		Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildRecommend, false).AddParameter(pb);
	}
	public void OnGuildModityJob(PBPairIntLong pb)
	{
		using (List<PBGuildMember>.Enumerator enumerator = guildInfo.Members.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				PBGuildMember current = enumerator.Current;
				if (current.PlayerId == pb.Value)
				{
					current.Job = pb.Key;
					break;
				}
			}
		}
		Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildInfo, false);
	}
	/// <summary>
	/// Resetting guildId to 0 is what makes HaveGuild return false afterwards. Exiting the guild
	/// does the same.
	/// </summary>
	public void OnGuildBeKick(PBUnKnow pb)
	{
		guildId = 0L;
		guildInfo = null;
		GameUtil.ShowUIMessage("您已被踢出帮会！");
		Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildExit, false);
	}
	public void OnGuildKick(PBLong pb)
	{
		using (List<PBGuildMember>.Enumerator enumerator = guildInfo.Members.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				PBGuildMember current = enumerator.Current;
				if (current.PlayerId == pb.Value)
				{
					guildInfo.Members.Remove(current);
					break;
				}
			}
		}
		guildInfo.CurrNum--;
		Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildInfo, false);
	}
	/// <summary>
	/// Raises the cached level by one locally instead of reading a level from the message.
	/// </summary>
	public void OnGuildSkillLevelUp(PBPairGainLose pb)
	{
		Singleton<PlayerManager>.Instance.OnGainLose(pb.GainLose);
		AddSkillLevel(pb.Key);
		Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEGuildSkillLevelUp, false).AddParameter(pb.Key);
		GameUtil.ShowUIMessage("升级成功！");
	}
	/// <summary>
	/// The resource change is wrapped in a callback handed to the combat view, not applied here.
	/// The attack count is decremented locally, with no count taken from the server.
	/// </summary>
	public void OnGuildBossAttack(PBCombatData data)
	{
		Action action = delegate
		{
			Singleton<PlayerManager>.Instance.OnGainLose(data.GainLose);
		};
		Singleton<view.IL_UIManager>.Instance.ShowView(GameSetting.NameUIShowCombat, true, new object[]
		{
			data,
			action
		}, null);
		bossAttackTimes--;
		Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEGuildBossAttack, false);
	}
	public void OnGuildMillInfo(PBGuildMillInfo pb)
	{
		tempMillInfo = pb;
		Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEGuildMillInfo, false);
	}
	/// <summary>
	/// Resets the deadline to server time plus 43200. The new mission pairs are appended to the
	/// existing list, not swapped in for it.
	/// </summary>
	public void OnGuildMillMissionGain(PBPairList pb)
	{
		orderTime = Singleton<PlayerManager>.Instance.GetServerTime() + 43200;
		Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEGuildMillGain, false);
		using (List<PBPair>.Enumerator enumerator = pb.List.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				PBPair current = enumerator.Current;
				tempMillInfo.Mission.Add(current);
			}
		}
	}
	/// <summary>
	/// The mission index from the server is one-based: a Value of 1 means Mission[0].
	/// </summary>
	public void OnGuildMillMissionUp(PBInt pb)
	{
		tempMillInfo.Mission[pb.Value - 1].Key++;
		Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEGuildMillMissionUp, false).AddParameter(pb);
	}
	/// <summary>
	/// Sets the mission's Key straight to 5 instead of incrementing it, and raises the same event
	/// as OnGuildMillMissionUp.
	/// </summary>
	public void OnGuildMillMissionUpHigh(PBInt pb)
	{
		tempMillInfo.Mission[pb.Value - 1].Key = 5;
		Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEGuildMillMissionUp, false).AddParameter(pb);
	}
	/// <summary>
	/// Here the pair's Key is the one-based mission index and its Value is copied into that
	/// mission's Value.
	/// </summary>
	public void OnGuildMillMissionStart(PBPair pb)
	{
		tempMillInfo.Mission[pb.Key - 1].Value = pb.Value;
		Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEGuildMillStart, false).AddParameter(pb);
	}
	public void OnGuildMillContri(PBPairGainLose pb)
	{
		tempMillInfo.Level = pb.Key;
		tempMillInfo.Coin = pb.Value;
		Singleton<PlayerManager>.Instance.OnGainLose(pb.GainLose);
		Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEGuildMillSend, false);
		GameUtil.ShowUIMessage("捐献成功！");
	}
	public void OnGuildExit(PBUnKnow pb)
	{
		guildId = 0L;
		guildInfo = null;
		GameUtil.ShowUIMessage("您已成功退出帮会！");
		Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildExit, false);
	}
	public bool HaveGuild()
	{
		return guildId > 0L;
	}
	public long GetGuildId()
	{
		return guildId;
	}
	/// <summary>
	/// Clamps to 0 once the deadline has passed: with orderTime 1000 and server time 1200, the raw
	/// -200 becomes 0.
	/// </summary>
	public int GetOrderRemainTime()
	{
		int remain = orderTime - Singleton<PlayerManager>.Instance.GetServerTime();
		if (remain <= 0)
		{
			return 0;
		}
		return remain;
	}
	public int GetLevel()
	{
		return guildInfo.Level;
	}
	/// <summary>
	/// An id not seen before starts at level 1, to match GetSkillLevel reporting 0 for unknown ids.
	/// If id 7 is missing, two calls leave it at level 2.
	/// </summary>
	public void AddSkillLevel(int id)
	{
		if (skilLevel.ContainsKey(id))
		{
			skilLevel[id] = skilLevel[id] + 1;
			return;
		}
		skilLevel[id] = 1;
	}
	public int GetSkillLevel(int id)
	{
		if (skilLevel.ContainsKey(id))
		{
			return skilLevel[id];
		}
		return 0;
	}
}
