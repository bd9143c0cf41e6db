/*
 * Binds the current account to a new username and password. The sure button checks that all three
 * fields are filled and that both passwords match. It then posts JSON with the stored credentials
 * and the new ones to the login server's register endpoint. On code 0 the handler notifies the
 * game server, sets the account type to 2, stores the new credentials, raises GEAccountBind and
 * closes the view; any other code shows a failure message.
 */
using System;
using LitJson;
using Protobuf;
using UnityEngine;
using UnityEngine.UI;
using view;

public class RegisterPanel : PanelBase
{
	private InputField userName;
	private InputField password1;
	private InputField password2;
	private Button btnSure;
	private Button btnCancel;
	/// <summary>
	/// Request body. LitJson writes the public field names name, pass, newName and newPass as the
	/// JSON keys.
	/// </summary>
	private struct BindData
	{
		public string name;

		public string pass;

		public string newName;

		public string newPass;

		public BindData(string name, string pass, string newName, string newPass)
		{
			this.name = name;
			this.pass = pass;
			this.newName = newName;
			this.newPass = newPass;
		}
	}

	public override void OnStart()
	{
		btnSure = CommonGameObject.GetChildComponent<Button>(rootObj, "bg/btnSure");
		btnCancel = CommonGameObject.GetChildComponent<Button>(rootObj, "bg/btnCancel");
		userName = CommonGameObject.GetChildComponent<InputField>(rootObj, "bg/userName");
		password1 = CommonGameObject.GetChildComponent<InputField>(rootObj, "bg/password1");
		password2 = CommonGameObject.GetChildComponent<InputField>(rootObj, "bg/password2");

		AddButtonClick(btnSure, OnSureClick);
		AddButtonClick(btnCancel, OnCloseButtonClick);

		AddBackButtonClick();
	}

	
	private void OnSureClick(GameObject go)
	{
		// Only exactly empty strings are rejected, so input made only of spaces passes this check.
		if (userName.text.Equals("")||password1.text.Equals("")||password2.text.Equals(""))
		{
			GameUtil.ShowUIMessage("请输入有效账号密码");
			return;
		}
		
		if (!password1.text.Equals(password2.text))
		{
			GameUtil.ShowUIMessage("两次输入密码不一致");
			return;
		}

		
		// Host and port come from the ServerInfo entries loginHost and httpPort.
		string url = string.Format("http://{0}:{1}/user/register",
		             Singleton<PlayerManager>.Instance.ServerInfo["loginHost"],
		             Singleton<PlayerManager>.Instance.ServerInfo["httpPort"]);
		// The old credentials come from PlayerPrefs under username and password, and the new ones
		// from the input fields.
		HttpUtil.Instance.sendRequest(url, JsonMapper.ToJson(new BindData(PlayerPrefs.GetString("username"), PlayerPrefs.GetString("password"),userName.text, password1.text)), OnBindAccountResult);
	}

	private void OnBindAccountResult(string result)
	{
		CommonDebugLog.Log(" result is " + result);
		var json = JsonMapper.ToObject(result);
		// The result must be JSON with a code field that parses as an int; otherwise ToObject or
		// int.Parse throws.
		if (int.Parse(json["code"].ToString()) == 0)
		{
			Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.AccountBind, null);
			GameUtil.ShowUIMessage("绑定成功！");
			Singleton<PlayerManager>.Instance.AccountType = 2;
			// The new credentials are saved only on success, so a failed bind keeps the old ones
			// that were sent as name and pass.
			PlayerPrefs.SetString("username", userName.text);
			PlayerPrefs.SetString("password", password1.text);
			Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEAccountBind, false);
			Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIRegister, false);
		}
		else
		{
			GameUtil.ShowUIMessage("绑定失败，请重试！");
		}
	}

	public override void OnShow()
	{
		
	}
}
