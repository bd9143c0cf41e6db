/*
 * Shows the actions available on one guild member, who is passed in as args[0] each time the panel
 * opens. OnStart finds six buttons by child path and wires their handlers once; OnShow stores the
 * member and disables the job buttons according to the viewer's own guild job. The job-change and
 * expel handlers send a request carrying the member's PlayerId and then close the panel by calling
 * ShowView with false. Transferring leadership first goes through a confirmation prompt, while the
 * friend and detail buttons only show a notice.
 */
using System;
using Protobuf;
using UnityEngine;
using UnityEngine.UI;
using view;

public class GuildMemberSettingPanel : PanelBase
{
    /// <summary>
    /// The four job buttons map to the children bg/btn1 to bg/btn4: leader transfer, deputy, plain
    /// member and expel.
    /// </summary>
    private Button btnGuildLeader;
    private Button btnGuildDuozhu;
    private Button btnGuildMember;
    private Button btnKick;
    private Button btnAddFriend;
    private Button btnShowDetail;

    /// <summary>
    /// Set only in OnShow and read by every click handler, so a handler that runs before the first
    /// OnShow would dereference null.
    /// </summary>
    private PBGuildMember member;


    public override void OnStart()
    {
        btnGuildLeader = CommonGameObject.GetChildComponent<Button>(rootObj, "bg/btn1");
        btnGuildDuozhu = CommonGameObject.GetChildComponent<Button>(rootObj, "bg/btn2");
        btnGuildMember = CommonGameObject.GetChildComponent<Button>(rootObj, "bg/btn3");
        btnKick = CommonGameObject.GetChildComponent<Button>(rootObj, "bg/btn4");
        btnAddFriend = CommonGameObject.GetChildComponent<Button>(rootObj, "bg/btnFriend");
        btnShowDetail = CommonGameObject.GetChildComponent<Button>(rootObj, "bg/btnDetail");



        AddButtonClick(btnGuildLeader, OnLeaderClick);
        AddButtonClick(btnGuildDuozhu, OnDuozhuClick);
        AddButtonClick(btnGuildMember, OnMemberClick);
        AddButtonClick(btnKick, OnKickClick);
        AddButtonClick(btnAddFriend, OnFriendClick);
        AddButtonClick(btnShowDetail, OnDetailClick);


        AddBackButtonClick();
    }


    public override void OnShow()
    {
        // The cast throws InvalidCastException unless the caller passes a PBGuildMember as the
        // first argument.
        member = (PBGuildMember)args[0];
        // Only a leader keeps every button enabled. A deputy viewing a leader or deputy gets
        // nothing; a deputy viewing anyone else can only expel. Every other rank gets nothing.
        // Apart from expel for a deputy, buttons are only ever disabled here, never re-enabled.
        if (Singleton<GuildManager>.Instance.GetMyGuildJob() != (int)GuildJob.Bangzhu)
        {

            if (Singleton<GuildManager>.Instance.GetMyGuildJob() == (int)GuildJob.Duozhu)
            {
                if (member.Job == (int)GuildJob.Bangzhu || member.Job == (int)GuildJob.Duozhu)
                {

                    btnGuildLeader.interactable = false;
                    btnGuildDuozhu.interactable = false;
                    btnGuildMember.interactable = false;
                    btnKick.interactable = false;
                }
                else
                {

                    btnGuildLeader.interactable = false;
                    btnGuildDuozhu.interactable = false;
                    btnGuildMember.interactable = false;
                    btnKick.interactable = true;

                }

            }
            else
            {
                btnGuildLeader.interactable = false;
                btnGuildDuozhu.interactable = false;
                btnGuildMember.interactable = false;
                btnKick.interactable = false;
            }
        }
    }

    private void OnLeaderClick(GameObject go)
    {

        // Runs when the prompt returns; only a true result sends the transfer and closes this
        // panel, so cancelling leaves the panel open.
        Action<bool> onResult = delegate (bool ok)
        {
            if (ok)
            {
                // GuildModityJob carries the target job and the player id; the leader, deputy and
                // member handlers differ only in the job value sent.
                Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.GuildModityJob, PBUtil.PairIntLong((int)GuildJob.Bangzhu, member.PlayerId));
                Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIGuildMemberSetting, false, null, null);
            }
        };
        // Prompt arguments are the title, a rich-text message that shows the member name in bold
        // green, a false flag and the callback above.
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIPrompt, true, new object[]
        {
            "转让帮主",
            "确定转让帮主给<size=25><b><color=green>" + member.Name + "</color></b></size>?",
            false,
            onResult
        }, null);



    }

    private void OnDuozhuClick(GameObject go)
    {
        // Unlike leader transfer, the deputy and member changes are sent right away with no
        // confirmation.
        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.GuildModityJob, PBUtil.PairIntLong((int)GuildJob.Duozhu, member.PlayerId));
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIGuildMemberSetting, false, null, null);
    }

    private void OnMemberClick(GameObject go)
    {
        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.GuildModityJob, PBUtil.PairIntLong((int)GuildJob.Member, member.PlayerId));
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIGuildMemberSetting, false, null, null);
    }

    private void OnKickClick(GameObject go)
    {
        // Expelling uses its own request code and sends only the player id.
        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.GuildKickMember, PBUtil.Long(member.PlayerId));
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIGuildMemberSetting, false, null, null);
    }

    private void OnFriendClick(GameObject go)
    {

        // Sends nothing and leaves the panel open; it shows a fixed notice.
        GameUtil.ShowUIMessage("暂未开放");


    }

    private void OnDetailClick(GameObject go)
    {


        GameUtil.ShowUIMessage("暂未开放");

    }


}
