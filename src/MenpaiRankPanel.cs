/*
 * Shows a two-tab list: tab 0 lists ranked players from a server reply, and tab 1 lists reward
 * brackets from the MenpaiPvpReward config. The rank request is sent once when the panel starts,
 * and the reply is cached in listInfo. Until that reply arrives, tab 0 falls back to drawing the
 * reward list. Both tabs fill the same content with the same prefab under the "items" key, so each
 * redraw clears it first.
 */
using LitJson;
using Protobuf;
using UnityEngine;
using UnityEngine.UI;
using view;

public class MenpaiRankPanel : PanelBase
{
	private GameObject[]	btns     = new GameObject[2];
	private GameObject		content;
	private GameObject		prefab;
	/// <summary>
	/// Cached rank reply, which stays null until the first GEMenpaiRank event.
	/// </summary>
	private PBOfflinePvpItemList listInfo;

	public override void OnStart()
	{
		for (var i = 0; i < btns.Length; i++)
		{
			btns[i] = CommonGameObject.GetChild(rootObj, "bg/btns/item" + (i + 1));
			AddButtonClick(btns[i], OnRankTabClick, i);
		}

		content = CommonGameObject.GetChild(rootObj,
							       "bg/list/Viewport/Content");
		prefab = CommonGameObject.GetChild(content, "item");

		AddBackButtonClick();

		// The handler is registered before the request goes out, so it is in place for the reply.
		RegisterEvent(GameEventID.GEMenpaiRank, OnRankInfo);
		Singleton<IL_NetManager>.Instance
					.SendMessage2Server(RequestCode.MenpaiRank,
							    null);
	}
	
	public override void OnShow()
	{
		OnRankTabClick(null, 0);
	}

	private void OnRankInfo(ClientEvent e)
	{
		listInfo = e.GetParameter<PBOfflinePvpItemList>(0);
		// Redraws at tab 0 whenever a reply arrives, even if the reward tab was showing.
		OnRankTabClick(null, 0);
	}
	
	
	/// <summary>
	/// Parameterless overload that draws rows from the cached listInfo, so callers must make sure
	/// it is non-null.
	/// </summary>
	private void OnRankInfo()
	{
		destoryAllPerfabItems("items");
		for (var i = 0; i < listInfo.Item.Count; i++)
		{
			var index = i;
			GameUtil.InitPrefabItem(content,
						getListItemPerfab("items", prefab),
						(go)=>
						{
							var rank = CommonGameObject.GetChildComponent<Text>(go, "rank");
							var name = CommonGameObject.GetChildComponent<Text>(go, "name");
							var battlescore = CommonGameObject.GetChildComponent<Text>(go, "battlescore");
							rank.text = listInfo.Item[index].Rank.ToString();
							name.text = listInfo.Item[index].Name;
							battlescore.text = "战力：" + listInfo.Item[index].BattleScore;
						});
		}
	}

	private void OnRewardInfo()
	{
		var rewards = Singleton<MenpaiPvpRewardProvider>.Instance.GetAllConfig();
		
		destoryAllPerfabItems("items");
		
		for (var i = 0; i < rewards.Count; i++)
		{
			var index = i;
			GameUtil.InitPrefabItem(content,
				getListItemPerfab("items", prefab),
				(go)=>
				{
					var rank = CommonGameObject.GetChildComponent<Text>(go, "rank");
					var name = CommonGameObject.GetChildComponent<Text>(go, "name");
					var battlescore = CommonGameObject.GetChildComponent<Text>(go, "battlescore");
					// Reward rows carry no score, so the third label is set empty.
					battlescore.text = "";
					// Bracket label examples: begin 4 and end 4 give "4", and begin 4 and end 10
					// give "4-10". An end above 9999 is treated as open-ended, so begin 1001 gives
					// ">1001".
					if (rewards[index].rank_begin == rewards[index].rank_end)
					{
						rank.text = rewards[index].rank_begin + "";
					}
					else if (rewards[index].rank_end > 9999)
					{
						rank.text = ">" + rewards[index].rank_begin;
					}
					else
					{
						rank.text = rewards[index].rank_begin + "-" + rewards[index].rank_end;
					}

					name.text = "奖励：" + GameUtil.GetItemDescByTableWithColor(rewards[index].reward);
				});
		}
	}

	/// <summary>
	/// 点击切换页签
	/// </summary>
	/// <param name="go"></param>
	/// <param name="index"></param>
	private void OnRankTabClick(GameObject go, int index)
	{
		GameUtil.SetTabStatus(btns, index);
		// Tab 0 draws ranks only once listInfo exists. Otherwise, including index 0 before the
		// reply arrives, the reward list is drawn.
		if (index == 0 && listInfo != null)
		{
			OnRankInfo();
		}
		else
		{
			OnRewardInfo();
		}
	}
}
