/*
 * Builds the charge list and shows the player's VIP level and progress below it. The list holds
 * the product configs whose gift_type is 0, sorted by id, with one pooled item per product. OnShow
 * and the GRChargeSucc event both rebuild the whole list through OnUpdateInfo, so a successful
 * charge refreshes the first-charge bonus text and the VIP bar. A buy click compares the player's
 * AD_COIN count with the price before it sends a TokenCharge request with the product id.
 */
using Protobuf;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using view;

public class ChargePanel : PanelBase
{

    GameObject content;
    GameObject prefab;
    GameObject vipObj;
    public override void OnStart()
    {
        content = CommonGameObject.GetChild(rootObj, "bg/list1/Viewport/Content");
        prefab = CommonGameObject.GetChild(content, "item");
        vipObj = CommonGameObject.GetChild(rootObj, "bg/vip");
        AddBackButtonClick();
        RegisterEvent(GameEventID.GRChargeSucc, OnChargeSucc);
    }
    public override void OnShow()
    {
        OnUpdateInfo();
    }
    private void OnChargeSucc(ClientEvent e)
    {
        OnUpdateInfo();
    }
    public void OnUpdateInfo()
    {
        // Clears the items pooled under the "items" key before rebuilding, so repeated refreshes
        // do not stack duplicate rows.
        destoryAllPerfabItems("items");
        List<ProductCfg> list = Singleton<ProductProvider>.Instance.GetConfListByCondition(e => e.gift_type == 0);
        GameUtil.SortByFunction(list, e => e.id);
        list.ForEach(e => {
            GameUtil.InitPrefabItem(content, getListItemPerfab("items", prefab), o =>
            {
                Text name = CommonGameObject.GetChildComponent<Text>(o, "name");
                Text dis = CommonGameObject.GetChildComponent<Text>(o, "dis");
                name.text = e.name;
                Button btn = CommonGameObject.GetChildComponent<Button>(o, "btnBuy");
                GameUtil.SetButtonText(btn, string.Format("{0}广告币", e.product_price));

                // Products still eligible for a first charge show first_reward instead of reward.
                // The check runs while the list is built, so the text only changes on the next
                // rebuild.
                if(Singleton<VipManager>.Instance.IsFirstChargeProduct(e.id))
                {
                    dis.text = string.Format("首次额外赠送<size=22><b>{0}</b></size>元宝", e.first_reward);
                }
                else
                {
                    dis.text = string.Format("额外赠送<size=22><b>{0}</b></size>元宝", e.reward);
                }
                AddButtonClick(btn, btnObj =>
                {
                    // This check runs on the client. With 50 coins and a price of 60, no request
                    // is sent and a shortage message is shown instead.
                    if(Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.AD_COIN) < e.product_price)
                    {
                        GameUtil.ShowItemNotEnoughMessage(115);
                        return;
                    }                    
                    Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.TokenCharge, PBUtil.Int(e.id));
                });
            });
        });
        UpdateVipInfo();
    }
    void UpdateVipInfo()
    {
        Text vipLevel = CommonGameObject.GetChildComponent<Text>(vipObj, "level");
        Text vipBar = CommonGameObject.GetChildComponent<Text>(vipObj, "Text");
        Button btnTq = CommonGameObject.GetChildComponent<Button>(vipObj, "btnTq");
        Slider vipSlider = vipObj.GetComponent<Slider>();
        PBVipInfo pBVip = Singleton<VipManager>.Instance.VipInfo;
        VipCfg vipCfg = Singleton<VipProvider>.Instance.GetConfById(pBVip.VipLevel);
        if (vipCfg.up_exp == 0)//达到最满的vip等级
        {
            vipSlider.value = 1;
            vipBar.text = "已满";
        }
        else
        {
            // The cast to float avoids integer division: 30 exp out of 120 gives 0.25, not 0.
            vipSlider.value = (float)pBVip.VipExp / vipCfg.up_exp;
            vipBar.text = string.Format("{0}/{1}", pBVip.VipExp, vipCfg.up_exp);
        }
        vipLevel.text = string.Format("Vip.{0}", pBVip.VipLevel);
        AddButtonClick(btnTq, o =>
        {
            Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIVip, true, null, null);
        });
    }
}
