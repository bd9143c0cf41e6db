/*
 * Sells the currency bought with request kind 1, in batches of one or ten. The number of purchases
 * is capped by buy_coin in the VIP config at the player's VIP level. UpdateInfo fills in costs,
 * gains and the bought/limit counter, and enables the ten-batch button only when at least ten
 * purchases remain. OnShow runs UpdateInfo and registers it for GEBuyCurrency, so the panel
 * changes only when the server's reply event arrives.
 */
using DG.Tweening;
using Protobuf;
using UnityEngine;
using UnityEngine.UI;
using view;
public class BuyTongbiPanel : PanelBase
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
        // Each array holds the cost at index 0 and the amount gained at index 1 for the given
        // batch size.
        var element1 = Singleton<BuyTongbiProvider>.Instance.GetTongbiCostAndAddInfo(1);
        var element2 = Singleton<BuyTongbiProvider>.Instance.GetTongbiCostAndAddInfo(10);
        // The name of item 102 labels the cost, and the name of item 101 labels the gain.
        cost1Text.text = string.Format("{0}：{1}", GameUtil.GetItemInfoById(102).Item1, element1[0]);
        reward1Text.text = string.Format("{0}：{1}", GameUtil.GetItemInfoById(101).Item1, element1[1]);
        cost2Text.text = string.Format("{0}：{1}", GameUtil.GetItemInfoById(102).Item1, element2[0]);
        reward2Text.text = string.Format("{0}：{1}", GameUtil.GetItemInfoById(101).Item1, element2[1]);
        timesText.text = string.Format("已购买次数：{0}/{1}", Singleton<PlayerManager>.Instance.BuyTongbiTimes, Singleton<VipProvider>.Instance.GetConfById(Singleton<VipManager>.Instance.VipInfo.VipLevel).buy_coin);
        if (Singleton<VipProvider>.Instance.GetConfById(Singleton<VipManager>.Instance.VipInfo.VipLevel).buy_coin - Singleton<PlayerManager>.Instance.BuyTongbiTimes < 10)
        {
            // With a limit of 30 and 25 bought, 5 remain, so the ten-batch button is disabled.
            // With 20 bought, exactly 10 remain and it stays enabled.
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
        if (Singleton<PlayerManager>.Instance.BuyTongbiTimes >= Singleton<VipProvider>.Instance.GetConfById(Singleton<VipManager>.Instance.VipInfo.VipLevel).buy_coin)
        {
            GameUtil.ShowUIMessage("已达当前购买次数上限，请提升VIP等级");
            return;
        }
        // The pair carries the currency kind 1 and the batch size.
        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.BuyCurrenry, PBUtil.Pair(1, count));
    }
}
