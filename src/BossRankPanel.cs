/*
 * Shows a boss damage ranking with a row of rank tabs and, for some tabs, a row of sub-tabs.
 * Showing the panel reads the panel type from the first argument, builds the tabs and selects tab
 * 0. Each tab or sub-tab click stores the selection and sends a RankInfo request built from the
 * tab and the sub-tab. The reply arrives as a GERankInfo event that rebuilds the list rows, and
 * currentIndex picks the label layout for each row.
 */
using System;
using Protobuf;
using UnityEngine;
using UnityEngine.UI;
using view;

public class BossRankPanel : PanelBase
{
	/// <summary>
	/// Panel type from args[0]. Only 1 produces tabs and sub-tabs; any other value leaves both rows
	/// empty and requests rank type 0.
	/// </summary>
	private int type;
	private GameObject btnContent;
	private GameObject btnPrefab;
	private GameObject subContent;
	private GameObject subPrefab;
	private GameObject content;
	private GameObject prefab;
	/// <summary>
	/// Selected rank tab, read both by GetRankType and by the row builder to choose which labels to
	/// fill.
	/// </summary>
	private int currentIndex;
	private int currentSubIndex;
	
	public override void OnStart()
	{
		btnContent = CommonGameObject.GetChild(rootObj, "bg/btns");
		btnPrefab = CommonGameObject.GetChild(btnContent, "item");
		subContent = CommonGameObject.GetChild(rootObj, "bg/subBtns");
		subPrefab = CommonGameObject.GetChild(subContent, "item");
		content = CommonGameObject.GetChild(rootObj,
			"bg/list/Viewport/Content");
		prefab = CommonGameObject.GetChild(content, "item");
		
		AddBackButtonClick();
	}
	public override void OnShow()
	{
		type = (int) args[0];
		UpdateButton();
		OnRankTabClick(null, 0);
		RegisterEvent(GameEventID.GERankInfo, OnRankInfo);
		
	}

	private void OnRankInfo(ClientEvent e)
	{
		var pb = e.GetParameter<PBRankInfo>(0);
		// Clears the rows from the previous reply so a shorter ranking leaves no old entries
		// behind.
		destoryAllPerfabItems("items");
		for (var i = 0; i < pb.Rank.Count; i++)
		{
			// Copies the loop counter so each row callback reads its own entry rather than the
			// final value of i.
			var index = i;
			GameUtil.InitPrefabItem(content,
				getListItemPerfab("items", prefab),
				(go)=>
				{
					var rank = CommonGameObject.GetChildComponent<Text>(go, "rank");
					var info1 = CommonGameObject.GetChildComponent<Text>(go, "info1");
					var info2 = CommonGameObject.GetChildComponent<Text>(go, "info2");
					rank.text = string.Format("第{0}名", index + 1);
					// Tab 2 ranks guilds, so its rows show the guild name and total. Tabs 0 and 1
					// show a player with level description and guild, and differ only in the
					// damage label.
					if (currentIndex == 2)
					{
						info1.text = "帮会:" + pb.Rank[index].Name;
						info2.text = String.Format("总伤害:{0}", pb.Rank[index].Value);
					}
					else
					{
						info1.text = "昵称:" + pb.Rank[index].Name + "\r\n阅历:" + Singleton<LevelProvider>.Instance.GetConfById(pb.Rank[index].Level).desc;
						if (currentIndex == 0)
						{
							info2.text = String.Format("最高伤害:{0}\r\n帮会:{1}", pb.Rank[index].Value, pb.Rank[index].GuildName);
						}
						else
						{
							info2.text = String.Format("总伤害:{0}\r\n帮会:{1}", pb.Rank[index].Value, pb.Rank[index].GuildName);
						}
					}
				});
		}
	}
	
	private void UpdateButton()
	{
		destoryAllPerfabItems("btnItems");
		if (type == 1)
		{
			AddButton("最高伤害", 0);
			AddButton("总计伤害", 1);
			AddButton("帮派伤害", 2);
		}
	}

	private void AddButton(string name, int index)
	{
		GameUtil.InitPrefabItem(btnContent,
			getListItemPerfab("btnItems", btnPrefab),
			(go)=>
			{
				CommonGameObject.GetChildComponent<Text>(go, "Text").text = name;
				AddButtonClick(go, OnRankTabClick, index);
			});
	}
	
	private void AddSubButton(string name, int index)
	{
		GameUtil.InitPrefabItem(subContent,
			getListItemPerfab("subBtnItems", subPrefab),
			(go)=>
			{
				CommonGameObject.GetChildComponent<Text>(go, "Text").text = name;
				AddButtonClick(go, OnSubTypeClick, index);
			});
	}

	/// <summary>
	/// 点击页签
	/// </summary>
	/// <param name="go"></param>
	/// <param name="index"></param>
	private void OnRankTabClick(GameObject go, int index)
	{
		currentIndex = index;
		GameUtil.SetTabStatus(getListItems("btnItems"), index);
		if (type == 1)
		{
			// Tabs 0 and 1 clear and rebuild the same four sub-tabs on every click, while tab 2
			// hides the sub-tab row.
			if (index == 0 || index == 1)
			{
				destoryAllPerfabItems("subBtnItems");
				subContent.SetActive(true);
				AddSubButton("血刀", 0);
				AddSubButton("华山", 1);
				AddSubButton("崆峒", 2);
				AddSubButton("少林", 3);
			}
			else
			{
				subContent.SetActive(false);
			}
		}
		else
		{
			subContent.SetActive(false);
		}

		// Every tab change resets to sub-tab 0 and sends a fresh request, even when the sub-tab
		// row is hidden, so the sub-type never carries over from the previous tab.
		OnSubTypeClick(null, 0);
	}


	private void OnSubTypeClick(GameObject go, int subType)
	{
		currentSubIndex = subType;
		GameUtil.SetTabStatus(getListItems("subBtnItems"), subType);
		// The request pair is (rank type, sub-type). For example, tab 1 with sub-tab 3 sends (2,
		// 3).
		Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.RankInfo, PBUtil.Pair(GetRankType(), subType));
	}

	/// <summary>
	/// Maps the tab to the server rank type by adding 1, so tab 0 gives 1 and tab 2 gives 3. Panels
	/// of any other type always give 0.
	/// </summary>
	private int GetRankType()
	{
		if (type == 1)
		{
			return currentIndex + 1;
		}

		return 0;
	}

}
