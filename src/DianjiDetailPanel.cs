/*
 * Shows the detail screen for one entry whose id is passed as the first show argument, with one
 * row per id in the config's shoulu_need list and a block of bonus-attribute lines. Each row is
 * named after its detail id, so the game-event handlers and the per-frame update can find it again
 * and redraw it through UpdateDianjiDetailItem. A row shows one of two blocks: the sl block while
 * its id is not in ShouluIds, otherwise the yd block with progress, countdown and an action
 * button. Button clicks only send requests to the server, and the screen changes when the matching
 * game event comes back.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using view;

public class DianjiDetailPanel : PanelBase
{
    GameObject content;
    GameObject prefab;
    GameObject attrContent;
    GameObject attrPrefab;
    int dianjiID;
    GameObject zhushuBtn;
    /// <summary>
    /// Runs before OnShow and looks up the list content, its item template, the attribute container
    /// and its Text template once, so later rebuilds can reuse them.
    /// </summary>
    public override void OnStart()
    {
        content = CommonGameObject.GetChild(rootObj, "bg/list/Viewport/Content");
        prefab = CommonGameObject.GetChild(content, "item");

        attrContent = CommonGameObject.GetChild(rootObj, "bg/addAttr");
        attrPrefab = CommonGameObject.GetChild(attrContent, "Text");
        zhushuBtn = CommonGameObject.GetChild(rootObj, "bg/btnZhushu");
        AddButtonClick(zhushuBtn, OnZhushuButtonClick);
        AddBackButtonClick();
        
    }

    public override void OnShow()
    {
        // Clears rows from any earlier showing first, so showing the panel again for another id
        // does not stack old rows under the new ones.
        destoryAllPerfabItems("djItem");
        // Precondition: the panel must be opened with an int as args[0]; every later lookup of the
        // parent config uses this id.
        dianjiID = (int) args[0];
        Singleton<DianjiProvider>.Instance.GetConfById(dianjiID).shoulu_need.ForEach(e =>
        {
            GameUtil.InitPrefabItem(content, getListItemPerfab("djItem", prefab), o =>
            {
                UpdateDianjiDetailItem(o, e);
                // The row name must be the plain id string, because the event handlers and
                // OnUpdate look rows up with getItemByKeyAndNameInfo("djItem", id + "").
                o.name = e + "";
            });
        });

        // The attribute lines are built only here, at show time, from the current counts in
        // DianjiManager.
        UpdateAttr();

        RegisterEvent(GameEventID.GEDianjiShoulu, OnDianjiShoulu);
        RegisterEvent(GameEventID.GEDianjiYanduTimeOk, OnDianjiYanduTimeOk);
        RegisterEvent(GameEventID.GEDianjiYanduComplete, OnDianjiComplete);
        RegisterEvent(GameEventID.GEDianjiYanduBegin, OnDianjiYanduBegin);
        RegisterEvent(GameEventID.GEDianjiYanduStop, OnDianjiYanduStop);
        // Registers OnUpdate so the countdown and progress of the row being studied move every
        // frame.
        RegisterUpdate(OnUpdate);
    }

    /// <summary>
    /// Rebuilds the attribute lines in a fixed order: one line for the shoulu bonus, one line per
    /// study_attr entry, and one closing line for the reward for studying everything.
    /// </summary>
    void UpdateAttr()
    {
        destoryAllPerfabItems("attrItem");

        DianjiCfg conf = Singleton<DianjiProvider>.Instance.GetConfById(dianjiID);

        //收录额外收获
        GameUtil.InitPrefabItem(attrContent, getListItemPerfab("attrItem", attrPrefab), o =>
        {
            Text textComp = o.GetComponent<Text>();
            int count = Singleton<DianjiManager>.Instance.GetShouluCount(dianjiID);
            // The count turns green (#00CB00) once it reaches the size of shoulu_need and is red
            // (#FF0000) before that. For example, 3 of 5 shows a red 3/5, and 5 of 5 shows a green
            // 5/5. Both branches read shoulu_attr[0], so the config must have at least one entry
            // there.
            if (count >= conf.shoulu_need.Count)
            {
                textComp.text = string.Format("残卷收录<size=22><b><color=#00CB00>{0}/{1}</color></b></size>本  额外获取<color=#FF0000><size=22><b>{2}</b></size></color>",
                        count, conf.shoulu_need.Count, GameUtil.getAttrDesc(conf.attr_type, conf.shoulu_attr[0].value));
            }
            else
            {
                textComp.text = string.Format("残卷收录<size=22><b><color=#FF0000>{0}/{1}</color></b></size>本  额外获取<color=#FF0000><size=22><b>{2}</b></size></color>",
                        count, conf.shoulu_need.Count, GameUtil.getAttrDesc(conf.attr_type, conf.shoulu_attr[0].value));
            }
        });

        //研读额外获取 
        conf.study_attr.ForEach(e =>
        {
            GameUtil.InitPrefabItem(attrContent, getListItemPerfab("attrItem", attrPrefab), o =>
            {
                Text textComp = o.GetComponent<Text>();
                int count = Singleton<DianjiManager>.Instance.GetStudyCount(dianjiID);
                // Each study_attr entry is a pair in which key is the study count needed and value
                // is the attribute amount. With key 4 and a study count of 2, this line shows a
                // red 2/4.
                if (count >= e.key)
                {
                    textComp.text = string.Format("残卷研读<size=22><b><color=#00CB00>{0}/{1}</color></b></size>本  额外获取<size=22><b><color=#FF0000>{2}</color></b></size>",
                            count, e.key, GameUtil.getAttrDesc(conf.attr_type, e.value));
                }
                else
                {
                    textComp.text = string.Format("残卷研读<size=22><b><color=#FF0000>{0}/{1}</color></b></size>本  额外获取<size=22><b><color=#FF0000>{2}</color></b></size>",
                            count, e.key, GameUtil.getAttrDesc(conf.attr_type, e.value));
                }
            });
        });

        //研读完全部额外获取
        GameUtil.InitPrefabItem(attrContent, getListItemPerfab("attrItem", attrPrefab), o =>
        {
            Text textComp = o.GetComponent<Text>();
            textComp.text = "研读完所有残卷可得<size=22><b><color=#00CB00>" + GameUtil.GetItemDesc(conf.study_all_reward.key, conf.study_all_reward.value) + "</color></b></size>领悟点";
        });
    }


    /// <summary>
    /// The five event handlers that follow all take the detail id from parameter 0 and redraw only
    /// that row. An id with no row in this panel finds nothing, and the if check skips it.
    /// </summary>
    void OnDianjiShoulu(ClientEvent e)
    {
        int detailId = e.GetParameter<int>(0);
        GameObject go = getItemByKeyAndNameInfo("djItem", detailId + "");
        if (go)
        {
            UpdateDianjiDetailItem(go, detailId);
        }
    }

    void OnDianjiComplete(ClientEvent e)
    {
        int detailId = e.GetParameter<int>(0);
        GameObject go = getItemByKeyAndNameInfo("djItem", detailId + "");
        if (go)
        {
            UpdateDianjiDetailItem(go, detailId);
        }
    }

    void OnDianjiYanduStop(ClientEvent e)
    {
        int detailId = e.GetParameter<int>(0);
        GameObject go = getItemByKeyAndNameInfo("djItem", detailId + "");
        if (go)
        {
            UpdateDianjiDetailItem(go, detailId);
        }
    }

    void OnDianjiYanduBegin(ClientEvent e)
    {
        int detailId = e.GetParameter<int>(0);
        GameObject go = getItemByKeyAndNameInfo("djItem", detailId + "");
        if (go)
        {
            UpdateDianjiDetailItem(go, detailId);
        }
    }

    void OnDianjiYanduTimeOk(ClientEvent e)
    {
        int detailId = e.GetParameter<int>(0);
        GameObject go = getItemByKeyAndNameInfo("djItem", detailId + "");
        if (go)
        {
            UpdateDianjiDetailItem(go, detailId);
        }
    }


    /// <summary>
    /// Redraws only StudyingIds[0] each frame, so only the first id in that list gets a live
    /// countdown here. An empty list returns at once.
    /// </summary>
    void OnUpdate()
    {
        if (Singleton<DianjiManager>.Instance.StudyingIds.Count == 0)
        {
            return;
        }
        int detailId = Singleton<DianjiManager>.Instance.StudyingIds[0];
        GameObject go = getItemByKeyAndNameInfo("djItem", detailId + "");
        if(go)
        {
            UpdateDianjiDetailItem(go, detailId);
        }
    }


    

    /// <summary>
    /// Redraws one row for detail id e. The name and reward texts come from the detail config, and
    /// the rest depends on whether e is in ShouluIds, StudyedIds or StudyingIds. Each button
    /// handler is set again on every redraw, so it always sends the id the row shows.
    /// </summary>
    void UpdateDianjiDetailItem(GameObject o, int e)
    {
        Text name = CommonGameObject.GetChildComponent<Text>(o, "name");
        Text reward = CommonGameObject.GetChildComponent<Text>(o, "reward");
        DianjiDetailCfg conf = Singleton<DianjiDetailProvider>.Instance.GetConfById(e);
        GameUtil.FreshItemNameWithQuality(name, conf.need.key);
        reward.text = GameUtil.GetItemDescByPair(conf.reward);
        GameObject shoulu = CommonGameObject.GetChild(o, "sl");
        GameObject yanduItem = CommonGameObject.GetChild(o, "yd");

        //检查是否是研读中的项
        if (!Singleton<DianjiManager>.Instance.ShouluIds.Contains(e))
        {
            shoulu.SetActive(true);
            yanduItem.SetActive(false);
            //收录
            Text t = CommonGameObject.GetChildComponent<Text>(shoulu, "Text");
            GameObject state2 = CommonGameObject.GetChild(shoulu, "state");
            GameObject btnShoulu = CommonGameObject.GetChild(shoulu, "Button");
            long count = Singleton<PlayerManager>.Instance.GetItemCountById(conf.need.key);
            // Enough owned items makes the owned/needed text green and shows the button. Otherwise
            // the text is black and the state object shows instead of the button.
            if (count >= conf.need.value)
            {
                t.color = Color.green;
            }
            else
            {
                t.color = Color.black;
            }

            t.text = string.Format("{0}/{1}", count, conf.need.value);
            if (count >= conf.need.value)
            {
                state2.SetActive(false);
                btnShoulu.SetActive(true);
                AddButtonClick(btnShoulu, delegate (GameObject gameObject)
                {
                    Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.DianjiShoulu,
                        PBUtil.Int(e));
                });
            }
            else
            {
                state2.SetActive(true);
                btnShoulu.SetActive(false);
            }
        }
        else
        {
            shoulu.SetActive(false);
            yanduItem.SetActive(true);
            Button btn = CommonGameObject.GetChildComponent<Button>(yanduItem, "Button");
            Text done = CommonGameObject.GetChildComponent<Text>(yanduItem, "done");
            Slider process = CommonGameObject.GetChildComponent<Slider>(yanduItem, "process");

            // A studied id shows a full bar and a fixed label, and its button is hidden.
            if (Singleton<DianjiManager>.Instance.StudyedIds.Contains(e))
            {
                btn.gameObject.SetActive(false);
                done.text = "已研读";
                process.value = 1;
            }
            else
            {
                // time is the elapsed study time from DianjiManager and cooldown is what is left.
                // For example, conf.time 3600 and time 900 give a cooldown of 2700 and a bar at
                // 0.25.
                int time = Singleton<DianjiManager>.Instance.GetDianjiTime(e);
                int cooldown = conf.time - time;
                if (Singleton<DianjiManager>.Instance.StudyingIds.Contains(e))
                {
                    // The 1.0f factor forces float division. With int division, any time short of
                    // conf.time would leave the bar at 0.
                    process.value = 1.0f * time / conf.time;
                    done.text = GameUtil.GetCooldownDesc(conf.time - time);
                    GameUtil.SetButtonText(btn, "停止");
                    AddButtonClick(btn, delegate (GameObject gameObject)
                    {
                        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.DianJiStopYandu,
                                PBUtil.Int(e));
                    });
                }
                else
                {
                    done.text = "";
                    // An id that is not being studied but has used up its time gets the complete
                    // button. Its request carries both the parent id and the detail id, while the
                    // other requests carry only the detail id.
                    if (cooldown <= 0)
                    {
                        process.value = 1.0f;
                        GameUtil.SetButtonText(btn, "完成");
                        AddButtonClick(btn, delegate (GameObject gameObject)
                        {
                            Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.DianJiCompleteYandu,
                                    PBUtil.Pair(dianjiID, e));
                        });
                    }
                    else
                    {
                        process.value = 1.0f * time / conf.time;
                        done.text = GameUtil.GetCooldownDesc(conf.time - time);
                        GameUtil.SetButtonText(btn, "研读");
                        AddButtonClick(btn, delegate (GameObject gameObject)
                        {
                            Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.DianJiYandu, PBUtil.Int(e));
                        });
                    }
                }
            }
        }
    }

    void OnZhushuButtonClick(GameObject go)
    {
        DianjiCfg conf = Singleton<DianjiProvider>.Instance.GetConfById(dianjiID);
        // The button opens the next view only when the study count is at least the number of
        // shoulu_need entries. Otherwise it shows a message and returns.
        if(Singleton<DianjiManager>.Instance.GetStudyCount(dianjiID) < conf.shoulu_need.Count)
        {
            GameUtil.ShowUIMessage("该典籍未全部研读，不能开启注疏");
            return;
        }
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIZhushu, true, dianjiID);
    }
}
