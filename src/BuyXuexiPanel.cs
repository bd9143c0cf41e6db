/*
 * Sells the currency bought with request kind 2, in batches of one or ten. The number of purchases
 * is capped by buy_xuexi in the VIP config at the player's VIP level, and the bought count is
 * tracked in PlayerManager.BuyXuexiTimes. UpdateInfo fills in costs, gains and the bought/limit
 * counter, and gates the ten-batch button. OnShow runs UpdateInfo and re-runs it on each
 * GEBuyCurrency, so a click changes nothing on screen until the server replies.
 */
using DG.Tweening;
using Protobuf;
using UnityEngine;
using UnityEngine.UI;
using view;

public class BuyXuexiPanel : PanelBase
{
    private GameObject btnOne;
    private GameObject btnTen;
    private Text cost1Text;
    private Text reward1Text;
    private Text cost2Text;
    private Text reward2Text;
    private Text timesText;
    public override void OnStart()
    {
        btnOne = CommonGameObject.GetChild(this.rootObj, "content/item1/btnSure");
        btnTen = CommonGameObject.GetChild(this.rootObj, "content/item2/btnSure");
        cost1Text = CommonGameObject.GetChildComponent<Text>(this.rootObj, "content/item1/cost");
        reward1Text = CommonGameObject.GetChildComponent<Text>(this.rootObj, "content/item1/reward");
        cost2Text = CommonGameObject.GetChildComponent<Text>(this.rootObj, "content/item2/cost");
        reward2Text = CommonGameObject.GetChildComponent<Text>(this.rootObj, "content/item2/reward");
        timesText = CommonGameObject.GetChildComponent<Text>(this.rootObj, "content/Text");
        // The batch size, 1 or 10, is passed as the click argument.
        AddButtonClick(btnOne, OnSureButtonClick, 1);
        AddButtonClick(btnTen, OnSureButtonClick, 10);
        AddBackButtonClick();
    }

    public override void OnShow()
    {
        UpdateInfo(null);
        RegisterEvent(GameEventID.GEBuyCurrency, UpdateInfo);
    }

    void UpdateInfo(ClientEvent e)
    {
        // GetXuexiCostAndAddInfo returns the cost at index 0 and the amount gained at index 1 for
        // the given batch size.
        var element1 = Singleton<BuyTongbiProvider>.Instance.GetXuexiCostAndAddInfo(1);
        var element2 = Singleton<BuyTongbiProvider>.Instance.GetXuexiCostAndAddInfo(10);
        cost1Text.text = string.Format("{0}：{1}", GameUtil.GetItemInfoById(102).Item1, element1[0]);
        // The name of item 103 labels the gain, and the name of item 102 labels the cost.
        reward1Text.text = string.Format("{0}：{1}", GameUtil.GetItemInfoById(103).Item1, element1[1]);
        cost2Text.text = string.Format("{0}：{1}", GameUtil.GetItemInfoById(102).Item1, element2[0]);
        reward2Text.text = string.Format("{0}：{1}", GameUtil.GetItemInfoById(103).Item1, element2[1]);
        timesText.text = string.Format("已购买次数：{0}/{1}", Singleton<PlayerManager>.Instance.BuyXuexiTimes, Singleton<VipProvider>.Instance.GetConfById(Singleton<VipManager>.Instance.VipInfo.VipLevel).buy_xuexi);
        // The ten-batch button is disabled while fewer than 10 purchases remain.
        if (Singleton<VipProvider>.Instance.GetConfById(Singleton<VipManager>.Instance.VipInfo.VipLevel).buy_xuexi - Singleton<PlayerManager>.Instance.BuyXuexiTimes < 10)
        {
            // With a limit of 50 and 41 bought, 9 remain, so the ten-batch button is disabled;
            // with 40 bought it is enabled.
            btnTen.GetComponent<Button>().interactable = false;
        }
        else
        {
            btnTen.GetComponent<Button>().interactable = true;
        }
    }
    void OnSureButtonClick(GameObject go, int count)
    {
        // Once the bought count reaches the limit, a message asks the player to raise their VIP
        // level and no request is sent.
        if (Singleton<PlayerManager>.Instance.BuyXuexiTimes >= Singleton<VipProvider>.Instance.GetConfById(Singleton<VipManager>.Instance.VipInfo.VipLevel).buy_xuexi)
        {
            GameUtil.ShowUIMessage("已达当前购买次数上限，请提升VIP等级");
            return;
        }
        // The pair carries the currency kind 2 and the batch size.
        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.BuyCurrenry, PBUtil.Pair(2, count));
    }
}
