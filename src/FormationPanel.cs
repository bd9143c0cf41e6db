/*
 * Drives a three-tab panel built on PanelBase. OnStart runs first: it looks up each child object
 * by path and wires the button callbacks. OnShow then registers game events, opens the tab given
 * in args (or tab 0) and registers hot tips on the tab buttons, and OnTabClick fills the chosen
 * tab. Tab 0 shows player stats, a spine hero animation and eight equip slots; tab 1 shows eight
 * qizhen pages whose slots open or equip through server requests; tab 2 lists dianji configs as
 * prefab items plus an attribute summary. The qizhen code shares currentQzIndex, which picks both
 * the config id and the page object, so it must be set before UpdateQizhenDetail runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using Google.Protobuf.Collections;
using Protobuf;
using DG.Tweening;
using view;

public class FormationPanel : PanelBase 
{
    /// <summary>
    /// Tab buttons and their content roots: btns[i] pairs with objs[i], and i is the index
    /// OnTabClick receives.
    /// </summary>
    private UnityEngine.UI.Button[] btns = new Button[3];
    private UnityEngine.GameObject[] objs = new GameObject[3];
    /// <summary>
    /// Eight equip slots under objs[0]. UpdateEquipItems reads the worn entity ids by the same
    /// position, so slot i shows the i-th worn equip.
    /// </summary>
    private UnityEngine.GameObject[] equips = new GameObject[8];
    /// <summary>
    /// Eight qizhen page buttons and page roots under objs[1]. Page index i maps to
    /// QizhenMaiProvider config id i + 1.
    /// </summary>
    private UnityEngine.UI.Button[] qzTypes = new Button[8];
    private UnityEngine.GameObject[] qzObjs = new GameObject[8];

    /// <summary>
    /// Filled asynchronously by LoadPlayerAnimation, which activates its object only after the
    /// skeleton data has arrived.
    /// </summary>
    private SkeletonGraphic heroAnimation;

    private Text titleText;
    private Text experText;
    private Text scoreText;
    private Text attackText;
    private Text hpText;
    private Text phyDefText;
    private Text magicDefText;
    private GameObject btnAttrDetailObj;
    /// <summary>
    /// btnTitleObj and btnExperObj point at the title and exper rows, while titleObj and experObj
    /// point at the btnTitle and btnExper children. OnStart wires each pair to the same handler, so
    /// either object of a pair opens the same view.
    /// </summary>
    private GameObject btnTitleObj;
    private GameObject btnExperObj;
    private GameObject titleObj;
    private GameObject experObj;

    //奇针
    private int currentQzIndex = 0;
    private GameObject xisuiBtn;
    private GameObject qizhenBtn;
    private GameObject jmHelpBtn;
    
    
    //点击
    private GameObject dianjiContent;
    /// <summary>
    /// Template item taken from inside the list content; getListItemPerfab uses it to build the
    /// djItem entries.
    /// </summary>
    private GameObject dianjiPrefab;
    
    private GameObject dianjiAttrContent;
    /// <summary>
    /// Template for the attribute lines of the dianji tab, used through getListItemPerfab under the
    /// attrItem key.
    /// </summary>
    private GameObject dianjiAttrPrefab;
    private GameObject ssBtn;
    private GameObject banduBtn;
    private GameObject djHelpBtn;
    private GameObject duilieBtn;

    /// <summary>
    /// Caches every child object once. Paths are relative to rootObj for the tab buttons and to the
    /// matching tab root for everything else, so each path must match the prefab hierarchy.
    /// </summary>
    public override void OnStart()
    {
        for (int i = 0; i < 3; i++)
        {
            btns[i] = CommonGameObject.GetChildComponent<Button>(rootObj, "btns/btn" + (i + 1));
            objs[i] = CommonGameObject.GetChild(rootObj, "obj" + (i + 1));
            // The loop index is the click argument, so btn1 opens tab 0 and btn3 opens tab 2.
            AddButtonClick(btns[i],OnTabClick,i);
        }

        heroAnimation = CommonGameObject.GetChildComponent<SkeletonGraphic>(objs[0], "hero");

        titleText = CommonGameObject.GetChildComponent<Text>(objs[0], "levelInfo/title/Text");
        experText = CommonGameObject.GetChildComponent<Text>(objs[0], "levelInfo/exper/Text");

        scoreText = CommonGameObject.GetChildComponent<Text>(objs[0], "levelInfo/battleScore");
        attackText = CommonGameObject.GetChildComponent<Text>(objs[0], "levelInfo/attack/Text");
        hpText = CommonGameObject.GetChildComponent<Text>(objs[0], "levelInfo/hp/Text");
        phyDefText = CommonGameObject.GetChildComponent<Text>(objs[0], "levelInfo/phyDef/Text");
        magicDefText = CommonGameObject.GetChildComponent<Text>(objs[0], "levelInfo/magDef/Text");
        btnAttrDetailObj = CommonGameObject.GetChild(objs[0], "levelInfo/btnDetail");
        btnTitleObj = CommonGameObject.GetChild(objs[0], "levelInfo/title");
        btnExperObj = CommonGameObject.GetChild(objs[0], "levelInfo/exper");
        titleObj = CommonGameObject.GetChild(objs[0], "levelInfo/btnTitle");
        experObj = CommonGameObject.GetChild(objs[0], "levelInfo/btnExper");

        for (int i = 0; i < equips.Length; i++)
        {
            // Slot objects are named equip1 to equip8, one past the array index.
            equips[i] = CommonGameObject.GetChild(objs[0], "equipInfo/equip" + (i + 1));
        }
        for (int i = 0; i < 8; i++)
        {
            qzTypes[i] = CommonGameObject.GetChildComponent<Button>(objs[1], "types/type" + (i + 1));
            qzObjs[i] = CommonGameObject.GetChild(objs[1], "jmObj" + (i + 1));
            // Page buttons type1 to type8 pass their zero-based index to OnQizhenTypeClick.
            AddButtonClick(qzTypes[i], OnQizhenTypeClick , i);
        }
        xisuiBtn = CommonGameObject.GetChild(objs[1], "info/xisuiBtn");
        qizhenBtn = CommonGameObject.GetChild(objs[1], "info/qizhenBtn");
        jmHelpBtn = CommonGameObject.GetChild(objs[1], "info/btnHelp");
        // Info buttons are numbered 1 to 4, and that 1-based number, not a zero-based index,
        // reaches OnJmFunClick.
        for(int i = 1; i <= 4; i ++)
        {
            GameObject btn = CommonGameObject.GetChild(objs[1], "info/btn" + i);
            AddButtonClick(btn, OnJmFunClick ,i);
        }
        
        //点击
        dianjiContent = CommonGameObject.GetChild(objs[2], "list/Viewport/Content");
        // The item template lives inside the same content it is cloned into.
        dianjiPrefab = CommonGameObject.GetChild(dianjiContent, "item");

        dianjiAttrContent = CommonGameObject.GetChild(objs[2], "info/list/Viewport/Content");
        dianjiAttrPrefab = CommonGameObject.GetChild(dianjiAttrContent, "item");
        ssBtn = CommonGameObject.GetChild(objs[2], "info/ssBtn");
        banduBtn = CommonGameObject.GetChild(objs[2], "info/banduBtn");
        djHelpBtn = CommonGameObject.GetChild(objs[2], "info/btnHelp");
        duilieBtn = CommonGameObject.GetChild(objs[2], "info/btnDuilie");

        AddButtonClick(btnAttrDetailObj, OnHeroAttrDetailClick);
        AddButtonClick(btnTitleObj, OnTitleClick);
        AddButtonClick(btnExperObj, OnExperClick);
        AddButtonClick(titleObj, OnTitleClick);
        AddButtonClick(experObj, OnExperClick);

        //奇针
        AddButtonClick(xisuiBtn, OnXisuiBtnClick);
        AddButtonClick(qizhenBtn, OnQizhenBtnClick);
        AddButtonClick(jmHelpBtn, OnJmHelpBtnClick);
        
        //点击
        AddButtonClick(ssBtn, OnDjShusiBtnClick);
        AddButtonClick(banduBtn, OnDjBanduBtnClick);
        AddButtonClick(djHelpBtn, OnDjHelpBtnClick);
        AddButtonClick(duilieBtn, OnDjDuilieBtnClick);
    }

    /// <summary>
    /// Switches to qizhen page index only when GameUtil.GetJMOpenedStateByJmPage returns a positive
    /// state. A negative state and zero each show a message and keep the current page. For zero,
    /// the message depends on whether the menpai level is below the config's active_quality: with
    /// active_quality 3 and level 2 the level message is shown, and with level 3 the prerequisite
    /// message is shown.
    /// </summary>
    private void OnQizhenTypeClick(GameObject go , int index)
    {
        QizhenMaiCfg maiCfg = Singleton<QizhenMaiProvider>.Instance.GetConfById(index + 1);
        int qzState = GameUtil.GetJMOpenedStateByJmPage(index);
        if (qzState < 0)
        {
            GameUtil.ShowUIMessage("所需前置经脉未打通，无法开启该经脉");
            return;
        }
        else if (qzState == 0)
        {
            if(Singleton<PlayerManager>.Instance.GetMenpaiLevel() < maiCfg.active_quality)
            {
                GameUtil.ShowUIMessage(string.Format("门派达到{0}阶开启", maiCfg.active_quality));
            }
            else
            {
                GameUtil.ShowUIMessage("所需前置经脉未打通，无法开启该经脉");
            } 
            return;
        }

        // Stored before the refresh because UpdateQizhenDetail and UpdateQizhenItemByConf read
        // currentQzIndex instead of taking the index as an argument.
        currentQzIndex = index;
        
        GameUtil.SetTabStatus(qzTypes, index);
        GameUtil.SetTabObjectShow(qzObjs, index);
        UpdateQizhenDetail();
    }

    /// <summary>
    /// Fills the info header of the page at currentQzIndex from the counts UpdateQizhenDetail
    /// gathered. A state of exactly -1 shows the two opening conditions in red and returns before
    /// the counts are used. Otherwise each attribute line turns green only when its count equals
    /// the number of slots in zhen_infos; for example, 5 of 6 slots opened leaves the first line
    /// red.
    /// </summary>
    private void UpdateQizhenTypeInfo(int openCount , int wearCount)
    {
        QizhenMaiCfg maiCfg = Singleton<QizhenMaiProvider>.Instance.GetConfById(currentQzIndex + 1);
        Text titleText = CommonGameObject.GetChildComponent<Text>(objs[1], "info/title/Text");
        Text lvText = CommonGameObject.GetChildComponent<Text>(objs[1], "info/title/lvText");
        Text disText = CommonGameObject.GetChildComponent<Text>(objs[1], "info/dis/Text");
        Text disText1 = CommonGameObject.GetChildComponent<Text>(objs[1], "info/dis/Text1");
        Text disText2 = CommonGameObject.GetChildComponent<Text>(objs[1], "info/dis/Text2");
        titleText.text = maiCfg.name;
        // The config id is the level label, so page index 2 reads id 3.
        lvText.text = "【" + maiCfg.id + "阶经脉】";
        if (GameUtil.GetJMOpenedStateByJmPage(currentQzIndex) == -1)
        {
            disText.text = "开启条件";
            disText1.text = string.Format("门派达到{0}阶", maiCfg.active_quality); ;
            disText2.text = "上一个经脉全部开启";
            disText1.color = Color.red;
            disText2.color = Color.red;
            return;
        }

        // The first line reports opened slots over total slots. The second reports slots holding a
        // qizhen of at least active_quality, and its label is numInfo indexed by active_quality.
        disText1.text = GameUtil.getAttrDesc((int)maiCfg.attr1.key, maiCfg.attr1.value, false, false)+ "   (打通全部穴位：" + openCount + "/" + maiCfg.zhen_infos.Count + ")";
        disText2.text = GameUtil.getAttrDesc((int)maiCfg.attr2.key, maiCfg.attr2.value, false, false) + "   (" + StringConst.numInfo[maiCfg.active_quality] + "阶奇针刺穴：" + wearCount + "/" + maiCfg.zhen_infos.Count + ")";
        
        if(openCount == maiCfg.zhen_infos.Count)
        {
            disText1.color = Color.green;
        }else
        {
            disText1.color = Color.red;
        }

        if (wearCount == maiCfg.zhen_infos.Count)
        {
            disText2.color = Color.green;
        }
        else
        {
            disText2.color = Color.red;
        }
    }

    /// <summary>
    /// Opening a slot and equipping a qizhen both rebuild the whole current page rather than a
    /// single slot.
    /// </summary>
    private void OnQizhenOpen(ClientEvent e)
    {
        UpdateQizhenDetail();
    }
    private void OnQizhenEquip(ClientEvent e)
    {
        int pos = e.GetParameter<int>(0);
        UpdateQizhenDetail();
    }
    
    /// <summary>
    /// Clears hot tips, then redraws and counts each slot of the current page. A slot counts as
    /// opened when QizhenInfo has its item id as a key. It counts as worn when the stored value is
    /// non-zero, resolves to a QizhenCfg, and that config's quality is at least active_quality.
    /// Example: with active_quality 2, three opened slots holding 0, an id of quality 1 and an id
    /// of quality 3 give openCount 3 and wearCount 1.
    /// </summary>
    private void UpdateQizhenDetail()
    {
        // Page 1 unregisters every tip without re-adding the equip tips, which only page 0
        // restores; slot tips come back as each slot is redrawn below.
        ClosePanelOtherTips(1);
        int openCount = 0;
        int wearCount = 0;

        QizhenMaiCfg maiCfg = Singleton<QizhenMaiProvider>.Instance.GetConfById(currentQzIndex + 1);
        for (int i = 0; i < maiCfg.zhen_infos.Count; i++)
        {
            // Every slot is redrawn, including unopened ones, so locked slots also get their lock
            // marker and click handler.
            UpdateQizhenItemByConf(Singleton<QizhenMaiItemProvider>.Instance.GetConfById(maiCfg.zhen_infos[i]));
            if(Singleton<PlayerManager>.Instance.QizhenInfo.ContainsKey(maiCfg.zhen_infos[i]))
            {
                openCount++;
                if(Singleton<PlayerManager>.Instance.QizhenInfo[maiCfg.zhen_infos[i]] != 0)
                {
                    QizhenCfg qizhenCfg = Singleton<QizhenProvider>.Instance.GetConfById(Singleton<PlayerManager>.Instance.QizhenInfo[maiCfg.zhen_infos[i]]);
                    if(qizhenCfg != null && qizhenCfg.quality >= maiCfg.active_quality)
                    {
                        wearCount++;
                    }
                }
            }
        }

        UpdateQizhenTypeInfo(openCount, wearCount);
    }

    /// <summary>
    /// Draws one slot of the current page, found by the config's index under
    /// qzObjs[currentQzIndex]. QizhenInfo drives three states: a missing key means locked, value 0
    /// means opened but empty, and any other value is the id of the QizhenCfg to show. Each state
    /// rebinds the click: opened slots open the select view with the item id and page, and locked
    /// ones open a prompt whose confirmation sends QizhenMaiOpen.
    /// </summary>
    private void UpdateQizhenItemByConf(QizhenMaiItemCfg item)
    {
        GameObject itemObj = CommonGameObject.GetChild(qzObjs[currentQzIndex], "Viewport/Content/item/item" + item.index);
        // Unregistering before registering keeps a single tip per slot however often the page is
        // redrawn.
        ClientEvent ce = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEUnRegisterHotTips, false);
        ce.AddParameter(this);
        ce.AddParameter(itemObj.gameObject);

        ClientEvent ce1 = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
        ce1.AddParameter(this);
        ce1.AddParameter(itemObj.gameObject);
        ce1.AddParameter(StringKey.FORMATION_QZ_ONE_TIPS, 0.0f, 0.0f);
        // The tip receives the page and the zero-based slot, hence item.index - 1.
        ce1.AddParameter(currentQzIndex, item.index - 1);

        CommonGameObject.GetChildComponent<Text>(itemObj, "name").text = item.name + "-" + StringConst.qizhenTypeInfos[((int)item.type)];
        GameObject lockObj = CommonGameObject.GetChild(itemObj, "lock");
        GameObject addObj = CommonGameObject.GetChild(itemObj, "add");
        Text effectText = CommonGameObject.GetChildComponent<Text>(itemObj, "effect");
        Text itemNameText = CommonGameObject.GetChildComponent<Text>(itemObj, "Text");

        if (Singleton<PlayerManager>.Instance.QizhenInfo.ContainsKey(item.id))
        {
            lockObj.SetActive(false);
            int entityId = Singleton<PlayerManager>.Instance.QizhenInfo[item.id];
            if (entityId != 0)
            {
                addObj.SetActive(false);
                QizhenCfg qizhenCfg = Singleton<QizhenProvider>.Instance.GetConfById(entityId);
                itemNameText.text = qizhenCfg.name;
                itemNameText.color = StringConst.colorInfo[qizhenCfg.quality];
                effectText.text = GameUtil.getAttrDesc((int)qizhenCfg.attr.key, qizhenCfg.attr.value, true, false);
            }
            else
            {
                addObj.SetActive(true);
                effectText.text = "";
                itemNameText.text = "";
            }
            // The handler captures item, but it reads currentQzIndex at click time rather than at
            // bind time.
            AddButtonClick(itemObj, (GameObject o) =>
            {
                Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIQizhenSelect, true, new object[] { item.id, currentQzIndex }, null);
            });
        }else
        {
            lockObj.SetActive(true);
            effectText.text = "";
            itemNameText.text = "";
            addObj.SetActive(false);
            AddButtonClick(itemObj, (GameObject o) =>
            {
                Action<bool> action = delegate (bool sure)
                {
                    // The open request is sent only when the prompt reports confirmation. A later
                    // GEQizhenOpen event reaches OnQizhenOpen, which redraws the page.
                    if(sure)Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.QizhenMaiOpen, PBUtil.Int(item.id));
                };

                Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIPrompt, true, new object[] { "开启奇针", "确定消耗<size=25><b><color=green>" + GameUtil.GetItemDesc(item.openCost.key, item.openCost.value) + "</color></b></size>打开吗", false, action }, null);
            });
        }
    }

    /// <summary>
    /// Function ids are 2 + index, so tab 0 checks id 2 and tab 2 checks id 4. A closed function
    /// leaves the panel unchanged; otherwise the tab visuals switch, tips are reset for that page,
    /// and the matching tab is refilled.
    /// </summary>
    private void OnTabClick(GameObject go, int index)
    {
        if (!Singleton<FunOpenProvider>.Instance.GetFunIsOpenByFunId(2 + index, true)) return;


        GameUtil.SetTabStatus(btns, index);
        GameUtil.SetTabObjectShow(objs, index);
        ClosePanelOtherTips(index);

        switch (index)
        {
            case 0: UpdatePlayerInfo(); break;
            case 1: UpdateQizhenInfo(); break;
            // Passes null because UpdateDianjiInfo doubles as an event handler and does not read
            // its argument.
            case 2: UpdateDianjiInfo(null); break;
        }
    }

    /// <summary>
    /// Unregisters every hot tip this panel may hold: the equip slots, the current djItem list
    /// items, and every slot on all eight qizhen pages. It re-registers the equip tips only when
    /// page is 0. Qizhen and dianji item tips are registered again by the code that redraws those
    /// items.
    /// </summary>
    private void ClosePanelOtherTips(int page)
    {
        for (int i = 0; i < equips.Length; i++)
        {
            ClientEvent ec = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEUnRegisterHotTips, false);
            ec.AddParameter(this);
            ec.AddParameter(equips[i].gameObject);
        }
        // getListItems returns the djItem instances currently built by UpdateDianjiInfo, so only
        // those lose their tips here.
        for (int i = 0; i < getListItems("djItem").Count; i++)
        {
            ClientEvent ec = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEUnRegisterHotTips, false);
            ec.AddParameter(this);
            ec.AddParameter(getListItems("djItem")[i].gameObject);
        }
        for (int i = 0; i < 8; i++)
        {
            QizhenMaiCfg mqi = Singleton<QizhenMaiProvider>.Instance.GetConfById(i + 1);
            for (int j = 0; j < mqi.zhen_infos.Count; j++)
            {
                // Finds each slot object the same way UpdateQizhenItemByConf does, through the
                // item config's index.
                GameObject itemObj = CommonGameObject.GetChild(qzObjs[i], "Viewport/Content/item/item" + Singleton<QizhenMaiItemProvider>.Instance.GetConfById(mqi.zhen_infos[j]).index);
                ClientEvent ec = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEUnRegisterHotTips, false);
                ec.AddParameter(this);
                ec.AddParameter(itemObj.gameObject);
            }
        }

        if (page == 0)
        {
            for (int i = 0; i < equips.Length; i++)
            {
                ClientEvent ec = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
                ec.AddParameter(this);
                ec.AddParameter(equips[i].gameObject);
                ec.AddParameter(StringKey.FORMATION_EQUIP_ONE_TIPS, 0.0f, 0.0f);
                // The slot index is the extra tip parameter for the equip tips.
                ec.AddParameter(i);

            }
        }
    }

    /// <summary>
    /// Registers the event handlers, then opens the tab in args[0] if present, or tab 0 otherwise;
    /// args[0] must hold an int. The starting tab still goes through the function-open check in
    /// OnTabClick.
    /// </summary>
    public override void OnShow()
    {
        RegisterEvent(GameEventID.GEPlayerWearEquip, OnHeroEquip);
        RegisterEvent(GameEventID.GEQizhenOpen, OnQizhenOpen);
        RegisterEvent(GameEventID.GEQizhenEquip, OnQizhenEquip);
        RegisterEvent(GameEventID.GEDjZhushuComplete, OnZhushuComplete);
        RegisterEvent(GameEventID.GEAttrChange, OnAttrChange);
        // Three dianji study events reuse UpdateDianjiInfo, which rebuilds the whole dianji tab.
        RegisterEvent(GameEventID.GEDianjiYanduComplete, UpdateDianjiInfo);
        RegisterEvent(GameEventID.GEDianjiYanduTimeOk, UpdateDianjiInfo);
        RegisterEvent(GameEventID.GEDianjiYanduStop, UpdateDianjiInfo);


        if (args != null && args.Length > 0)
        {
            OnTabClick(null, (int)args[0]);
        }
        else
        {
            OnTabClick(null, 0);
        }

        // Requests lock-state display on the second and third tab buttons with ids 3 and 4, the
        // same ids OnTabClick checks for those tabs.
        ClientEvent ce = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GECheckGameFunLockState, false);
        ce.AddParameter(btns[1].gameObject);
        ce.AddParameter(3);
        ce.AddParameter(false);
        ce.AddParameter(0.6f, 0.6f);

        ClientEvent ce1 = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GECheckGameFunLockState, false);
        ce1.AddParameter(btns[2].gameObject);
        ce1.AddParameter(4);
        ce1.AddParameter(false);
        ce1.AddParameter(0.6f, 0.6f);

        
        // Each tab button gets its own hot tip key, registered on every show.
        ClientEvent ceHero = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
        ceHero.AddParameter(this);
        ceHero.AddParameter(btns[0].gameObject);
        ceHero.AddParameter(StringKey.FORMATION_HERO_TIPS, 0.0f, 0.0f);
        
        ClientEvent ceQz = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
        ceQz.AddParameter(this);
        ceQz.AddParameter(btns[1].gameObject);
        ceQz.AddParameter(StringKey.FORMATION_QZ_TIPS, 0.0f, 0.0f);
        
        ClientEvent ceDj = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
        ceDj.AddParameter(this);
        ceDj.AddParameter(btns[2].gameObject);
        ceDj.AddParameter(StringKey.FORMATION_DJ_TIPS, 0.0f, 0.0f);
        
      
    }

    /// <summary>
    /// Sets currentQzIndex to -1 before the base close. The next visit to the qizhen tab sets it
    /// again through OnQizhenTypeClick(null, 0).
    /// </summary>
    public override void OnClose()
    {
        currentQzIndex = -1;
        base.OnClose();
    }

    public void OnYanduChange(ClientEvent e)
    {
        // Shows the number of study ids over a fixed maximum of 5.
        CommonGameObject.GetChildComponent<Text>(duilieBtn, "count").text = Singleton<DianjiManager>.Instance.StudyingIds.Count + "/5";
    }

    ///////////////////////////////////
    //奇针
	private void UpdateQizhenInfo()
    {
        // Entering the qizhen tab always starts on page 0 and goes through the same open check as
        // a page button click.
        GameUtil.SetButtonText(qizhenBtn, "奇针1");
        OnQizhenTypeClick(null, 0);
	}

    ///////////////////////////////////
    //英雄
    #region
    /// <summary>
    /// Update the information about the equip of the panel center-left.
    /// </summary>
    public void UpdateEquipItems()
    {
        // Resets each of the eight slots, then looks up the worn equip by the entity id at the
        // same position, so entityIds needs at least eight entries. A found equip shows its
        // quality-colored name and level label and opens the detail view. An empty slot shows the
        // slot name from equipName[i + 1] and opens the select view for that slot.
        RepeatedField<long> entityIds = Singleton<PlayerManager>.Instance.GetWearEquips();
        for (int i = 0; i < 8; i++)
        {
            GameObject item = equips[i];
            Text itemNameText = CommonGameObject.GetChildComponent<Text>(item, "name");
            Text itemLevelText = CommonGameObject.GetChildComponent<Text>(item, "level");
            GameObject addObj = CommonGameObject.GetChild(item, "add");
            itemNameText.text = "";
            itemNameText.color = Color.white;
            itemLevelText.text = "";
            addObj.SetActive(false);

            PBEquip equipEntity = Singleton<EquipManager>.Instance.GetEquipByEntityId(entityIds[i]);
            if (equipEntity != null)
            {
                EquipCfg equipCfg = Singleton<EquipProvider>.Instance.GetConfById(equipEntity.EquipId);
                GameUtil.FreshItemNameWithQuality(itemNameText, equipEntity.EquipId);
                // For example, equipCfg.level 2 and entity level 10 produce the numInfo[2] label
                // followed by -lv.10.
                itemLevelText.text = string.Format("{0}阶-lv.{1}", StringConst.numInfo[equipCfg.level], equipEntity.Level);
                AddButtonClick(item, (GameObject o) =>
                {
                    Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIEquipDetail, true, new object[] { equipEntity }, null);
                });
            }
            else
            {
                itemLevelText.text = StringConst.equipName[i + 1];
                addObj.SetActive(true);
                AddButtonClick(item, OnHeroEquipClick, i);
            }
        }
    }

    /// <summary>
    /// Update the base information about the hero. eg: level,name...
    /// </summary>
    public void UpdateHeroBaseInfo()
    {
        scoreText.text = "当前战力：" + Singleton<PlayerManager>.Instance.BattleScore;
        titleText.text = Singleton<TitleManager>.Instance.GetCurrentTitleName();
        experText.text = Singleton<LevelProvider>.Instance.GetCurrentYueliDesc();
        hpText.text = Singleton<PlayerManager>.Instance.Attrs[BattleAttribute.HP] + "";
        // The defence labels read DEFENCE for phyDefText and NEILI for magicDefText from the Attrs
        // table.
        phyDefText.text = Singleton<PlayerManager>.Instance.Attrs[BattleAttribute.DEFENCE] + "";
        magicDefText.text = Singleton<PlayerManager>.Instance.Attrs[BattleAttribute.NEILI] + "";
        attackText.text = Singleton<PlayerManager>.Instance.Attrs[BattleAttribute.ATTACK] + "";
    }


    /// <summary>
    /// Open the list Panel .To replace the current equip.
    /// </summary>
    private void OnHeroEquipClick(GameObject obj, int index)
    {
        // The selected entity id is sent as a WearEquip request. The redraw follows
        // GEPlayerWearEquip through OnHeroEquip.
        Action<long> action = delegate(long data)
        {
            Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.WearEquip, PBUtil.Long(data));
        };
        Singleton<IL_UIManager>.GetInstance().ShowView(GameSetting.NameUIEquipSelect, true, new object[] { index, action }, null);

    }

    private void OnHeroEquip(ClientEvent e)
    {
        UpdateEquipItems();
    }

    private void OnAttrChange(ClientEvent e)
    {
        UpdateHeroBaseInfo();
    }

    //加载动画
    private void LoadPlayerAnimation()
    {
        // Loads the same skeleton asset on each call. The callback sets stand as the looping start
        // animation, reinitializes, and only then activates the object.
        AssetManager.instance.LoadAssetSkeletonDataAsync("nanzhu", "nanzhu", (e) =>
        {
            heroAnimation.skeletonDataAsset = e;
            heroAnimation.startingAnimation = "stand";
            heroAnimation.startingLoop = true;
            heroAnimation.Initialize(true);
            heroAnimation.gameObject.SetActive(true);
            CommonDebugLog.Log(" end  load skeleton  data " + Time.time);
        });
    }
    #endregion
    /// <summary>
    /// Update  the panel information first time.
    /// </summary>
    private void UpdatePlayerInfo()
    {
        // Runs on every switch to tab 0, so the animation is requested again each time.
        LoadPlayerAnimation();
        UpdateHeroBaseInfo();
        UpdateEquipItems();
    }

    private void OnHeroAttrDetailClick(GameObject go)//展示英雄属性详细信息
    {
        // Passes the objs array as the view's arguments.
        Singleton<IL_UIManager>.GetInstance().ShowView(GameSetting.NameUIHeroAttrDetail, true, objs, null);
    }

    private void OnTitleClick(GameObject go)
    {
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUITitle, true, null, null);
    }

    private void OnExperClick(GameObject go)
    {
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIYueli, true, null, null);
    }


    /// <summary>
    /// Rebuilds the dianji tab. It updates the study count, destroys the previous djItem and
    /// attrItem instances, then builds one item per DianjiCfg and one line per attribute entry.
    /// Each item shows progress as current over shoulu_need.Count and turns green once current
    /// reaches that count, for example 3/3 green and 2/3 white. Clicking an item is refused with a
    /// message when the menpai level is below its limit.
    /// </summary>
    private void UpdateDianjiInfo(ClientEvent cle)
    {
        OnYanduChange(null);

        List<DianjiCfg> list = Singleton<DianjiProvider>.Instance.GetAllConfig();
        
        destoryAllPerfabItems("djItem");
        list.ForEach(e => {
            GameUtil.InitPrefabItem(dianjiContent, getListItemPerfab("djItem", dianjiPrefab),(GameObject o) => {
                // Naming the item by its config id lets OnZhushuComplete find it later by that
                // name.
                o.name = e.id+"";
                Text nameText = CommonGameObject.GetChildComponent<Text>(o, "name");
                Text processText = CommonGameObject.GetChildComponent<Text>(o, "process");
                GameObject stateObj = CommonGameObject.GetChild(o, "state");
                nameText.text = e.name;
                int current = Singleton<DianjiManager>.Instance.GetStudyCount(e.id);
                processText.color = Color.white;
                if (current >= e.shoulu_need.Count)
                {
                    processText.color = Color.green;
                }
                processText.text = current + "/" + e.shoulu_need.Count;
                stateObj.SetActive(Singleton<DianjiManager>.Instance.GetZhushuComplete(e.id));
                AddButtonClick(o, (GameObject gameObject) => {
                    if(Singleton<PlayerManager>.Instance.GetMenpaiLevel() < e.limit)
                    {
                        GameUtil.ShowUIMessage( e.limit+ "阶开启");
                        return;
                    }
                    Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIDianjiDetail, true, new object[] { e.id }, null);
                });

                // Tips for each new item are registered here; ClosePanelOtherTips later
                // unregisters them for the current djItem list.
                ClientEvent ce = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
                ce.AddParameter(this);
                ce.AddParameter(o.gameObject);
                ce.AddParameter(StringKey.FORMATION_DJ_ONE_TIPS, 0.0f, 0.0f);
                ce.AddParameter(e.id);
            });
        });

        destoryAllPerfabItems("attrItem");
        // One text line per entry from GameUtil.GetDianjiAttrInfo, each formatted by getAttrDesc
        // from the attribute key and value.
        foreach (KeyValuePair<BattleAttribute, int> attr in GameUtil.GetDianjiAttrInfo())
        {
            GameUtil.InitPrefabItem(dianjiAttrContent, getListItemPerfab("attrItem", dianjiAttrPrefab),(GameObject o) => {
                Text name = o.GetComponent<Text>();
                name.text = GameUtil.getAttrDesc((int)attr.Key, attr.Value, false, false);
            });
        }
            
    }

    /// <summary>
    /// Updates only the state marker of the item named after the event's id. When no item has that
    /// name, nothing changes.
    /// </summary>
    private void OnZhushuComplete(ClientEvent e)
    {
        int id = e.GetParameter<int>(0);
        GameObject obj = getItemByKeyAndNameInfo("djItem", id + "");
        if(obj)
        {
            GameObject stateObj = CommonGameObject.GetChild(obj, "state");
            stateObj.SetActive(Singleton<DianjiManager>.Instance.GetZhushuComplete(id));
        }
    }

 

   
    /// <summary>
    /// index is the 1-based info button number from OnStart. Button 1 shows a message, 2 opens the
    /// equip operation view with argument 4, 3 opens the NameUILingshu view, and 4 opens the
    /// attribute detail view with argument 1.
    /// </summary>
    private void OnJmFunClick(GameObject go,int index)
    {
        if (index == 1)
        {
            GameUtil.ShowUIMessage("暂未开放协助！");
            return;
        }else if( index == 2)
        {
            Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIEquipOperation, true, new object[] { 4 }, null);
        }
        else if (index == 3)
        {
            Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUILingshu, true, null, null);
        }
        else if (index == 4)
        {
            Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIJmAttrDetail, true, new object[] { 1 }, null);
        }
    }
    private void OnXisuiBtnClick(GameObject go)
    {
        GameUtil.ShowUIMessage("暂未开放洗髓");
    }

    private void OnQizhenBtnClick(GameObject go)
    {
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIQizhenList, true, null, null);
    }

    /// <summary>
    /// The help view receives 1 here for the qizhen tab, and 2 from OnDjHelpBtnClick for the dianji
    /// tab.
    /// </summary>
    private void OnJmHelpBtnClick(GameObject go)
    {
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIHelp, true, new object[] { 1 }, null);
    }

    private void OnDjShusiBtnClick(GameObject go)
    {
        // Opens the function shop filtered to the SHUSI type.
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIFuncShop, true, new object[] { FuncShopType.SHUSI }, null);
    }

    private void OnDjBanduBtnClick(GameObject go)
    {
        GameUtil.ShowUIMessage("暂未开放伴读");
    }

    private void OnDjHelpBtnClick(GameObject go)
    {
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIHelp, true, new object[] { 2 }, null);
    }

    private void OnDjDuilieBtnClick(GameObject go)
    {
        // Opens the study queue list, whose count OnYanduChange displays on this button.
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIDjYanduiList, true, null, null);
    }
}
