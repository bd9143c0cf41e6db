/*
 * Shows chat for two channels, 1 (world) and 2 (guild), each on its own tab button. Switching tabs
 * clears the new-message flag of the channel being left. It then either draws the history cached
 * in ShejiaoManager or requests it with ChatHistory, and the GEChatHistory event redraws the list
 * only if that channel is still selected. Sending posts a request for the current channel, and
 * each GEChatResult appends one message when its channel matches. chatChannel starts at -1, so the
 * first tab click from OnShow is not skipped as a repeat.
 */
using DG.Tweening;
using Google.Protobuf.Collections;
using Protobuf;
using UnityEngine;
using UnityEngine.UI;
using view;


public class ChatPanel : PanelBase
{

    GameObject content;
    GameObject prefab;
    GameObject prefab1;
    InputField input;

    /// <summary>
    /// Index i holds the tab for channel i + 1, and SetTabStatus in OnChatTabClick uses the same
    /// mapping.
    /// </summary>
    GameObject[] btns = new GameObject[2];
    Button btnSend;
    /// <summary>
    /// -1 means no channel is picked yet. Channel numbers are 1 and 2, matching tab index + 1.
    /// </summary>
    int chatChannel = -1;

    public override void OnStart()
    {
        for (int i = 0; i < btns.Length; ++i)
        {
            btns[i] = CommonGameObject.GetChild(rootObj, string.Format("content/btns/btn{0}", i + 1));
            this.AddButtonClick(btns[i], OnChatTabClick, i + 1);
        }

        btnSend = CommonGameObject.GetChildComponent<Button>(rootObj, "content/btnSend");
        input = CommonGameObject.GetChildComponent<InputField>(rootObj, "content/InputField");
        content = CommonGameObject.GetChild(rootObj, "content/list/Viewport/Content");
        prefab = CommonGameObject.GetChild(content, "item");
        prefab1 = CommonGameObject.GetChild(content, "item1");
        AddButtonClick(btnSend, OnChatSendClick);
        AddBackButtonClick();
    }

    void OnChatTabClick(GameObject obj, int index)
    {
        if (chatChannel == index)
        {
            return;
        }
        // Without a guild the guild tab is refused, and the current channel stays as it was.
        if(index == 2 && !Singleton<GuildManager>.Instance.HaveGuild())
        {
            GameUtil.ShowUIMessage("没有加入任何帮会，无法打开帮会聊天");
            return;
        }
        if(chatChannel == 1) //世界聊天
        {
            Singleton<ShejiaoManager>.Instance.WorldNewMessage = false;
        }
        if(chatChannel == 2) //帮会聊天
        {
            Singleton<ShejiaoManager>.Instance.GuildNewMessage = false;
        }
        chatChannel = index;
        GameUtil.SetTabStatus(btns, index - 1);
        // A null list means this channel's history has not been fetched yet. The reply arrives as
        // GEChatHistory and is drawn by OnUpdateChatInfo.
        if(Singleton<ShejiaoManager>.Instance.GetChatListByChannel(chatChannel) == null)
        {
            Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.ChatHistory, PBUtil.Int(chatChannel));
        }
        else
        {
            InitChatList(chatChannel);
        }
        
    }
    void InitChatList(int chatChannel)
    {
        // Both pools are cleared because the player's own messages and other players' messages use
        // different prefabs.
        destoryAllPerfabItems("item");
        destoryAllPerfabItems("item1");
        RepeatedField<PBChatRs> collection = Singleton<ShejiaoManager>.Instance.GetChatListByChannel(chatChannel);
        if (collection != null)
        {
            for (int i = 0; i < collection.Count; i++)
            {
                InitOneChat(collection[i]);
            }
        }
        //滑动滚动条到最下方
        Sequence seq = DOTween.Sequence();
        // The 0.1 second wait lets the new items enter the layout. The forced canvas and layout
        // updates then settle the content height, so that setting verticalNormalizedPosition to 0
        // (the bottom) lands on the newest message.
        seq.AppendInterval(0.1f);
        seq.OnComplete(() =>
        {
            seq.Pause();
            Canvas.ForceUpdateCanvases();
            content.GetComponent<VerticalLayoutGroup>().CalculateLayoutInputVertical();
            content.GetComponent<ContentSizeFitter>().SetLayoutVertical();
            ScrollRect rect = CommonGameObject.GetChildComponent<ScrollRect>(rootObj, "content/list");
            rect.verticalNormalizedPosition = 0;
        });
        seq.Play();
    }

    void InitOneChat(PBChatRs pb)
    {
        GameObject temp = null;
        // The player's own messages use the item prefab. Other players' messages use item1,
        // rotated about the Y axis so it faces the other side.
        if (pb.PlayerId == Singleton<PlayerManager>.Instance.GetPlayerId())
        {
            temp = GameUtil.InitPrefabItem(content, getListItemPerfab("item", prefab));
        }
        else
        {
            temp = GameUtil.InitPrefabItem(content, getListItemPerfab("item1", prefab1));
            temp.transform.localRotation = new Quaternion(0, 180, 0, 0);
        }

        Text name = CommonGameObject.GetChildComponent<Text>(temp, "name");
        Text desc = CommonGameObject.GetChildComponent<Text>(temp, "Image/Text");

        // For example, world 3 and name Ace give "s3." followed by Ace in bold italics.
        name.text = string.Format("s{0}.<b><i>{1}</i></b>", pb.SelfWorld, pb.Name);
        desc.text = pb.Content;

        // Resizes the item to fit its message text before the list layout runs.
        temp.GetComponent<ContentSizeFitter>().SetLayoutVertical();
    }

    void OnChatSendClick(GameObject go)
    {
        // Empty input and text over 60 characters are refused on the client; exactly 60 characters
        // is sent.
        if (input.text.Equals(""))
        {
            GameUtil.ShowUIMessage("请输入聊天内容");
            return;
        }
        if(input.text.Length > 60)
        {
            GameUtil.ShowUIMessage("输入内容长度不能超过60个字符");
            return;
        }
        PBChatRq rq = new PBChatRq();
        rq.Channel = chatChannel;
        rq.Content = input.text;
        // The message appears in the list only when GEChatResult arrives from the server, not at
        // send time.
        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.ChatWithChannel, rq);
    }

    void OnChatResult(ClientEvent e)
    {
        PBChatRs pb = e.GetParameter<PBChatRs>(0);
        // Messages for the other channel are dropped. Only the open channel's new-message flag is
        // cleared, because the player is viewing it.
        if(chatChannel != pb.Channel)
        {
            return;
        }
        if (chatChannel == 1) //世界聊天
        {
            Singleton<ShejiaoManager>.Instance.WorldNewMessage = false;
        }
        if (chatChannel == 2) //帮会聊天
        {
            Singleton<ShejiaoManager>.Instance.GuildNewMessage = false;
        }
        InitOneChat(pb);
        //滑动滚动条到最下方
        Sequence seq = DOTween.Sequence();
        seq.AppendInterval(0.1f);
        seq.OnComplete(() =>
        {
            seq.Pause();
            Canvas.ForceUpdateCanvases();
            content.GetComponent<VerticalLayoutGroup>().CalculateLayoutInputVertical();
            content.GetComponent<ContentSizeFitter>().SetLayoutVertical();
            ScrollRect rect = CommonGameObject.GetChildComponent<ScrollRect>(rootObj, "content/list");
            rect.verticalNormalizedPosition = 0;
        });
        seq.Play();
    }

    void OnUpdateChatInfo(ClientEvent e)
    {
        // This local chatChannel shadows the field, which is why the comparison below uses
        // this.chatChannel.
        int chatChannel = e.GetParameter<int>(0);
        if(chatChannel != this.chatChannel)
        {
            return;
        }
        InitChatList(chatChannel);
        
    }

    public override void OnShow()
    {
        OnChatTabClick(null, 1);
        RegisterEvent(GameEventID.GEChatResult, OnChatResult);
        RegisterEvent(GameEventID.GEChatHistory, OnUpdateChatInfo);
        // Each GERegisterHotTips event carries this panel, a tab button and an array holding a tip
        // key and two float values. One event is raised per channel tab.
        ClientEvent hotEvent = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
        hotEvent.AddParameter(this);
        hotEvent.AddParameter(btns[0]);
        hotEvent.AddParameter(new object[] { StringKey.CHAT_WORLD_TIPS, 0f, 0f });

        ClientEvent hotEvent1 = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
        hotEvent1.AddParameter(this);
        hotEvent1.AddParameter(btns[1]);
        hotEvent1.AddParameter(new object[] { StringKey.CHAT_GUILD_TIPS, 0f, 0f });
        
    }

}
