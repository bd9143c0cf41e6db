/*
 * Lists the wugong catalogue by category across seven tabs. Choosing a tab rebuilds the list with
 * the available configs of that type, and clicking an entry opens the item-book detail view.
 * Showing the panel always selects the first tab.
 */
using UnityEngine;
using UnityEngine.UI;
using view;

public class WugongTujianPanel : PanelBase {
    GameObject content;
    GameObject prefab;
    Button[] btns = new Button[7];
    public override void OnStart () {
        AddBackButtonClick ();
        // Button i (0 to 6) is bound to tab index i, and the matching child objects are named btn1
        // to btn7.
        for (int i = 0; i < 7; i++) {
            btns[i] = CommonGameObject.GetChildComponent<Button> (rootObj, "btns/btn" + (i + 1));
            AddButtonClick<int> (btns[i], OnTabClick, i);
        }
        content = CommonGameObject.GetChild (rootObj, "list/Viewport/Content");
        prefab = CommonGameObject.GetChild (content, "item");
    }

    void OnTabClick (GameObject go, int index) {
        GameUtil.SetTabStatus (btns, index);

        destoryAllPerfabItems ("items");

        var wugongs = Singleton<WugongProvider>.Instance.GetConfListByCondition ((e) => {
            // Tab index i shows wugong configs whose type equals i + 1 and that are marked
            // avaliable. For example, tab 0 shows type 1.
            return (int) e.type == index + 1 && e.avaliable;
        });

        // Sorts by the negated id, so the key order is the reverse of the id order.
        GameUtil.SortByFunction (wugongs, (e) => -e.id);
        wugongs.ForEach ((e) => {
            GameUtil.InitPrefabItem (content, getListItemPerfab ("items", prefab), (o) => {
                var nameText = CommonGameObject.GetChildComponent<Text> (o, "name");
                nameText.text = e.name;
                nameText.color = StringConst.colorInfo[e.quality];
                AddButtonClick (o, (GameObject GameObject) => {
                    // The detail view is opened with the config id offset by 20000, plus a false
                    // flag.
                    Singleton<IL_UIManager>.Instance.ShowView (GameSetting.NameUIItemBookDetail, true, e.id + 20000, false);
                });
            });
        });
    }
    public override void OnShow () {
        OnTabClick (null, 0);
    }
}
