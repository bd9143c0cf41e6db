/*
 * Shows five fixed queue slots, filling them in order from DianjiManager.StudyingIds. Each filled
 * slot gets stop and speed buttons, and each empty slot shows either an unlock button or idle
 * text, depending on its index against BuyNum. The whole list is rebuilt on show and on the
 * complete, time-ok, stop and buy-queue events. A per-frame update redraws only the filled slots,
 * which it finds by their id names.
 */
using UnityEngine;
using view;
using UnityEngine.UI;

public class DjYanduiListPanel : view.PanelBase
{
	Text infoText;
	GameObject itemContent;
	GameObject itemPrefab;

	public override void OnStart()
	{
		infoText = CommonGameObject.GetChildComponent<Text>(rootObj, "list/info");
		itemContent = CommonGameObject.GetChild(rootObj, "list/Viewport/Content");
		itemPrefab = CommonGameObject.GetChild(itemContent, "item");
		AddBackButtonClick();
	}

	/// <summary>
	/// Finds each studying slot by its id name and redraws its countdown. The index argument is
	/// left at its default here because filled slots never read it.
	/// </summary>
	void OnUpdate()
	{
		if (Singleton<DianjiManager>.Instance.StudyingIds.Count == 0)
		{
			return;
		}

		for(int i=0; i < Singleton<DianjiManager>.Instance.StudyingIds.Count; i++)
		{
			GameObject o = getItemByKeyAndNameInfo("items", Singleton<DianjiManager>.Instance.StudyingIds[i] + "");
			if (o)
			{
				UpdateOneDuilieItem(o, Singleton<DianjiManager>.Instance.StudyingIds[i]);
			}
		}
	}


	public override void OnShow()
	{

		// Builds the slots before the first OnUpdate call, which needs the named rows to exist.
		OnDianjiBuyQueue(null);
		OnUpdate();
		RegisterUpdate(OnUpdate);
		RegisterEvent(GameEventID.GEDianjiYanduComplete, OnDianjiBuyQueue);
		RegisterEvent(GameEventID.GEDianjiYanduTimeOk, OnDianjiBuyQueue);
		RegisterEvent(GameEventID.GEDianjiYanduStop, OnDianjiBuyQueue);
		RegisterEvent(GameEventID.GEDianjiBuyQueue, OnDianjiBuyQueue);
	}

	void OnDianjiBuyQueue(ClientEvent e)
	{
		destoryAllPerfabItems("items");

		//初始化5个研读队列
		for(int i=0; i<5;i++)
		{
			GameUtil.InitPrefabItem(itemContent, getListItemPerfab("items", itemPrefab), o =>
			{
				int id = 0;
				if(i < Singleton<DianjiManager>.Instance.StudyingIds.Count)
				{
					id = Singleton<DianjiManager>.Instance.StudyingIds[i];
				}
				o.name = id + "";
				UpdateOneDuilieItem(o, id, i);
			});
		}

		// GetYanduSpeedTimesInfo()[0] and [1] are limits, and each shown value is the limit minus
		// the matching used count. For example, a limit of 10 with 3 used shows 7/10.
		infoText.text = string.Format("加速研读剩余小时<color=#00D400>{0}/{1}</color>，完成研读剩余次数<color=#00D400>{2}/{3}</color>",
				Singleton<SystemProvider>.Instance.GetYanduSpeedTimesInfo()[0] - Singleton<DianjiManager>.Instance.YanduSpeedTimes,
				Singleton<SystemProvider>.Instance.GetYanduSpeedTimesInfo()[0],
				Singleton<SystemProvider>.Instance.GetYanduSpeedTimesInfo()[1] - Singleton<DianjiManager>.Instance.YanduCompleteTimes,
				Singleton<SystemProvider>.Instance.GetYanduSpeedTimesInfo()[1]);
	}


	void UpdateOneDuilieItem(GameObject o, int id, int index = 0)
	{
		Text name = CommonGameObject.GetChildComponent<Text>(o, "name");
		Text info = CommonGameObject.GetChildComponent<Text>(o, "info");
		GameObject btnUnlock = CommonGameObject.GetChild(o, "btnUnlock");
		GameObject btnStop = CommonGameObject.GetChild(o, "btnStop");
		GameObject btnSpeed = CommonGameObject.GetChild(o, "btnSpeed");
		// Hides all three buttons first so a redrawn slot keeps none from its earlier state.
		btnUnlock.SetActive(false);
		btnStop.SetActive(false);
		btnSpeed.SetActive(false);

		if (id > 0)
		{
			DianjiDetailCfg conf = Singleton<DianjiDetailProvider>.Instance.GetConfById(id);
			name.text = "研读中";
			info.text = string.Format(StringConst.colorText[conf.quality], conf.name) + "\r\n" +
					GameUtil.GetCooldownDesc(conf.time - Singleton<DianjiManager>.Instance.GetDianjiTime(id));
			btnStop.SetActive(true);
			btnSpeed.SetActive(true);

			AddButtonClick(btnStop, delegate (GameObject gameObject)
			{
				Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.DianJiStopYandu,
						PBUtil.Int(id));
			});

			AddButtonClick(btnSpeed, delegate (GameObject gameObject)
			{
				Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIDjYanduSpeed, true, id);
			});
			// Filled slots return here, so the numbered queue label at the end is set only on
			// empty slots.
			return;
		}
		else
		{
			CommonDebugLog.Log(string.Format("index {0}  buy num {1}", index, Singleton<DianjiManager>.Instance.BuyNum));
			// Empty slots with an index above BuyNum show the unlock button. For example, with
			// BuyNum 2, slots 0 to 2 show idle text and slots 3 and 4 show unlock.
			if (index > Singleton<DianjiManager>.Instance.BuyNum)
			{
				btnUnlock.SetActive(true);
				AddButtonClick<int>(btnUnlock, OnUnlockQueueClick, index);
			}
			else
			{
				btnUnlock.SetActive(false);
				info.text = "未预设研读\r\n00:00:00";
			}
		}
		name.text = "队列" + (index + 1);
	}

	/// <summary>
	/// Asks for confirmation with the cost from SystemProvider. The buy request, which has no
	/// payload, is sent only when the prompt calls back with true.
	/// </summary>
	private void OnUnlockQueueClick(GameObject go, int index)
	{
		System.Action<bool> fun = e =>
		{
			if(e)
			{
				Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.DianjiBuyQueue, null);
			}
		};

		Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIPrompt, true, "解锁研读",
			string.Format("是否花费<size=25><b><color=green>{0}</color></b></size>元宝解锁队列？",
			Singleton<SystemProvider>.Instance.GetUnLockYanduCost()), false, fun);
	}

}
