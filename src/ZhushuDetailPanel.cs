/*
 * Shows the current and next attribute bonus for one 注疏 entry of a book. args[0] is the book id
 * and args[1] selects the entry's row in the book's attribute table. The player's level for that
 * entry comes from DianjiManager.ZhushuMap and defaults to 0 when either key is absent.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using view;

public class ZhushuDetailPanel : PanelBase {
    Text currentText;
    Text nextText;
    public override void OnStart () {
        currentText = CommonGameObject.GetChildComponent<Text> (rootObj, "bg/current");
        nextText = CommonGameObject.GetChildComponent<Text> (rootObj, "bg/next");
        AddBackButtonClick ();
    }

    public override void OnShow () {
        var bookId = (int) args[0];
        int level = (int)args[1];
        // conf[level] is the list of attribute values per level of this entry. Level n uses
        // element n - 1.
        List<List<AttributeKV>> conf = Singleton<ZhushuProvider>.Instance.GetDianjiZhushuAttrsById(bookId);
        int currentLevel = 0;
        if (Singleton<DianjiManager>.Instance.ZhushuMap.ContainsKey(bookId) && Singleton<DianjiManager>.Instance.ZhushuMap[bookId].ContainsKey(level))
        {
            currentLevel = Singleton<DianjiManager>.Instance.ZhushuMap[bookId][level];
        } 

        // For example, level 2 shows element 1 as current and element 2 as next.
        if (currentLevel > 0)
        {
            currentText.text = "当前属性：\r\n " + GameUtil.getAttrDesc((int)conf[level][currentLevel - 1].key, conf[level][currentLevel - 1].value);
            // Level 6 is treated as the cap, so no next value is looked up.
            if (currentLevel >= 6) 
            {
                nextText.text = "下级属性：\r\n已达上限";
            }
            else
            {
                nextText.text = "下级属性：\r\n" + GameUtil.getAttrDesc((int)conf[level][currentLevel].key, conf[level][currentLevel].value);
            }
        }
        else
        {
            currentText.text = "当前属性：\r\n未激活";
            // When inactive, the next value is the first element, which is the level-1 bonus.
            nextText.text = "下级属性：\r\n" + GameUtil.getAttrDesc((int)conf[level][currentLevel].key, conf[level][currentLevel].value);
        }

    }


}
