/*
 * Runs the guild window, where eight tab buttons each pair with a content page and OnGuildTabClick
 * records the open page in tabPage before filling it. OnStart looks up the child objects and wires
 * the buttons. OnShow registers the guild event handlers and a per-frame update, then chooses the
 * visible tabs by whether the player has a guild. Most actions send a request through
 * IL_NetManager. The replies come back as GameEventID events whose handlers redraw from state kept
 * in GuildManager, such as GetGuildInfo, TempMillInfo and the apply list. While page 1 is open,
 * the mill order rows and reset timer are rebuilt every frame.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;
using Spine.Unity;
using Protobuf;
using Google.Protobuf.Collections;
using view;

/// <summary>
/// Index i of btns and objs refers to the same tab, so tab button i shows content object i and
/// fills it through the matching UpdateTab method.
/// </summary>
public class GuildMainPanel : PanelBase
{
    /// <summary>
    /// Tab content pages, filled in OnStart from "bg/obj1" to "bg/obj8" so that objs[i] sits beside
    /// btns[i].
    /// </summary>
    GameObject [] objs = new GameObject[8]; 

    Text guildNameText;

    //tab1
    Text guildLevelText;
    Text guildNumText;
    InputField guildNoticeText;
    GameObject btnNoticeSave;

    GameObject memberContent;
    GameObject memberPrefab;
    /// <summary>
    /// Tab buttons from "btns/btn1" to "btns/btn8"; each click hands its index to OnGuildTabClick.
    /// </summary>
    Button[] btns = new Button[8];

    /// <summary>
    /// The value -1 means no tab has been drawn yet, so the first OnGuildTabClick call draws even
    /// for index 0. OnUpdate and OnGuildSkillLevelUp read this value to learn which page is open.
    /// </summary>
    private int tabPage = -1;

    //tab2 

    Text guildContriText;
    Text ownerContriText;
    GameObject btnShop;
    GameObject btnRecord;
    GameObject btnExit;
    GameObject btnContri;

    //tab 4
    GameObject guildListContent;
    GameObject guildListPrefab;
    InputField searchNameText;
    GameObject btnSearch;
    GameObject guildDetail;
    Text guildDetailIdText;
    Text guildDetailNameText;
    Text guildDetailLevelText;
    Text guildDetailNoticeText;
    GameObject guildDetailJoinBtn;

    /// <summary>
    /// Guilds drawn in the guild-list page, in row order. OnGuildListClick and OnGuildApplyChange
    /// index it by row number, so it is cleared and refilled together with the rows.
    /// </summary>
    List<PBGuild> showList = new List<PBGuild>();
    //tab5

    GameObject applyContent;
    GameObject applyMemberPrefab;
    GameObject applyInfo;

    //tab6

    InputField createNameText;
    GameObject btnCreate;

    //tab7
    List<GameObject> skillObjs = new List<GameObject>();

    //millObjs
    GameObject millContent;
    GameObject millPrefab;
    /// <summary>
    /// Mill order rows. A row's position + 1 is the 1-based order index sent with start and upgrade
    /// requests and received in OnGuildMillStart and OnGuildMillMissionUp.
    /// </summary>
    List<GameObject> millObjs = new List<GameObject>();
    /// <summary>
    /// Resolves every child object and button that the handlers and tab methods use, so these
    /// lookups have to be in place before any tab click or guild event reaches them.
    /// </summary>
    public override void OnStart()
    {
        for (int i = 0; i < btns.Length; i++)
        {
            // The paths are 1-based while i is 0-based: i = 0 gives "btns/btn1" and "bg/obj1".
            btns[i] = CommonGameObject.GetChildComponent<Button>(rootObj, "btns/btn" + (i + 1));
            objs[i] = CommonGameObject.GetChild(rootObj, "bg/obj" + (i + 1));
            // The loop index goes along with the click, so one handler serves all eight tabs.
            AddButtonClick(btns[i], OnGuildTabClick, i);
        }
        //公会名字
        guildNameText = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/title/name");
        //帮会信息
        guildLevelText = CommonGameObject.GetChildComponent<Text>(objs[0], "level");
        guildNumText = CommonGameObject.GetChildComponent<Text>(objs[0], "num");
        guildNoticeText = CommonGameObject.GetChildComponent<InputField>(objs[0], "notice");

        btnNoticeSave = CommonGameObject.GetChild(objs[0], "btnSave");
        memberContent = CommonGameObject.GetChild(objs[0], "list/Viewport/Content");
        // The "item" child under the list content is the template that getListItemPerfab uses for
        // member rows.
        memberPrefab = CommonGameObject.GetChild(memberContent, "item");
        //帮会功能
        btnRecord = CommonGameObject.GetChild(objs[1], "btnRecord");
        btnExit = CommonGameObject.GetChild(objs[1], "btnExit");
        btnShop = CommonGameObject.GetChild(objs[1], "btnShop");
        btnContri = CommonGameObject.GetChild(objs[1], "item1/btnContri");

        guildContriText = CommonGameObject.GetChildComponent<Text>(objs[1], "item1/total/Text");
        ownerContriText = CommonGameObject.GetChildComponent<Text>(objs[1], "item1/owner/Text");

        //guild---> guild_list_content
        guildListContent = CommonGameObject.GetChild(objs[3], "list/Viewport/Content");
        guildListPrefab = CommonGameObject.GetChild(guildListContent, "item");


        searchNameText = CommonGameObject.GetChildComponent<InputField>(objs[3], "searchText");
        btnSearch = CommonGameObject.GetChild(objs[3], "btnSearch");
        guildDetail = CommonGameObject.GetChild(objs[3], "info");

        guildDetailIdText = CommonGameObject.GetChildComponent<Text>(guildDetail, "id");
        guildDetailNameText = CommonGameObject.GetChildComponent<Text>(guildDetail, "name");
        guildDetailLevelText = CommonGameObject.GetChildComponent<Text>(guildDetail, "level");
        guildDetailNoticeText = CommonGameObject.GetChildComponent<Text>(guildDetail, "notice");

        guildDetailJoinBtn = CommonGameObject.GetChild(guildDetail, "btnJoin");

        //apllys
        applyContent = CommonGameObject.GetChild(objs[4], "list/Viewport/Content");
         // Application rows clone the "itemMember" child under the application list content.
         applyMemberPrefab = CommonGameObject.GetChild(applyContent, "itemMember");
        // The "info" object under page 4 is shown when there are no applications and hidden when
        // rows exist, as UpdateTab5Info does.
        applyInfo = CommonGameObject.GetChild(objs[4], "info");

        //创建帮会面板
        createNameText = CommonGameObject.GetChildComponent<InputField>(objs[5], "InputField");
        btnCreate = CommonGameObject.GetChild(objs[5], "btnCreate");
         
        
        // The mill section lives under "item2" of page 1, so it belongs to the functions tab and
        // is driven by OnGuildMillInfo and OnUpdate.
        millContent = CommonGameObject.GetChild(objs[1], "item2/orders/Viewport/Content");
        millPrefab = CommonGameObject.GetChild(millContent, "item");

        AddButtonClick(btnShop, OnShopClick);
        AddButtonClick(btnRecord, OnRecordClick);
        AddButtonClick(btnExit, OnExitClick);
        // The contribution button opens its own view and sends nothing from this panel.
        AddButtonClick(btnContri, (go) => {
            Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIGuildContri);
        });

        AddButtonClick(btnCreate, OnCreateClick);

        AddButtonClick(btnNoticeSave, OnSaveNoticeClick);

        AddButtonClick(btnSearch, OnGuildSearchClick);

        AddBackButtonClick();
    }

    /// <summary>
    /// Sends the notice only when the input differs from the stored Announce. An unchanged text
    /// sends no request, and the GEGuildAnnounceInfo handler rewrites the field from GuildManager.
    /// </summary>
    private void OnSaveNoticeClick(GameObject go)
    {
        if (guildNoticeText.text == Singleton<GuildManager>.Instance.GetGuildInfo().Announce)
        {
            return;
        }
        PBString pb = new PBString();
        pb.Value = guildNoticeText.text;
        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.GuildSaveAnnounce, pb);
    }

    //搜索帮会
    private void OnGuildSearchClick(GameObject go)
    {
        // An empty search box leaves the current list as it is.
        if (searchNameText.text.Equals(""))
        {
            return;
        }
        // The search runs on GuildManager's data with no request, and the result is drawn through
        // the same path as the server's recommended list.
        List<PBGuild> result = Singleton<GuildManager>.Instance.GetGuildSearchResult(searchNameText.text);
        UpdateTab4Info(result);
    }

    private void OnGuildTabClick(GameObject go, int index)
    {
        // Clicking the tab that is already open does nothing. OnUpdateGuildInfo clears tabPage
        // first so that its refresh redraws the open tab too.
        if (tabPage == index)
        {
            return;
        }
        // tabPage is set before the page is filled, so handlers that run during filling already
        // see the new tab.
        tabPage = index;
        GameUtil.SetTabStatus(btns, index);
        GameUtil.SetTabObjectShow(objs, index);
        if (index == 0)
        {
            UpdateTab1Info();  //信息
        }
        else if (index == 1)
        {
            // The contribution texts are drawn at once, and the mill part is filled later by
            // OnGuildMillInfo when GEGuildMillInfo arrives.
            Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.GuildMillInfo, null);
            UpdateTab2Info(null);    //功能
        }
        else if (index == 2)
        {
            UpdateTab3Info();    //成员
        }
        else if (index == 3)
        {
            UpdateTab4Info();    //公会
        }
        else if (index == 4)
        {
            UpdateTab5Info();  //申请
        }
        else if (index == 5)
        {
            UpdateTab6Info();   //创建帮会
        }else if (index == 6){

            UpdateTab7Info();     //技能
        }
        else if (index == 7)
        {
            // The same method also handles GEGuildBossAttack, so the null argument goes unused.
            UpdateTab8Info(null);   //boss
        }
    }

    /// <summary>
    /// Handlers are registered before OnUpdateGuildMainPanel runs so that events raised by its
    /// requests, such as the recommended list or the apply list, find a listener.
    /// </summary>
    public override void OnShow()
    {
        RegisterEvent(GameEventID.GEGuildRecommend, OnGuildRecommendInfo);
        RegisterEvent(GameEventID.GEGuildApplyChange, OnGuildApplyChange);
        RegisterEvent(GameEventID.GEGuildMemberJoin, OnGuildMemberJoin);
        RegisterEvent(GameEventID.GEGuildAgreeJoin, OnGuildApplyMemberChange);
        RegisterEvent(GameEventID.GEGuildRefuseJoin, OnGuildApplyMemberChange);
        RegisterEvent(GameEventID.GEGuildAnnounceInfo, UpdateGuildAnnounce);
        RegisterEvent(GameEventID.GEGuildCreate, OnGuildCreate);
        RegisterEvent(GameEventID.GEGuildInfo, OnUpdateGuildInfo);
        RegisterEvent(GameEventID.GEGuildExit, OnExitGuild);
        RegisterEvent(GameEventID.GEGuildSkillLevelUp, OnGuildSkillLevelUp);
        // A contribution reply redraws only the two contribution texts of page 1.
        RegisterEvent(GameEventID.GEGuildContriRes, UpdateTab2Info);
        // After a boss attack, UpdateTab8Info reloads the boss animation and rewrites the
        // remaining attempt count.
        RegisterEvent(GameEventID.GEGuildBossAttack, UpdateTab8Info);  //boss战
        RegisterEvent(GameEventID.GEGuildMillInfo,OnGuildMillInfo);
        RegisterEvent(GameEventID.GEGuildMillSend,OnGuildMillContri);
        RegisterEvent(GameEventID.GEGuildMillGain,OnGuildMillMissionGain);

        RegisterEvent(GameEventID.GEGuildMillStart,OnGuildMillStart);
        RegisterEvent(GameEventID.GEGuildMillMissionUp, OnGuildMillMissionUp);

        OnUpdateGuildMainPanel();
        // OnUpdate then runs every frame and works only while tab 1 is open.
        RegisterUpdate(OnUpdate);

    }



    /// <summary>
    /// With a guild, tabs 0, 1, 3, 6 and 7 are shown and tab 0 opens. Without one, only tabs 3 and
    /// 5 (guild list and create) are shown and tab 3 opens. Tab 2 is hidden in both layouts, and
    /// tab 4 is hidden here but turned on later by UpdateTab1Info for the two leader jobs.
    /// </summary>
    private void OnUpdateGuildMainPanel()
    {
        if (Singleton<GuildManager>.Instance.HaveGuild())
        {
            btns[0].gameObject.SetActive(true);
            btns[1].gameObject.SetActive(true);
            btns[2].gameObject.SetActive(false);
            btns[3].gameObject.SetActive(true);
            btns[4].gameObject.SetActive(false);
            btns[5].gameObject.SetActive(false);
            btns[6].gameObject.SetActive(true);
            btns[7].gameObject.SetActive(true);
            // If tab 0 is already open, OnGuildTabClick returns at once, so page 0 is not redrawn
            // by this call.
            OnGuildTabClick(null, 0);
            guildNameText.text = Singleton<GuildManager>.Instance.GetGuildInfo().Name;
            // The application list is requested only for the Duozhu and Bangzhu jobs, the same two
            // jobs that UpdateTab1Info allows to edit the notice.
            if (Singleton<GuildManager>.Instance.GetMyGuildJob() == (int)GuildJob.Duozhu ||
                Singleton<GuildManager>.Instance.GetMyGuildJob() == (int)GuildJob.Bangzhu)
            {
                Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.GuildApplyList, PBUtil.Int(1));
            }
        }
        else
        {
            btns[0].gameObject.SetActive(false);
            btns[1].gameObject.SetActive(false);
            btns[2].gameObject.SetActive(false);
            btns[3].gameObject.SetActive(true);
            btns[4].gameObject.SetActive(false);
            btns[5].gameObject.SetActive(true);
            btns[6].gameObject.SetActive(false);
            btns[7].gameObject.SetActive(false);
            // Opening tab 3 without a search result sends the recommended-list request.
            OnGuildTabClick(null, 3);
            guildNameText.text = "暂无帮会";
        }
    }


    private void OnGuildCreate(ClientEvent e)
    {
        // Redraws the whole layout once creation is reported. If GuildManager now has a guild, the
        // tabs switch to the member layout and tab 0 opens.
        OnUpdateGuildMainPanel();
    }

    private void OnUpdateGuildInfo(ClientEvent e)
    {
        tabPage = -1;
        // Tab 0 opens after a guild info update even if another tab was open before.
        OnGuildTabClick(null, 0);
    }

    private void OnExitGuild(ClientEvent e)
    {

        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIGuildMain, false);

    }

    private void UpdateGuildAnnounce(ClientEvent e)
    {
        // Rewrites the notice field from GuildManager, which also discards any unsaved edits in
        // the field.
        guildNoticeText.text = Singleton<GuildManager>.Instance.GetGuildInfo().Announce;
    }

    //更新帮会tab
    private void UpdateTab1Info()
    {
        //帮会简介
        if (Singleton<GuildManager>.Instance.GetMyGuildJob() == (int)GuildJob.Duozhu ||
                     Singleton<GuildManager>.Instance.GetMyGuildJob() == (int)GuildJob.Bangzhu)
        {
            // Leaders also get the applications tab button, which OnUpdateGuildMainPanel hides.
            // The non-leader branch does not touch it.
            btns[4].gameObject.SetActive(true);
            btnNoticeSave.SetActive(true);
            guildNoticeText.interactable = true;
        }
        else
        {
            btnNoticeSave.SetActive(false);
            guildNoticeText.interactable = false;
        }

        // Rows created under the "members" key are removed before the rows are added again, so a
        // redraw does not stack duplicates.
        destoryAllPerfabItems("members");

        guildLevelText.text = string.Format("帮会等级: {0}级", Singleton<GuildManager>.Instance.GetLevel());
        // With CurrNum 12 and TotalNum 30, the label reads "帮会人数: 12/30".
        guildNumText.text = string.Format("帮会人数: {0}/{1}", Singleton<GuildManager>.Instance.GetGuildInfo().CurrNum, Singleton<GuildManager>.Instance.GetGuildInfo().TotalNum);
        guildNoticeText.text = Singleton<GuildManager>.Instance.GetGuildInfo().Announce;
        //成员 

        for (int i = 0; i < Singleton<GuildManager>.Instance.GetGuildInfo().Members.Count; i++)
        {
            // Adds one row per member and fills it from Members[i] through InitGuildMember.
            GameUtil.InitPrefabItem(memberContent, getListItemPerfab("members", memberPrefab), (o) => { 
                PBGuildMember guildMember = Singleton<GuildManager>.Instance.GetGuildInfo().Members[i];
                InitGuildMember(o, guildMember);
            });
        }
    }


    /// <summary>
    /// Fills one member row and names it after the player id. The job badge appears only for a job
    /// below 4, and clicking the row opens the member settings view with this member passed in.
    /// </summary>
    private void InitGuildMember(GameObject go, PBGuildMember member)
    {
        //itemMember
        Text name = CommonGameObject.GetChildComponent<Text>(go, "name");
        Text score = CommonGameObject.GetChildComponent<Text>(go, "battle");
        Text onlineTime = CommonGameObject.GetChildComponent<Text>(go, "time");
        Text week = CommonGameObject.GetChildComponent<Text>(go, "weekScore");
        Text currentContri = CommonGameObject.GetChildComponent<Text>(go, "currentContri");
        Text totalContri = CommonGameObject.GetChildComponent<Text>(go, "totalContri");
        Text jobTxt = CommonGameObject.GetChildComponent<Text>(go, "job/Text");
        GameObject jobBg = CommonGameObject.GetChild(go, "job");
        jobBg.SetActive(false);

        // For PlayerId 10023 the row object is named "10023".
        go.name = "" + member.PlayerId;
        name.text = "昵称：" + member.Name;
        currentContri.text = "帮贡：" + member.Contri;
        // This label shows the LevelProvider description for the member's level instead of the raw
        // number.
        week.text = "阅历：" + Singleton<LevelProvider>.Instance.GetConfById(member.Level).desc;
        totalContri.text = "";
        //如果是在线状态
        if (member.Online)
        {
            onlineTime.text = "当前在线";
        }
        else
        {
            // Offline members show a description built from LogoutTime by GetGuildOfflineDesc.
            onlineTime.text = "离线：" + GameUtil.GetGuildOfflineDesc(member.LogoutTime);
        }
        // Job values 0 to 3 index StringConst.guildJob, and any higher value leaves the badge
        // hidden.
        if (member.Job < 4)
        {
            jobBg.SetActive(true);
            jobTxt.text = StringConst.guildJob[member.Job];
        }
        score.text = "战力：" + member.BattleScore;

        AddButtonClick(go, (gameObject) => {
            Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIGuildMemberSetting, true, new object[] { member });
        });

    }

    /// <summary>
    /// Appends one row under "members" for the member carried by the event, leaving the existing
    /// rows in place.
    /// </summary>
    private void OnGuildMemberJoin(ClientEvent e)
    {
        PBGuildMember member = e.GetParameter<PBGuildMember>(0);

        GameUtil.InitPrefabItem(memberContent, getListItemPerfab("members", memberPrefab), (o) => {
            InitGuildMember(o, member);
        });
    }

    //公会钱庄
    private void UpdateGuildMillLevelAndExp(){

        // Coin from TempMillInfo is the progress shown toward the next mill level.
        int level = Singleton<GuildManager>.Instance.TempMillInfo.Level;
        int exp = Singleton<GuildManager>.Instance.TempMillInfo.Coin;
        //左边是当前等级
        GameObject comp = CommonGameObject.GetChild(objs[1],"item2/current");
        GameObject target = CommonGameObject.GetChild(objs[1],"item2/target");
       
          UpdateGuildMillLevelAdd(comp,level);
          // The right-hand side previews the next level. At level 9 or 10 it asks for level 10 or
          // 11, which shows the max-level text and needs no config.
          UpdateGuildMillLevelAdd(target,level+1);
        //exp
        Slider expComp = CommonGameObject.GetChildComponent<Slider>(objs[1], "item2/exp");
        Text expText = CommonGameObject.GetChildComponent<Text>(objs[1], "item2/exp/Text");
        // At level 10 the bar is full and the method returns before reading a GuildMillCfg.
        if(level == 10){

            expComp.value = 1f;
            expText.text = "已满级";
            return;
        }
        GuildMillCfg cfg = Singleton<GuildMillProvider>.Instance.GetConfById(level);
        CommonDebugLog.Log(" mill cfg is "+cfg);
        // The 1f factor forces float division. For example, exp 30000 with cost 120000 gives 0.25,
        // where integer division would give 0.
        expComp.value = 1f * exp/cfg.cost;
        expText.text = GameUtil.TranslateItemCount(exp)+"/"+GameUtil.TranslateItemCount(cfg.cost);
    }

    /// <summary>
    /// Fills the level, order-count and bonus labels of one side of the comparison for the given
    /// level.
    /// </summary>
    private void UpdateGuildMillLevelAdd(GameObject obj,int level){
        CommonDebugLog.Log(" update some thing ===========");
       Text lv = CommonGameObject.GetChildComponent<Text>(obj, "lv");
       Text count = CommonGameObject.GetChildComponent<Text>(obj, "count");
       Text add = CommonGameObject.GetChildComponent<Text>(obj, "add");
       // At the cap, or past it for the next-level preview, no config is read, and all three
       // labels show the max-level text.
       if(level >=  10){
            
            lv.text = "已满级";
            count.text = "已满级";
            add.text = "已满级";
            return ;
       }
       GuildMillCfg cfg = Singleton<GuildMillProvider>.Instance.GetConfById(level);
       // For level 3 the labels read "等级：3级", the config's order_count, and add_rate followed by
       // "%".
       lv.text = string.Format("等级：{0}级",level);
       count.text = string.Format("订单数量：{0}",cfg.order_count);
       add.text = string.Format("订单加成：{0}%",cfg.add_rate);

    }



    //mill time
    private void UpdateMillOrderTime()
    {
        // Called every frame from OnUpdate while tab 1 is open, so the reset time counts down on
        // screen.
        Text orderReset = CommonGameObject.GetChildComponent<Text>(objs[1],"item2/time");
        int remain = Singleton<GuildManager>.Instance.GetOrderRemainTime();
        orderReset.text = GameUtil.GetCooldownDesc(remain);
    }

    //公会钱庄基本信息
    private void UpdateGuildMillBaseInfo(){

        // The children named "Text (4)" and "Text (1)" hold the per-donation amount and the
        // player's current copper.
        Text current = CommonGameObject.GetChildComponent<Text>(objs[1],"item2/Text (4)");
        Text mission = CommonGameObject.GetChildComponent<Text>(objs[1],"item2/Text (1)");
        Text count = CommonGameObject.GetChildComponent<Text>(objs[1],"item2/count");

        // The order count comes from the config of the current mill level in TempMillInfo.
        GuildMillCfg cfg = Singleton<GuildMillProvider>.Instance.GetConfById(Singleton<GuildManager>.Instance.TempMillInfo.Level);

        count.text = string.Format("订单数量：<color=#0D9D0D>{0}</color>",cfg.order_count);
        // The per-donation amount is the fixed 100000, formatted by TranslateItemCount.
        current.text = "捐赠一次："+ "<color=#00FF00>" + GameUtil.TranslateItemCount(100000) + "</color>"+"铜币";
        mission.text = "当前拥有铜币："+"<color=#00FF00>"+ GameUtil.TranslateItemCount(Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.TONGQIAN))+"</color>";
        Button send = CommonGameObject.GetChildComponent<Button>(objs[1],"item2/btnSend");
        Button send10 = CommonGameObject.GetChildComponent<Button>(objs[1],"item2/benSend10");
        Button gain = CommonGameObject.GetChildComponent<Button>(objs[1],"item2/btnGain");
        Button rak = CommonGameObject.GetChildComponent<Button>(objs[1],"item2/btnRak");
        CommonDebugLog.Log(" add mission gain click");

        // btnSend sends GuildMillContri with 1 and benSend10 sends it with 2. The GEGuildMillSend
        // reply redraws through OnGuildMillContri.
        AddButtonClick(send, (o) => {
            Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.GuildMillContri,PBUtil.Int(1));
        });
        AddButtonClick(send10, (o) => {
            Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.GuildMillContri,PBUtil.Int(2));
        });
        AddButtonClick(rak, (o) => {
            // The rank view opens with the argument 4.
            Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIRank, true, new object[] { 4 });
        });
        CommonDebugLog.Log(" add mission gain click");
        AddButtonClick(gain, (o) => {
           
            // The GEGuildMillGain reply is drawn by OnGuildMillMissionGain.
            Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.GuildMillMissionGain,null);
        });


    }


    /// <summary>
    /// A full mill refresh draws level and exp, base info and buttons, order rows, and then the
    /// reset timer.
    /// </summary>
    private void OnGuildMillInfo(ClientEvent e){

        UpdateGuildMillLevelAndExp();
        UpdateGuildMillBaseInfo();
        UpdateGuildMillMission();
        UpdateMillOrderTime();
    }

    private void OnGuildMillContri(ClientEvent e){

        // A donation changes level and exp and the copper shown, so only these two parts are
        // redrawn. The order rows are rebuilt by OnUpdate anyway.
        UpdateGuildMillLevelAndExp();
        UpdateGuildMillBaseInfo();
    }

    private void OnGuildMillStart(ClientEvent e){

        // pair.Key is the 1-based order index. Key 2 redraws the second row from Mission[1] in
        // place.
        PBPair pair  = e.GetParameter<PBPair>(0);
        InitMillMissionItem(millObjs[pair.Key-1],Singleton<GuildManager>.Instance.TempMillInfo.Mission[pair.Key-1]);
    }


    private void OnGuildMillMissionUp(ClientEvent e){
        
        // Same in-place redraw as OnGuildMillStart, with the 1-based index carried as a PBInt.
        PBInt index  = e.GetParameter<PBInt>(0);
        InitMillMissionItem(millObjs[index.Value-1],Singleton<GuildManager>.Instance.TempMillInfo.Mission[index.Value-1]);

    }

    private void OnGuildMillMissionGain(ClientEvent e){

        // Creates a row for every mission in TempMillInfo and adds it to millObjs. On the next
        // frame with tab 1 open, UpdateGuildMillMission rebuilds the rows.
        RepeatedField<PBPair> list  = Singleton<GuildManager>.Instance.TempMillInfo.Mission;
        CommonDebugLog.Log(" list count is " + list.Count);
        for(int i=0;i<list.Count;i++){

            GameUtil.CreateAndInitItem(millContent,millPrefab,(o) => {
                InitMillMissionItem(o,list[i]);
                millObjs.Add(o);
            });

        }   
    }

    private void OnUpdate(){
       
       // Mill rows and the timer are refreshed only while the functions tab (index 1) is open.
       if(tabPage == 1 ){
            UpdateGuildMillMission();
            UpdateMillOrderTime();
       }
    }


    private void UpdateGuildMillMission(){
        // The rows from the previous pass are destroyed before the new ones are created.
        GameUtil.DestroyObjs(millObjs);
        // TempMillInfo stays null until mill info has arrived, and until then no rows are drawn.
        if(Singleton<GuildManager>.Instance.TempMillInfo != null){
              RepeatedField<PBPair> list  = Singleton<GuildManager>.Instance.TempMillInfo.Mission;
            for(int i=0;i<list.Count;i++){
                GameUtil.CreateAndInitItem(millContent,millPrefab,(o) => {
                    InitMillMissionItem(o,list[i]);
                    millObjs.Add(o);
                });
            }
        }
    }



    /// <summary>
    /// In a mission, Key is the order grade and serves as the config id for stars, reward and order
    /// settings. Value is the start time, with 0 meaning the order has not started.
    /// </summary>
    private void InitMillMissionItem(GameObject obj,PBPair pair){
        GameUtil.FreshMillStar(obj,pair.Key);
        Text ls = CommonGameObject.GetChildComponent<Text>(obj,"ls");
        Text contri = CommonGameObject.GetChildComponent<Text>(obj,"contri");
        Text time = CommonGameObject.GetChildComponent<Text>(obj,"time");
        // Item1 is the copper reward and Item2 the contribution, computed from the grade and the
        // mill level.
        Tuple<int,int> reward =  GameUtil.GetGuildMillGain(pair.Key,Singleton<GuildManager>.Instance.TempMillInfo.Level);
        ls.text = string.Format("铜钱：{0}",reward.Item1);
        contri.text = string.Format("帮贡：{0}",reward.Item2);
        GuildMillOrderCfg orderCfg = Singleton<GuildMillOrderProvider>.Instance.GetConfById(pair.Key);
        // orderCfg.time is in hours. The countdown below turns it into seconds.
        time.text = string.Format("{0}小时",orderCfg.time);

        Button start = CommonGameObject.GetChildComponent<Button>(obj,"btnStart");
        Button upLevel = CommonGameObject.GetChildComponent<Button>(obj,"btnUp");
        Button upHigehLevel = CommonGameObject.GetChildComponent<Button>(obj,"btnUpHigh");
        // Grade 5 has no upgrade, and a started order cannot be upgraded, so both buttons are
        // hidden.
        if(pair.Key == 5 || pair.Value>0 ){//已经升级到最高 或者已经开始了
            upLevel.gameObject.SetActive(false);
            upHigehLevel.gameObject.SetActive(false);
        }else{
            AddButtonClick(upLevel,(o) => {
                // The clicked row's 1-based index, taken now: the rows are rebuilt every tick
                // while the prompt is open.
                int index = millObjs.IndexOf(obj) + 1;
                Action<bool> ac = (sure)=>{
                    if(sure){
                        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.GuildMillOrderUp,PBUtil.Int(index));
                    }
                };
                // The prompt shows the cost of the current grade's config. Confirming sends
                // GuildMillOrderUp with the row index.
                Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIPrompt,true,new object[] { "",string.Format("是否花费{0}元宝升级任务",orderCfg.cost),false,ac });
            });

            //升级到最高级目前这等级的基础花费狂
            AddButtonClick(upHigehLevel,(o) => {
                int index = millObjs.IndexOf(obj) + 1;
                int totalCost =0;
                // Sums the costs of configs from the current grade up to 5. For Key 3 that is
                // configs 3, 4 and 5, and a missing config adds nothing.
                for(int i=pair.Key;i<6;i++){
                      GuildMillOrderCfg tcfg = Singleton<GuildMillOrderProvider>.Instance.GetConfById(i);
                      if(tcfg  != null ){
                          totalCost += tcfg.cost;
                      }
                }
                Action<bool> ac = (sure)=>{
                    if(sure){
                        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.GuildMillOrderUpHigh,PBUtil.Int(index));
                    }
                };
                Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIPrompt,true,new object[] { "",string.Format("是否花费{0}元宝升级任务",totalCost),false,ac });
            });
        }
        Slider exp = CommonGameObject.GetChildComponent<Slider>(obj,"exp");
        Text number = CommonGameObject.GetChildComponent<Text>(obj,"exp/Text");
        // A start time of 0 means the order has not begun, so the start button replaces the
        // progress bar.
        if(pair.Value == 0 ){
            exp.gameObject.SetActive(false);
            start.gameObject.SetActive(true);
            // The start request sends the row's 1-based position in millObjs, looked up when the
            // button is clicked.
            AddButtonClick(start,(o) => {
                //开始任务
                Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.GuildMillMissionBegin,PBUtil.Int(millObjs.IndexOf(obj) + 1));
            });
        }else{
            
            start.gameObject.SetActive(false);
            exp.gameObject.SetActive(true);
            int serverTime =  Singleton<PlayerManager>.Instance.GetServerTime();
            int startTime = pair.Value;
            // Example: time 2 gives 7200 seconds. With start 1000 and server time 5000, remain is
            // 1000 + 7200 - 5000 = 3200, and the bar shows 3200 / 7200, about 0.44.
            int taskTime = orderCfg.time*3600;
            int remain = startTime+taskTime-serverTime;

            // A finished order returns here, leaving the bar and its text unchanged.
            if(remain<=0){
                CommonDebugLog.Log("mission end ====");
                return ;
            }
           
            exp.value = 1f*remain/taskTime;
            number.text = GameUtil.GetCooldownDesc(remain);
        }
    }
    

    //更新功能tab
    private void UpdateTab2Info(ClientEvent e)
    {
        // Guild funds are shown against need_exp of the current guild level's config. Contri 500
        // at a level whose need_exp is 1000 reads "帮会资金：500/1000".
        guildContriText.text = "帮会资金：" + Singleton<GuildManager>.Instance.GetGuildInfo().Contri + "/" + 
        Singleton<GuildProvider>.Instance.GetConfById(Singleton<GuildManager>.Instance.GetLevel()).need_exp;
        // The player's own contribution comes from GetMyGuildInfo and is separate from the guild's
        // total.
        ownerContriText.text = "我的帮贡：" + Singleton<GuildManager>.Instance.GetMyGuildInfo().Contri;
    }

    /// <summary>
    /// Page 2 has nothing to fill, and its button is hidden in both layouts of
    /// OnUpdateGuildMainPanel.
    /// </summary>
    private void UpdateTab3Info()
    {

    }

    //公会列表
    private void OnGuildRecommendInfo(ClientEvent e)
    {
        // Rows and showList are cleared together so that row i keeps matching showList[i].
        destoryAllPerfabItems("guilds");
        showList.Clear();
        PBGuildList list = e.GetParameter<PBGuildList>(0);
        
        CommonDebugLog.Log(" on guild recommed info and   guildlist count is "+list.Guilds.Count);
        //显示
        if (list.Guilds.Count > 0)
        {
            for (int i = 0; i < list.Guilds.Count; i++)
            {
                GameUtil.InitPrefabItem(guildListContent, getListItemPerfab("guilds", guildListPrefab), (o) => { 

                    // Each guild is added to showList in row order, and the row's click passes i
                    // so the detail reads the same entry.
                    PBGuild g = list.Guilds[i];
                    showList.Add(g);
                    Text guildId = CommonGameObject.GetChildComponent<Text>(o, "id");
                    Text guildName = CommonGameObject.GetChildComponent<Text>(o, "name");
                    Text level = CommonGameObject.GetChildComponent<Text>(o, "level");
                    Text num = CommonGameObject.GetChildComponent<Text>(o, "num");
                    Text leader = CommonGameObject.GetChildComponent<Text>(o, "leader");
                    GameObject state = CommonGameObject.GetChild(o, "state");
                    state.SetActive(false);
                    o.name = g.GuildId + "";
                    guildId.text = "" + g.GuildId;
                    guildName.text = g.Name;
                    level.text = "" + g.Level;
                    num.text = g.CurrNum + "/" + g.TotalNum;
                    leader.text = g.CreateName;
                    AddButtonClick<int>(o, OnGuildListClick, i);
                    // The first row is selected at once. showList[0] was added just above in this
                    // same callback.
                    if (i == 0)
                    {
                        OnGuildListClick(null, 0);
                    }
                });
            }
        }
        else
        {
            // An empty list hides the detail pane, so it does not show a guild that is no longer
            // in the list.
            guildDetail.SetActive(false);
        }
    }


    private void UpdateTab4Info(List<PBGuild> info = null)
    {
        // A search result is drawn as the recommended list is; without one the server is asked for
        // the recommended list, drawn in OnGuildRecommendInfo when the GEGuildRecommend event arrives.
        if (info != null)
        {
            // The search result is wrapped in a PBGuildList and a locally built GEGuildRecommend
            // event, so it is drawn exactly like the server's list.
            PBGuildList list = new PBGuildList();
            list.Guilds.AddRange(info);
            ClientEvent e = new ClientEvent(GameEventID.GEGuildRecommend);
            e.AddParameter(list);
            OnGuildRecommendInfo(e);
            return;
        }
        // Requests the recommended list with PBUtil.Int(1). The rows appear when the reply event
        // reaches OnGuildRecommendInfo.
        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.GuildRecommend, PBUtil.Int(1));
    }
    //click
    private long chooseGuildListId;
    /// <summary>
    /// Highlights the row, fills the detail from showList[index], and stores the guild id in
    /// chooseGuildListId for OnGuildApplyChange. The join button sends state 0 when an application
    /// already exists (cancel) and 1 otherwise (apply), paired with the guild id, and it is
    /// disabled while the player has a guild.
    /// </summary>
    private void OnGuildListClick(GameObject go,int index)
    {
        GameUtil.SetTabStatus(getListItems("guilds"), index);
        PBGuild g = showList[index];
        chooseGuildListId = g.GuildId;
        guildDetail.SetActive(true);
        guildDetailIdText.text = "ID：" + g.GuildId;
        guildDetailNameText.text = g.Name;
        guildDetailLevelText.text = "LV." + g.Level;
        guildDetailNoticeText.text = g.Announce;
        int state = 0;
        if (g.Apply)
        {
            state = 0;
            GameUtil.SetButtonText(guildDetailJoinBtn, "取消申请");
        }
        else
        {
            state = 1;
            GameUtil.SetButtonText(guildDetailJoinBtn, "申请加入");
        }
        if (Singleton<GuildManager>.Instance.HaveGuild())
        {
            guildDetailJoinBtn.GetComponent<Button>().interactable = false;
        }
        else
        {
            guildDetailJoinBtn.GetComponent<Button>().interactable = true;
        }
        AddButtonClick(guildDetailJoinBtn, (gameObject) =>
        {
            // The request uses the state and guild captured when the row was clicked.
            Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.GuildApplyJoin, PBUtil.PairIntLong(state, g.GuildId));
        });
    }

    /// <summary>
    /// Rebuilds the application rows from GuildManager's apply list, each with agree and refuse
    /// buttons that send the applicant's player id.
    /// </summary>
    private void UpdateTab5Info()
    {

        destoryAllPerfabItems("applys");
        if (Singleton<GuildManager>.Instance.GetGuildApplyList().Members.Count > 0)
        {
            for (int i = 0; i < Singleton<GuildManager>.Instance.GetGuildApplyList().Members.Count; i++)
            {

                GameUtil.InitPrefabItem(applyContent, getListItemPerfab("applys", applyMemberPrefab), (o) => { 
                    PBGuildMember guildMember = Singleton<GuildManager>.Instance.GetGuildApplyList().Members[i];
                    Text name = CommonGameObject.GetChildComponent<Text>(o, "name");
                    Text level = CommonGameObject.GetChildComponent<Text>(o, "level");
                    Text score = CommonGameObject.GetChildComponent<Text>(o, "score");
                    GameObject agreeBtn = CommonGameObject.GetChild(o, "btnAgree");
                    GameObject refuseBtn = CommonGameObject.GetChild(o, "btnRefuse");
                    // The row is named after the player id so that OnGuildApplyMemberChange can
                    // find it by name.
                    o.name = guildMember.PlayerId + "";
                    name.text = guildMember.Name;
                    level.text = "阅历：" + Singleton<LevelProvider>.Instance.GetConfById(guildMember.Level).desc;
                    score.text = "战力：" + guildMember.BattleScore;

                    AddButtonClick(agreeBtn, (gameObject) => {
                        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.GuildAgreeJoin, PBUtil.Long(guildMember.PlayerId));
                    });

                    AddButtonClick(refuseBtn, (gameObject) => {
                        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.GuildRefuseJoin, PBUtil.Long(guildMember.PlayerId));
                    });
                });

            }
            // The "info" placeholder is hidden when there are rows and shown when the list is
            // empty.
            applyInfo.SetActive(false);
        }
        else
        {
            applyInfo.SetActive(true);
        }
    }

    /// <summary>
    /// Agree and refuse events both carry the applicant's player id. The row with that name under
    /// "applys" is removed, and a missing row is ignored, since Unity's object test is false for
    /// null.
    /// </summary>
    private void OnGuildApplyMemberChange(ClientEvent e)
    {
        Int64 playerId = e.GetParameter<long>(0);
       GameObject o =  getItemByKeyAndNameInfo("applys",""+playerId);
       if(o){
           destoryOneItemByItem("applys",o);
       }
    }

    /// <summary>
    /// Redraws the detail only when the event's guild is the one selected and still appears in
    /// showList.
    /// </summary>
    private void OnGuildApplyChange(ClientEvent e)
    {
        Int64 guildId = e.GetParameter<Int64>(0);
        if (this.chooseGuildListId == guildId)
        {
            for (int i = 0; i < showList.Count; i++)
            {
                if (this.showList[i].GuildId == guildId)
                {
                    //更新  
                    OnGuildListClick(null, i);
                    return;
                }
            }
        }
    }
    private void OnShopClick(GameObject go)
    {
        // Opens the function shop in its GUILD mode.
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIFuncShop, true, new object[] { FuncShopType.GUILD });
    }

    private void OnRecordClick(GameObject go)
    {
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIGuildLog);
    }

    private void OnExitClick(GameObject go)
    {
        // The exit request is sent only when the prompt is confirmed. GEGuildExit then reaches
        // OnExitGuild.
        Action<bool> act = (ok) =>
        {
            if (ok)
            {
                Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.GuildExit, null);
            }
        };
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIPrompt, true, new object[] { "退出帮会", "确定退出帮会?", false, act });
    }


    private void OnCreateClick(GameObject go)
    {
        // Length counts UTF-16 units, so a name of six Chinese characters passes and a name of
        // seven is rejected.
        if (createNameText.text.Length > 6)
        {
            GameUtil.ShowUIMessage("请输入6位以下的字符");
            return;
        }

        // Creation is refused when the required level is higher than the player's level, and an
        // equal level passes.
        if (Singleton<SystemProvider>.Instance.GetGuildCreateNeedLevel() > Singleton<PlayerManager>.Instance.GetLevel())
        {
            GameUtil.ShowUIMessage("创建帮会需要等级不足！");
            return;
        }
        PBString pb = new PBString();
        pb.Value = createNameText.text;
        // A successful creation raises GEGuildCreate, and OnGuildCreate redraws the layout.
        Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.GuildCreate, pb);
    }


    private void UpdateTab6Info()
    {
        Text info = CommonGameObject.GetChildComponent<Text>(objs[5], "info");
        btnCreate = CommonGameObject.GetChild(objs[5], "btnCreate");
        // The text shows the creation cost from GetItemDescByPair and the LevelProvider
        // description of the required level.
        info.text = "消耗：<size=25><b><color=green>" + GameUtil.GetItemDescByPair(Singleton<SystemProvider>.Instance.GetGuildCreateCost()) + "</color></b></size>\r\n阅历需达到：<size=25><b><color=green>"
        + Singleton<LevelProvider>.Instance.GetConfById(Singleton<SystemProvider>.Instance.GetGuildCreateNeedLevel()).desc + "</color></b></size>";
    }

    //升级某技能
    private void OnGuildSkillLevelUp(ClientEvent e)
    {
        // The skill id comes from the event, and the update is skipped unless the skills tab
        // (index 6) is open.
        int skillId = e.GetParameter<int>(0);
        if (tabPage != 6)   //技能tab
        {
            CommonDebugLog.Log(" tab page is not  6");
            return;
        }
        // Rows are built in id order, so skill id 3 maps to the third row.
        GameObject item = skillObjs[skillId - 1];
        InitGuildSkillItem(item, Singleton<GuildSkillProvider>.Instance.GetConfById(skillId));
        // The count label is rewritten with the same text UpdateTab7Info writes, reflecting the
        // player's current BANGGONG amount.
        Text contri = CommonGameObject.GetChildComponent<Text>(objs[6], "count");
        contri.text = Singleton<ItemProvider>.Instance.GetConfById(107).name + ":" + Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.BANGGONG);
    }

    //技能
    private void UpdateTab7Info()
    {

        GameObject contentObj = CommonGameObject.GetChild(objs[6], "list/Viewport/Content");
        GameObject item = CommonGameObject.GetChild(contentObj, "item");
        Text contri = CommonGameObject.GetChildComponent<Text>(objs[6], "count");
        contri.text = Singleton<ItemProvider>.Instance.GetConfById(107).name + ":" + Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.BANGGONG);
        List<GuildSkillCfg> allConfs = Singleton<GuildSkillProvider>.Instance.GetAllConfig();
        // Sorting by id keeps row positions in line with skill ids for the skillId - 1 lookup in
        // OnGuildSkillLevelUp.
        GameUtil.SortByFunction(allConfs,(GuildSkillCfg e) => {           //排序
            return e.id;
        });
        
        // The rows from an earlier visit are destroyed before rebuilding.
        GameUtil.DestroyObjs(skillObjs);
        for(int i=0;i<allConfs.Count;i++){
            GameUtil.CreateAndInitItem(contentObj,item,(o) => {

                InitGuildSkillItem(o,allConfs[i]);
                skillObjs.Add(o);
            });
        }

    }


    /// <summary>
    /// Costs are for the next level, from base and step values through GetCostByBaseStepAndLevel at
    /// currentSLevel + 1. Each cost is shown red when it exceeds the player's copper or
    /// contribution and green otherwise.
    /// </summary>
    private void InitGuildSkillItem(GameObject o, GuildSkillCfg conf)
    {
        Button up = CommonGameObject.GetChildComponent<Button>(o, "btnLvUp");
        Text name = CommonGameObject.GetChildComponent<Text>(o, "name");
        Text curValue = CommonGameObject.GetChildComponent<Text>(o, "attr/cur");
        Text add = CommonGameObject.GetChildComponent<Text>(o, "attr/add");
        Text cost = CommonGameObject.GetChildComponent<Text>(o, "cost");
        GuildSkillCostCfg costCfg = Singleton<GuildSkillCostProvider>.Instance.GetConfById(conf.id);
        int currentHallLevel = Singleton<GuildManager>.Instance.GetLevel();
        int currentSLevel = Singleton<GuildManager>.Instance.GetSkillLevel(conf.id);
        int coinCost = GameUtil.GetCostByBaseStepAndLevel(costCfg.base_coin, costCfg.step_coin, currentSLevel + 1);
        int guildCost = GameUtil.GetCostByBaseStepAndLevel(costCfg.base_contri, costCfg.step_contri, currentSLevel + 1);
        if (coinCost > Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.TONGQIAN))
        {
            cost.text = "铜币：" + string.Format(StringConst.colorText[(int)QColor.Red], coinCost);
        }
        else
        {
            cost.text = "铜币：" + string.Format(StringConst.colorText[(int)QColor.Green], coinCost);
        }

        if (guildCost > Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.BANGGONG))
        {
            cost.text += "\r\n帮贡：" + string.Format(StringConst.colorText[(int)QColor.Red], guildCost);
        }
        else
        {
            cost.text += "\r\n帮贡：" + string.Format(StringConst.colorText[(int)QColor.Green], guildCost);
        }
        // The cap comes from level_limit at the guild level minus one. With guild level 3 it reads
        // level_limit[2], showing for example "(Lv. 4 / 10)".
        name.text = conf.name + string.Format("(Lv. {0} / {1})", currentSLevel, conf.level_limit[currentHallLevel - 1]);
        // Only the first attribute entry is shown. Its value scales with the level, so value 20 at
        // level 4 shows 80 now and 100 at the next level.
        curValue.text = "当前等级\r\n+" + GameUtil.getAttrValueDesc((int)conf.attr_level[0].key, conf.attr_level[0].value * currentSLevel);
        add.text = "下一等级\r\n+" + GameUtil.getAttrValueDesc((int)conf.attr_level[0].key, (conf.attr_level[0].value * (currentSLevel + 1)));
        AddButtonClick(up, (btn) =>
        {
            // The request carries the skill id, and the GEGuildSkillLevelUp reply redraws only
            // that row through OnGuildSkillLevelUp.
            Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.GuildSkillLevelUp, PBUtil.Int(conf.id));
        });

    }

    //TAB8
    private void UpdateTab8Info(ClientEvent cle)
    {
        //帮会boss
        SkeletonGraphic heroAnimation = CommonGameObject.GetChildComponent<SkeletonGraphic>(objs[7], "boss");
        // The skeleton loads asynchronously, so the attempt count and button below are set before
        // the animation appears. The callback assigns the data, initializes the graphic and then
        // activates it.
        AssetManager.instance.LoadAssetSkeletonDataAsync("nvzhu", "nvzhu", (SkeletonDataAsset skd) =>
        {
            heroAnimation.skeletonDataAsset = skd;
            heroAnimation.startingAnimation = "stand";
            // If AnimationState has not been applied yet,
            // instead of directly setting the AnimationState to play,
            // setting startingAnimation and startingLoop parameters will take less memory (less fragmentation).
            heroAnimation.startingLoop = true;
            heroAnimation.Initialize(true);
            heroAnimation.gameObject.SetActive(true);
            CommonDebugLog.Log(" end  load skeleton  data " + Time.time);
        });
        //剩余挑战次数
        CommonGameObject.GetChildComponent<Text>(objs[7], "remainTimes").text = string.Format("剩余挑战次数：{0}", Singleton<GuildManager>.Instance.BossAttackTimes);

        // The battle button checks the attempt count when clicked.
        Button battleBtn = CommonGameObject.GetChildComponent<Button>(objs[7], "btnBattle");
        AddButtonClick(battleBtn, (o) =>
        {
            // With zero or fewer attempts left, a message appears and no request is sent.
            if (Singleton<GuildManager>.Instance.BossAttackTimes <= 0)
            {
                GameUtil.ShowUIMessage("挑战次数不足！");
                return;
            }
            Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.GuildBossAttack, null);
        });

    }


}
