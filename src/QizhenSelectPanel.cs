/*
 * Lets the player pick a qizhen to equip in one slot. OnShow reads the slot's item id and index
 * and resets any previous choice. It collects the owned QIZHEN items whose config type matches the
 * slot's, orders them by negated quality and builds one row each, selecting the first row
 * automatically. Selecting a row updates the target effect text. The change button sends the
 * chosen id and closes the view, and the unwear button sends 0 with the slot index.
 */
using System.Collections.Generic;
using Protobuf;
using UnityEngine;
using UnityEngine.UI;
using view;

public class QizhenSelectPanel : PanelBase
{
	private GameObject content;
	private GameObject prefab;
	private GameObject btnChange;
	private GameObject btnUnWear;
	private Text currentEffect;
	private Text targetEffect;
	/// <summary>
	/// Config id of the selected row. 0 means nothing is selected, which blocks equipping.
	/// </summary>
	private int currentChooseId;
	/// <summary>
	/// Row whose select marker is lit. OnShow clears it so the marker does not survive a rebuild of
	/// the list.
	/// </summary>
	private GameObject currentChooseObj;
	private int itemId;
	private int jmIndex;
	public override void OnStart()
	{
		content = CommonGameObject.GetChild(rootObj, "bg/list/Viewport/Content");
		prefab = CommonGameObject.GetChild(content, "item");
		currentEffect = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/current/effect");
		targetEffect = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/target/effect");
		
		btnChange = CommonGameObject.GetChild(rootObj, "bg/btns/btnChange");
		btnUnWear = CommonGameObject.GetChild(rootObj, "bg/btns/btnUnWear");
		
		AddButtonClick(btnChange, OnEquipButtonClick);
		AddButtonClick(btnUnWear, OnUnWearButtonClick);
		
		AddBackButtonClick();
	}

	private void OnEquipButtonClick(GameObject go)
	{
		// When no owned item matches the slot type, nothing gets auto-selected, so this stays 0
		// and the click only logs.
		if (currentChooseId == 0)
		{
			CommonDebugLog.Log(" need choose one ");
			return;
		}
		Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.QizhenEquip, PBUtil.Pair(itemId, currentChooseId));
		Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIQizhenSelect, false);
	}

	private void OnUnWearButtonClick(GameObject go)
	{
		// Unwearing sends a 0 item id paired with jmIndex, while equipping sends itemId paired
		// with the chosen id.
		Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.QizhenEquip, PBUtil.Pair(0, jmIndex));
		Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIQizhenSelect, false);
	}
	
	public override void OnShow()
	{
		itemId = (int) args[0];
		jmIndex = (int) args[1];
		// QizhenInfo maps the slot's item id to the equipped config id. When no config matches,
		// the slot counts as empty and the button gets the wear label instead of the change label.
		var equipId = Singleton<PlayerManager>.Instance.QizhenInfo[itemId];
		if (Singleton<QizhenProvider>.Instance.GetConfById(equipId) == null)
		{
			GameUtil.SetButtonText(btnChange, "穿戴");
		}
		else
		{
			GameUtil.SetButtonText(btnChange, "更换");
		}

		currentEffect.text = "";
		targetEffect.text = "";
		// Turns off the old marker before the reference is dropped and the list is rebuilt.
		SetStatus(currentChooseObj, false);
		currentChooseId = 0;
		currentChooseObj = null;
		var itemCfg = Singleton<QizhenMaiItemProvider>.Instance.GetConfById(itemId);
		var items = Singleton<PlayerManager>.Instance.GetItemListByType(ItemType.QIZHEN);
		var showList = new List<QizhenCfg>();
		for (var i = 0; i < items.Count; i++)
		{
			var qzCfg = Singleton<QizhenProvider>.Instance.GetConfById(items[i].Item1);
			if (qzCfg != null && qzCfg.type == itemCfg.type)
			{
				showList.Add(qzCfg);
			}
		}
		
		// The key is the negated quality, so the resulting order is reversed relative to quality.
		GameUtil.SortByFunction(showList, e=>-e.quality);

		destoryAllPerfabItems("qzItem");

		// Counter shared by all row callbacks. Only the first row built calls OnQizhenItemClick,
		// so that row starts selected and fills the target effect.
		var index = 0;
		showList.ForEach((e) =>
		{
			GameUtil.InitPrefabItem(content,
				getListItemPerfab("qzItem", prefab),
				(go)=>
				{
					var name = CommonGameObject.GetChildComponent<Text>(go, "name");
					var attr = CommonGameObject.GetChildComponent<Text>(go, "attr");
					GameUtil.FreshItemNameWithQuality(name,e.id);
					attr.text = GameUtil.getAttrDesc((int) e.attr.key, e.attr.value);
					AddButtonClick(go, OnQizhenItemClick, e.id);
					if (index == 0)
					{
						OnQizhenItemClick(go, e.id);
					}

					index++;
				});
		});
		
		UpdateCurrentAttr();
	}

	/// <summary>
	/// 更新当前属性
	/// </summary>
	private void UpdateCurrentAttr()
	{
		var equipId = Singleton<PlayerManager>.Instance.QizhenInfo[itemId];
		var qizhenCfg = Singleton<QizhenProvider>.Instance.GetConfById(equipId);
		if (qizhenCfg == null)
		{
			currentEffect.text = "当前未穿戴，无效果";
			return;
		}

		currentEffect.text = GameUtil.getAttrDesc((int) qizhenCfg.attr.key, qizhenCfg.attr.value);
	}

	/// <summary>
	/// 更新目标属性
	/// </summary>
	private void UpdateTargetAttr()
	{
		var qizhenCfg = Singleton<QizhenProvider>.Instance.GetConfById(currentChooseId);
		if (qizhenCfg == null)
		{
			targetEffect.text = "";
			return;
		}

		targetEffect.text = GameUtil.getAttrDesc((int) qizhenCfg.attr.key, qizhenCfg.attr.value);
	}

	/// <summary>
	/// 点击气珍
	/// </summary>
	/// <param name="go"></param>
	/// <param name="id"></param>
	private void OnQizhenItemClick(GameObject go, int id)
	{
		// Clicking the row that is already selected does nothing, so the marker and text stay
		// unchanged.
		if (id == currentChooseId)
		{
			return;
		}

		SetStatus(currentChooseObj, false);
		currentChooseId = id;
		currentChooseObj = go;
		SetStatus(currentChooseObj, true);
		UpdateTargetAttr();
	}

	/// <summary>
	/// 设置选中状态
	/// </summary>
	/// <param name="o"></param>
	/// <param name="select"></param>
	private void SetStatus(GameObject o, bool select)
	{
		// The first call after a show passes null, since nothing has been selected yet.
		if (o == null)
		{
			return;
		}
		var img = CommonGameObject.GetChild(o, "select");
		if (select)
		{
			img.SetActive(true);	
		}
		else
		{
			img.SetActive(false);
		}
	}
}
