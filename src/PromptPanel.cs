/*
 * Generic confirm dialog driven by its show arguments: a title, a message, a flag that chooses
 * between a single confirm button and an OK and Cancel pair, and an optional Action<bool>
 * callback. Either confirm button reports true and Cancel reports false, and every button then
 * hides the prompt view.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using view;

public class PromptPanel : PanelBase
{
	private GameObject	btnOk;
	private GameObject	btnSure;
	private GameObject	btnCancel;
	private Text		titleText;
	private Text		infoText;

	public override void OnStart()
	{
		btnOk = CommonGameObject.GetChild(rootObj, "content/btnOK");
		btnCancel = CommonGameObject.GetChild(rootObj, "content/btnCancel");
		btnSure = CommonGameObject.GetChild(rootObj, "content/btnSure");
		titleText = CommonGameObject.GetChildComponent<Text>(rootObj,  "content/title");
		infoText = CommonGameObject.GetChildComponent<Text>(rootObj, "content/info");
		AddButtonClick(btnOk, BtnOkClick);
		AddButtonClick(btnSure, BtnOkClick);
		AddButtonClick(btnCancel, BtnCancelClick);
		
	}

	public override void OnShow()
	{
		var title = (string)args[0];
		var info = (string) args[1];
		// An empty title leaves the label's existing title text unchanged.
		if (!title.Equals(""))
		{
			titleText.text = title;	
		}
		var isSure = (bool) args[2];
		infoText.text = info;
		if (isSure)
		{
			btnSure.SetActive(true);
			btnOk.SetActive(false);
			btnCancel.SetActive(false);
		}
		else
		{
			btnSure.SetActive(false);
			btnOk.SetActive(true);
			btnCancel.SetActive(true);
		}
	}

	private void BtnOkClick(GameObject go)
	{
		// args[3] may be null, in which case a click only closes the prompt.
		if ((Action<bool>) args[3] != null)
		{
			((Action<bool>) args[3])(true);
		}
		Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIPrompt, false);
	}
	
	private void BtnCancelClick(GameObject go)
	{
		if ((Action<bool>) args[3] != null)
		{
			((Action<bool>) args[3])(false);
		}
		Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIPrompt, false);
	}
}
