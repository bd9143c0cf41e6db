/*
 * Shows the player's mail as a left-hand list of entries and a right-hand detail area with the
 * selected mail's text, time, reward items and a claim or delete button. OnShow rebuilds the list
 * from the ShejiaoManager mail list and subscribes to gain, delete and whole-list change events.
 * The list is sorted by time and its first entry is selected. Each list entry's GameObject is
 * named after the mail's EntityId, so later handlers find entries and look the mail back up by
 * that name. leftIndex and showMailEntityId track the current selection, so deletions and gains
 * can update the view in place. Claim and delete actions only send requests to the server; the
 * view changes when the matching event is raised.
 */
using Google.Protobuf.Collections;
using Protobuf;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using view;

public class MailPanel : PanelBase
{
    /// <summary>
    /// Left list container and its template entry, which is cloned once per mail under the "title"
    /// key.
    /// </summary>
    GameObject content1           = null;
    GameObject prefab1            = null;

    /// <summary>
    /// Reward grid container and its template, which is cloned once per reward item under the
    /// "reward" key.
    /// </summary>
    GameObject itemContent          = null;
    GameObject itemPrefab           = null;

    GameObject mailObj              = null;
    GameObject emptyObj             = null;

    Button btnGainAll               = null;
    Button btnDeleteAll             = null;

    /// <summary>
    /// Position of the selected entry in the sorted left list; after a deletion it is clamped so it
    /// stays inside the shortened list.
    /// </summary>
    int leftIndex                   = 0;

    /// <summary>
    /// EntityId of the mail shown on the right. OnPlayerMailGain compares against it to decide
    /// whether the visible buttons must switch.
    /// </summary>
    long showMailEntityId           = 0;

    /// <summary>
    /// Returns the mail's own Content when it is non-empty. Otherwise it uses the
    /// StringConst.mailDesc template for the mail's RewardType and fills its placeholders with up
    /// to five Params; for example, two Params "a" and "b" give string.Format(template, "a", "b").
    /// Six or more Params reach the final return and give an empty string.
    /// </summary>
    private string getMailContentDesc(PBMailEntity mail)
    {
        if (!mail.Content.Equals(""))
        {
            return mail.Content;
        }
        else
        {
            // With no Params the template is returned without string.Format, so any placeholder
            // braces in it stay as literal text.
            if (mail.Params.Count <= 0)
            {
                return StringConst.mailDesc[mail.RewardType].Item2;
            }
            CommonDebugLog.Log(mail.Params.Count);
            if (mail.Params.Count == 1)
            {
                return string.Format(StringConst.mailDesc[mail.RewardType].Item2, mail.Params[0]);
            }
            else if (mail.Params.Count == 2)
            {
                return string.Format(StringConst.mailDesc[mail.RewardType].Item2, mail.Params[0], mail.Params[1]);
            }

            else if (mail.Params.Count == 3)
            {
                return string.Format(StringConst.mailDesc[mail.RewardType].Item2, mail.Params[0], mail.Params[1], mail.Params[2]);
            }
            else if (mail.Params.Count == 4)
            {
                return string.Format(StringConst.mailDesc[mail.RewardType].Item2, mail.Params[0], mail.Params[1], mail.Params[2], mail.Params[3]);
            }
            else if (mail.Params.Count == 5)
            {
                return string.Format(StringConst.mailDesc[mail.RewardType].Item2, mail.Params[0], mail.Params[1], mail.Params[2], mail.Params[3], mail.Params[4]);
            }
        }
        return "";
    }

    /// <summary>
    /// Looks up the panel's child objects once and wires the two bulk buttons. Each button checks
    /// local ShejiaoManager state first and shows a message instead of sending a request when there
    /// is nothing to do.
    /// </summary>
    public override void OnStart ()
	{       
        AddBackButtonClick();

        mailObj = CommonGameObject.GetChild(rootObj, "bg");
        emptyObj = CommonGameObject.GetChild(rootObj, "empty");

        content1 = CommonGameObject.GetChild(mailObj, "list/Viewport/Content");
        prefab1 = CommonGameObject.GetChild(content1, "item");

        itemContent = CommonGameObject.GetChild(mailObj, "obj/list/Viewport/Content");
        itemPrefab = CommonGameObject.GetChild(itemContent, "item");

        btnGainAll = CommonGameObject.GetChildComponent<Button>(rootObj, "btnAllReward");
        btnDeleteAll = CommonGameObject.GetChildComponent<Button>(rootObj, "btnAllDelete");

        this.AddButtonClick(btnGainAll, new Action<GameObject>((GameObject o) => {
            if (!Singleton<ShejiaoManager>.Instance.GetIsMailHaveReward())
            {
                GameUtil.ShowUIMessage("当前没有可领奖的邮件");
                return;
            }
            // The request has no payload, and nothing in the list changes here; the view refreshes
            // only when a mail event is raised.
            Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.MailGainAll,null);
        }));

        this.AddButtonClick(btnDeleteAll, new Action<GameObject>((GameObject o) => {

            if (Singleton<ShejiaoManager>.Instance.GetMailList().Count == 0)
            {
                GameUtil.ShowUIMessage("当前没有邮件");
                return;
            }

            // A non-empty list may still have nothing deletable, which ShejiaoManager decides, so
            // the two checks give different messages.
            if (!Singleton<ShejiaoManager>.Instance.GetIsCanDeleteAll())
            {
                GameUtil.ShowUIMessage("当前没有邮件可删除");
                return;
            }
            Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.MailDeleteAll, null);
        }));
    }

	/// <summary>
	/// Builds the view from current data before subscribing, so the first render does not wait on
	/// an event.
	/// </summary>
	public override void OnShow()
	{
        OnAllMailChange(null);

        RegisterEvent(GameEventID.GEPlayerMailGain, OnPlayerMailGain);
        RegisterEvent(GameEventID.GEPlayerMailDelete, OnPlayerMailDelete);
        RegisterEvent(GameEventID.GEPlayerMailAllChange, OnAllMailChange);
    }

    /// <summary>
    /// Full rebuild: clears the "title" entries, then either shows the empty placeholder and hides
    /// the top and detail areas, or shows those areas and fills the list through OnLeftListInfo.
    /// OnPlayerMailDelete also calls it directly when the last mail is gone.
    /// </summary>
    private void OnAllMailChange(ClientEvent e)
    {
        var mailList = Singleton<ShejiaoManager>.Instance.GetMailList();
        destoryAllPerfabItems("title");
        if (mailList.Count == 0)
        {
            emptyObj.SetActive(true);
            CommonGameObject.GetChild(mailObj, "top").SetActive(false);
            CommonGameObject.GetChild(mailObj, "obj").SetActive(false);
        }
        else
        {
            CommonGameObject.GetChild(mailObj, "top").SetActive(true);
            CommonGameObject.GetChild(mailObj, "obj").SetActive(true);
            emptyObj.SetActive(false);
            OnLeftListInfo();
        }
    }

    private void OnLeftListInfo()
    {
        destoryAllPerfabItems("title");

        RepeatedField<PBMailEntity> mailList = Singleton<ShejiaoManager>.Instance.GetMailList();

        // Copies the RepeatedField into a List, so sorting does not reorder the manager's own
        // collection.
        List<PBMailEntity> newList = new List<PBMailEntity>();
        for (int i = 0; i < mailList.Count; i++)
        {
            newList.Add(mailList[i]);
        }

        // The key is the negated Time. For times 100 and 200 the keys are -100 and -200, so an
        // ascending sort on the key puts the later mail first.
        GameUtil.SortByFunction<PBMailEntity>(newList, new Func<PBMailEntity, int>((PBMailEntity e) =>
        {
            return -e.Time;
        }));

        for (int i = 0; i < newList.Count; i++)
        {
            var perfab1 = getListItemPerfab("title", prefab1);
            GameUtil.SetParentGo(perfab1, content1);
            InitItemLeft(perfab1, i, newList[i]);
            // Naming each entry by its EntityId lets the delete and gain handlers and
            // ResetButtonClick map an entry back to its mail.
            perfab1.name = newList[i].EntityId.ToString();
            perfab1.SetActive(true);
        }

        // Selects the first sorted mail. This method is only reached from OnAllMailChange when the
        // list is non-empty, so index 0 exists.
        OnMailGroupClick(null, 0, newList[0]);
    }

    /// <summary>
    /// Sets an entry's title from the RewardType template name and shows its "read" marker when
    /// Read is set. The click closure captures index and mail as they were when the list was built.
    /// </summary>
    private void InitItemLeft(GameObject obj, int index,PBMailEntity mail)
    {
        CommonGameObject.GetChildComponent<Text>(obj, "name").text = StringConst.mailDesc[mail.RewardType].Item1;
        CommonGameObject.GetChild(obj, "read").SetActive(mail.Read);

        AddButtonClick(obj, new Action<GameObject>((GameObject o) =>
        {
            OnMailGroupClick(obj, index, mail);
        }));
    }
    /// <summary>
    /// After a deletion the remaining entries shift position. Each entry's handler is rebound with
    /// its new index and finds its mail by parsing the entry's name, not by using a captured mail
    /// object.
    /// </summary>
    private void ResetButtonClick()
    {
        List<GameObject> uis = getListItems("title");
        for (int i = 0; i < uis.Count; i++)
        {
            // temp copies i so that each closure keeps its own index.
            int temp = i;
            AddButtonClick(uis[i], new Action<GameObject>((GameObject o) => {
                OnMailGroupClick(uis[temp], temp, Singleton<ShejiaoManager>.Instance.GetMailByEntityId(long.Parse(uis[temp].name)));
            }));
        }
    }

    /// <summary>
    /// Records the selection, highlights that tab in the left list and redraws the detail area; obj
    /// is not used.
    /// </summary>
    private void OnMailGroupClick(GameObject obj, int index,PBMailEntity mail)
    {
        leftIndex = index;
        GameUtil.SetTabStatus(getListItems("title"), index);
        updateMailRightList(mail);
    }

    /// <summary>
    /// Redraws the right side for one mail: the text followed by blank lines and the time in
    /// italics, the title, then one of the claim or delete buttons, and the reward grid.
    /// </summary>
    private void updateMailRightList(PBMailEntity mail)
    {
        this.showMailEntityId = mail.EntityId;
        CommonGameObject.GetChild(rootObj, "bg/top").SetActive(true);

        Text mailTitleged = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/top/title");
        Text contentDesc = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/top/dis");
        GameObject obj = CommonGameObject.GetChild(rootObj, "bg/obj");
        obj.SetActive(true);

        contentDesc.text = getMailContentDesc(mail) + "\r\n\r\n\r\n<i>" + GameUtil.GetTimestamp(mail.Time) + "</i>";

        mailTitleged.text = StringConst.mailDesc[mail.RewardType].Item1;
        GameObject button1 = CommonGameObject.GetChild(obj, "btnReward");
        GameObject button2 = CommonGameObject.GetChild(obj, "btnDelete");
        // Both buttons are hidden first, so only the one chosen below ends up visible.
        button2.SetActive(false);
        button1.SetActive(false);

        // A read mail offers delete and an unread one offers claim, each sending the mail's
        // EntityId.
        if (mail.Read)
        {
            button2.SetActive(true);
            this.AddButtonClick(button2, new Action<GameObject>((GameObject o) => {
                Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.MailDelete, PBUtil.Long(mail.EntityId));
            }));
        }
        else
        {
            button1.SetActive(true);
            this.AddButtonClick(button1, new Action<GameObject>((GameObject o) => {

                Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.MailGain, PBUtil.Long(mail.EntityId));
            }));
        }

        // Clears the reward items of the previous selection before the new ones are added.
        destoryAllPerfabItems("reward");

        for (var i = 0; i < mail.Reward.Count; i ++)
        {
            GameObject contentItem = getListItemPerfab("reward", itemPrefab);
            GameUtil.SetParentGo(contentItem, itemContent);
            // The item name is coloured by its quality through a StringConst.colorText format, and
            // the count follows on a new line; for example, Value 3 gives "x3".
            CommonGameObject.GetChildComponent<Text>(contentItem, "name").text = string.Format(StringConst.colorText[(int)GameUtil.GetQualityByConfId(mail.Reward[i].Key)],GameUtil.GetNameByConfId(mail.Reward[i].Key)) + "\r\n" + string.Format("x{0}", mail.Reward[i].Value);
            contentItem.SetActive(true);
        }
    }

    /// <summary>
    /// Removes the deleted mail's entry. If no mail remains, it falls back to the full rebuild;
    /// otherwise it rebinds clicks, clamps leftIndex and selects the entry now at that position.
    /// For example, deleting the last of three entries while leftIndex is 2 leaves two entries, so
    /// leftIndex becomes 1.
    /// </summary>
    private void OnPlayerMailDelete(ClientEvent e)
    {
        long entityId = e.GetParameter<long>(0);

        var obj = getItemByKeyAndNameInfo("title", entityId.ToString());

        destoryOneItemByItem("title",obj);

        if (Singleton<ShejiaoManager>.Instance.GetMailList().Count == 0)
        {
            OnAllMailChange(null);
            return;
        }

        ResetButtonClick();

        if (leftIndex >= getListItems("title").Count)
        {
            leftIndex = getListItems("title").Count - 1;
        }
        GameObject tempObj = getListItems("title")[leftIndex];

        // The mail is looked up by the entry's name because the entry at leftIndex may now hold a
        // different mail.
        var changeMail = Singleton<ShejiaoManager>.Instance.GetMailByEntityId(long.Parse(tempObj.name));

        OnMailGroupClick(null, leftIndex,changeMail);
    }

    /// <summary>
    /// Marks the matching entry as read. If that mail is the one on display, it swaps the claim
    /// button for delete without a full redraw. When no entry matches the id, nothing changes.
    /// </summary>
    private void OnPlayerMailGain(ClientEvent e)
    {
        long entityId = e.GetParameter<long>(0);

        var obj = getItemByKeyAndNameInfo("title", entityId.ToString());
        if (obj)
        {
            CommonGameObject.GetChild(obj, "read").SetActive(true);

            if(this.showMailEntityId == entityId)
            {
                var button1 = CommonGameObject.GetChild(rootObj, "bg/obj/btnReward");
                GameObject button2 = CommonGameObject.GetChild(rootObj, "bg/obj/btnDelete");
                button2.SetActive(true);
                button1.SetActive(false);
                this.AddButtonClick(button2, new Action<GameObject>((GameObject o) => {
                    Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.MailDelete, PBUtil.Long(entityId));
                }));
            }
        }
    }
    private void OnOneMailRewardClick(GameObject go,PBMailEntity mail)
    {
        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.MailGain, PBUtil.Long(mail.EntityId));
    }
}
