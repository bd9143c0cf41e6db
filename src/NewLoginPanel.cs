/*
 * Shows new-player login rewards as two pages of seven days each. A tab click filters the NEW
 * missions from config, sorts them by id and fills the seven fixed slots with that page's slice.
 * Each slot is marked against the player's current new-login mission. OnShow picks the page from
 * that mission and sets up the claim button, and the completion event disables the button and
 * redraws the current page.
 */
using Protobuf;
using UnityEngine;
using UnityEngine.UI;
using view;

public class NewLoginPanel : PanelBase
{
	private Button[]      btns  = new Button[2];
	/// <summary>
	/// Seven fixed day slots, reused by both pages.
	/// </summary>
	private GameObject[]  items = new GameObject[7];
	private Button		  btnOk;
	private int			  currentIndex;
	public override void OnStart()
	{
		btnOk = CommonGameObject.GetChildComponent<Button>(rootObj, "bg/btnGain");
		// 页签
		for (var i = 0; i < 2; i++)
		{
			btns[i] = CommonGameObject.GetChildComponent<Button>(rootObj, "bg/btn" + (i+1));
			AddButtonClick(btns[i], OnTabClick, i);
		}

		for (var i = 0; i < 7; i++)
		{
			items[i] = CommonGameObject.GetChild(rootObj, "bg/item" + (i + 1));
		}

		AddBackButtonClick();
	}

	/// <summary>
	/// 点击切换页签
	/// </summary>
	/// <param name="go"></param>
	/// <param name="index"></param>
	private void OnTabClick(GameObject go, int index)
	{
		currentIndex = index;
		GameUtil.SetTabStatus(btns, index);
		var confList = Singleton<MissionProvider>.Instance.
			GetConfListByCondition(e=>e.mission_type == MissionType.NEW);
		GameUtil.SortByFunction(confList, e=>e.id);
		CommonDebugLog.Log(" conf list size is " + confList.Count);
		// Page index selects configs index*7 through index*7+6, so page 1 needs at least 14 NEW
		// missions; GetRange throws an exception if fewer exist.
		var showList = confList.GetRange(index * 7, 7);
		for (var i = 0; i < 7; i++)
		{
			InitNewMission(items[i], showList[i]);
		}
	}

	private void InitNewMission(GameObject go, MissionCfg conf)
	{
		// The day number is the id modulo 100, so id 305 gives day 5, which then indexes
		// StringConst.numInfo.
		var day = conf.id % 100;
		var name = CommonGameObject.GetChildComponent<Text>(go, "name");
		var count = CommonGameObject.GetChildComponent<Text>(go, "count");
		var gain = CommonGameObject.GetChild(go, "gain");
		var state = CommonGameObject.GetChild(go, "state");
		name.text = "第" + StringConst.numInfo[day]+"天";
		count.text = GameUtil.GetItemDescByPairWithColor(conf.reward[0]);

		state.SetActive(false);
		var currentMission = Singleton<PlayerManager>.Instance.GetNewLoginMission();
		
		// Ids below the current mission show the gained mark. The current mission shows its state
		// marker and shows the gained mark only at status 2, and later ids show neither.
		if (conf.id < currentMission.Id)
		{
			gain.SetActive(true);
		}
		else if (conf.id == currentMission.Id)
		{
			state.SetActive(true);
			if (currentMission.Status == 2)
			{
				gain.SetActive(true);
			}
			else
			{
				gain.SetActive(false);
			}
		}
		else
		{
			gain.SetActive(false);
		}
		
	}

	public override void OnShow()
	{
		var newMission = Singleton<PlayerManager>.Instance.GetNewLoginMission();
		if (newMission == null)
		{
			CommonDebugLog.Log("  not have  new mission ");
			return;
		}
		// Ids above 307 open page 1; all other ids open page 0.
		if (newMission.Id > 307)
		{
			OnTabClick(null, 1);
		}
		else
		{
			OnTabClick(null, 0);
		}

		if (newMission.Status == 2)
		{
			btnOk.interactable = false;
			GameUtil.SetButtonText(btnOk, "已领取");
		}
		else
		{
			GameUtil.SetButtonText(btnOk, "领取");
			AddButtonClick(btnOk, (o) =>
			{
				// The click sends the id of the mission captured when OnShow ran.
				Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.MissionGain, PBUtil.Int(newMission.Id));
			});
		}
		RegisterEvent(GameEventID.GENewLoginComplete, OnNewLoginComplete);
	}

	private void OnNewLoginComplete(ClientEvent e)
	{
		btnOk.interactable = false;
		GameUtil.SetButtonText(btnOk, "已领取");
		// Redraws the same page so the current slot reflects the new status.
		OnTabClick(null, currentIndex);
	}
}
