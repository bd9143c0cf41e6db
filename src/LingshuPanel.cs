/*
 * Shows the current and next level attribute bonuses and the requirement for the next level. The
 * next config is looked up by current id plus one. With no current level the id is 0, so level 1
 * is next. With no current level, the current column lists the next level's attributes with zero
 * values. At the top level, the next column lists the current attributes with zero values and the
 * requirement text is cleared.
 */
using view;
using UnityEngine.UI;
using UnityEngine;

public class LingshuPanel : PanelBase {

    private Text currentLevelText;
    private Text nextLevelText;
    public override void OnStart()
    {
        currentLevelText=CommonGameObject.GetChildComponent<Text>(rootObj, "info/current/level");
        nextLevelText = CommonGameObject.GetChildComponent<Text>(rootObj, "info/next/level");
        this.AddBackButtonClick();
    }

    public override void OnShow()
    {
        var curl = GameUtil.GetCurrentQizhenLsCfg();
        // A missing current config counts as level 0, which also makes the lookup below fetch id
        // 1.
        int currentLevel = curl != null ? curl.id : 0;
        var nextLevel = Singleton<QizhenLsProvider>.Instance.GetConfById(currentLevel + 1);
        if(curl != null)
        {
            currentLevel = curl.id;
            for(int i=0;i< curl.add_attr.Count;i++)
            {
                var tem = curl.add_attr[i];
                CommonGameObject.GetChildComponent<Text>(rootObj, "info/current/item" + (i + 1)).text = GameUtil.getAttrDesc((int)tem.key, tem.value, false, false);
            }
        }
        else
        {
            // This branch needs a config with id 1 to exist, since nextLevel is used without a
            // null check.
            for (int i = 0; i < nextLevel.add_attr.Count; i++)
            {
                var tem = nextLevel.add_attr[i];
                CommonGameObject.GetChildComponent<Text>(rootObj, "info/current/item" + (i + 1)).text = GameUtil.getAttrDesc((int)tem.key, 0, false, false);
            }
        }
        currentLevelText.text = "当前"+ currentLevel+"层";

        var infoText = CommonGameObject.GetChildComponent<Text>(rootObj, "info/next/info");
        if (nextLevel != null)
        {
            nextLevelText.text = "下层" + nextLevel.id + "层";
            for (int i = 0; i < nextLevel.add_attr.Count; i++)
            {
                var tem = nextLevel.add_attr[i];
                CommonGameObject.GetChildComponent<Text>(rootObj, "info/next/item" + (i + 1)).text = GameUtil.getAttrDesc((int)tem.key, tem.value, false, false);
            }
            var curEqs=GameUtil.GetCurrentQizhenInfo();
            // condition.key is a quality index used both for the dictionary and for
            // StringConst.equipQuality. The count of matching entries is shown against
            // condition.value, for example "2/5", and a missing key shows "0/5".
            if (curEqs.ContainsKey(nextLevel.condition.key))
            {
                infoText.text = string.Format("{0}以上奇针刺穴<color=#FF0000>{1}</color>", StringConst.equipQuality[nextLevel.condition.key], curEqs[nextLevel.condition.key].Count + "/" + nextLevel.condition.value);
            }
            else
            {
                infoText.text = string.Format("{0}以上奇针刺穴<color=#FF0000>{1}</color>", StringConst.equipQuality[nextLevel.condition.key], "0/" + nextLevel.condition.value);
            }
        }
        else
        {
            nextLevelText.text = "已达上限";
            // Reaching here with no next level relies on curl being non-null, since its attributes
            // are iterated.
            for (int i = 0; i < curl.add_attr.Count; i++)
            {
                var tem = curl.add_attr[i];
                CommonGameObject.GetChildComponent<Text>(rootObj, "info/next/item" + (i + 1)).text = GameUtil.getAttrDesc((int)tem.key, 0, false, false);
            }
            infoText.text = "";
        }
    }
}
