using DG.Tweening;
using Protobuf;
using UnityEngine;
using UnityEngine.UI;
using view;
/// <summary>
/// Its only action opens the function shop on the SHUSI tab and closes this view.
/// </summary>
public class BuyLingwuPanel : PanelBase
{
    private GameObject btnSure;
    public override void OnStart()
    {
        btnSure = CommonGameObject.GetChild(this.rootObj, "content/item2/btnSure");
        AddButtonClick(btnSure, OnSureButtonClick);
        AddBackButtonClick();
    }

    public override void OnShow()
    {

    }

    void OnSureButtonClick(GameObject go)
    {
        // Opens the shop and closes this view.
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIFuncShop, true, FuncShopType.SHUSI);
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIBuyLingwuView, false);

    }
}
