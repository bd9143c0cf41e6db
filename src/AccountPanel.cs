/*
 * Drives a login panel: OnStart looks up two input fields and two buttons, and each button posts a
 * JSON LoginData body over HTTP to a URL built from the panel's args, passing args[0] as the reply
 * callback. OnLoginResult handles a reply string. On code 0 it saves the returned credentials in
 * PlayerPrefs, keeps the token in a field, and opens a TCP connection using PlayerManager's
 * ServerInfo. OnConnectSuccess then sends that token with the serverId as AuthLogin. Any other
 * code shows an error and deletes the saved credentials.
 */
using LitJson;
using Protobuf;
using System;
using UnityEngine;
using UnityEngine.UI;
using view;

public class AccountPanel : PanelBase
{
    struct LoginData
    {
        public string userName;
        public string password;

        public LoginData(string userName, string password)
        {
            this.userName = userName;
            this.password = password;
        }
    }

    struct Data
    {
        public string token;
        public string userName;
        public string password;
    }


    /// <summary>
    /// Shape of the JSON reply, which JsonMapper fills by field name; OnLoginResult treats code 0
    /// as success and reads data only in that case.
    /// </summary>
    struct LoginResult
    {
        public string msg;
        public int code;
        public Data data;
    }

    InputField name;
    InputField pass;

    GameObject btnSure;
    GameObject btnGuest;

    /// <summary>
    /// Set from a successful reply just before ConnectServer is called, and read by
    /// OnConnectSuccess when it sends AuthLogin.
    /// </summary>
    string token;
    public override void OnStart()
    {
        name = CommonGameObject.GetChildComponent<InputField>(rootObj, "bg/userName");
        pass = CommonGameObject.GetChildComponent<InputField>(rootObj, "bg/password");

        btnSure = CommonGameObject.GetChild(rootObj, "bg/btnSure");
        btnGuest = CommonGameObject.GetChild(rootObj, "bg/btnGuest");

        AddButtonClick(btnSure, OnAccountLoginClick);
        AddButtonClick(btnGuest, OnGuestLoginClick);
        AddBackButtonClick();
    }

    private void OnGuestLoginClick(GameObject go)
    {
        //游客登录
        var callback = (Action<string>)args[0];
        // args must carry the reply callback at index 0 and a JsonData with loginHost and httpPort
        // at index 1; the casts throw otherwise. The guest request sends an empty userName and
        // password.
        var data = (JsonData)args[1];
        string url = string.Format("http://{0}:{1}/user/guest_login", data["loginHost"], data["httpPort"]);//游客登录
        HttpUtil.Instance.sendRequest(url, JsonMapper.ToJson(new LoginData("", "")), callback);
    }

    private void OnLoginResult(string result)
    {
        LoginResult loginResult = JsonMapper.ToObject<LoginResult>(result);
        CommonDebugLog.Log("result code is " + loginResult.code);
        if (loginResult.code == 0)
        {
            PlayerPrefs.SetString("username", loginResult.data.userName);
            PlayerPrefs.SetString("password",loginResult.data.password);
            token = loginResult.data.token;
            // The port comes from ServerInfo as text and goes through int.Parse, which throws if
            // tcpPort is not an integer.
            NetworkManager.Instance.ConnectServer(Singleton<PlayerManager>.Instance.ServerInfo["host"].ToString(), int.Parse(Singleton<PlayerManager>.Instance.ServerInfo["tcpPort"].ToString()), OnConnectSuccess, OnConnectFailed);
        }
        else
        {
            GameUtil.ShowUIMessage(StringConst.stringInfo[1]);//登录账号失败，请修改账号
            CommonDebugLog.LogError("登录失败，重新登录，result code is " + loginResult.code);
            PlayerPrefs.DeleteKey("username");
            PlayerPrefs.DeleteKey("password");
        }
      
      
       
    }

    void OnConnectSuccess()
    {//验证，进入主城
        CommonDebugLog.Log(" connect success");
        PBString data=new PBString();
        data.Value=token;
        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.AuthLogin, PBUtil.PairIntString(int.Parse(Singleton<PlayerManager>.Instance.ServerInfo["serverId"].ToString()),token));
    }

    void OnConnectFailed()
    {
        GameUtil.ShowUIMessage(StringConst.stringInfo[2]);//游戏服务器连接失败，请检查网络
    }

    /// <summary>
    /// 账号密码登录
    /// </summary>
    /// <param name="go"></param>
    void OnAccountLoginClick(GameObject go)
    {
        // Only exactly empty fields are rejected here; in that case no request is sent and the
        // callback never runs.
        if (name.text.Equals("") || pass.text.Equals(""))
        {
            GameUtil.ShowUIMessage("请输入有效账号密码");
            return;
        }
        //注册账号
        var callback = (Action<string>)args[0];
        var data = (JsonData)args[1];
        string url = string.Format("http://{0}:{1}/user/login", data["loginHost"], data["httpPort"]);//账号密码检查注册
        HttpUtil.Instance.sendRequest(url, JsonMapper.ToJson(new LoginData(name.text, pass.text)), callback);
    }

    public override void OnShow()
    {
     
    }
}
