/*
 * Drives the main screen. OnStart looks up seven player-info labels and 23 buttons by hierarchy
 * path. It then binds each button's click either to opening a view by name through IL_UIManager or
 * to GameUtil.FuncTrace with a fixed integer. OnShow fills the labels, sets the register button's
 * visibility and subscribes to level-up, guild-exit and account-bind events so UpdateMainInfo and
 * OnAccountBind rerun when those fire. It also raises hot-tip registrations and function
 * lock-state checks for badge-bearing buttons, and hides activity buttons whose content is absent.
 * OnStart has to run before OnShow, because every handler reads the fields OnStart fills.
 */
using UnityEngine;
using UnityEngine.UI;
using view;

/// <summary>
/// Extends PanelBase, whose rootObj, AddButtonClick and RegisterEvent every method here relies on.
/// </summary>
public class MainPanel : PanelBase
{


    /// <summary>
    /// Button objects grouped under bg/fun, bg/normal and bg/activity in the prefab; each stays
    /// null until OnStart assigns it, and both the click handlers and OnShow read them.
    /// </summary>
    private GameObject btnSetting;
    private GameObject btnTujian;
    private GameObject btnChat;
    private GameObject btnFriend;
    private GameObject btnMail;
    private GameObject btnMission;
    private GameObject btnSign;
    private GameObject btnShop;
    private GameObject btnNewPlayer;
    private GameObject btnFuli;
    private GameObject btnVip;
    private GameObject btnRegister;
    private GameObject btnSevenDay;
    private GameObject btnKezhan;
    private GameObject btnHuodong;
    private GameObject btnCall;
    private GameObject btnDailyDungeon;
    private GameObject btnWgDungeon;
    private GameObject btnHusong;
    private GameObject btnArena;
    private GameObject btnBoss;
    private GameObject btnGuild;
    private GameObject btnTower;


    /// <summary>
    /// Value labels under bg/info; UpdateMainInfo rewrites all seven each time it runs.
    /// </summary>
    private Text nameText;
    private Text menpaiText;
    private Text yueliText;
    private Text titleText;
    private Text guildText;
    private Text levelText;
    private Text battleText;


    public override void OnStart()
    {
        // Paths are relative to rootObj and must match the prefab hierarchy exactly, including
        // case.
        nameText = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/info/name");
        menpaiText = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/info/items/menpai/desc");
        yueliText = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/info/items/yueli/desc");
        titleText = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/info/items/title/desc");
        guildText = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/info/items/guild/desc");
        levelText = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/info/items/level/desc");
        battleText = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/info/items/battle/desc");


        btnCall = CommonGameObject.GetChild(rootObj, "bg/fun/btnCall");
        btnWgDungeon = CommonGameObject.GetChild(rootObj, "bg/fun/btnWgDungeon");
        btnArena = CommonGameObject.GetChild(rootObj, "bg/fun/btnArena");
        btnHusong = CommonGameObject.GetChild(rootObj, "bg/fun/btnHusong");
        btnBoss = CommonGameObject.GetChild(rootObj, "bg/fun/btnBoss");
        btnDailyDungeon = CommonGameObject.GetChild(rootObj, "bg/fun/btnDailyDungeon");
        btnGuild = CommonGameObject.GetChild(rootObj, "bg/fun/btnGuild");
        btnTower = CommonGameObject.GetChild(rootObj, "bg/fun/btnTower");

        btnSetting = CommonGameObject.GetChild(rootObj, "bg/normal/btnSetting");
        btnTujian = CommonGameObject.GetChild(rootObj, "bg/normal/btnTujian");
        btnMail = CommonGameObject.GetChild(rootObj, "bg/normal/btnMail");
        btnFriend = CommonGameObject.GetChild(rootObj, "bg/normal/btnFriend");
        // The field name and the node name differ: the mission button lives at bg/normal/btnTask.
        btnMission = CommonGameObject.GetChild(rootObj, "bg/normal/btnTask");
        btnChat = CommonGameObject.GetChild(rootObj, "bg/normal/btnChat");

        btnSign = CommonGameObject.GetChild(rootObj, "bg/activity/btnSign");
        btnShop = CommonGameObject.GetChild(rootObj, "bg/activity/btnShop");
        btnNewPlayer = CommonGameObject.GetChild(rootObj, "bg/activity/btnNewPlayer");
        btnFuli = CommonGameObject.GetChild(rootObj, "bg/activity/btnFuli");
        btnVip = CommonGameObject.GetChild(rootObj, "bg/activity/btnVip");
        btnRegister = CommonGameObject.GetChild(rootObj, "bg/activity/btnRegister");
        btnSevenDay = CommonGameObject.GetChild(rootObj, "bg/activity/btnSevenDay");
        // The node here is the lowercase btnkezhan; the lookup path has to match the hierarchy,
        // not the field name.
        btnKezhan = CommonGameObject.GetChild(rootObj, "bg/activity/btnkezhan");
        btnHuodong = CommonGameObject.GetChild(rootObj, "bg/activity/btnHuodong");

        // Buttons in this block open a view by its registered name; the lambda's go argument, the
        // clicked object, is not used.
        AddButtonClick(btnChat, (go) => { Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIChat); });
        AddButtonClick(btnMission, (go) => { Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIMission); });
        AddButtonClick(btnFriend, (go) => { Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIFriend); });
        AddButtonClick(btnMail, (go) => { Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIMail); });
        AddButtonClick(btnSetting, (go) => { Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUISetting); });
        AddButtonClick(btnTujian, (go) => { Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIWugongTujianView); });
        // Function-row buttons route through GameUtil.FuncTrace with a fixed integer per button
        // instead of opening a view directly; the guild button's 17 and the husong button's 21 are
        // the same values MainTopPanel passes for its BANGGONG and HUSONGDIAN add buttons.
        AddButtonClick(btnCall, (go) => { GameUtil.FuncTrace(18); });
        AddButtonClick(btnWgDungeon, (go) => { GameUtil.FuncTrace(19); });
        AddButtonClick(btnArena, (go) => { GameUtil.FuncTrace(20); });
        AddButtonClick(btnHusong, (go) => { GameUtil.FuncTrace(21); });
        AddButtonClick(btnBoss, (go) => { GameUtil.FuncTrace(22); });
        AddButtonClick(btnDailyDungeon, (go) => { GameUtil.FuncTrace(23); });
        AddButtonClick(btnTower, (go) => { GameUtil.FuncTrace(24); });
        AddButtonClick(btnGuild, (go) => { GameUtil.FuncTrace(17); });

        // Activity buttons open their views directly, except btnShop below, which goes through
        // FuncTrace like the function row.
        AddButtonClick(btnSign, (go) => { Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUISign); });
        AddButtonClick(btnNewPlayer, (go) => { Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUINewLogin); });
        AddButtonClick(btnSevenDay, (go) => { Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUISevenDay); });
        AddButtonClick(btnKezhan, (go) => { Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIKezhan); });
        AddButtonClick(btnHuodong, (go) => { Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIHuodong); });

        AddButtonClick(btnShop, (go) => { GameUtil.FuncTrace(30); });
        // btnFuli opens the charge view, the same view MainTopPanel opens when the YUANBAO chip is
        // clicked.
        AddButtonClick(btnFuli, (go) => { Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUICharge); });
        AddButtonClick(btnVip, (go) => { Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIVip); });
        AddButtonClick(btnRegister, (go) => { Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIRegister); });

    }

    /// <summary>
    /// Shows the register button only while AccountType equals 1 and hides it for any other value;
    /// the event argument is ignored, so OnShow can call this with null before the GEAccountBind
    /// subscription takes over.
    /// </summary>
    private void OnAccountBind(ClientEvent e)
    {
        btnRegister.SetActive(Singleton<PlayerManager>.Instance.AccountType == 1);
    }

    /// <summary>
    /// Rebuilds every info label from the player, level, title and guild singletons, wrapping each
    /// value in a rich-text color tag after a fixed label prefix. It ignores its argument, so it
    /// serves both the direct call in OnShow and the level-up and guild-exit events.
    /// </summary>
    private void UpdateMainInfo(ClientEvent e)
    {
        nameText.text = "昵称：<color=#009600>" + Singleton<PlayerManager>.Instance.getName() + "</color>";
        // GetMenpai's result indexes StringConst.jobName directly, so it has to fall inside that
        // array's bounds.
        menpaiText.text = "门派：<color=#009600>" + StringConst.jobName[Singleton<PlayerManager>.Instance.GetMenpai()] + "</color>";
        yueliText.text = "阅历：<color=#009600>" + Singleton<LevelProvider>.Instance.GetCurrentYueliDesc() + "</color>";
        titleText.text = "称号：<color=#009600>" + Singleton<TitleManager>.Instance.GetCurrentTitleName() + "</color>";
        // A guild name is read only when HaveGuild is true and GetGuildInfo returns non-null; in
        // every other case the label shows fixed text without a color tag.
        if (Singleton<GuildManager>.Instance.HaveGuild() && (Singleton<GuildManager>.Instance.GetGuildInfo() != null))
        {
            guildText.text = "帮会：<color=#009600>" + Singleton<GuildManager>.Instance.GetGuildInfo().Name + "</color>";
        }
        else
        {
            guildText.text = "帮会：暂无帮会";
        }
        // string.Format puts the level number into the same colored template used for the other
        // labels; the battle-score line follows the same pattern.
        levelText.text = string.Format("等级：<color=#009600>{0}</color>", Singleton<PlayerManager>.Instance.GetLevel());
        battleText.text = string.Format("战力：<color=#009600>{0}</color>", Singleton<PlayerManager>.Instance.BattleScore);
    }

    /// <summary>
    /// Refreshes the labels before subscribing, so the panel is correct on first display, then
    /// registers event handlers, hot-tip badges and lock checks.
    /// </summary>
    public override void OnShow()
    {
        UpdateMainInfo(null);
        OnAccountBind(null);
        // Only level-up and guild-exit are wired to UpdateMainInfo here; within this panel, other
        // changes such as title or battle score are picked up by the next OnShow call.
        RegisterEvent(GameEventID.GEPlayerLevelUp, UpdateMainInfo);
        RegisterEvent(GameEventID.GEGuildExit, UpdateMainInfo);
        RegisterEvent(GameEventID.GEAccountBind, OnAccountBind);


        // Each GERegisterHotTips event carries three parameters in this order: this panel, the
        // target button, and an array of a StringKey plus two floats. The sign, mail, task and
        // chat buttons use 8f, 8f; the function and activity buttons further down use 5f, 5f.
        // AddEvent is passed false here, unlike the lock-state events below.
        ClientEvent chatTips = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
        chatTips.AddParameter(this);
        chatTips.AddParameter(btnSign);
        chatTips.AddParameter(new object[] { StringKey.SIGN_TIPS, 8f, 8f });

        ClientEvent mailtips = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
        mailtips.AddParameter(this);
        mailtips.AddParameter(btnMail);
        mailtips.AddParameter(new object[] { StringKey.MAIL_TIPS, 8f, 8f });

        ClientEvent tasktips = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
        tasktips.AddParameter(this);
        tasktips.AddParameter(btnMission);
        tasktips.AddParameter(new object[] { StringKey.TASK_TIPS, 8f, 8f });

        ClientEvent friendtips = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
        friendtips.AddParameter(this);
        // Despite the variable name, this registration targets btnChat with CHAT_TIPS.
        friendtips.AddParameter(btnChat);
        friendtips.AddParameter(new object[] { StringKey.CHAT_TIPS, 8f, 8f });


        // From here on the badges use the smaller 5f pair; btnTower gets a lock check below but no
        // hot tip.
        ClientEvent calltips = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
        calltips.AddParameter(this);
        calltips.AddParameter(btnCall);
        calltips.AddParameter(new object[] { StringKey.CALL_TIPS, 5f, 5f });

        ClientEvent dungeontips = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
        dungeontips.AddParameter(this);
        dungeontips.AddParameter(btnWgDungeon);
        dungeontips.AddParameter(new object[] { StringKey.WGDUNGEON_TIPS, 5f, 5f });

        ClientEvent duneontips = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
        duneontips.AddParameter(this);
        duneontips.AddParameter(btnArena);
        duneontips.AddParameter(new object[] { StringKey.ARENA_TIPS, 5f, 5f });

        ClientEvent fubentips = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
        fubentips.AddParameter(this);
        fubentips.AddParameter(btnHusong);
        fubentips.AddParameter(new object[] { StringKey.HUSONG_TIPS, 5f, 5f });

        ClientEvent shutips = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
        shutips.AddParameter(this);
        shutips.AddParameter(btnBoss);
        shutips.AddParameter(new object[] { StringKey.BOSS_TIPS, 5f, 5f });

        ClientEvent kezhantips = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
        kezhantips.AddParameter(this);
        kezhantips.AddParameter(btnDailyDungeon);
        kezhantips.AddParameter(new object[] { StringKey.DAILYNGEON_TIPS, 5f, 5f });

        ClientEvent haotips = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
        haotips.AddParameter(this);
        haotips.AddParameter(btnGuild);
        haotips.AddParameter(new object[] { StringKey.GUILD_TIPS, 5f, 5f });

        ClientEvent newtips = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
        newtips.AddParameter(this);
        newtips.AddParameter(btnNewPlayer);
        newtips.AddParameter(new object[] { StringKey.ACTIVITY_NEW_LOGIN, 5f, 5f });

        ClientEvent seventips = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
        seventips.AddParameter(this);
        seventips.AddParameter(btnSevenDay);
        seventips.AddParameter(new object[] { StringKey.ACTIVITY_SEVEN_LOGIN, 5f, 5f });

        ClientEvent actTips = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
        actTips.AddParameter(this);
        actTips.AddParameter(btnKezhan);
        actTips.AddParameter(new object[] { StringKey.ACTIVITY_KE_ZHAN, 5f, 5f });

        ClientEvent ver = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
        ver.AddParameter(this);
        ver.AddParameter(btnHuodong);
        ver.AddParameter(new object[] { StringKey.HUODONG_TIPS, 5f, 5f });

        // Each GECheckGameFunLockState event carries the button, its FunId, false and a two-float
        // array of 0.6f. Seven function buttons are checked this way; btnCall gets a hot tip but
        // no lock check.
        ClientEvent FubenTips = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GECheckGameFunLockState);
        FubenTips.AddParameter(btnDailyDungeon);
        FubenTips.AddParameter(FunId.BRANCH_DUNGEON);
        FubenTips.AddParameter(false);
        FubenTips.AddParameter(new object[] { 0.6f, 0.6f });

        ClientEvent ShimenTips = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GECheckGameFunLockState);
        // ShimenTips targets btnHusong with FunId.HUSONG; variable names in this block do not
        // always match their button.
        ShimenTips.AddParameter(btnHusong);
        ShimenTips.AddParameter(FunId.HUSONG);
        ShimenTips.AddParameter(false);
        ShimenTips.AddParameter(new object[] { 0.6f, 0.6f });

        ClientEvent ArenaTips = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GECheckGameFunLockState);
        ArenaTips.AddParameter(btnArena);
        ArenaTips.AddParameter(FunId.ARENA);
        ArenaTips.AddParameter(false);
        ArenaTips.AddParameter(new object[] { 0.6f, 0.6f });

        ClientEvent TowerTips = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GECheckGameFunLockState);
        TowerTips.AddParameter(btnTower);
        TowerTips.AddParameter(FunId.TOWER);
        TowerTips.AddParameter(false);
        TowerTips.AddParameter(new object[] { 0.6f, 0.6f });

        ClientEvent BossTips = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GECheckGameFunLockState);
        BossTips.AddParameter(btnBoss);
        BossTips.AddParameter(FunId.WORLD_BOSS);
        BossTips.AddParameter(false);
        BossTips.AddParameter(new object[] { 0.6f, 0.6f });

        ClientEvent WgTips = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GECheckGameFunLockState);
        WgTips.AddParameter(btnWgDungeon);
        WgTips.AddParameter(FunId.WUGONG_DUNGEON);
        WgTips.AddParameter(false);
        WgTips.AddParameter(new object[] { 0.6f, 0.6f });

        ClientEvent GuildTips = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GECheckGameFunLockState);
        GuildTips.AddParameter(btnGuild);
        GuildTips.AddParameter(FunId.GUILD);
        GuildTips.AddParameter(false);
        GuildTips.AddParameter(new object[] { 0.6f, 0.6f });

        // The three checks below only hide buttons; nothing in this panel sets them active again.
        if (Singleton<PlayerManager>.Instance.IsSevenMissionOutDate())
        {
            btnSevenDay.gameObject.SetActive(false);
        }

        // An empty ActiveIds list hides the activity button.
        if (Singleton<HuodongManager>.Instance.ActiveIds.Count == 0)
        {
            btnHuodong.SetActive(false);
        }
        if (Singleton<PlayerManager>.Instance.GetNewLoginMission() == null)
        {
            btnNewPlayer.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Adds nothing to PanelBase's close handling.
    /// </summary>
    public override void OnClose()
    {
        base.OnClose();
    }

    private void OnFunctionButtonClick(GameObject go, FunctionType type)
    {
    }
}
