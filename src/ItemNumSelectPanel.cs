/*
 * Count picker shared by several callers. args[0] holds the mode string: use, buy, exchange, sell,
 * compose or resolve. args[1] holds an item id, or a goods object for buy and exchange. args[2]
 * holds an Action<int> callback, and args[3] holds a cap in use, buy and exchange modes. OnShow
 * sets the mode's maximum and starts the count there. The step buttons and the slider move
 * selectNum within range, and UpdatePriceInfo keeps the total label in step. The confirm button
 * passes the count to the callback and closes the view.
 */
using System;
using Protobuf;
using UnityEngine;
using UnityEngine.UI;
using view;
using static UnityEngine.UI.Text;

public class ItemNumSelectPanel : PanelBase
{
    Text nameText, descText,priceText, numText;
    Slider slider;
    long selectNum;
    long maxCount;
    public override void OnStart()
    {
        nameText = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/name");
        priceText = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/price");
        descText = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/itemDesc");
        numText = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/num");
        slider = CommonGameObject.GetChildComponent<Slider>(rootObj, "bg/Slider");
        // The step values are +1, -1, 999999 (jump to the maximum) and -999999, which the clamp in
        // OnChangeBtnClick turns into 1.
        AddButtonClick(CommonGameObject.GetChildComponent<Button>(rootObj, "bg/btnAdd"), OnChangeBtnClick,1);
        AddButtonClick(CommonGameObject.GetChildComponent<Button>(rootObj, "bg/btnReduce"), OnChangeBtnClick,-1);
        AddButtonClick(CommonGameObject.GetChildComponent<Button>(rootObj, "bg/btnMax"), OnChangeBtnClick, 999999);
        AddButtonClick(CommonGameObject.GetChildComponent<Button>(rootObj, "bg/btnReset"), OnChangeBtnClick, -999999);
        // Setting slider.value in UpdateView can fire this listener, which then works out
        // selectNum again from the slider position.
        slider.onValueChanged.AddListener(delegate (float a) { OnSliderChange(slider.gameObject); });
        AddButtonClick(CommonGameObject.GetChildComponent<Button>(rootObj, "bg/btnSure"), OnSureBtnClick);
        AddButtonClick(CommonGameObject.GetChildComponent<Button>(rootObj, "bg/btnCancel"), OnCancelBtnClick);
        AddBackButtonClick();
        
    }
    public override void OnShow()
    {
        priceText.text = "";
        if (((string)args[0]).Equals("use"))
        {
            ItemCfg itemCfg = Singleton<ItemProvider>.Instance.GetConfById((int)args[1]);
            nameText.text = "使用" + string.Format(StringConst.colorText[itemCfg.quality], GameUtil.GetNameByConfId(itemCfg.id));
            descText.text = GameUtil.GetDescByConfId((int)args[1]);
            // Convert.ToInt64 accepts the boxed long that ItemDetailPanel passes for use mode. Buy
            // and exchange unbox args[3] as int.
            maxCount = Convert.ToInt64(args[3]);
        }
        else if (((string)args[0]).Equals("buy"))
        {
            PBShopGoods goods = (PBShopGoods)args[1];
            nameText.text = "购买" + string.Format(StringConst.colorText[GameUtil.GetQualityByConfId(goods.ItemId)], GameUtil.GetNameByConfId(goods.ItemId));
            descText.text = GameUtil.GetDescByConfId(goods.ItemId);
            // The maximum is the smaller of the caller's cap and what the player can afford. With
            // a price of 30, 100 owned and a cap of 5, tmpMax is 3, so the maximum is 3.
            maxCount = (int)args[3];
            string tmpStr = "单价：";
            tmpStr += GameUtil.GetNameByConfId(goods.PriceType) + "x" + goods.PriceCount + "  ";
            int tmpMax = (int)Singleton<PlayerManager>.Instance.GetItemCountById(goods.PriceType) / goods.PriceCount;
            if (maxCount >= tmpMax)
            {
                maxCount = tmpMax;
            }
            priceText.text = tmpStr;
        }
        else if (((string)args[0]).Equals("exchange"))
        {
            HuodongExchangeCfg goods = (HuodongExchangeCfg)args[1];
            nameText.text = "购买" + string.Format(StringConst.colorText[GameUtil.GetQualityByConfId(goods.goods.key)], GameUtil.GetNameByConfId(goods.goods.key));
            descText.text = GameUtil.GetDescByConfId(goods.goods.key);
            maxCount = (int)args[3];
            string tmpStr = "单价：";
            tmpStr += GameUtil.GetNameByConfId(goods.price.key) + "x" + goods.price.value + "  ";
            int tmpMax = (int)Singleton<PlayerManager>.Instance.GetItemCountById(goods.price.key) / goods.price.value;
            if (maxCount >= tmpMax)
            {
                maxCount = tmpMax;
            }
            priceText.text = tmpStr;
        }
        else if (((string)args[0]).Equals("sell"))
        {
            ItemCfg itemCfg = Singleton<ItemProvider>.Instance.GetConfById((int)args[1]);
            nameText.text = "出售" + string.Format(StringConst.colorText[itemCfg.quality], GameUtil.GetNameByConfId(itemCfg.id));
            descText.text = GameUtil.GetDescByConfId(itemCfg.id);
            // This initial sell text is replaced at once, because UpdateView calls
            // UpdatePriceInfo, which writes sell_coin × selectNum.
            priceText.text = "可获得：" +itemCfg.use_param;
            maxCount = Singleton<PlayerManager>.Instance.GetItemCountById((int)args[1]);
        }
        else if (((string)args[0]).Equals("compose"))
        {
            ItemCfg itemCfg = Singleton<ItemProvider>.Instance.GetConfById((int)args[1]);
            GameUtil.FreshItemNameWithQuality(nameText, itemCfg.id);
            descText.text = GameUtil.GetDescByConfId(itemCfg.id);
            long itemCount = Singleton<PlayerManager>.Instance.GetItemCountById(itemCfg.id);
            // Integer division: 25 owned with need_count 10 allows 2 composes.
            maxCount = itemCount / itemCfg.need_count;
        }
        else if (((string)args[0]).Equals("resolve"))
        {
            ItemCfg itemCfg = Singleton<ItemProvider>.Instance.GetConfById((int)args[1]);
            nameText.text = "分解" + string.Format(StringConst.colorText[itemCfg.quality], GameUtil.GetNameByConfId(itemCfg.id));
            descText.text = GameUtil.GetDescByConfId(itemCfg.id);
            if (itemCfg.type == ItemType.QIZHEN)
            {
                // Shows the yield for one qizhen, 4^(quality-1). UpdatePriceInfo then replaces it
                // with the total for the selected count.
                priceText.text = "可获得：奇针碎片x" + ((int)Math.Pow(4, itemCfg.quality - 1));
            }
            else
            {
                priceText.text = "可获得：武学点x" + itemCfg.resolve;
            }
            maxCount = Singleton<PlayerManager>.Instance.GetItemCountById((int)args[1]);
        }
        // The count starts at the maximum, so a caller that confirms at once uses everything
        // allowed.
        selectNum = maxCount;
        UpdateView();
    }

    void UpdateView()
    {
        numText.text = "" + selectNum;
        // A maximum of 0 puts the slider at full instead of dividing by zero.
        if (maxCount == 0)
        {
            slider.value = 1;
        }
        else
        {
            slider.value = 1.0f * selectNum / maxCount;
        }
        UpdatePriceInfo();
    }

    /// <summary>
    /// Only sell and resolve have a running total. The other modes keep the label set in OnShow.
    /// </summary>
    void UpdatePriceInfo()
    {
        
        if (((string)args[0]).Equals("sell"))
        {
            ItemCfg itemCfg = Singleton<ItemProvider>.Instance.GetConfById((int)args[1]);
            priceText.text = "可获得：铜币x" + itemCfg.sell_coin * selectNum;
        }
        else if (((string)args[0]).Equals("resolve"))
        {
            ItemCfg itemCfg = Singleton<ItemProvider>.Instance.GetConfById((int)args[1]);
            if (itemCfg.type == ItemType.QIZHEN)
            {
                // A quality-2 qizhen with 3 selected yields 4 × 3 = 12 fragments.
                priceText.text = "可获得：奇针碎片x" + ((int)Math.Pow(4, itemCfg.quality - 1) * selectNum);
            }
            else
            {
                priceText.text = "可获得：武学点x" + (itemCfg.resolve*selectNum) ;
            }  
        }
    }


    //拖拽
    void OnSliderChange(GameObject go)
    {
        // The cast truncates, so a slider at 0.5 with a maximum of 5 gives 2.
        selectNum = (int)(slider.value * maxCount);
        // At least one is kept while maxCount is above 0; with a max of 0 the count stays 0.
        if (selectNum <= 0 && maxCount > 0)
        {
            selectNum = 1;
            slider.value = 1.0F * selectNum / maxCount;
        }
        numText.text = "" + selectNum;
        UpdatePriceInfo();
    }
    void OnChangeBtnClick(GameObject go, int change)
    {
        // The lower clamp runs first. With a maximum of 8, pressing +999999 gives 8. With a
        // maximum of 0, the count is raised to 1 and then cut back to 0.
        selectNum += change;
        if (selectNum < 1)
        {
            selectNum = 1;
        }
        if(selectNum > maxCount)
        {
            selectNum = maxCount;
        }
        UpdateView();
    }

    void OnSureBtnClick(GameObject go)
    {
        // The long count is cast to int before it is passed on.
        if (((Action<int>)args[2])!=null)
            ((Action<int>)args[2])((int)selectNum);
        IL_UIManager.Instance.ShowView(GameSetting.NameUIItemNumSelect, false);
    }

    void OnCancelBtnClick(GameObject go)
    {
        IL_UIManager.Instance.ShowView(GameSetting.NameUIItemNumSelect, false);
    }
}
