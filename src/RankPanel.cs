/*
 * Shows a single ranking list whose rank type comes from the first show argument. OnShow sends a
 * RankInfo request for that type with sub-type 0 and listens for GERankInfo. Each reply clears the
 * rows and builds one per entry, showing the placing, name, level description and a formatted
 * value.
 */
using Protobuf;
using UnityEngine;
using UnityEngine.UI;
using view;

public class RankPanel : PanelBase
{
	private int rankType;
	private GameObject content;
	private GameObject prefab;
	public override void OnStart()
	{
		content = CommonGameObject.GetChild(rootObj,
			"bg/list/Viewport/Content");
		prefab = CommonGameObject.GetChild(content, "item");
		
		AddBackButtonClick();
	}

	public override void OnShow()
	{
		rankType = (int) args[0];
		Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.RankInfo, PBUtil.Pair(rankType, 0));
		RegisterEvent(GameEventID.GERankInfo, OnRankInfo);
	}
	
	private void OnRankInfo(ClientEvent e)
	{
		var pb = e.GetParameter<PBRankInfo>(0);
		// Clears the previous reply's rows so that only the new entries remain.
		destoryAllPerfabItems("items");
		for (var i = 0; i < pb.Rank.Count; i++)
		{
			var index = i;
			GameUtil.InitPrefabItem(content,
				getListItemPerfab("items", prefab),
				(go)=>
				{
					var rank = CommonGameObject.GetChildComponent<Text>(go, "rank");
					var name = CommonGameObject.GetChildComponent<Text>(go, "name");
					var job = CommonGameObject.GetChildComponent<Text>(go, "job");
					var score = CommonGameObject.GetChildComponent<Text>(go, "score");
					var battle = CommonGameObject.GetChildComponent<Text>(go, "battle");
					// The placing is the list position plus one rather than a server field, so the
					// reply's order sets the ranking, e.g. the third entry shows as place 3.
					rank.text = string.Format("第{0}名", index + 1);
					name.text = pb.Rank[index].Name;
					job.text = Singleton<LevelProvider>.Instance.GetConfById(pb.Rank[index].Level).desc;
					score.text = GameUtil.TranslateItemCount(pb.Rank[index].Value);
					battle.text = "";
					
				});
		}
	}
}
