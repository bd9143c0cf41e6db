/*
 * Collects a target server id and player id, optional mail text and rewards, and two tri-state
 * flags, then sends them all as one PBGmInfo request. Rewards combine the typed mailReward text
 * with items picked in the GmChoose panel. OnChoose opens that panel with a callback that appends
 * to chooseRewardInfo and rebuilds the reward rows, and each row's delete button removes its
 * entry. Each fenghao or jinyan button pair shares one state field, and UpdateState mirrors those
 * fields onto the buttons' state markers.
 */
using Protobuf;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using view;

public class GmPanel : PanelBase
{
    private GameObject btnSure;
    private InputField serverId;
    private InputField playerId;
    private InputField mailContent;
    private InputField mailReward;
    private GameObject btnFenghao;
    private GameObject btnJinyan;
    private GameObject btnUnFenghao;
    private GameObject btnUnJinyan;
    private GameObject btnChoose;
    private GameObject content;
    private GameObject prefab;

    /// <summary>
    /// 0 means neither button of the pair is active, 1 is set by the plain button and 2 by the "Un"
    /// button. Because both buttons share one field, the two values exclude each other.
    /// </summary>
    private int fenghaoState = 0;
    private int jinyanState = 0;

    public override void OnStart()
    {
        btnSure = CommonGameObject.GetChild(rootObj, "content/btnSure");
        serverId = CommonGameObject.GetChildComponent<InputField>(rootObj, "content/serverId");
        playerId = CommonGameObject.GetChildComponent<InputField>(rootObj, "content/playerId");
        mailContent = CommonGameObject.GetChildComponent<InputField>(rootObj, "content/mailContent");
        mailReward = CommonGameObject.GetChildComponent<InputField>(rootObj, "content/mailReward");
        btnFenghao = CommonGameObject.GetChild(rootObj, "content/btnFenghao");
        btnJinyan = CommonGameObject.GetChild(rootObj, $"content/btnJinyan");
        btnUnFenghao = CommonGameObject.GetChild(rootObj, $"content/btnUnFenghao");
        btnUnJinyan = CommonGameObject.GetChild(rootObj, $"content/btnUnJinyan");
        btnChoose = CommonGameObject.GetChild(rootObj, $"content/btnChoose");
        content = CommonGameObject.GetChild(rootObj, "content/list/Viewport/Content");
        prefab = CommonGameObject.GetChild(content, "item");

        AddButtonClick(btnFenghao, OnFenghaoBtn);
        AddButtonClick(btnJinyan, OnJinyanBtn);
        AddButtonClick(btnUnFenghao, OnUnFenghaoBtn);
        AddButtonClick(btnUnJinyan, OnUnJinyanBtn);
        AddButtonClick(btnSure, OnSureBtn);
        AddButtonClick(btnChoose, OnChoose);
        AddBackButtonClick();
    }

    public override void OnShow()
    {
        UpdateState();
    }
    public void OnSureBtn(GameObject go)
    {
        PBGmInfo pb = new PBGmInfo();
        // Both ids are required, while mail content and rewards may be empty.
        if (playerId.text.Equals("") || serverId.text.Equals(""))
        {
            GameUtil.ShowUIMessage($"输入服务器Id，玩家Id");
            return;
        }
        pb.ServerId = int.Parse(serverId.text);
        pb.PlayerId = int.Parse(playerId.text);
        pb.MailContent = mailContent.text;
        CommonDebugLog.Log($"输入的奖励-{mailReward.text}");
        // Typed rewards come first, and each chosen item is appended as id:count with commas
        // between. For example, typed "7:3" plus chosen (101, 5) and (202, 1) gives
        // "7:3,101:5,202:1". When nothing is typed, the first chosen entry starts without a comma.
        string reward = mailReward.text;
        for (int i = 0; i < chooseRewardInfo.Count; i++)
        {
            if (reward.Equals(""))
            {
                reward = $"{reward}{chooseRewardInfo[i].Item1.id}:{ chooseRewardInfo[i].Item2}";
            }
            else
            {
                reward = $"{reward},{chooseRewardInfo[i].Item1.id}:{ chooseRewardInfo[i].Item2}";
            }
        }
        CommonDebugLog.Log($"最终的奖励-{reward}");
        pb.MailReward = reward;
        // The current toggle states go out with every request, including requests that are only
        // meant to send mail.
        pb.FenghaoState = fenghaoState;
        pb.JinyanState = jinyanState;
        // chooseRewardInfo is left intact after sending, so the same rewards go out again on the
        // next press.
        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.GMInfo, pb);
    }

    public void OnFenghaoBtn(GameObject go)
    {
        // Pressing the button again cancels its state, and pressing it while the state is 2
        // switches straight to 1: 0 becomes 1 and 1 becomes 0, or 2 becomes 1.
        if (fenghaoState == 1) fenghaoState = 0;
        else fenghaoState = 1;
        UpdateState();
    }
    public void OnUnFenghaoBtn(GameObject go)
    {
        // Mirrors OnFenghaoBtn for the value 2: state 1 becomes 2, and state 2 becomes 0.
        if (fenghaoState ==2)
            fenghaoState = 0;
        else
            fenghaoState = 2;
        UpdateState();

    }
    public void OnJinyanBtn(GameObject go)
    {
        if (jinyanState == 1) jinyanState = 0;
        else jinyanState = 1;
        UpdateState();
    }
    public void OnUnJinyanBtn(GameObject go)
    {
        if (jinyanState == 2) jinyanState = 0;
        else jinyanState = 2;
        UpdateState();
    }
    


    /// <summary>
    /// At most one marker per pair is lit, since each field holds a single value.
    /// </summary>
    public void UpdateState()
    {
        CommonGameObject.GetChild(btnFenghao, "state").SetActive(fenghaoState == 1);
        CommonGameObject.GetChild(btnUnFenghao, "state").SetActive(fenghaoState == 2);

        CommonGameObject.GetChild(btnJinyan, "state").SetActive(jinyanState == 1);
        CommonGameObject.GetChild(btnUnJinyan, "state").SetActive(jinyanState == 2);
    }

    /// <summary>
    /// Each entry pairs an item config with its count as returned by GmChoosePanel, and the same
    /// item can appear more than once.
    /// </summary>
    List<Tuple<ItemCfg, int>> chooseRewardInfo = new List<Tuple<ItemCfg, int>>();

    private void OnChoose(GameObject go)
    {
        // The callback runs only when GmChoosePanel confirms, so the list grows only after an item
        // is chosen and a non-zero count is entered.
        Action<Tuple<ItemCfg, int>> func = data =>
        {
            chooseRewardInfo.Add(data);
            UpdateChooseItems();
        };

        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIGmChoose, true, new object[] { func });
    }

    private void UpdateChooseItems()
    {
        // All rows are destroyed and rebuilt from chooseRewardInfo each time, so the display
        // follows the list order.
        destoryAllPerfabItems("bagItem");
        chooseRewardInfo.ForEach(e =>
        {
            GameUtil.InitPrefabItem(content, getListItemPerfab("bagItem", prefab), delegate (GameObject o)
            {
                // 加载物品的信息
                Text name = CommonGameObject.GetChildComponent<Text>(o, "name");
                GameUtil.FreshItemNameWithQuality(name, e.Item1.id);
                if (e.Item1.type == ItemType.EQUIP)
                {
                    EquipCfg cfg = Singleton<EquipProvider>.Instance.GetConfById(e.Item1.id);
                    name.text = name.text + "-" + StringConst.numInfo[cfg.level] + "阶";
                }
                else if (e.Item1.type == ItemType.FRAG)
                {
                    // These use the same id offsets as GmChoosePanel: fragments subtract 10000
                    // (sub_type 2) or 30000 (sub_type 1), and wugong items subtract 20000.
                    if (e.Item1.sub_type == 2)
                    {
                        EquipCfg cfg = Singleton<EquipProvider>.Instance.GetConfById(e.Item1.id - 10000);
                        name.text = name.text + "-" + StringConst.numInfo[cfg.level] + "阶";

                    }
                    else if (e.Item1.sub_type == 1)
                    {
                        WugongCfg cfg = Singleton<WugongProvider>.Instance.GetConfById(e.Item1.id - 30000);
                        name.text = name.text + "-" + StringConst.wugongTypeInfos[(int)cfg.type];

                    }
                }
                else if (e.Item1.type == ItemType.WUGONG)
                {
                    WugongCfg cfg = Singleton<WugongProvider>.Instance.GetConfById(e.Item1.id - 20000);
                    name.text = name.text + "-" + StringConst.wugongTypeInfos[(int)cfg.type];
                }
                else if (e.Item1.type == ItemType.QIZHEN)
                {
                    QizhenCfg cfg = Singleton<QizhenProvider>.Instance.GetConfById(e.Item1.id);
                    name.text = name.text + "-" + StringConst.qizhenTypeInfos[(int)cfg.type];
                }

                // RemoveChooseItem finds this row again through its name.
                o.name = e.Item1.id.ToString();
                name.text = name.text + "\r\n数量：x" + e.Item2;

                // The delete button passes the item config rather than the tuple, so removal works
                // by id.
                AddButtonClick(CommonGameObject.GetChild(o, "delete"), RemoveChooseItem, e.Item1);
            });
        });
    }

    private void RemoveChooseItem(GameObject go, ItemCfg item)
    {
        // Only the first entry with a matching id is removed, so a duplicate entry stays in the
        // list.
        for (int i = 0; i < chooseRewardInfo.Count; i++)
        {
            if (chooseRewardInfo[i].Item1.id == item.id)
            {
                chooseRewardInfo.RemoveAt(i);
                break;
            }
        }
        var obj = getItemByKeyAndNameInfo("bagItem", item.id.ToString());
        // The row is destroyed only when the lookup returned one.
        if ((bool)obj)
        {
            destoryOneItemByItem("bagItem", obj);
        }
    }
}
