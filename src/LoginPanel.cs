/*
 * Drives the login screen. On start it fetches a newline-separated list of JSON server records
 * over HTTP, splits them into a recent-servers group plus groups of ten, and preselects a server.
 * The server picker reports a choice back through the GEChooseServerInfo event, which OnShow
 * subscribes to. A login, with saved credentials or as a guest, returns JSON to OnLoginResult. On
 * success it saves the credentials and token, records the server as most recent, and opens a TCP
 * connection; OnConnectSuccess then sends the token to authenticate. chooseServerInfo must be set
 * before either login path proceeds.
 */
using LitJson;
using Protobuf;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using view;

public class LoginPanel : PanelBase
{
    /// <summary>
    /// Request body serialized to JSON for both the account and guest endpoints; guest login sends
    /// two empty strings.
    /// </summary>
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

    /// <summary>
    /// Shape of a login response as mapped by JsonMapper; code 0 means success, and only then is
    /// data read.
    /// </summary>
    struct LoginResult
    {
        public string msg;
        public int code;
        public Data data;
    }

    struct Data
    {
        public string token;
        // 用户账号名
        public string userName;
        // 用户游戏密码
        public string password;
    }
    private Button btnLogin;
    private Button btnAccount;
    private Button btnNotice;
    // 服务器列表按钮
    private GameObject btnServer;
    private Text versionText;
    /// <summary>
    /// Index 0 holds recently used servers, newest first, and later entries hold the remote list in
    /// chunks of ten; the picker view receives this same list object.
    /// </summary>
    List<List<JsonData>> serverGroups = new List<List<JsonData>>();
    /// <summary>
    /// Set by a successful login and sent with the auth request once the TCP connection succeeds.
    /// </summary>
    private string token;
    /// <summary>
    /// Currently selected server record; null until the list loads or the user picks one, and both
    /// login paths refuse to act while it is null.
    /// </summary>
    private JsonData chooseServerInfo;

    public override void OnStart()
    {
        btnLogin = CommonGameObject.GetChildComponent<Button>(rootObj, "bg/btnLogin");
        btnAccount = CommonGameObject.GetChildComponent<Button>(rootObj, "bg/btnAccount");
        btnNotice = CommonGameObject.GetChildComponent<Button>(rootObj, "bg/btnNotice");
        btnServer = CommonGameObject.GetChild(rootObj, "bg/btnServer");
        versionText = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/Image/version");
        AddButtonClick(btnLogin, OnLoginClick);
        AddButtonClick(btnAccount, OnAccountClick);
        AddButtonClick(btnNotice, OnNoticeClick);
        AddButtonClick(btnServer, o => {
            Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIServer, true, new object[] { serverGroups}, null);
        });
        // The loading view stays up until OnGetRemoteServerList hides it.
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUILoading, true, null, null);
        // Plat state 0 loads the test list; any other state loads the production list.
        if (Util.GetPlatState() == 0)
        {
            HttpUtil.Instance.sendGet("http://update.example/update_wuxia/server_list_test.txt", OnGetRemoteServerList);
        }
        else
        {
            HttpUtil.Instance.sendGet("http://update.example/update_wuxia/server_list.txt", OnGetRemoteServerList);
        }
        versionText.text = "version：v" + AssetManager.instance.versionInfo;

        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUINotice, true, null, null);
    }

    private void OnAccountClick(GameObject go)
    {
        if(chooseServerInfo == null)
        {
            GameUtil.ShowUIMessage("请先选择需要登录的服务器");
            return;
        }
        // The accounts view calls back into OnLoginResult, so a login made there follows the same
        // success path as the login button.
        Action<string> action = new Action<string>(OnLoginResult);
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIAccounts, true, new object[] { action, chooseServerInfo }, null);
    }

    private void OnNoticeClick(GameObject go)
    {
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUINotice, true, null, null);
    }

    public override void OnShow()
    {
        // Registered on each show; ServerPanel raises this event with the picked server record.
        RegisterEvent(GameEventID.GEChooseServerInfo, OnChooseServerOK);
    }

    // 账号登录
    public void OnLoginClick(GameObject go)
    {
        if(chooseServerInfo == null)
        {
            GameUtil.ShowUIMessage("请先选择需要登录的服务器");
            return;
        }
        // Login endpoints use the record's loginHost and httpPort, while the game connection later
        // uses host and tcpPort.
        String url = String.Format("http://{0}:{1}/user/login", chooseServerInfo["loginHost"], chooseServerInfo["httpPort"]);
        CommonDebugLog.Log(String.Format("userName = {0}", PlayerPrefs.GetString("username")));
        // Account login is used only when both saved keys exist and are non-empty; otherwise the
        // guest endpoint is called.
        if (PlayerPrefs.HasKey("username") && PlayerPrefs.HasKey("password") && PlayerPrefs.GetString("username").Length > 0 && PlayerPrefs.GetString("password").Length > 0)
        {
            CommonDebugLog.LogWarning("user loginUrl = " + url);
            HttpUtil.Instance.sendRequest(url,
                JsonMapper.ToJson(new LoginData(PlayerPrefs.GetString("username"), PlayerPrefs.GetString("password"))),
                OnLoginResult);
        }
        else
        {
            url = String.Format("http://{0}:{1}/user/guest_login", chooseServerInfo["loginHost"], chooseServerInfo["httpPort"]);
            CommonDebugLog.LogWarning("geust loginUrl = " + url);
            HttpUtil.Instance.sendRequest(url,
                JsonMapper.ToJson(new LoginData("", "")),
                OnLoginResult);
        }
    }

    public void OnGetRemoteServerList(string result)
    {
        // Rebuilt from scratch on every fetch, with group 0 added first as the recent-servers
        // slot.
        serverGroups.Clear();
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUILoading, false, null, null);
        // serverIds is the comma-separated history written by UpdateServerRecord, oldest first.
        string[] serverIds = new string[0];
        if (PlayerPrefs.HasKey("serverIds") && !PlayerPrefs.GetString("serverIds").Equals(""))
        {
            string serverIdStr = PlayerPrefs.GetString("serverIds");
            serverIds = serverIdStr.Split(',');
        }

        char[] chs = { '\n' };
        string[] infoArrays = result.Split(chs);
        int groupIndex = 0;
        serverGroups.Add(new List<JsonData>());
        for (int i = 0; i < infoArrays.Length; i++)
        {
            if (!infoArrays[i].Equals(""))
            {
                JsonData data = JsonMapper.ToObject(infoArrays[i]);
                // Outside plat state 0, entries whose id is "0" are skipped.
                if (Util.GetPlatState() == 0 || !data["id"].Equals("0"))
                {
                    // groupIndex counts 1 to 10 within a chunk: at 1 a new group starts, and at 10
                    // it wraps to 0. With 23 visible servers this yields groups of 10, 10 and 3
                    // after the recent group.
                    groupIndex++;
                    if (groupIndex == 1)
                    {
                        serverGroups.Add(new List<JsonData>());
                    }
                    serverGroups[serverGroups.Count - 1].Add(data);
                    if (groupIndex >= 10)
                    {
                        groupIndex -= 10;
                    }
                }
            }
        }

        // Matching scans all lines, including skipped ones, and follows history order, so the last
        // saved id ends up last in group 0.
        for (int i = 0; i < serverIds.Length; i++)
        {
            for (int j = 0; j < infoArrays.Length; j++)
            {
                if (!infoArrays[j].Equals(""))
                {
                    JsonData data = JsonMapper.ToObject(infoArrays[j]);
                    if (data["id"].ToString().Equals(serverIds[i]))
                    {
                        serverGroups[0].Add(data);
                    }
                }
            }
        }
        // Keeps at most ten recent entries, reversed so the newest comes first; with history
        // "3,7,5" group 0 becomes [5,7,3] and server 5 is preselected.
        if (serverGroups[0].Count > 0)
        {
            List<JsonData> serverList = new List<JsonData>();
            for (int i = 0; i < serverGroups[0].Count; i++)
            {
                if (i >= 10)
                {
                    break;
                }
                serverList.Add(serverGroups[0][serverGroups[0].Count - 1 - i]);
            }
            serverGroups[0] = serverList;
            OnChooseServerInfo(serverList[0]);
        }
        else
        {
            // With no history, the fallback in OnChooseServerInfo picks the last server of the
            // last group.
            OnChooseServerInfo(null);
        }
    }

   
    /// <summary>
    /// Writes the server's name and state text on the server button, shows the state icon and
    /// stores the record as the selection.
    /// </summary>
    private void OnChooseServerInfo(JsonData serverInfo)
    {
        if(serverInfo != null)
        {
            Text text = CommonGameObject.GetChildComponent<Text>(btnServer, "Text");
            if (serverInfo["state"].Equals("0"))
            {
                text.text = string.Format("{0} <color=#009600><正常></color>", serverInfo["name"]);
            }
            else if (serverInfo["state"].Equals("1"))
            {
                text.text = string.Format("{0} <color=#A20000><拥挤></color>", serverInfo["name"]);
            }
            else if (serverInfo["state"].Equals("2"))
            {
                text.text = string.Format("{0} <维护中>", serverInfo["name"]);
            }
            else if (serverInfo["state"].Equals("3"))
            {
                text.text = string.Format("{0} <敬请期待>", serverInfo["name"]);
            }
            // Children state0 to state2 are toggled so only the one equal to the numeric state is
            // active.
            for (int i = 0; i < 3; i++)
            {
                CommonGameObject.GetChild(btnServer, "state" + i).SetActive(int.Parse(serverInfo["state"].ToString()) == i);
            }
            chooseServerInfo = serverInfo;
        }
        else
        {
            OnChooseServerInfo(serverGroups[serverGroups.Count - 1][serverGroups[serverGroups.Count - 1].Count - 1]);
        }
    }

    private void OnChooseServerOK(ClientEvent e)
    {
        JsonData chooseInfo = e.GetParameter<JsonData>(0);
        OnChooseServerInfo(chooseInfo);
    }

    /// <summary>
    /// Moves serverId to the end of the saved history and drops any earlier copy, so each id
    /// appears once; with "3,7,5" and id 7 the result is "3,5,7".
    /// </summary>
    private void UpdateServerRecord(string serverId)
    {
        string[] serverIds = new string[0];
        if (PlayerPrefs.HasKey("serverIds") && !PlayerPrefs.GetString("serverIds").Equals(""))
        {
            string serverIdStr = PlayerPrefs.GetString("serverIds");
            serverIds = serverIdStr.Split(',');
        }
        List<string> idList = new List<string>();
        for (int i = 0; i < serverIds.Length; i++)
        {
            if (!serverIds[i].Equals(serverId))
            {
                idList.Add(serverIds[i]);
            }
        }
        idList.Add(serverId);
        string updateStr = "";
        for(int i = 0; i < idList.Count; i++)
        {
            if (i == 0)
            {
                updateStr = idList[i];
            }
            else
            {
                updateStr += "," + idList[i];
            }
        }
        PlayerPrefs.SetString("serverIds", updateStr);
    }
    public void OnLoginResult(string result)
    {
        CommonDebugLog.Log("login result received");
        JsonData dataJson = JsonMapper.ToObject(result);
        // The raw JSON is read first to check code; the typed mapping happens only on success.
        if (int.Parse(dataJson["code"].ToString()) == 0)
        {
            LoginResult dataResult = JsonMapper.ToObject<LoginResult>(result);
            UpdateServerRecord(chooseServerInfo["id"].ToString());
            Singleton<PlayerManager>.Instance.ServerInfo = chooseServerInfo;
            // Credentials returned by the server are saved, so after a guest login later clicks
            // use the account endpoint.
            PlayerPrefs.SetString("username", dataResult.data.userName);
            PlayerPrefs.SetString("password", dataResult.data.password);
            token = dataResult.data.token;
            // The token stored above must be set before OnConnectSuccess runs.
            NetworkManager.Instance.ConnectServer(chooseServerInfo["host"].ToString(), int.Parse(chooseServerInfo["tcpPort"].ToString()), OnConnectSuccess, OnConnectFailed);
        }
        else
        {
            GameUtil.ShowUIMessage(StringConst.stringInfo[1]);
            CommonDebugLog.LogError("登录失败，重新登录，result code is " + dataJson["code"]);
            // Clearing both keys makes the next login click use the guest endpoint.
            PlayerPrefs.DeleteKey("username");
            PlayerPrefs.DeleteKey("password");
        }
    }

    private void OnConnectSuccess()
    {
        CommonDebugLog.Log(" connect success ======");
        PBString pbString = new PBString();
        pbString.Value = token;
        // Authenticates on the game connection by pairing the record's serverId field with the
        // login token.
        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.AuthLogin, PBUtil.PairIntString(int.Parse(chooseServerInfo["serverId"].ToString()),token));
    }

    private void OnConnectFailed()
    {
        GameUtil.ShowUIMessage(StringConst.stringInfo[2]);
    }

    public void OnRegisterClick(GameObject go)
    {
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIRegister, true, null, null);
    }
}
