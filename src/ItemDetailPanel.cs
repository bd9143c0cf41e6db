/*
 * Shows the details of one item, passed in args[0] as a tuple of item id and count, and builds the
 * action buttons that fit its config. UpdateInfo does the whole render. It runs on every show and
 * again when a fragment-compose event arrives. Each render first unregisters hot tips from the
 * pooled buttons of the last render, then destroys those buttons and rebuilds them. The button
 * handlers either send a request to the server at once or open another view first. That view is
 * the number selector, a confirm prompt or a box selector, and it calls back into this panel with
 * the player's choice.
 */
using Protobuf;
using UnityEngine.UI;
using UnityEngine;
using view;
using System;

public class ItemDetailPanel : PanelBase
{
    Text nameText, countText, priceText,descText;
    GameObject btnContent,btnPrefab, btnDetail;
    Tuple<int, long> data;

    public override void OnStart()
    {
        AddBackButtonClick();
        nameText= CommonGameObject.GetChildComponent<Text>(rootObj, "content/name");
        countText = CommonGameObject.GetChildComponent<Text>(rootObj, "content/count");
        priceText = CommonGameObject.GetChildComponent<Text>(rootObj, "content/price");
        descText = CommonGameObject.GetChildComponent<Text>(rootObj, "content/desc");
        btnContent = CommonGameObject.GetChild(rootObj, "content/btns");
        btnPrefab = CommonGameObject.GetChild(btnContent, "btn");
        btnDetail = CommonGameObject.GetChild(rootObj, "content/btnDetail");
        // The tuple is read here as well as in UpdateInfo, because the book-detail click handler
        // below reads data and may run before any render.
        data = (Tuple<int, long>)args[0];
        AddButtonClick(btnDetail, o =>
        {
            // Opens the book detail view with the item id less 10000, so item 10023 opens entry
            // 23, plus a false flag.
            IL_UIManager.Instance.ShowView(GameSetting.NameUIItemBookDetail, true, new object[] { data.Item1 - 10000, false });
        });

        // Re-renders the panel after a compose, so the counts and buttons match the new inventory.
        RegisterEvent(GameEventID.GEPlayerFragCompose, OnPlayerFragCompose);
    }

    void OnPlayerFragCompose(ClientEvent e)
    {
        UpdateInfo();
    }

    public override void OnShow()
    {
        UpdateInfo();
    }
    void UpdateInfo()
    {
        // Each pooled button from the last render gets an unregister-hot-tip event carrying this
        // panel and the button. This pairs with the registration on composeBtn at the end of this
        // method and must run before the buttons are destroyed.
        for (int i = 0; i < getListItems("items").Count; i++)
        {
            ClientEvent cEvent = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEUnRegisterHotTips);
            cEvent.AddParameter(this);
            cEvent.AddParameter(getListItems("items")[i]);
        }
        destoryAllPerfabItems("items");
        data = (Tuple<int,long>)args[0];
        ItemCfg  conf = Singleton<ItemProvider>.Instance.GetConfById(data.Item1);
        GameUtil.FreshItemNameWithQuality(nameText, conf.id);
        descText.text = conf.desc;
        // The detail button starts hidden on every render. Only a fragment with sub_type 1 shows
        // it again, further down.
        btnDetail.SetActive(false);
        if (conf.type == ItemType.QIZHEN)
        {
            QizhenCfg qzConf = Singleton<QizhenProvider>.Instance.GetConfById(conf.id);
            // The type label comes from qizhenTypeInfos, indexed by the integer value of the
            // qizhen type enum.
            string qzTypeStr = StringConst.qizhenTypeInfos[(int)qzConf.type];
            nameText.text = nameText.text + "（" + qzTypeStr + "）";
            descText.text = descText.text + GameUtil.getAttrDesc((int)qzConf.attr.key, qzConf.attr.value);
            // The qizhen resolve flow may first ask for a count, then always asks for
            // confirmation. On confirm it closes this view and sends QizhenResolve with the item
            // id and the chosen count.
            AddFuncButton("分解", o =>
            {
                int currentCount = 1;
                Action<int> resolveAction = e =>
                {
                    currentCount = e;
                    Action<bool> action = sure =>
                    {
                        if (sure)
                        {
                            IL_UIManager.Instance.ShowView(GameSetting.NameUIItemDetail, false);
                            Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.QizhenResolve, PBUtil.Pair(conf.id, currentCount));
                        }
                    };
                    // The prompt shows the fragment yield of one item, 4^(quality-1). Quality 3
                    // gives 4² = 16, and the value is not multiplied by the chosen count.
                    IL_UIManager.Instance.ShowView(GameSetting.NameUIPrompt, true, new object[] { "分解奇针", string.Format("是否确定分解<size=25><b>{0}</b></size>\r\n分解获得：<size=25><b><color=green>奇针碎片x{1}</color></b></size>", string.Format(StringConst.colorText[conf.quality], conf.name), ((int)Math.Pow(4, conf.quality - 1))), false, action });
                };
                // Item2 is the count that was passed in, not a fresh inventory lookup. With one
                // item or fewer, the selector is skipped and the count 1 goes straight to the
                // prompt.
                if (data.Item2 > 1)
                {
                    IL_UIManager.Instance.ShowView(GameSetting.NameUIItemNumSelect, true, new object[] { "resolve", data.Item1, resolveAction });
                }
                else
                {
                    resolveAction(1);
                }
            }, "resolveZhenBtn");

            AddFuncButton("合成", o =>
            {
                IL_UIManager.Instance.ShowView(GameSetting.NameUIItemDetail, false);
                // Closes the detail view and opens the equipment operation view with the argument
                // 3.
                IL_UIManager.Instance.ShowView(GameSetting.NameUIEquipOperation, true, new object[] { 3 });
            }, "composeZhenBtn");
        }

        if (conf.type == ItemType.FRAG)
        {
            // A fragment shows owned against required, so 7 owned with need_count 10 reads 7/10.
            // The owned figure comes live from PlayerManager.
            countText.text = string.Format("数量：{0}/{1}", Singleton<PlayerManager>.Instance.GetItemCountById(data.Item1), conf.need_count);
            if (conf.sub_type == 1)
            {
                btnDetail.SetActive(true);
            }
        }
        else
        {
            countText.text = string.Format("拥有数量：{0}", Singleton<PlayerManager>.Instance.GetItemCountById(data.Item1));
        }

        if (conf.sell_coin > 0)
        {
            // The price label takes its currency name from item config 101.
            priceText.text = string.Format("售价:{0}：{1}", Singleton<ItemProvider>.Instance.GetConfById(101).name, conf.sell_coin);
            AddFuncButton("出售", OnSellButtonClick, "sellBtn");
        }
        else
        {
            priceText.text = "不可出售";
        }

        // The use button appears only when the config has a use function set.
        if (conf.use_func != ItemUseFunc.UNKNOW)
        {
            AddFuncButton("使用", OnUseButtonClick, "useBtn");
        }

        // Buttons appear in the order they are added. A qizhen gets resolve and compose. After
        // that, sell and use are added for any item, then resolve (only when resolve > 0) and
        // compose for a fragment.
        if(conf.type == ItemType.FRAG)
        {
            if(conf.resolve > 0)
            {
                AddFuncButton("分解", OnBookResolveClick, "resolveBtn");
            }
        }
        if (conf.type == ItemType.FRAG)
        {
            AddFuncButton("合成", OnFragComposeClick, "composeBtn");
            // The compose button is looked up by the name that AddFuncButton gave it, so this
            // registration must come after the AddFuncButton call. It is undone at the start of
            // the next render.
            ClientEvent cEvent = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips);
            cEvent.AddParameter(this);
            cEvent.AddParameter(getItemByKeyAndNameInfo("items", "composeBtn"));
            cEvent.AddParameter(new object[] { StringKey.BAG_FRAG_ONE_TIPS, 0.0f, 0.0f });
            cEvent.AddParameter(new object[] { conf.id });
        }
    }

    void OnBookResolveClick(GameObject o) {
        // This uses the live inventory count, unlike the qizhen path above, which uses the count
        // passed in.
        long itemCount = Singleton<PlayerManager>.Instance.GetItemCountById(data.Item1);
        Action<int> resolveAction = (e) =>
        {
            Ensure2ResolveBook(e);
            IL_UIManager.Instance.ShowView(GameSetting.NameUIItemDetail, false);
        };
        if (itemCount > 1)
        {
            IL_UIManager.Instance.ShowView(GameSetting.NameUIItemNumSelect, true, new object[] { "resolve", data.Item1, resolveAction });
        }
        else
        {
            // A single item resolves at once, with no selector and no confirmation.
            Ensure2ResolveBook(1);
        }
    }
    /// <summary>
    /// Sends BookResolve with the item id and the count, then closes the detail view.
    /// </summary>
    void Ensure2ResolveBook(int count) {
        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.BookResolve, (PBUtil.Pair(data.Item1, count)));
        IL_UIManager.Instance.ShowView(GameSetting.NameUIItemDetail, false);
    }
    /// <summary>
    /// Composing needs Item2 to be at least need_count. When only one compose fits, for example 15
    /// owned with need 10, one is sent at once. With 25 owned, the selector opens in compose mode
    /// and works out its own maximum, 25 / 10 = 2.
    /// </summary>
    void OnFragComposeClick(GameObject go)
    {
        ItemCfg conf = Singleton<ItemProvider>.Instance.GetConfById(data.Item1);
        if (conf == null)
        {
            return;
        }

        if (data.Item2 < conf.need_count)
        {
            GameUtil.ShowUIMessage("当前数量不足，不能合成");
            return;
        }

        if (data.Item2 / conf.need_count < 2)
        {
            Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.FragCompose, PBUtil.Pair(conf.id, 1));
            return;
        }

        Action<int> selectAction = result =>
        {
            Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.FragCompose, PBUtil.Pair(conf.id, result));
            IL_UIManager.Instance.ShowView(GameSetting.NameUIItemDetail, false);
        };

        object[] param = new object[] { "compose", conf.id, selectAction };
        IL_UIManager.Instance.ShowView(GameSetting.NameUIItemNumSelect, true, param);
    }

    void OnUseButtonClick(GameObject go)
    {
        // The first choice e is the count to use. A CHOOSE_DROP item then asks for a pick f from a
        // box selector, and the request carries (id, e, f). Any other item sends (id, e, 0).
        Action<int> selectAction= e =>
        {
            ItemCfg itemConf = Singleton<ItemProvider>.Instance.GetConfById(data.Item1);
            Action<int> chooseSelectAction = f =>
            {
                Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.ItemUse, PBUtil.Triple(data.Item1, e, f));
                IL_UIManager.Instance.ShowView(GameSetting.NameUIItemDetail, false);
            };
            if (itemConf.use_func == ItemUseFunc.CHOOSE_DROP)
            {
                // The drop config is looked up by use_param. If it is missing, an error is logged
                // and the method returns, so nothing is sent and the detail view stays open.
                if (Singleton<ItemDropProvider>.Instance.GetConfById(itemConf.use_param) == null)
                {
                    CommonDebugLog.LogError(string.Format("dropCfg is null item id = {0}, dropId = {1}", itemConf.id, itemConf.use_param));
                    return;
                }
                IL_UIManager.Instance.ShowView(GameSetting.NameUIItemBoxSelect1, true, new object[] { "", data.Item1, chooseSelectAction });
            }
            else
            {
                Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.ItemUse, PBUtil.Triple(data.Item1, e, 0));
                IL_UIManager.Instance.ShowView(GameSetting.NameUIItemDetail, false);
            }
        };

        long maxCount = 0;
        // Speed cards cap the use count at 10, so 37 owned allows 10. Any other item allows its
        // full owned count.
        if (data.Item1 == ItemConst.SpeedCard2 || data.Item1 == ItemConst.SpeedCard1)
        {
            maxCount = Singleton<PlayerManager>.Instance.GetItemCountById(data.Item1) > 10 ? 10 : Singleton<PlayerManager>.Instance.GetItemCountById(data.Item1);
        }
        else
        {
            maxCount = Singleton<PlayerManager>.Instance.GetItemCountById(data.Item1);
        }

        // maxCount travels as args[3], which the selector reads only in use mode.
        IL_UIManager.Instance.ShowView(GameSetting.NameUIItemNumSelect, true, new object[] { "use", data.Item1, selectAction, maxCount });

    }
    void OnSellButtonClick(GameObject go)
    {
        Action<int> selectAction = result =>
        {
            Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.ItemSell, PBUtil.Pair(data.Item1, result));
            IL_UIManager.Instance.ShowView(GameSetting.NameUIItemDetail, false);
        };
        // The selector works out the sell maximum from inventory itself, so no cap is passed.
        IL_UIManager.Instance.ShowView(GameSetting.NameUIItemNumSelect, true, new object[] { "sell", data.Item1, selectAction });
    }

    /// <summary>
    /// Takes a pooled instance from the items list under btnContent, then names it, labels it and
    /// wires its click handler. The name set here is how getItemByKeyAndNameInfo finds the button
    /// later.
    /// </summary>
    private void AddFuncButton(string name, Action<GameObject> btnAction,string btnName)
    {
        GameUtil.InitPrefabItem(btnContent, getListItemPerfab("items", btnPrefab), o=>
        {
            o.name=btnName;
            GameUtil.SetButtonText(o, name);
            AddButtonClick(o, btnAction);
        });
    }

    void OnItemTraceClick(GameObject go, int funId)
    {
        if (FunTraceUtil.TraceFun(funId))
        {
            IL_UIManager.Instance.ShowView(GameSetting.NameUIItemDetail, false);
        }
    }
    
}
