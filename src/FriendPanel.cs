/*
 * Builds and runs the friend panel, which has three tabs: the friend list, recommended players and
 * incoming friend requests. OnStart binds each tab button and content object and subscribes to the
 * friend events, and OnShow always opens the friend-list tab. Each list is rebuilt from a pooled
 * row group: the group is cleared, the scene's "item" template is cloned once per entry, and the
 * per-row Init method fills it and binds its buttons. User actions send requests through
 * IL_NetManager. Redraws come from the server-driven events, apart from a few immediate UI changes
 * such as the apply button greying out.
 */
using Protobuf;
using UnityEngine;
using view;


public class FriendPanel : PanelBase
{
    ///Tab按钮
    private UnityEngine.UI.Button[] btns = new UnityEngine.UI.Button[3];
    ///切换物体数组
    private GameObject[] objs = new GameObject[3];

    private GameObject content;

    public override void OnStart()
    {
        AddBackButtonClick();

        for (int index = 0; index < btns.Length; index++)
        {
            // A per-iteration copy, so each tab button is bound with its own index (0, 1 or 2)
            // rather than the final loop value.
            int i = index;

            objs[index] = CommonGameObject.GetChild(this.rootObj, "content/obj"+(index+1));
            btns[index] = CommonGameObject.GetChildComponent<UnityEngine.UI.Button>(this.rootObj, "content/btns/btn"+(index+1));

            AddButtonClick<int>(this.btns[index], OnFriendTabClick, i);
        }

        // These handlers stay subscribed while the panel exists. The recommend list is only filled
        // when GEFriendRecommend arrives in answer to the request sent from tab 1.
        RegisterEvent(GameEventID.GEFriendRecommend, OnFriendRecommend);
        RegisterEvent(GameEventID.GEFriendSendGift, OnFriendSendGift);
        RegisterEvent(GameEventID.GEFriendApplyChange, UpdateApplyFriendInfo);
        RegisterEvent(GameEventID.GEFriendChange, OnFriendChange);
    }

    public override void OnShow()
    {
        // Opening the panel always resets to the friend-list tab, which redraws the list from
        // ShejiaoManager's cached data.
        OnFriendTabClick(null, 0);
    }

    /// <summary>
    /// Redraws tab 0 from ShejiaoManager's friend list. The pooled "friendBase" rows are cleared
    /// first so that a repeated call does not add duplicates. OnFriendChange also calls it, even
    /// when another tab is visible.
    /// </summary>
    private void UpdateFriendBaseInfo()
    {
        //清空列表展示
        destoryAllPerfabItems("friendBase");

        GameObject btnSendAll = CommonGameObject.GetChild(objs[0], "btnSend");
        AddButtonClick(btnSendAll.GetComponent<UnityEngine.UI.Button>(), OnBtnSendAllClick);
        var count = CommonGameObject.GetChildComponent<UnityEngine.UI.Text>(objs[0], "count");
        //签名
        var signatureText = CommonGameObject.GetChildComponent<UnityEngine.UI.Text>(objs[0],"qmd");
        //列表
        var friendList = Singleton<ShejiaoManager>.Instance.GetFriendList();
        GameObject content = CommonGameObject.GetChild(objs[0], "friends/Viewport/Content");
        GameObject item = CommonGameObject.GetChild(content, "item");

        // Shows the friend count against a fixed 30 in green. With 12 friends the text reads
        // 12/30.
        count.text = string.Format("好友数量：<color=#00FF00>{0}/30</color>",friendList.Count);
        signatureText.text = "";
        // On an empty list no rows are created, and only the count of 0 and the cleared signature
        // are shown.
        for (int i = 0; i < friendList.Count; i++)
        {
            var listItem = getListItemPerfab("friendBase", item);
            GameUtil.SetParentGo(listItem, content);
            InitFriendBaseInfo(listItem, friendList[i]);

            listItem.SetActive(true);
        }
    }

    /// <summary>
    /// Fills one friend row. The handlers are bound by friend id, or by the whole item for delete.
    /// OnFriendSendGift calls this again on an existing row to refresh its send and receive buttons
    /// after a gift event.
    /// </summary>
    private void InitFriendBaseInfo(GameObject obj, PBFriendItem friend)
    {
        //ID: OnFriendSendGift finds the row by this name
        obj.name = friend.Id + "";

        var nameText = CommonGameObject.GetChildComponent<UnityEngine.UI.Text>(obj, "name");
        var lvText = CommonGameObject.GetChildComponent<UnityEngine.UI.Text>(obj, "lv");
        var timeText = CommonGameObject.GetChildComponent<UnityEngine.UI.Text>(obj, "time");

        nameText.text = friend.Name;
        lvText.text = friend.Level + "";

        GameObject btnSend = CommonGameObject.GetChild(obj, "btnSend");
        GameObject btnGain = CommonGameObject.GetChild(obj, "btnGain");
        GameObject btnQiechuo = CommonGameObject.GetChild(obj, "btnQiechuo");
        GameObject btnDelete = CommonGameObject.GetChild(obj, "btnDelete");
        GameObject btnMail = CommonGameObject.GetChild(obj, "btnMail");

        AddButtonClick<long>(btnQiechuo, OnFriendQiechuoClick, friend.Id);
        AddButtonClick<PBFriendItem>(btnDelete, OnFriendDeleteClick, friend);
        AddButtonClick<long>(btnMail, OnFriendMailClick, friend.Id);

        // After a heart has been sent the send button is disabled and red, with no click bound.
        // Otherwise it is enabled, green, and sends FriendSendGift for this id.
        if (Singleton<ShejiaoManager>.Instance.checkIsSend(friend.Id))
        {
            btnSend.GetComponent<UnityEngine.UI.Button>().interactable = false;
            CommonGameObject.GetChildComponent<UnityEngine.UI.Text>(btnSend, "Text").text = "已送爱心";
            CommonGameObject.GetChildComponent<UnityEngine.UI.Text>(btnSend, "Text").color = Color.red;
        }
        else
        {
            btnSend.GetComponent<UnityEngine.UI.Button>().interactable = true;
            CommonGameObject.GetChildComponent<UnityEngine.UI.Text>(btnSend, "Text").text = "赠送爱心";
            CommonGameObject.GetChildComponent<UnityEngine.UI.Text>(btnSend, "Text").color = Color.green;
            AddButtonClick<long>(btnSend, OnFriendSendHeartClick, friend.Id);
        }

        // Receiving needs both things: the friend has sent a gift (SendGift), and ShejiaoManager
        // has not yet recorded it as received. If the friend has not sent a gift, the button stays
        // disabled and red but keeps its receive label.
        if (friend.SendGift)
        {
            if (Singleton<ShejiaoManager>.Instance.checkIsGain(friend.Id))
            {
                btnGain.GetComponent<UnityEngine.UI.Button>().interactable = false;
                CommonGameObject.GetChildComponent<UnityEngine.UI.Text>(btnGain, "Text").text = "已领爱心";
                CommonGameObject.GetChildComponent<UnityEngine.UI.Text>(btnGain, "Text").color = Color.red;
            }
            else
            {
                btnGain.GetComponent<UnityEngine.UI.Button>().interactable = true;
                CommonGameObject.GetChildComponent<UnityEngine.UI.Text>(btnGain, "Text").text = "领取爱心";
                CommonGameObject.GetChildComponent<UnityEngine.UI.Text>(btnGain, "Text").color = Color.green;
                AddButtonClick<long>(btnGain.GetComponent<UnityEngine.UI.Button>(), OnFriendGainHeartClick, friend.Id );
            }
        }
        else
        {
            btnGain.GetComponent<UnityEngine.UI.Button>().interactable = false;
            CommonGameObject.GetChildComponent<UnityEngine.UI.Text>(btnGain, "Text").text = "领取爱心";
            CommonGameObject.GetChildComponent<UnityEngine.UI.Text>(btnGain, "Text").color = Color.red;
        }

        if (friend.Online)
        {
            timeText.text = "在线";
            timeText.color = Color.green;
        }
        else
        {
            timeText.color = Color.white;
            // The offline time is the server time minus the friend's logout time. With a server
            // time of 1000 and a logout time of 400, GetCooldownDesc formats 600.
            var s = Singleton<PlayerManager>.Instance.GetServerTime() - friend.LogoutTime;

            timeText.text = string.Format("离线\n{0}", GameUtil.GetCooldownDesc(s));
        }

        // The row's own Button, as opposed to its child buttons, is bound to OnFriendSearchClick
        // with the friend id.
        AddButtonClick<long>(obj.GetComponent<UnityEngine.UI.Button>(), OnFriendSearchClick, friend.Id);
    }
    
    /// <summary>
    /// Fills one incoming-request row. Agree and refuse both send FriendApplyRes for the
    /// requester's id and differ only in the Key value.
    /// </summary>
    private void InitFriendApplyInfo(GameObject obj, PBFriendItem friend)
    {
        var nameText = CommonGameObject.GetChildComponent<UnityEngine.UI.Text>(obj, "name");
        var lvText = CommonGameObject.GetChildComponent<UnityEngine.UI.Text>(obj, "lv");

        nameText.text = friend.Name;
        lvText.text = friend.Level + "";

        GameObject btn1 = CommonGameObject.GetChild(obj, "btnAgree");
        GameObject btn2 = CommonGameObject.GetChild(obj, "btnRefuse");

        AddButtonClick<long>(btn1, OnAgreeAddFriendClick, friend.Id);
        AddButtonClick<long>(btn2, OnRefuseAddFriendClick, friend.Id);
    }

    /// <summary>
    /// Fills one recommended-player row. The apply button is bound with PlayerId, and
    /// OnFriendApplyClick later greys that same button.
    /// </summary>
    private void InitFriendRecommend(GameObject obj, PBRecommendFriend friend)
    {
        var nameText = CommonGameObject.GetChildComponent<UnityEngine.UI.Text>(obj, "name");
        var lvText = CommonGameObject.GetChildComponent<UnityEngine.UI.Text>(obj, "lv");

        nameText.text = friend.Name;
        lvText.text =  "Lv."+friend.Level;

        GameObject btnApply = CommonGameObject.GetChild(obj, "btnApply");

        AddButtonClick<long>(btnApply, OnFriendApplyClick, friend.PlayerId);
    }

    /// <summary>
    /// Switches the visible tab, then loads its content. Tab 0 and tab 2 redraw at once from cached
    /// manager data. Tab 1 only sends FriendRecommend with no body, and the list appears when the
    /// GEFriendRecommend event fires.
    /// </summary>
    private void OnFriendTabClick(GameObject go, int index)
    {
        GameUtil.SetTabStatus(this.btns, index);
        GameUtil.SetTabObjectShow(objs, index);

        if (index == 0)
        {
            UpdateFriendBaseInfo();
        }
        else if (index == 1)
        {
            Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.FriendRecommend, null);
        }
        else
        {
            UpdateApplyFriendInfo(null);
        }
    }

    /// <summary>
    /// Rebuilds the recommend list from the event's first parameter, a PBRecommendFriendList. The
    /// search-by-id button on the same tab is rebound here each time.
    /// </summary>
    private void OnFriendRecommend(ClientEvent e)
    {
        destoryAllPerfabItems("recommend");
        GameObject btnApply = CommonGameObject.GetChild(objs[1], "btnApply");
        AddButtonClick(btnApply, OnFriendApplyIdClick);

        GameObject content = CommonGameObject.GetChild(objs[1], "list/Viewport/Content");
        GameObject item = CommonGameObject.GetChild(content, "item");
        var recommendList = e.GetParameter<PBRecommendFriendList>(0);
        for (int i = 0; i < recommendList.List.Count; i++)
        {
            var listItem = getListItemPerfab("recommend", item);

            GameUtil.SetParentGo(listItem, content);
            InitFriendRecommend(listItem, recommendList.List[i]);

            listItem.SetActive(true);
        }


    }

    /// <summary>
    /// Updates a single friend row in place instead of rebuilding the whole list. Ids of 0 or below
    /// are ignored. If no pooled row has this id as its name, for example because the list was not
    /// built, nothing happens.
    /// </summary>
    private void OnFriendSendGift(ClientEvent e)
    {
        var id = e.GetParameter<long>(0);
        if (id > 0)
        {
            var friend = Singleton<ShejiaoManager>.Instance.GetFriendById(id);
            var btnObj = getItemByKeyAndNameInfo("friendBase", id + "");
            if (btnObj != null)
            {
                InitFriendBaseInfo(btnObj, friend);
            }
        }
    }

    /// <summary>
    /// Redraws tab 2 from ShejiaoManager's apply list and shows the request count in green. It is
    /// also the direct handler of GEFriendApplyChange, and for that reason it takes a ClientEvent
    /// it does not read.
    /// </summary>
    private void UpdateApplyFriendInfo(ClientEvent e)
    {
        //清空列表展示
        destoryAllPerfabItems("applys");

        GameObject btnDeleteAll = CommonGameObject.GetChild(objs[2], "btnDeleteAll");
        AddButtonClick(btnDeleteAll.GetComponent<UnityEngine.UI.Button>(), OnBtnDeleteAllClick);
        var count = CommonGameObject.GetChildComponent<UnityEngine.UI.Text>(objs[2], "Text");
        //列表
        GameObject content = CommonGameObject.GetChild(objs[2], "list/Viewport/Content");
        GameObject item = CommonGameObject.GetChild(content, "item");
        var applyList = Singleton<ShejiaoManager>.Instance.GetApplyList();

        count.text = string.Format("收到请求：<color=#00FF00>{0}</color>", applyList.Count);
        for (int i = 0; i < applyList.Count; i++)
        {
            var listItem = getListItemPerfab("applys", item);
            GameUtil.SetParentGo(listItem, content);
            InitFriendApplyInfo(listItem, applyList[i]);

            listItem.SetActive(true);
        }

    }

    /// <summary>
    /// A friend change redraws both the friend list and the request list, whichever tab is showing.
    /// </summary>
    private void OnFriendChange(ClientEvent e)
    {
        UpdateFriendBaseInfo();
        UpdateApplyFriendInfo(null);
    }

    private void OnBtnSendAllClick(GameObject go)
    {
    }

    private void OnFriendSearchClick(GameObject go, long id)
    {
        var pbLong = new PBLong();
        pbLong.Value = id;
    }

    private void OnFriendQiechuoClick(GameObject go, long id)
    {
        var confirm = new System.Action<int>(data =>
        {
            if (data == 1)
            {
                var pbLong = new PBLong();
                pbLong.Value = id;
            }
        });

        var param = new object[] { 
            "好友切磋", 
            "确定跟好友切磋？",
            false,
            confirm
        };

        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIPrompt, true, param, null);
    }

    /// <summary>
    /// Opens the shared prompt view. The parameter order it takes here is title, body text with the
    /// friend's name in bold green, a false flag, and a callback.
    /// </summary>
    private void OnFriendDeleteClick(GameObject go, PBFriendItem friend)
    {
        var confirm = new System.Action<bool>(data =>
        {
            if (data)
            {
                var pbLong = new PBLong();
                pbLong.Value = friend.Id;

                // The delete request is sent only when the prompt returns true (OK).
                Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.FriendDelete, pbLong);
            }
        });

        var param = new object[] { 
            "删除好友", 
            "是否确定删除<size=25><b><color=green>" + friend.Name + "</color></b></size>?",
            false,
            confirm
        };

        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIPrompt, true, param, null);
    }

    private void OnFriendMailClick(GameObject go, long id)
    {
        GameUtil.ShowUIMessage("暂未开放");
    }

    /// <summary>
    /// Sends FriendGainGift for this friend. The row is only rebound when a matching event reaches
    /// OnFriendSendGift, and until then the button stays green.
    /// </summary>
    private void OnFriendGainHeartClick(GameObject go, long id)
    {
        var pbLong = new PBLong();
        pbLong.Value = id;

        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.FriendGainGift, pbLong);
    }

    /// <summary>
    /// The success message is shown as soon as the request is sent, without waiting for a server
    /// reply.
    /// </summary>
    private void OnFriendSendHeartClick(GameObject go, long id)
    {
        var pbLong = new PBLong();
        pbLong.Value = id;

        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.FriendSendGift, pbLong);
        GameUtil.ShowUIMessage("赠送成功");
    }

    private void OnBtnDeleteAllClick(GameObject go)
    {

    }

    /// <summary>
    /// Key 2 means agree and Key 1 means refuse. Both use FriendApplyRes with the requester id as
    /// Value.
    /// </summary>
    private void OnAgreeAddFriendClick(GameObject go, long id)
    {
        var pb = new PBPairIntLong();
        pb.Key = 2;
        pb.Value = id;

        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.FriendApplyRes, pb);
    }

    private void OnRefuseAddFriendClick(GameObject go, long id)
    {
        var pb = new PBPairIntLong();
        pb.Key = 1;
        pb.Value = id;

        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.FriendApplyRes, pb);
    }

    /// <summary>
    /// Reads the typed id from the InputField on tab 1 and sends a friend request for it.
    /// </summary>
    private void OnFriendApplyIdClick(GameObject go)
    {
        UnityEngine.UI.InputField inputField = CommonGameObject.GetChildComponent<UnityEngine.UI.InputField>(objs[1],"InputField");

        // An empty field or text that is not a number asks for the id again.
        if(inputField.text.Equals("") || !long.TryParse(inputField.text, out long id))
        {
            GameUtil.ShowUIMessage("请输入ID");
            return;
        }

        var pb = new PBLong();

        pb.Value = id;

        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.FriendApply, pb);
        
        GameUtil.ShowUIMessage("申请已发出，等待对方回应");


    }

    /// <summary>
    /// Here go is the apply button itself, since InitFriendRecommend binds the handler to btnApply.
    /// Its label changes and it is disabled right after the request is sent, and it stays that way
    /// until the recommend list is rebuilt.
    /// </summary>
    private void OnFriendApplyClick(GameObject go, long id)
    {
        var pb = new PBLong();

        pb.Value = id;

        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.FriendApply, pb);

        CommonGameObject.GetChildComponent<UnityEngine.UI.Text>(go, "Text").text = "已申请";
        go.GetComponent<UnityEngine.UI.Button>().interactable = false;
        GameUtil.ShowUIMessage("申请成功");
    }
}
