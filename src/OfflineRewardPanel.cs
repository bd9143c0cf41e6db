/*
 * Offline reward view that only caches its info text and list references on start and wires the
 * back button. Showing it changes nothing.
 */
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using view;

public class OfflineRewardPanel : PanelBase
{
	private Text infoText;
	private GameObject itemContent;
	private GameObject itemPrefab;
	
	public override void OnStart()
	{
		infoText = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/list/info");
		itemContent = CommonGameObject.GetChild(rootObj, "list/Viewport/Content");
		itemPrefab = CommonGameObject.GetChild(itemContent, "item");
		AddBackButtonClick();
	}

	public override void OnShow()
	{
	}

	public override void OnClose()
	{
		base.OnClose();
	}

}
