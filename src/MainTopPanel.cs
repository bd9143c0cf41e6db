/*
 * Builds a top bar of currency chips, one per entry in currencys, and shows only the subset that
 * fits the screen or shop currently open. OnStart creates the chips in list order and wires the
 * add buttons, UpdateAllCurrency writes each chip's name and count, and UpdateInfo picks visible
 * chips by their position in currencys. GEMainTopStateChange drives UpdateInfo,
 * GEUpdateMainTopOrder moves the bar between the top and panel layers, and GECurrencyChange
 * refreshes the counts. Because chips are addressed by index, the order of currencys is part of
 * the contract with UpdateInfo and OnShow.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using view;

public class MainTopPanel : PanelBase
{
    /// <summary>
    /// Set once the tall-screen shift in OnShow is applied, so later OnShow calls do not shift the
    /// bar again.
    /// </summary>
    bool posOffsetDone = false;
    /// <summary>
    /// Each entry is {CurrencyType, bool}; the bool shows the add button and makes the chip
    /// clickable. Chip i on screen is entry i here, for example index 2 is YUANBAO and 15 is
    /// HUSONGDIAN.
    /// </summary>
    private List<object[]> currencys = new List<object[]>()
    {
        new object[] { CurrencyType.YUELI, false },
        new object[] { CurrencyType.TONGQIAN, true },
        new object[] { CurrencyType.YUANBAO, true },
        new object[] { CurrencyType.WUXUEDIAN, true },
        new object[] { CurrencyType.XUEXIDIAN, true },
        new object[] { CurrencyType.AD_COIN, true },
        new object[] { CurrencyType.SHENGWANG, false },
        new object[] { CurrencyType.SEHNGONGDIAN, false },
        new object[] {CurrencyType.GUBI,false },
        new object[] { CurrencyType.BANGGONG, true },
        new object[] { CurrencyType.RONGWULING, false },
        new object[] { CurrencyType.QUAN_POINT, false },
        new object[] { CurrencyType.DAO_POINT, false },
        new object[] { CurrencyType.JIAN_POINT, false },
        new object[] { CurrencyType.QI_POINT, false },
        new object[] { CurrencyType.HUSONGDIAN, true }
    };

    private GameObject content;
    private GameObject prefab;

    public override void OnStart()
    {
        content = CommonGameObject.GetChild(rootObj, "bg/currency");
        prefab = CommonGameObject.GetChild(content, "item");
        // Clears chips from any earlier build before creating new ones, so the item list lines up
        // with currencys from index 0.
        destoryAllPerfabItems("items");

        currencys.ForEach(e =>
        {
            GameUtil.InitPrefabItem(content, getListItemPerfab("items", prefab), (o) =>
             {
                 GameObject btn_add = CommonGameObject.GetChild(o, "add");
                 // Chips whose flag is false get no click handler; for true entries, both the add
                 // button and the whole chip call OnAddButtonClick with the entry's currency type.
                 btn_add.SetActive((bool)e[1]);
                 if ((bool)e[1])
                 {
                     AddButtonClick<CurrencyType>(btn_add, OnAddButtonClick, (CurrencyType)e[0]);
                     AddButtonClick<CurrencyType>(o, OnAddButtonClick, (CurrencyType)e[0]);
                 }
             });
        });
    }

    /// <summary>
    /// Hides every chip, then enables a fixed set. An empty openName means a shop view, with index
    /// cast to FuncShopType; otherwise openName selects the set by view name. Any name or shop type
    /// not matched leaves all chips hidden.
    /// </summary>
    private void UpdateInfo(string openName, int index, int subIndex)
    {
        for (int i = 0; i < getListItems("items").Count; i++)
        {
            getListItems("items")[i].SetActive(false);
        }
        if (openName.Equals(""))
        {

            FuncShopType type = (FuncShopType)index;
            if (type == FuncShopType.JISHI)
            {
                // Indices refer to positions in currencys: 1 and 2 are TONGQIAN and YUANBAO.
                getListItems("items")[1].SetActive(true);
                getListItems("items")[2].SetActive(true);
                return;
            }
            if (type == FuncShopType.RONGWUTANG)
            {
                getListItems("items")[2].SetActive(true);
                // 6 is SHENGWANG and 10 is RONGWULING.
                getListItems("items")[6].SetActive(true);
                getListItems("items")[10].SetActive(true);
                return;
            }
            if (type == FuncShopType.MENPAI)
            {
                getListItems("items")[1].SetActive(true);
                getListItems("items")[2].SetActive(true);
                getListItems("items")[4].SetActive(true);
                return;
            }
            if (type == FuncShopType.JIFEN)
            {
                getListItems("items")[7].SetActive(true);
                return;
            }
            if (type == FuncShopType.GUILD)
            {
                getListItems("items")[9].SetActive(true);
                return;
            }
            if (type == FuncShopType.SHUSI)
            {
                getListItems("items")[6].SetActive(true);
                getListItems("items")[8].SetActive(true);
                return;
            }
            if (type == FuncShopType.WUGONG)
            {
                getListItems("items")[2].SetActive(true);
                // subIndex offsets into the four point entries: 0 gives index 11 (QUAN_POINT) and
                // 3 gives 14 (QI_POINT); only 0 to 3 stay within those four.
                getListItems("items")[11 + subIndex].SetActive(true);
                return;
            }
            if (type == FuncShopType.HUSONG)
            {
                getListItems("items")[15].SetActive(true);
                return;
            }
        }
        else
        {
            if (openName == GameSetting.NameUIMain)
            {
                // The main screen shows AD_COIN, TONGQIAN and YUANBAO.
                getListItems("items")[5].SetActive(true);
                getListItems("items")[1].SetActive(true);
                getListItems("items")[2].SetActive(true);
                return;
            }
            if (openName == GameSetting.NameUIFormation || openName == GameSetting.NameUIBag)
            {
                getListItems("items")[1].SetActive(true);
                getListItems("items")[2].SetActive(true);
                getListItems("items")[4].SetActive(true);
                return;
            }
            if (openName == GameSetting.NameUIMenpai)
            {
                getListItems("items")[1].SetActive(true);
                getListItems("items")[2].SetActive(true);
                getListItems("items")[3].SetActive(true);
                return;
            }
            if (openName == GameSetting.NameUIWugong)
            {
                getListItems("items")[1].SetActive(true);
                getListItems("items")[3].SetActive(true);
                getListItems("items")[4].SetActive(true);
                return;
            }
            if (openName == GameSetting.NameUIDungeon)
            {
                getListItems("items")[0].SetActive(true);
                getListItems("items")[1].SetActive(true);
                getListItems("items")[2].SetActive(true);
                return;
            }
        }
    }

    private void UpdateTopCurrencyState(ClientEvent e)
    {
        // Parameter 0 is the view name; parameters 1 and 2 are read only when it is empty, and
        // otherwise index and subIndex stay 0.
        string openname = e.GetParameter<string>(0);
        int value = 0;
        int value1 = 0;
        if (openname.Equals(""))
        {
            value = e.GetParameter<int>(1);
            value1 = e.GetParameter<int>(2);
        }
        UpdateInfo(openname, value, value1);
    }

    private void ChangeLayerOrder(ClientEvent e)
    {
        bool up = e.GetParameter<bool>(0);
        // Detaches the bar before AddPerfabToLayer moves it under the chosen layer; lowering it
        // also resets the chips to the main-screen set.
        rootObj.transform.SetParent(null);
        if (up)
        {
            UIManager.instance.AddPerfabToLayer(rootObj, LayerEnum.TopPanel);
        }
        else
        {
            UIManager.instance.AddPerfabToLayer(rootObj, LayerEnum.PanelLayer);
            UpdateInfo(GameSetting.NameUIMain, 0, 0);
        }
    }

    public override void OnShow()
    {
        UpdateAllCurrency(null);

        RegisterEvent(GameEventID.GECurrencyChange, UpdateAllCurrency);
        RegisterEvent(GameEventID.GEMainTopStateChange, UpdateTopCurrencyState);
        RegisterEvent(GameEventID.GEUpdateMainTopOrder, ChangeLayerOrder);

        // On screens at least twice as tall as wide, y is raised by y*(h/w-2)/2: a 1080x2400
        // screen gives a ratio of 2.222, so a y of 100 becomes about 111.1.
        float w = Screen.width;
        float h = Screen.height;
        if (!posOffsetDone && h / w >= 2)
        {
            posOffsetDone = true;
            rootObj.transform.position = new Vector3(rootObj.transform.position.x, rootObj.transform.position.y + rootObj.transform.position.y * (h / w - 2) / 2, rootObj.transform.position.z);
        }

        // Registers a hot tip on chip 5, the AD_COIN entry, so the chips from OnStart must already
        // exist.
        ClientEvent bagTips = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
        bagTips.AddParameter(this);
        bagTips.AddParameter(getListItems("items")[5].gameObject);
        bagTips.AddParameter(new object[] { StringKey.ADS_TIPS, 8f, 8f });
    }

    private void OnAddButtonClick(GameObject go, CurrencyType currencyType)
    {
        // For any entry with the add flag set and a matching type, opens the function shop view
        // with false and moves the bar to the panel layer; a per-type view or FuncTrace call then
        // follows.
        for (int i = 0; i < this.currencys.Count; i++)
        {
            if (((bool)this.currencys[i][1]) && currencyType == (CurrencyType)(this.currencys[i][0]))
            {
                Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIFuncShop, false);
                rootObj.transform.SetParent(null);
                UIManager.instance.AddPerfabToLayer(rootObj, LayerEnum.PanelLayer);
            }
        }

        if (currencyType == CurrencyType.TONGQIAN)
        {
            Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIBuyTongbiView);
        }
        else if (currencyType == CurrencyType.YUANBAO)
        {
            Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUICharge);
        }
        else if (currencyType == CurrencyType.WUXUEDIAN)
        {
            Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIBuyWuxueView);
        }
        else if (currencyType == CurrencyType.XUEXIDIAN)
        {
            Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIBuyXuexiView);
        }
        else if (currencyType == CurrencyType.AD_COIN)
        {
            Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIAdsView);
        }
        else if (currencyType == CurrencyType.BANGGONG)
        {
            // 17 and 21 match the FuncTrace calls made by btnGuild and btnHusong in MainPanel.
            GameUtil.FuncTrace(17);
        }
        else if (currencyType == CurrencyType.HUSONGDIAN)
        {
            GameUtil.FuncTrace(21);
        }

    }

    /// <summary>
    /// Writes "name:count" into each chip's Text child, taking the name from GetItemInfoById's
    /// Item1 and the count from PlayerManager, both keyed by the currency's int value; chip i has
    /// to exist for every entry i.
    /// </summary>
    private void UpdateAllCurrency(ClientEvent e)
    {
        for (int i = 0; i < currencys.Count; i++)
        {
            CommonGameObject.GetChildComponent<Text>(getListItems("items")[i], "Text").text = GameUtil.GetItemInfoById((int)currencys[i][0]).Item1 + string.Format(":<color=#00CB00>{0}</color>", Singleton<PlayerManager>.Instance.GetItemCountById((int)currencys[i][0]));
        }
    }
}
