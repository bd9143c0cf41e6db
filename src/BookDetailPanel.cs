/*
 * Detail view for a wugong book item, where args[0] is the book's item config id. OnShow fills the
 * name, type, power and cost, attributes, effect rows and up to four zhaoshi lines, then forces a
 * layout rebuild. With exactly one argument the panel counts as opened from the bag and adds
 * action buttons: resolve always, plus study if the wugong is not learned or jingjie if it is.
 * Buttons and effect rows are pooled under the keys "items" and "bookItem".
 */
using UnityEngine;
using UnityEngine.UI;
using view;
using Protobuf;

public class BookDetailPanel : PanelBase
{
    /// <summary>
    /// Fixed text slots, the children named 1 to 4 under content/zhaoshi.
    /// </summary>
    GameObject[] zsTexts = new GameObject[4];

    Text nameText;
    Text typeText;
    Text descText;
    Text attrText;

    GameObject content;
    GameObject prefab;

    GameObject btnContent;
    GameObject btnPrefab;

    GameObject zsContent;


    /// <summary>
    /// The item config id. The wugong config id is found either by subtracting 20000 (book 20015
    /// gives 15) or through the item's compose_target.
    /// </summary>
    int bookId;
    bool fromBag;

    public override void OnStart()
    {
        nameText = CommonGameObject.GetChildComponent<Text>(rootObj, "content/head/name");
        descText = CommonGameObject.GetChildComponent<Text>(rootObj, "content/head/desc");
        typeText = CommonGameObject.GetChildComponent<Text>(rootObj, "content/head/type/Text");
        attrText = CommonGameObject.GetChildComponent<Text>(rootObj, "content/attr/attr");
        content = CommonGameObject.GetChild(rootObj, "content/desc");
        btnContent = CommonGameObject.GetChild(rootObj, "content/bottom/btns");
        btnPrefab = CommonGameObject.GetChild(btnContent, "btnFunc");
        prefab = CommonGameObject.GetChild(content, "item");


        zsContent = CommonGameObject.GetChild(rootObj, "content/zhaoshi");

        for (var i = 0; i < 4; i++)
        {
            zsTexts[i] = CommonGameObject.GetChild(zsContent, (i + 1).ToString());
        }

        AddBackButtonClick();
    }

    public override void OnShow()
    {
        this.bookId = (int)args[0];
        // BagPanel opens this panel with only the id, so any extra argument means it was opened
        // from elsewhere and no buttons are shown.
        this.fromBag = args.Length == 1;

        GameUtil.FreshItemNameWithQuality(nameText, bookId);

        var conf = Singleton<WugongProvider>.Instance.GetConfById(bookId - 20000);

        typeText.text = StringConst.wugongTypeInfos[(int)conf.type];

        UpdateWugongEffect();

        UpdateWugongZhaoshi(fromBag);

        // Outside the bag, buttons left from an earlier showing are removed instead.
        if (fromBag) UpdateFuncButton();
        else destoryAllPerfabItems("items");


        // Rebuilds the ContentSizeFitter layouts now, so rows and text filled in this frame are
        // measured immediately.
        ForceRebuildContentSize();
    }


    void UpdateFuncButton()
    {
        destoryAllPerfabItems("items");

        // 需要显示的按钮，分解，学习，境界
        AddFuncButton("分解", OnBookResolveClick, "btnResolve");


        // Each button is added before its hot tip is registered, because the tip looks the button
        // up by the name AddFuncButton gives it.
        if (!Singleton<PlayerManager>.Instance.IsStudyWugongByBookId(this.bookId))
        {
            AddFuncButton("学习", OnBookStudyClick, "btnStudy");

            var cEvent = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips);
            cEvent.AddParameter(this);
            cEvent.AddParameter(getItemByKeyAndNameInfo("items", "btnStudy"));
            cEvent.AddParameter(StringKey.BAG_WUGONG_ONE_STUDY_TIPS, 0f, 0f);
            cEvent.AddParameter(bookId);
        }
        else
        {
            AddFuncButton("境界", OnBookJingjieClick, "btnLevel");
            var cEvent = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips);
            cEvent.AddParameter(this);
            cEvent.AddParameter(getItemByKeyAndNameInfo("items", "btnLevel"));
            cEvent.AddParameter(StringKey.BAG_WUGONG_ONE_JJ_TIPS, 0f, 0f);
            cEvent.AddParameter(bookId);
        }
    }

    void OnBookStudyClick(GameObject o)
    {
        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.BookWgStudy, PBUtil.Int(bookId));
        // Sends the study request and closes this panel straight away.
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIItemBookDetail, false);
    }

    void OnBookJingjieClick(GameObject o)
    {
        var wg = Singleton<PlayerManager>.Instance.GetWugongByBookId(this.bookId);
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIWugongJingjie, true, wg);
    }

    void OnBookResolveClick(GameObject o)
    {
        var count = Singleton<PlayerManager>.Instance.GetItemCountById(bookId);
        System.Action<int> ok = (e) =>
        {
            Ensure2ResolveBook(e);
        };

        // With several copies the number picker supplies the count; a single copy resolves one.
        if (count > 1)
        {
            Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIItemNumSelect, true, "resolve", bookId, ok);
        }
        else
        {
            Ensure2ResolveBook(1);
        }
    }

    void Ensure2ResolveBook(int count)
    {
        System.Action<bool> ok = (sure) =>
        {
            if (sure)
            {
                Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.BookResolve, PBUtil.Pair(bookId, count));
            }
        };

        // Quality 5 or higher asks for confirmation first; lower quality sends the resolve request
        // directly.
        if ((int)GameUtil.GetQualityByConfId(bookId) >= 5)
        {
            Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIPrompt, true, "分解武学", "确定分解此武学吗？", false, ok);
        }
        else
        {
            Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.BookResolve, PBUtil.Pair(bookId, count));
        }
    }

    void AddFuncButton(string name, System.Action<GameObject> btnAction, string btnName)
    {
        GameUtil.InitPrefabItem(btnContent, getListItemPerfab("items", btnPrefab), (o) =>
        {
            // The name lets getItemByKeyAndNameInfo find the button later.
            o.name = btnName;

            GameUtil.SetButtonText(o, name);
            AddButtonClick(o, btnAction);
        });
    }

    void UpdateWugongZhaoshi(bool fromBag)
    {
        var conf = Singleton<ItemProvider>.Instance.GetConfById(bookId);
        var wconf = Singleton<WugongProvider>.Instance.GetConfById(conf.compose_target);

        CommonDebugLog.Log("zhaoshi id count is " + wconf.zhaoshi_id.Count);

        // All four slots are hidden, then the first zhaoshi_id.Count slots are filled and shown:
        // two ids show slots 1 and 2.
        foreach (var zs in zsTexts) zs.SetActive(false);

        for (var i = 0; i < wconf.zhaoshi_id.Count; i++)
        {
            // The line reads the zhaoshi name, a full-width colon, then the ability description at
            // level 1.
            zsTexts[i].GetComponent<Text>().text = wconf.zhaoshi_name[i] + "：" + GameUtil.GetAbilityDescByIdAndLevel(wconf.zhaoshi_id[i], 1);

            zsTexts[i].SetActive(true);
        }

    }

    void ForceRebuildContentSize()
    {
        var fitters = content.GetComponentsInChildren<ContentSizeFitter>();

        foreach (var f in fitters)
        {
            LayoutRebuilder.ForceRebuildLayoutImmediate(f.GetComponent<RectTransform>());
        }
    }

    void UpdateWugongEffect()
    {
        // Removes the effect rows from the previous showing before adding new ones.
        destoryAllPerfabItems("bookItem");

        var item = Singleton<ItemProvider>.Instance.GetConfById(this.bookId);

        var wu = Singleton<WugongProvider>.Instance.GetConfById(item.compose_target);


        // An effect row is added only when that effect exists: a non-empty list, or a non-zero
        // formation effect id.
        if (wu.zhao_effect.Count > 0) AddDescItem("出招效果", EffectType.CHUZHAO);

        if (wu.formation_effect != 0) AddDescItem("上阵效果", EffectType.ZHEN);

        if (wu.composite_effect.Count > 0) AddDescItem("组合效果", EffectType.COMPOSITE);


        descText.text = string.Format("威力：{0} \n消耗：{1}", wu.power, wu.cost_nei);
        attrText.text = GameUtil.getAttrDescByList(wu.attr);
    }

    void AddDescItem(string title, EffectType type)
    {
        GameUtil.InitPrefabItem(content, getListItemPerfab("bookItem", prefab), (o) =>
        {
            var t = CommonGameObject.GetChildComponent<Text>(o, "title/Text");
            var d = CommonGameObject.GetChildComponent<Text>(o, "desc");
            t.text = title;

            // The effect text uses the wugong id from the 20000 offset, at level 1.
            d.text = GameUtil.GetEffectDesc(type, bookId - 20000, 1);

        });
    }
}
