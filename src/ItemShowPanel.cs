/*
 * Lists the item-id-to-count dictionary from args[0] as pooled rows, each with a quality-coloured
 * name and a formatted count.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using view;
using static UnityEngine.UI.Text;

public class ItemShowPanel : PanelBase
{
    GameObject content, prefab;
    public override void OnStart()
    {
        AddBackButtonClick();
        content = CommonGameObject.GetChild(rootObj, "content/list/Viewport/Content");
        prefab = CommonGameObject.GetChild(content, "item");
    }

    public override void OnShow()
    {
        // Earlier rows go back to the pool before the current items are added.
        destoryAllPerfabItems("item");
        foreach(KeyValuePair<int,long> pair in (Dictionary<int, long> )args[0])
        {
            // Rows come from the item pool, are put under the list content and are made active,
            // since the prefab itself sits inside that content.
            GameObject obj = getListItemPerfab("item", prefab);
            GameUtil.SetParentGo(obj, content);
            obj.SetActive(true);
            Text name = CommonGameObject.GetChildComponent<Text>(obj, "name");
            Text count = CommonGameObject.GetChildComponent<Text>(obj, "count");
            GameUtil.FreshItemNameWithQuality(name, pair.Key);
            // The count is shown through TranslateItemCount, not as the raw number.
            count.text = GameUtil.TranslateItemCount(pair.Value);
        }
    }
}
