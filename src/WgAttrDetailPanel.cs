/*
 * Lists the player's total wugong attributes. Each time the panel opens, the old rows are
 * destroyed and one row is created per entry of GameUtil.GetTotalWugongAttr, with its button text
 * set from getAttrDesc using that entry's key and value.
 */
using UnityEngine;
using view;

public class WgAttrDetailPanel : PanelBase
{
    public override void OnStart()
    {
        itemContent = CommonGameObject.GetChild(rootObj, "list");
        itemPrefab = CommonGameObject.GetChild(itemContent, "item");
        AddBackButtonClick();
    }

    public override void OnShow()
    {
        destoryAllPerfabItems("items");
        foreach (var attrKv in GameUtil.GetTotalWugongAttr())
        {
            GameUtil.InitPrefabItem(itemContent, getListItemPerfab("items", itemPrefab),(o)=>
            {
                string desc = GameUtil.getAttrDesc((int)attrKv.key, attrKv.value, true, false);
                GameUtil.SetButtonText(o, desc);
            });
        }
    }

    private GameObject itemContent;
    private GameObject itemPrefab;
}
