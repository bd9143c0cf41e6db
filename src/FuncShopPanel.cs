/*
 * Runs the function shop panel: up to ten shop tabs, each with its own sub-type buttons, a goods
 * list, and a paid refresh of the goods. A tab button at array slot n maps to FuncShopType n+1.
 * The sub-type index kept in the panel is 0-based, while ShopManager, the cost config and the
 * server requests all use subIndex+1. Selecting a tab rebuilds the sub-type buttons and then
 * selects one. Selecting a sub-type rebuilds the goods rows and the refresh cost. Server events
 * then refresh a single row, the whole sub-type or just the cost. Opening and closing the panel
 * raise GEUpdateMainTopOrder with true and false.
 */
using System;
using System.Collections.Generic;
using Protobuf;
using UnityEngine;
using UnityEngine.UI;
using view;


public class FuncShopPanel : PanelBase
{
    private UnityEngine.UI.Button[] btns = new UnityEngine.UI.Button[10];
    private List<GameObject> itemObjs = new List<GameObject>();

    /// <summary>
    /// Starts at the enum's zero value. Tab indices start at 1, so the first tab click always gets
    /// past the same-tab check.
    /// </summary>
    private FuncShopType shopType;

    /// <summary>
    /// The 0-based position of the selected sub-type button. OnShopItemsChange reuses it to redraw
    /// the same sub-type.
    /// </summary>
    private int subIndex;
    // GameObjects
    private GameObject btnContent;
    private GameObject btnPrefab;

    private GameObject itemContent;
    private GameObject itemPrefab;

    // Refresh
    private GameObject freshBtn;
    private Text costText;
    private Text freshTimeText;

    //新加
    private Text currencyText;
    private GameObject addBtn;

    public override void OnStart()
    {
        for (int index = 0; index < btns.Length; index++)
        {
            btns[index] = CommonGameObject.GetChildComponent<UnityEngine.UI.Button>(this.rootObj, "bg/btns/Viewport/Content/btn" + (index + 1));
            AddButtonClick<int>(btns[index], OnShopTabClick, index + 1);
        }

        btnContent = CommonGameObject.GetChild(rootObj, "bg/subBtns");
        btnPrefab = CommonGameObject.GetChild(btnContent, "btn");
        itemContent = CommonGameObject.GetChild(rootObj, "bg/list/Viewport/Content");
        itemPrefab = CommonGameObject.GetChild(itemContent, "item");
        freshBtn = CommonGameObject.GetChild(this.rootObj, "bg/btnFresh");
        costText = CommonGameObject.GetChildComponent<Text>(freshBtn, "cost");
        freshTimeText = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/Text");

        //新加
        currencyText = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/currency/Text");
        addBtn=CommonGameObject.GetChild(rootObj, "bg/currency/add");

        AddButtonClick(freshBtn, OnShopRefreshClick);
        

        AddBackButtonClick();

        Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEUpdateMainTopOrder).AddParameter(true);
    }

    public override void OnClose()
    {
        Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEUpdateMainTopOrder).AddParameter(false);
        base.OnClose();
    }

    //按钮可见
    void UpdateButtonStatus()
    {
        for (int index = 0; index < btns.Length; index++)
        {
            // A tab button is shown only when ShopManager reports its shop type (slot index + 1)
            // as open.
            if (Singleton<ShopManager>.Instance.IsShopOpen((FuncShopType)index + 1))
            {
                btns[index].gameObject.SetActive(true);
            }
            else{
                btns[index].gameObject.SetActive(false);
            }

        }
    }

    public override void OnShow()
    {
        UpdateButtonStatus();

        // args[0], when given, is the 1-based tab to open. It is also used to scroll the tab
        // strip.
        if (args != null && args.Length > 0)
        {
            //跳往单选按钮
            OnShopTabClick(null, (int)args[0]);
            //滑动
            GameObject ContentObj = CommonGameObject.GetChild(rootObj, "bg/btns/Viewport/Content");
            // The fitter is forced to lay out before the scroll so that the content has its size
            // before it is moved.
            ContentObj.GetComponent<ContentSizeFitter>().SetLayoutHorizontal();
            ContentObj.GetComponent<ContentSizeFitter>().SetLayoutVertical();
            // Each tab step shifts the strip 100 units left. Opening tab 4 puts the content at x =
            // -300.
            ContentObj.transform.localPosition = new Vector3( -100*((int)args[0]-1),
            ContentObj.transform.localPosition.y, ContentObj.transform.localPosition.z);

        }

        // The handlers are registered in OnShow, not in OnStart.
        RegisterEvent(GameEventID.GESHopFreshCountChange, OnFreshCountChange);
        RegisterEvent(GameEventID.GESHopItemsChange, OnShopItemsChange);
        RegisterEvent(GameEventID.GEFuncShopBuy, OnFuncShopBuy);
    }

    /// <summary>
    /// Redraws one goods row after a purchase. The event carries the shop type and the goods Index,
    /// and the row is found by name because OnSubTypeClick names each row by its Index. Nothing
    /// happens if either the row or the goods entry is missing.
    /// </summary>
    private void OnFuncShopBuy(ClientEvent e)
    {
        var typeInt = e.GetParameter<int>(0);
        int index = e.GetParameter<int>(1);
        var go = getItemByKeyAndNameInfo("items",index+"");
        var goodsConf = Singleton<ShopManager>.Instance.GetShopGoodByTypeAndIndex((FuncShopType)typeInt, index);
        if (go == null || goodsConf == null)
        {
            return;
        }
        InitFuncShopItem(go,goodsConf );
    }

    private void OnShopItemsChange(ClientEvent e)
    {
        OnSubTypeClick(null, subIndex);
    }

    private void OnFreshCountChange(ClientEvent e)
    {
        UpdateFreshCost();
    }


    /// <summary>
    /// Clicking the tab that is already selected does nothing. Reopening the panel on the same tab
    /// therefore does not rebuild its contents.
    /// </summary>
    private void OnShopTabClick(GameObject go, int index)
    {
        if ((int)this.shopType == index)
        {
            return;
        }

        this.shopType = (FuncShopType)index;

        GameUtil.SetTabStatus(this.btns, index - 1);

        OnUpdateShopInfo();

        // Tells the main top bar about the new tab, with an empty string, the tab index and
        // sub-index 0.
        ClientEvent clientE = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEMainTopStateChange);
        clientE.AddParameter("");
        clientE.AddParameter(index);
        ///子物品
        clientE.AddParameter(0);

    }

    /// <summary>
    /// Rebuilds the sub-type buttons from StringConst.FuncShopBtns for the current shop type, then
    /// selects a sub-type, which rebuilds the goods. A shop type with no entry gets no sub buttons.
    /// </summary>
    private void OnUpdateShopInfo()
    {
        destoryAllPerfabItems("subBtn");

        if (StringConst.FuncShopBtns.ContainsKey(shopType))
        {
            var list = StringConst.FuncShopBtns[shopType];
            for (int i = 0; i < list.Count; i++)
            {
                GameUtil.InitPrefabItem(btnContent, getListItemPerfab("subBtn", btnPrefab), o =>
                {
                    GameUtil.SetButtonText(o, list[i]);
                    AddButtonClick<int>(o, OnSubTypeClick, i);
                });
            }
        }

        // In the MENPAI shop only the button whose 1-based position equals the player's menpai
        // stays visible, and that button is selected. For menpai 3, button 2 is shown and
        // OnSubTypeClick(null, 2) runs. If no position matches, no sub-type is selected here.
        if (shopType == FuncShopType.MENPAI)
        {
            for (int i = 0; i < getListItems("subBtn").Count; i++)
            {
                GameObject tempObj = getListItems("subBtn")[i];
                if (i+1 == Singleton<PlayerManager>.Instance.GetMenpai())
                {
                    tempObj.SetActive(true);
                    OnSubTypeClick(null, i);
                }
                else
                {
                    tempObj.SetActive(false);
                }
            }
        }
        else OnSubTypeClick(null, 0);
        freshTimeText.text = "每日00:00点自动刷新";
    }

    /// <summary>
    /// Rebuilds the goods list for the current shop type and sub-type index+1. Goods are sorted by
    /// Index, and each row is named by its Index so that OnFuncShopBuy can find it later. The
    /// refresh cost is then recomputed for this sub-type.
    /// </summary>
    private void OnSubTypeClick(GameObject go, int index)
    {
        destoryAllPerfabItems("items");

        subIndex = index;

        // The WUGONG shop also reports the selected sub-type to the top bar.
        if (shopType == FuncShopType.WUGONG)
        {
            ClientEvent clientE = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEMainTopStateChange);
            clientE.AddParameter("");
            clientE.AddParameter((int)shopType);
            clientE.AddParameter(subIndex);
        }

        GameUtil.SetTabStatus(getListItems("subBtn"), index);
        var goods = Singleton<ShopManager>.Instance.GetShopGoodsByType(shopType, index + 1);
        GameUtil.SortByFunction(goods, (e) =>
        {
            return e.Index;
        });
        CommonDebugLog.Log(" shop list count is " + goods.Count);
        goods.ForEach(e =>
        {
            GameUtil.InitPrefabItem(itemContent, getListItemPerfab("items", itemPrefab), o =>
            {
                InitFuncShopItem(o, e);
                o.name = e.Index + "";
            });
        });

        UpdateFreshCost();


    }


    /// <summary>
    /// Finds the cost of the next refresh. That is refresh number current+1, matched to the config
    /// row for this type and sub-type whose times_begin..times_end range contains it. After 2
    /// refreshes, number 3 matches a row covering 1..5. With no matching row the cost is cleared
    /// and the refresh button hidden.
    /// </summary>
    private void UpdateFreshCost()
    {
        var currentCount = Singleton<ShopManager>.Instance.GetCurrentFreshCount(this.shopType, subIndex + 1);
        var freshCount = currentCount + 1;

        var cfg = Singleton<ShopFreshCostProvider>.Instance.GetConfByCondition(e =>
        {
            return e.type == this.shopType && e.sub_type == subIndex + 1 && freshCount >= e.times_begin && freshCount <= e.times_end;
        });

        if (cfg == null)
        {
            this.costText.text = "";
            this.freshBtn.gameObject.SetActive(false);
            
            return;
        }

        CommonDebugLog.Log(string.Format(" key {0} value {1}", cfg.cost.key, cfg.cost.value));
        this.costText.text = GameUtil.GetItemDesc(cfg.cost.key, cfg.cost.value);
        this.freshBtn.gameObject.SetActive(true);

    }

    /// <summary>
    /// Fills one goods row: the remaining stock (0 shows as sold out), the quality-coloured name
    /// with " xN" appended, the price currency name with the translated amount, and a buy click
    /// bound with the goods.
    /// </summary>
    private void InitFuncShopItem(GameObject go, PBShopGoods goods)
    {
        Text nameText = CommonGameObject.GetChildComponent<Text>(go, "name");
        UnityEngine.UI.Text priceText = CommonGameObject.GetChildComponent<Text>(go, "price");
        UnityEngine.UI.Text remain = CommonGameObject.GetChildComponent<UnityEngine.UI.Text>(go, "remain");
        GameObject Islock=CommonGameObject.GetChild(go, "lock");
       if (goods.Remain == 0)
        {
            remain.text = "已售罄";
        }
        else
        {
            remain.text = string.Format("剩余<b><color=#009600>{0}</color></b>个", goods.Remain);
        }

        GameUtil.FreshItemNameWithQuality(nameText, goods.ItemId);
        nameText.text =  nameText.text+"  x"+ goods.ItemCount;
        priceText.text = GameUtil.GetNameByConfId(goods.PriceType) + "：" + GameUtil.TranslateItemCount(goods.PriceCount);
        AddButtonClick<PBShopGoods>(go, OnFuncShopBuyClick, goods);

        //检查是否已习得武功，决定可否购买
        if (this.shopType == FuncShopType.RONGWUTANG)
        {
            //获取物品配置
            var confItemEquip = Singleton<ItemProvider>.Instance.GetConfById(goods.ItemId);
            if (confItemEquip == null)
                return;
              // In RONGWUTANG, a quality-6 FRAG item of sub_type 1 shows a lock if the player has
              // not studied the martial art named by its compose_target. The lock adds a click
              // that shows an unlock message. Rows whose item config is missing return before this
              // check.
              if (
                    confItemEquip.quality == 6
                    && confItemEquip.type == ItemType.FRAG
                    && confItemEquip.sub_type == 1
                    && !(Singleton<PlayerManager>.Instance.IsStudyWugongByBookId(confItemEquip.compose_target))
                )
            {
                //显示Lock标签
                Islock.SetActive(true);

                //购买点击
                AddButtonClick(go,(hero)=>{
                    GameUtil.ShowUIMessage("习得该武学后解锁购买！");
                });


            }

        }
        

    }


    /// <summary>
    /// Checks that the player holds at least one unit price of the currency before opening the
    /// quantity selector. The selector's callback gets the chosen count and sends ShopFuncBuy with
    /// (goods Index, count, shop type).
    /// </summary>
    private void OnFuncShopBuyClick(GameObject go, PBShopGoods conf)
    {
        //判断物品可否购买
        if (Singleton<PlayerManager>.Instance.GetItemCountById(conf.PriceType) < conf.PriceCount)
        {
            GameUtil.ShowUIMessage(GameUtil.GetItemInfoById(conf.PriceType).Item1 + "不足!");
            return;
        }


        var back = new System.Action<int>(data => {
            Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.ShopFuncBuy, PBUtil.Triple(conf.Index, data, (int)this.shopType));
        });

        // The selector parameters are a "buy" tag, the goods, the callback, and the remaining
        // stock.
        var param = new object[] { "buy", conf, back, conf.Remain };
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIItemNumSelect, true, param, null);
    }

    /// <summary>
    /// Uses the same cost lookup as UpdateFreshCost. It returns silently when no cost row matches,
    /// and shows a shortage message when the player lacks the cost item. Otherwise it asks for
    /// confirmation and then sends ShopFresh with (shop type, subIndex + 1).
    /// </summary>
    private void OnShopRefreshClick(GameObject go)
    {
        var currentCount = Singleton<ShopManager>.Instance.GetCurrentFreshCount(this.shopType, subIndex + 1);
        var freshCount = currentCount + 1;

        // Like UpdateFreshCost, this lookup matches both type and sub_type, so it picks the cost
        // row of the current sub-type.
        var cfg = Singleton<ShopFreshCostProvider>.Instance.GetConfByCondition(e =>
        {
            return e.type == this.shopType && e.sub_type == subIndex + 1 && freshCount >= e.times_begin && freshCount <= e.times_end;
        });

        if (cfg == null)
        {
            return;
        }

        //判断物品可否购买
        if (Singleton<PlayerManager>.Instance.GetItemCountById(cfg.cost.key) < cfg.cost.value)
        {
            GameUtil.ShowUIMessage(GameUtil.GetItemInfoById(cfg.cost.key).Item1 + "不足!");
            return;
        }

        var confirm = new System.Action<bool>(sure =>
        {
            if (sure)
            {
                Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.ShopFresh, PBUtil.Pair((int)this.shopType, subIndex + 1));
            }
        });

        var param = new object[] { "刷新商店", "是否消耗<size=25><b><color=green>" + GameUtil.GetItemDesc(cfg.cost.key, cfg.cost.value) + "</color></b></size>刷新商店", false, confirm };
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIPrompt, true, param, null);
    }


}
