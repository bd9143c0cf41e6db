/*
 * Holds the client-side copy of mail, friend and chat data for the logged-in character and keeps
 * it in step with server messages. OnLoginSuccess must run first: it stores the mail list and
 * friend info from the login reply, and the mail and friend methods read or edit those same
 * collections in place. Most handlers that change data then raise a ClientEventManager event so
 * open screens can refresh. Chat is kept per channel in a dictionary filled by history and result
 * messages, and two flags mark new world and guild chat.
 */
using System.Collections.Generic;
using UnityEngine;
using Protobuf;
using Google.Protobuf.Collections;
public class ShejiaoManager : Singleton<ShejiaoManager>
{
    /// <summary>
    /// Set only by OnLoginSuccess; the friend, request, send and gain lists reached through it are
    /// all edited in place on this object.
    /// </summary>
    private PBFriendInfo friendInfo;
    /// <summary>
    /// Same list object as the login reply's Mails until OnMailDeleteAll swaps in a new one;
    /// GetMailList hands out this live list, not a copy.
    /// </summary>
    private RepeatedField<PBMailEntity> mailList;

    /// <summary>
    /// Set by OnChatResult for channel 1 and cleared only through the WorldNewMessage setter;
    /// guildNewMessage works the same way for channel 2.
    /// </summary>
    private bool worldNewMessage = false;
    private bool guildNewMessage = false;

    public bool WorldNewMessage
    {
        get
        {
            return worldNewMessage;
        }

        set
        {
            worldNewMessage = value;
        }
    }

    public bool GuildNewMessage
    {
        get
        {
            return guildNewMessage;
        }

        set
        {
            guildNewMessage = value;
        }
    }

    public void OnLoginSuccess(PBCharLoginSuccess pb)
    {
        friendInfo = pb.FriendInfo;
        mailList = pb.Mails;
    }

    public RepeatedField<PBMailEntity> GetMailList()
    {
        return mailList;
    }

    /// <summary>
    /// Linear scan that returns the first mail whose id matches, or null when none does.
    /// </summary>
    public PBMailEntity GetMailByEntityId(long entityId)
    {
        foreach (PBMailEntity entity in mailList)
        {
            if(entity.EntityId == entityId)
            {
                return entity;
            }
        }
        return null;
    }

    //邮件领取
    public void OnMailGain(PBLongGainLose pb)
    {
        // Marks only the first mail with the claimed id as read, then applies the gains and raises
        // GEPlayerMailGain with that id, even if no mail matched.
        foreach (PBMailEntity entity in mailList)
        {
            if (entity.EntityId == pb.Id)
            {
                entity.Read = true;
                break;
            }
        }
        GameUtil.ShowCostGain(pb.GainLose);
        Singleton<PlayerManager>.Instance.OnGainLose(pb.GainLose);
        Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEPlayerMailGain).AddParameter(pb.Id);
    }
    //检测当前是否有附件可以领取
    public bool GetIsMailHaveReward()
    {
        // Any mail with Read still false counts as having a claimable attachment; an empty list
        // gives false.
        foreach (PBMailEntity entity in mailList)
        {
            if (entity.Read == false)
            {
                return true;
            }
        }
        return false;
    }
    //检测当前是否有可以删除的邮件
    public bool GetIsCanDeleteAll()
    {
        int count = 0;
        // The count is only compared with zero, so one read mail is enough to return true.
        foreach (PBMailEntity entity in mailList)
        {
            if (entity.Read == true)
            {
                count++;
            }
        }
        return count > 0;
    }
    public void OnMailGainAll(PBGainLose pb)
    {
        // Marks every mail read, so afterwards GetIsMailHaveReward returns false and
        // GetIsCanDeleteAll returns true whenever any mail exists.
        foreach (PBMailEntity entity in mailList)
        {
            entity.Read = true;
        }
        GameUtil.ShowCostGain(pb);
        Singleton<PlayerManager>.Instance.OnGainLose(pb);
        Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEPlayerMailAllChange);
    }

    public void OnMailDeleteAll(PBUnKnow pb)
    {
        // Keeps only unread mails: from three mails with one unread, the new list holds that one.
        // Clearing first empties the old list object, so a reference obtained earlier from
        // GetMailList ends up empty.
        RepeatedField<PBMailEntity> temp = new RepeatedField<PBMailEntity>();
        for(int i=0;i<mailList.Count;i++)
        {
            if(mailList[i].Read==false)
            {
                temp.Add(mailList[i]);
            }
        }
        mailList.Clear();
        mailList = temp;
        Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEPlayerMailAllChange);
    }

    public void OnMailDelete(PBLong req)
    {
        // Removes only the first mail with the id; the delete event still fires with the id when
        // nothing matched.
        for(int i=0;i<mailList.Count;i++)
        {
            if(mailList[i].EntityId == req.Value)
            {
                mailList.RemoveAt(i);
                break;
            }
        }
        Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEPlayerMailDelete).AddParameter(req.Value);
    }

    public void OnNewMail(PBMailEntity mailEntity)
    {
        // Appends without raising an event and without checking for an existing id.
        mailList.Add(mailEntity);
    }

    public RepeatedField<PBFriendItem> GetFriendList()
    {
        return friendInfo.Friend;
    }

    public PBFriendItem GetFriendById(long id)
    {
        // Returns the first friend whose id matches, or null when none does.
        for (int i = 0; i < friendInfo.Friend.Count; i++)
        {
            if (id == friendInfo.Friend[i].Id)
            {
                return friendInfo.Friend[i];
            }
        }
        return null;
    }

    public RepeatedField<long> GetSendList()
    {
        return friendInfo.SendList;
    }

    public RepeatedField<PBFriendItem> GetApplyList()
    {
        return friendInfo.ApplyFriend;
    }

    /// <summary>
    /// checkIsSend and checkIsGain test whether the id is already in SendList or GainList, the
    /// lists that OnFriendSendGift and OnFriendGainGift append to.
    /// </summary>
    public bool checkIsSend(long id)
    {
        for (int i = 0; i < friendInfo.SendList.Count; i++)
        {
            if (id == friendInfo.SendList[i])
            {
                return true;
            }
        }
        return false;
    }

    public bool checkIsGain(long id)
    {
        for (int i = 0; i < friendInfo.GainList.Count; i++)
        {
            if (id == friendInfo.GainList[i])
            {
                return true;
            }
        }
        return false;
    }

    //好友推荐
    public void OnFriendRecommend(PBRecommendFriendList pb)
    {
        // Recommendations are not stored; the whole message goes to listeners as the event
        // parameter.
        Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEFriendRecommend).AddParameter(pb);
    }

    //好友申请、添加、删除、爱心和信息变化：改动登录时的列表，再通知好友界面
    public void OnFriendBeApply(PBFriendItem pb)
    {
        friendInfo.ApplyFriend.Add(pb);
        Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEFriendApplyChange);
    }

    /// <summary>
    /// The new friend leaves the request list, as the reply to accepting it.
    /// </summary>
    public void OnFriendAdd(PBFriendItem pb)
    {
        // Removes every request with this id, then appends the friend without checking whether the
        // id is already a friend.
        RemoveFriendItem(friendInfo.ApplyFriend, pb.Id);
        friendInfo.Friend.Add(pb);
        Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEFriendChange);
    }

    /// <summary>
    /// Drops the id from both the friends and the requests.
    /// </summary>
    public void OnFriendDelete(PBLong pb)
    {
        RemoveFriendItem(friendInfo.Friend, pb.Value);
        RemoveFriendItem(friendInfo.ApplyFriend, pb.Value);
        Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEFriendChange);
    }

    public void OnFriendSendGift(PBLong pb)
    {
        // Appends even when the id is already listed; checkIsSend only needs one entry to return
        // true.
        friendInfo.SendList.Add(pb.Value);
        Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEFriendSendGift).AddParameter(pb.Value);
    }

    public void OnFriendGainGift(PBLong pb)
    {
        // Raises GEFriendSendGift, the same event id as a send, with the friend id as its
        // parameter.
        friendInfo.GainList.Add(pb.Value);
        Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEFriendSendGift).AddParameter(pb.Value);
    }

    public void OnFriendInfoChange(PBFriendItem pb)
    {
        // Replaces every entry with the id, not just the first; an unknown id changes nothing, but
        // the event still fires.
        for (int i = 0; i < friendInfo.Friend.Count; i++)
        {
            if (friendInfo.Friend[i].Id == pb.Id)
            {
                friendInfo.Friend[i] = pb;
            }
        }
        Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEFriendChange);
    }

    public void OnFriendDeleteAllApply(PBUnKnow pb)
    {
        friendInfo.ApplyFriend.Clear();
        Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEFriendApplyChange);
    }

    private void RemoveFriendItem(RepeatedField<PBFriendItem> list, long id)
    {
        // Walks backward so RemoveAt does not shift items not yet visited; every copy of the id
        // goes, e.g. ids [5, 7, 5] minus 5 leave [7].
        for (int i = list.Count - 1; i >= 0; i--)
        {
            if (list[i].Id == id)
            {
                list.RemoveAt(i);
            }
        }
    }

    //聊天记录
    private Dictionary<int, PBChatHistory> chatInfo = new Dictionary<int, PBChatHistory>();
    /// <summary>
    /// Replaces the channel's whole stored history in chatInfo, keyed by channel number, then
    /// raises GEChatHistory with the channel.
    /// </summary>
    public void OnChatHistory(PBChatHistory pb)
    {
        chatInfo[pb.Channel] = pb;
        Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEChatHistory).AddParameter(pb.Channel);
    }

    //聊天信息回复
    public void OnChatResult(PBChatRs pb)
    {
        // A channel that has had no history message yet gets a new empty history before the first
        // append.
        if (chatInfo.ContainsKey(pb.Channel))
        {
            chatInfo[pb.Channel].List.Add(pb);
        }
        else
        {
            chatInfo[pb.Channel] = new PBChatHistory();
            chatInfo[pb.Channel].List.Add(pb);
        }

        // Drops one oldest entry per new message: 30 stored plus one gives 31, index 0 goes and 30
        // remain; a history loaded with more than 30 shrinks only by one per message.
        if(chatInfo[pb.Channel].List.Count>30)//保留30条
        {
            chatInfo[pb.Channel].List.RemoveAt(0);
        }


        Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEChatResult).AddParameter(pb);
        // Channel 1 sets the world flag; channel 2 sets the guild flag only while GuildManager
        // reports a guild, so guild chat without one leaves it unset.
        if(pb.Channel == 1)
        {
            worldNewMessage = true;
        }
        else if(pb.Channel == 2 && Singleton<GuildManager>.Instance.HaveGuild())
        {
            guildNewMessage = true;
        }
    }

    /// <summary>
    /// Returns the live stored list, or null for a channel with no history or messages yet.
    /// </summary>
    public RepeatedField<PBChatRs> GetChatListByChannel(int channel)
    {
        if(chatInfo.ContainsKey(channel))
        {
            return chatInfo[channel].List;
        }
        return null;
    }
}
