/*
 * Shows two daily supply slots whose state depends on the current local hour and on whether each
 * slot was already claimed. OnStart caches the two slot objects, OnShow refreshes both and
 * subscribes to the claim event, and that event refreshes only the slot at its index. An enabled
 * button sends a claim request carrying the slot index to the server.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
using view;
public class KezhanPanel : PanelBase {
	/// <summary>
	/// Index 0 holds item1 and index 1 holds item2, so event indexes must be 0 or 1.
	/// </summary>
	private GameObject[] objs = new GameObject[2];
	public override void OnStart()
    {
		for(int i=0;i<2;i++)
        {
			objs[i] = CommonGameObject.GetChild(rootObj, "bg/item" + (i + 1));
		}
		this.AddBackButtonClick();
	}

	public override void OnShow()
    {
		for (int i = 0; i < 2; i++)
		{
			UpdateItem(objs[i], i);
		}
		RegisterEvent(GameEventID.GeKezhanGain, OnKezhanGain);
	}

	void OnKezhanGain(ClientEvent e)
    {
		int index = e.GetParameter<int>(0);
		UpdateItem(objs[index], index);
	}

	void UpdateItem(GameObject go,int index)
    {
		CommonDebugLog.Log(" dt houris " + Singleton<PlayerManager>.Instance.GetServerTime());
		// Server time is read as Unix seconds and converted to device local time so it can be
		// compared by hour.
		DateTime time = new DateTime(1970, 1, 1);
		time = time.AddSeconds(Singleton<PlayerManager>.Instance.GetServerTime());
		DateTime dt = time.ToLocalTime();
		Text text = CommonGameObject.GetChildComponent<Text>(go, "reward");
		Button btn = CommonGameObject.GetChildComponent<Button>(go, "btnGain");
		Text desc = CommonGameObject.GetChildComponent<Text>(go, "desc");
		var gain = index == 0 ? Singleton<PlayerManager>.Instance.KezhanGain1 : Singleton<PlayerManager>.Instance.KezhanGain2;
		// can is the hour at which claiming opens; perfect is the hour before which SpeedCard2 is
		// shown. For example, slot 0 at 13:00 is claimable with SpeedCard2, and at 15:00 it shows
		// SpeedCard1.
		int can = index == 0 ? 12 : 18;
		int perfect = index == 0 ? 14 : 20;
		// A positive gain is the claim timestamp in seconds, and the reward shown follows the hour
		// it was claimed.
		if (gain > 0)
        {
			GameUtil.SetButtonText(btn, "已领取");
			desc.text = "领取完毕\n请大侠明天再来";
			btn.interactable = false;
			time = new DateTime(1970, 1, 1);
			time = time.AddSeconds(gain);
			DateTime dtGain = time.ToLocalTime();
			if (dtGain.Hour < perfect)
			{
				text.text = GameUtil.GetItemDesc(ItemConst.SpeedCard2, 1);
			}
			else
			{
				text.text = GameUtil.GetItemDesc(ItemConst.SpeedCard1, 1);
			}
			return;
		}
		CommonDebugLog.Log(" dt hour is " + dt.Hour);
		if (dt.Hour < can)
        {
			btn.interactable = false;
			desc.text = "补给正在准备中\n请大侠稍后再来";
			text.text = GameUtil.GetItemDesc(ItemConst.SpeedCard2, 1);
		}
		else
        {
			desc.text = "补给已经准备好\n请大侠笑纳";
			btn.interactable = true;
			if (dt.Hour < perfect)
			{
				text.text = GameUtil.GetItemDesc(ItemConst.SpeedCard2, 1);
			}
			else
			{
				text.text = GameUtil.GetItemDesc(ItemConst.SpeedCard1, 1);
			}
			AddButtonClick(btn, (o) =>
			{
				Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.KezhanGain, PBUtil.Int(index));
			});
		}
	}
}
