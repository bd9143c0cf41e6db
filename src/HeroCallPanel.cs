/*
 * Summon panel with a normal section (item1) and a high section (item2), each with a one-pull
 * button and a ten-pull button. A click sends a QianjiCall request with a pair of numbers taken
 * from the button. The cost labels come from the free flags, the ticket count and the configured
 * cost lists. They are refreshed on show and again whenever the GEQianjiCall event fires. Each
 * refresh also re-registers the hot-tip markers on both one-pull buttons.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Protobuf;
using System;
using UnityEngine;
using UnityEngine.UI;
using view;

/// <summary>
/// 英雄召唤界面
/// </summary>
public class HeroCallPanel : PanelBase
{
    private GameObject itemObj1;
    private GameObject itemObj2;

    private GameObject btnOne;
    private GameObject btnTne;
    private GameObject btnOneEx;
    private GameObject btnTneEx;

    private Text oneNormalCost;
    private Text tenNormalCost;
    private Text oneHighCost;
    private Text tenHighCost;


    public override void OnStart()
    {
        itemObj1 = CommonGameObject.GetChild(rootObj, "item1");
        itemObj2 = CommonGameObject.GetChild(rootObj, "item2");

        btnOne = CommonGameObject.GetChild(itemObj1, "btn1");
        btnTne = CommonGameObject.GetChild(itemObj1, "btn10");
        btnOneEx = CommonGameObject.GetChild(itemObj2, "btn1");
        btnTneEx = CommonGameObject.GetChild(itemObj2, "btn10");

        oneNormalCost = CommonGameObject.GetChildComponent<Text>(itemObj1, "cost1");
        tenNormalCost = CommonGameObject.GetChildComponent<Text>(itemObj1, "cost10");
        oneHighCost = CommonGameObject.GetChildComponent<Text>(itemObj2, "cost1");
        tenHighCost = CommonGameObject.GetChildComponent<Text>(itemObj2, "cost10");

        AddBackButtonClick();

        // The first value is 1 for the normal section and 2 for the high section; the second is 1
        // for the btn1 child and 2 for the btn10 child.
        AddButtonClick(btnOne, OnHeroCallClick, new Tuple<int, int>(1, 1));
        AddButtonClick(btnTne, OnHeroCallClick, new Tuple<int, int>(1, 2));
        AddButtonClick(btnOneEx, OnHeroCallClick, new Tuple<int, int>(2, 1));
        AddButtonClick(btnTneEx, OnHeroCallClick, new Tuple<int, int>(2, 2));

    }

    void OnHeroCallClick(GameObject go, Tuple<int, int> data)
    {
        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.QianjiCall, PBUtil.Pair(data.Item1, data.Item2));
    }

    public override void OnShow()
    {
        UpdatePrice();

        // Registered on every show so that prices update after a summon changes the free flags or
        // the ticket count.
        RegisterEvent(GameEventID.GEQianjiCall, OnQianjiCall);
    }

    void OnQianjiCall(ClientEvent e)
    {
        UpdatePrice();
    }

    private void UpdatePrice()
    {
        //免费
        if (Singleton<PlayerManager>.Instance.NormalFree)
        {
            oneNormalCost.text = "免费";
        }
        else
        {
            // Each cost list holds the one-pull cost at index 0 and the ten-pull cost at index 1;
            // the key is an item id and the value is the amount, shown as "name:amount".
            oneNormalCost.text = Singleton<ItemProvider>.Instance.GetConfById(Singleton<SystemProvider>.Instance.GetNormalCallCost()[0].key).name + ":" + Singleton<SystemProvider>.Instance.GetNormalCallCost()[0].value;
        }

        tenNormalCost.text = Singleton<ItemProvider>.Instance.GetConfById(Singleton<SystemProvider>.Instance.GetNormalCallCost()[1].key).name + ":" + Singleton<SystemProvider>.Instance.GetNormalCallCost()[1].value;

        // The count of the summon ticket item decides which cost both high-section labels show.
        long Qianjicount = Singleton<PlayerManager>.Instance.GetItemCountById(ItemConst.Qianjiquan);

        // Priority for the one-pull label: free first, then a single ticket if at least one is
        // owned, then the configured cost.
        if (Singleton<PlayerManager>.Instance.HighFree)
        {
            oneHighCost.text = "免费";
        }
        else if (Qianjicount > 0)
        {
            oneHighCost.text = Singleton<ItemProvider>.Instance.GetConfById(ItemConst.Qianjiquan).name + ":1";
        }
        else
        {
            oneHighCost.text = Singleton<ItemProvider>.Instance.GetConfById(Singleton<SystemProvider>.Instance.GetHighCallCost()[0].key).name + ":" + Singleton<SystemProvider>.Instance.GetHighCallCost()[0].value;
        }


        //10次这里要看召唤券的数量
        if (Qianjicount >= 10)
            tenHighCost.text = Singleton<ItemProvider>.Instance.GetConfById(ItemConst.Qianjiquan).name + ":10";
        else
            tenHighCost.text = Singleton<ItemProvider>.Instance.GetConfById(Singleton<SystemProvider>.Instance.GetHighCallCost()[1].key).name + ":" + Singleton<SystemProvider>.Instance.GetHighCallCost()[1].value;




        //提示
        ClientEvent evt1 = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEUnRegisterHotTips, false);
        // The tips on both buttons are unregistered before they are registered again, so repeated
        // refreshes do not stack registrations.
        evt1.AddParameter(this);
        evt1.AddParameter(btnOne);

        ClientEvent evt2 = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEUnRegisterHotTips, false);
        evt2.AddParameter(this);
        evt2.AddParameter(btnOneEx);


        ClientEvent evt3 = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
        evt3.AddParameter(this);
        evt3.AddParameter(btnOne);
        // Each registration passes the panel, the button and an array of a StringKey followed by
        // two -5f values.
        evt3.AddParameter(new object[] { StringKey.CALL_NORMAL_TIPS, -5f, -5f });

        ClientEvent evt4 = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
        evt4.AddParameter(this);
        evt4.AddParameter(btnOneEx);
        evt4.AddParameter(new object[] { StringKey.CALL_HIGH_TIPS, -5f, -5f });


    }





}
