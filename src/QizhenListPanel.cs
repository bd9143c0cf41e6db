/*
 * Lists five fixed slots, each with a detail button and an action button, plus a help button. The
 * detail button opens the attribute detail view with the slot number counted from 1. The first
 * slot's action button gets an edit label and the others an unlock label.
 */
using UnityEngine;
using UnityEngine.UI;
using view;

public class QizhenListPanel : PanelBase
{
	private GameObject[] items = new GameObject[5];
	
	public override void OnStart()
	{
		// 页签
		for (var i = 0; i < items.Length; i++)
		{
			// Slots are looked up by name, item1 through item5.
			items[i] = CommonGameObject.GetChild(rootObj, "list/Viewport/Content/item" + (i + 1));
		}
		
		var btnHelp = CommonGameObject.GetChild(rootObj, "btnHelp");
		AddButtonClick(btnHelp, OnHelpButtonClick);
		
		AddBackButtonClick();
	}

	public override void OnShow()
	{
		for (var i = 0; i < items.Length; i++)
		{
		    var btnDetail = CommonGameObject.GetChild(items[i], "btnDetail");
            var btnOk = CommonGameObject.GetChild(items[i], "btnOk");
            // The slot index is bound into each click, and OnShow wires these buttons again every
            // time the panel is shown.
            AddButtonClick(btnDetail, OnDetailButtonClick, i);
            AddButtonClick(btnOk, OnOkButtonClick, i);
            if (i == 0)
            {
                GameUtil.SetButtonText(btnOk, "编辑");
            }
            else
            {
            	GameUtil.SetButtonText(btnOk, "解锁");
            }
        }
	}
	
	private void OnHelpButtonClick(GameObject go)
	{
		Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIHelp, true, 7);
	}

	private void OnDetailButtonClick(GameObject go, int index)
	{
		// index + 1 turns slot 0 into detail page 1.
		Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIJmAttrDetail, true, index + 1);
	}

	private void OnOkButtonClick(GameObject go, int index)
	{
		GameUtil.ShowUIMessage("暂未开放！");
	}
}
