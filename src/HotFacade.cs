/*
 * Static entry points that forward calls from outside into the game's singletons. Main starts the
 * client in a fixed order: all config providers load, the UI and network managers initialise, the
 * background view opens, the login state activates, the tools view opens and background music
 * plays. The other methods pass server messages, disconnects, per-frame updates, UI lifecycle
 * calls and external messages to IL_NetManager, ClientEventManager, GameStateManager, IL_UIManager
 * and ExtraInterfaceManager.
 */
using UnityEngine;
using view;

public class HotFacade
{
    public static void Main()
    {
        Debug.Log("call main ===========");
        // Config providers load before any manager initialises or the login state starts, so code
        // reached from those steps can read config by id.
        InitStaticConfig();
        Singleton<IL_UIManager>.Instance.Init();
        Singleton<IL_NetManager>.Instance.Init();
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIBackground, true, null, null);
        // The login state is entered only after both managers are initialised and the background
        // view is shown; the tools view opens after it.
        GameStateManager.Instance.SetActiveState(GameStateType.ELogin);
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUITools, true, null, null);
        AudioManager.instance.PlayBackAudio("sound_bg");
    }

    /// <summary>
    /// Calls init on each config provider in turn. DianjiManager reads DianjiProvider and
    /// DianjiDetailProvider through GetConfById, so both must be loaded before any dianji message
    /// is handled. A new provider is loaded only if its init is added here.
    /// </summary>
    public static void InitStaticConfig()
    {
        MainDungeonProvider.Instance.init();
        BattlePosProvider.Instance.init();
        MissionProvider.Instance.init();
        ItemLvUpProvider.Instance.init();
        StaticStringProvider.Instance.init();
        MainDungeonRewardProvider.Instance.init();
        TowerLayerProvider.Instance.init();
        FuncShopProvider.Instance.init();
        RankRewardProvider.Instance.init();
        FunOpenProvider.Instance.init();
        TraceDescProvider.Instance.init();
        TraceFunProvider.Instance.init();
        DropProvider.Instance.init();
        GuildProvider.Instance.init();
        GuildSkillLevelUpProvider.Instance.init();
        EliteChapterProvider.Instance.init();
        EliteDungeonProvider.Instance.init();
        MenpaiProvider.Instance.init();
        MenpaiLevelAttrProvider.Instance.init();
        WugongProvider.Instance.init();
        ItemProvider.Instance.init();
        ItemDropProvider.Instance.init();
        AbilityProvider.Instance.init();
        BuffProvider.Instance.init();
        EquipProvider.Instance.init();
        EquipStrenExpProvider.Instance.init();
        MenpaiMasterProvider.Instance.init();
        MenpaiPvpRewardProvider.Instance.init();
        MenpaiXiulianCostProvider.Instance.init();
        DianjiProvider.Instance.init();
        DianjiDetailProvider.Instance.init();
        QizhenProvider.Instance.init();
        QizhenMaiProvider.Instance.init();
        QizhenMaiItemProvider.Instance.init();
        QizhenLsProvider.Instance.init();
        WugongStrenCostProvider.Instance.init();
        WugongFormationProvider.Instance.init();
        AttrNameProvider.Instance.init();
        WugongJJCostProvider.Instance.init();
        ZhenEffectProvider.Instance.init();
        LevelProvider.Instance.init();
        BuffLvUpProvider.Instance.init();
        ZhenfaProvider.Instance.init();
        ZhenfaAttrProvider.Instance.init();
        ZhenfaCostProvider.Instance.init();
        DailyDungeonProvider.Instance.init();
        WuxueDungeonProvider.Instance.init();
        HusongProvider.Instance.init();
        HusongFreshProvider.Instance.init();
        ZhushuProvider.Instance.init();
        WgBreakProvider.Instance.init();
        ExpSwallowExpProvider.Instance.init();
        ArenaRankRewardProvider.Instance.init();
        DailyMissionRewardProvider.Instance.init();
        TitleProvider.Instance.init();
        ServerDayProvider.Instance.init();
        SevenDayItemProvider.Instance.init();
        BossMissionProvider.Instance.init();
        GuideProvider.Instance.init();
        VipProvider.Instance.init();
        ProductProvider.Instance.init();
        HuodongProvider.Instance.init();
        AccChargeProvider.Instance.init();
        HuodongGiftProvider.Instance.init();
        HuodongExchangeProvider.Instance.init();
        HuodongCallProvider.Instance.init();
        HuodongTurntableProvider.Instance.init();
        WgZsCostProvider.Instance.init();
        ShopFreshCostProvider.Instance.init();
        BuyTongbiProvider.Instance.init();
        SystemProvider.Instance.init();
        HuodongAccLoginProvider.Instance.init();
        AdShopProvider.Instance.init();
        AdProcessProvider.Instance.init();
        HusongLvProvider.Instance.init();
        EquipStrenAttrProvider.Instance.init();
        GuildSkillProvider.Instance.init();
        GuildSkillCostProvider.Instance.init();
        GuildMillProvider.Instance.init();
        GuildMillOrderProvider.Instance.init();
    }

    /// <summary>
    /// Reads a short message id and then a byte block from the buffer, in that order, and hands
    /// both to IL_NetManager.ProcessServerEvent.
    /// </summary>
    public static void OnServerMessage(ByteBuffer buffer)
    {
        int msgId = buffer.ReadShort();
        byte[] data = buffer.ReadBytes();
        Singleton<IL_NetManager>.Instance.ProcessServerEvent(msgId, data);
    }

    public static void OnDisConnect()
    {
        Singleton<IL_NetManager>.Instance.OnDisConnect();
    }

    /// <summary>
    /// On each call, queued client events are processed first, and then the game state is advanced
    /// by Unity's Time.deltaTime.
    /// </summary>
    public static void Update()
    {
        ClientEventManager.GetInstance().OnUpdate();
        GameStateManager.GetInstance().OnUpdate(UnityEngine.Time.deltaTime);
    }

    /// <summary>
    /// UIAwake passes the GameObject, while UIShow, UIClose and UIDestroy pass the view name; each
    /// forwards to the matching IL_UIManager call.
    /// </summary>
    public static void UIAwake(GameObject go)
    {
        Singleton<IL_UIManager>.Instance.CallUIStart(go);
    }

    public static void UIShow(string name)
    {
        Singleton<IL_UIManager>.Instance.CallUIShow(name);
    }

    public static void UIClose(string name)
    {
        Singleton<IL_UIManager>.Instance.CallUIClose(name);
    }

    public static void UIDestroy(string name)
    {
        Singleton<IL_UIManager>.Instance.CallUIDestroy(name);
    }

    /// <summary>
    /// The info string is passed unchanged to ExtraInterfaceManager.ProcessClientInfo.
    /// </summary>
    public static void OnExternalMessage(string info)
    {
        ExtraInterfaceManager.ProcessClientInfo(info);
    }
}
