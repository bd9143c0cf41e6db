/*
 * Lets the player choose how many units of the TONGQIAN and YUANBAO currencies to donate to the
 * guild, then sends the two counts to the server. The buttons change each counter by ±1 or ±99999,
 * and OnItem1Change and OnItem2Change clamp it to the VIP daily allowance left and to what the
 * player can afford. After every change, UpdateRewardInfo rebuilds the reward preview and limit
 * lines from the SystemProvider rate lists. Each OnShow and each GEGuildContriRes response reset
 * both counters to zero and refresh the display.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using view;

public class GuildContriPanel : PanelBase
{
    public override void OnStart()
    {
        this.btnContri = CommonGameObject.GetChildComponent<Button>(this.rootObj, "bg/btnContri");
        this.rewardText = CommonGameObject.GetChildComponent<Text>(this.rootObj, "bg/reward");
        this.info1Text = CommonGameObject.GetChildComponent<Text>(this.rootObj, "bg/item1/info");
        this.num1Text = CommonGameObject.GetChildComponent<Text>(this.rootObj, "bg/item1/Text");
        this.btnAdd1 = CommonGameObject.GetChild(this.rootObj, "bg/item1/add");
        this.btnLess1 = CommonGameObject.GetChild(this.rootObj, "bg/item1/less");
        this.btnMax1 = CommonGameObject.GetChild(this.rootObj, "bg/item1/btnMax");
        this.btnMin1 = CommonGameObject.GetChild(this.rootObj, "bg/item1/btnMin");
        this.info2Text = CommonGameObject.GetChildComponent<Text>(this.rootObj, "bg/item2/info");
        this.num2Text = CommonGameObject.GetChildComponent<Text>(this.rootObj, "bg/item2/Text");
        this.btnAdd2 = CommonGameObject.GetChild(this.rootObj, "bg/item2/add");
        this.btnLess2 = CommonGameObject.GetChild(this.rootObj, "bg/item2/less");
        this.btnMax2 = CommonGameObject.GetChild(this.rootObj, "bg/item2/btnMax");
        this.btnMin2 = CommonGameObject.GetChild(this.rootObj, "bg/item2/btnMin");
        base.AddButtonClick(this.btnContri, new Action<GameObject>(this.OnContriGuildClick));
        base.AddButtonClick<int>(this.btnAdd1, new Action<GameObject, int>(this.OnItem1Change), 1);
        base.AddButtonClick<int>(this.btnLess1, new Action<GameObject, int>(this.OnItem1Change), -1);
        // Passing ±99999 makes the clamps in the change handlers act as max and min buttons, since
        // the counter is cut to its limit or to 0.
        base.AddButtonClick<int>(this.btnMax1, new Action<GameObject, int>(this.OnItem1Change), 99999);
        base.AddButtonClick<int>(this.btnMin1, new Action<GameObject, int>(this.OnItem1Change), -99999);
        base.AddButtonClick<int>(this.btnAdd2, new Action<GameObject, int>(this.OnItem2Change), 1);
        base.AddButtonClick<int>(this.btnLess2, new Action<GameObject, int>(this.OnItem2Change), -1);
        base.AddButtonClick<int>(this.btnMax2, new Action<GameObject, int>(this.OnItem2Change), 99999);
        base.AddButtonClick<int>(this.btnMin2, new Action<GameObject, int>(this.OnItem2Change), -99999);
        base.AddBackButtonClick();
        base.RegisterEvent(GameEventID.GEGuildContriRes, new Action<ClientEvent>(this.OnGEGuildContriRes));
    }

    /// <summary>
    /// Also used by OnShow with null. Calling the change handlers with 0 reruns the clamps and
    /// redraws both counters and the reward text.
    /// </summary>
    private void OnGEGuildContriRes(ClientEvent e)
    {
        this.item1Count = 0;
        this.item2Count = 0;
        this.OnItem1Change(null, 0);
        this.OnItem2Change(null, 0);
    }

    /// <summary>
    /// The request carries unit counts rather than currency amounts. If both counts are 0, it is
    /// not sent and the player is asked to choose an amount.
    /// </summary>
    private void OnContriGuildClick(GameObject go)
    {
        if (this.item1Count == 0 && this.item2Count == 0)
        {
            GameUtil.ShowUIMessage("请选择捐献数量");
            return;
        }
        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.GuildContri, PBUtil.Pair(this.item1Count, this.item2Count));
    }

    /// <summary>
    /// Clamps in a fixed order: first to the VIP level's guild_tongbi minus contributions already
    /// made, then to the owned TONGQIAN divided by the unit cost at index 0 of the rate list, and
    /// last to at least 0. With a limit of 10 and 3 used, the first cap is 7. Owning 50000 at a
    /// cost of 10000 then caps the count at 5. The final step also fixes negative results when the
    /// remaining allowance is below zero.
    /// </summary>
    private void OnItem1Change(GameObject go, int change)
    {
        this.item1Count += change;
        if (this.item1Count >= Singleton<VipProvider>.Instance.GetConfById(Singleton<VipManager>.Instance.VipInfo.VipLevel).guild_tongbi - Singleton<GuildManager>.Instance.TongbiContriTimes)
        {
            this.item1Count = Singleton<VipProvider>.Instance.GetConfById(Singleton<VipManager>.Instance.VipInfo.VipLevel).guild_tongbi - Singleton<GuildManager>.Instance.TongbiContriTimes;
        }
        if (this.item1Count >= (int)(Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.TONGQIAN) / Singleton<SystemProvider>.Instance.GetGuildContriTongbiInfo()[0]))
        {
            this.item1Count = (int)(Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.TONGQIAN) / Singleton<SystemProvider>.Instance.GetGuildContriTongbiInfo()[0]);
        }
        if (this.item1Count <= 0)
        {
            this.item1Count = 0;
        }
        // The counter is shown multiplied by 10000, so a count of 3 reads 30000.
        this.num1Text.text = string.Concat(this.item1Count * 10000);
        this.UpdateRewardInfo();
    }

    /// <summary>
    /// Same clamp order as item 1, using guild_yuanbao, YuanbaoContriTimes and the yuanbao rate
    /// list. Here the raw count is displayed.
    /// </summary>
    private void OnItem2Change(GameObject go, int change)
    {
        this.item2Count += change;
        if (this.item2Count >= Singleton<VipProvider>.Instance.GetConfById(Singleton<VipManager>.Instance.VipInfo.VipLevel).guild_yuanbao - Singleton<GuildManager>.Instance.YuanbaoContriTimes)
        {
            this.item2Count = Singleton<VipProvider>.Instance.GetConfById(Singleton<VipManager>.Instance.VipInfo.VipLevel).guild_yuanbao - Singleton<GuildManager>.Instance.YuanbaoContriTimes;
        }
        if (this.item2Count >= (int)(Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.YUANBAO) / Singleton<SystemProvider>.Instance.GetGuildContriYuanbaoInfo()[0]))
        {
            this.item2Count = (int)(Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.YUANBAO) / Singleton<SystemProvider>.Instance.GetGuildContriYuanbaoInfo()[0]);
        }
        if (this.item2Count <= 0)
        {
            this.item2Count = 0;
        }
        this.num2Text.text = string.Concat(this.item2Count);
        this.UpdateRewardInfo();
    }

    public override void OnShow()
    {
        this.OnGEGuildContriRes(null);
    }

    /// <summary>
    /// Both rate lists are read as [unit cost, guild funds per unit, contribution per unit]. With 2
    /// TONGQIAN units at [10000, 5, 10] and 1 YUANBAO unit at [50, 20, 30], funds are 2*5+1*20 = 30
    /// and contribution is 2*10+1*30 = 50.
    /// </summary>
    private void UpdateRewardInfo()
    {
        List<int> guildContriTongbiInfo = Singleton<SystemProvider>.Instance.GetGuildContriTongbiInfo();
        List<int> guildContriYuanbaoInfo = Singleton<SystemProvider>.Instance.GetGuildContriYuanbaoInfo();
        int funds = this.item1Count * guildContriTongbiInfo[1] + this.item2Count * guildContriYuanbaoInfo[1];
        int contribution = this.item1Count * guildContriTongbiInfo[2] + this.item2Count * guildContriYuanbaoInfo[2];
        this.rewardText.text = string.Format("获得帮贡：<color=#03CF00>{0}</color>\r\n获得帮会资金：<color=#03CF00>{1}</color>", contribution, funds);
        // If the player owns at least the remaining daily allowance times the unit cost, the line
        // shows that remaining amount. Otherwise it shows the amount owned. Either way the
        // denominator is the full daily VIP limit times the unit cost.
        if (Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.TONGQIAN) >= (Singleton<VipProvider>.Instance.GetConfById(Singleton<VipManager>.Instance.VipInfo.VipLevel).guild_tongbi - Singleton<GuildManager>.Instance.TongbiContriTimes) * guildContriTongbiInfo[0])
        {
            this.info1Text.text = string.Format("今日<color=#03CF00>VIP.{0}</color>上限：<color=#03CF00>{1}</color>/{2}", new object[]
            {
                Singleton<VipManager>.Instance.VipInfo.VipLevel,
                (Singleton<VipProvider>.Instance.GetConfById(Singleton<VipManager>.Instance.VipInfo.VipLevel).guild_tongbi - Singleton<GuildManager>.Instance.TongbiContriTimes) * guildContriTongbiInfo[0],
                Singleton<VipProvider>.Instance.GetConfById(Singleton<VipManager>.Instance.VipInfo.VipLevel).guild_tongbi * guildContriTongbiInfo[0]
            });
        }
        else
        {
            this.info1Text.text = string.Format("今日<color=#03CF00>VIP.{0}</color>上限：<color=#03CF00>{1}</color>/{2}", new object[]
            {
                Singleton<VipManager>.Instance.VipInfo.VipLevel,
                Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.TONGQIAN),
                Singleton<VipProvider>.Instance.GetConfById(Singleton<VipManager>.Instance.VipInfo.VipLevel).guild_tongbi * guildContriTongbiInfo[0]
            });
        }
        // Same choice as the TONGQIAN line, using the yuanbao limit, usage and rate. The early
        // return skips the amount-owned branch that follows.
        if (Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.YUANBAO) >= (Singleton<VipProvider>.Instance.GetConfById(Singleton<VipManager>.Instance.VipInfo.VipLevel).guild_yuanbao - Singleton<GuildManager>.Instance.YuanbaoContriTimes) * guildContriYuanbaoInfo[0])
        {
            this.info2Text.text = string.Format("今日<color=#03CF00>VIP.{0}</color>上限：<color=#03CF00>{1}</color>/{2}", new object[]
            {
                Singleton<VipManager>.Instance.VipInfo.VipLevel,
                (Singleton<VipProvider>.Instance.GetConfById(Singleton<VipManager>.Instance.VipInfo.VipLevel).guild_yuanbao - Singleton<GuildManager>.Instance.YuanbaoContriTimes) * guildContriYuanbaoInfo[0],
                Singleton<VipProvider>.Instance.GetConfById(Singleton<VipManager>.Instance.VipInfo.VipLevel).guild_yuanbao * guildContriYuanbaoInfo[0]
            });
            return;
        }
        this.info2Text.text = string.Format("今日<color=#03CF00>VIP.{0}</color>上限：<color=#03CF00>{1}</color>/{2}", new object[]
        {
            Singleton<VipManager>.Instance.VipInfo.VipLevel,
            Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.YUANBAO),
            Singleton<VipProvider>.Instance.GetConfById(Singleton<VipManager>.Instance.VipInfo.VipLevel).guild_yuanbao * guildContriYuanbaoInfo[0]
        });
    }

    private Button btnContri;
    private Text rewardText;
    private Text info1Text;
    private Text num1Text;
    private GameObject btnAdd1;
    private GameObject btnLess1;
    private GameObject btnMax1;
    private GameObject btnMin1;
    private Text info2Text;
    private Text num2Text;
    private GameObject btnAdd2;
    private GameObject btnLess2;
    private GameObject btnMax2;
    private GameObject btnMin2;
    /// <summary>
    /// Unit counts chosen for each currency, kept between 0 and their caps by the change handlers.
    /// </summary>
    private int item1Count;
    private int item2Count;
}
