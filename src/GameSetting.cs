/// <summary>
/// Names each UI view by a string held in a public static readonly field, and ends with one int
/// table of levels. Using a field instead of repeating the literal gives one place to change a
/// view's name. Any comparison sees the string, not the field name, and the two differ in several
/// places: NameUIShowCombat holds "BattleView", NameUIRank holds "GuildRankView", NameUIItemShow
/// holds "ItemGainView" and NameUIDjYanduSpeed holds "YanduSpeedView". Because the fields are
/// readonly rather than const, their values are read at run time and cannot serve as switch case
/// labels.
/// </summary>
public class GameSetting
{
    //主场景
    public static readonly string NameUIBackground = "BackgroundView";

    //登陆
    public static readonly string NameUILogin = "LoginView";

    //选择服务器
    public static readonly string NameUIServer = "ServerView";

    //小工具
    public static readonly string NameUITools = "ToolsView";

    /// <summary>
    /// Like every field here, it can only be assigned in its initializer, so assigning to it
    /// anywhere else does not compile.
    /// </summary>
    public static readonly string NameUINotice = "NoticeView";

    //boss界面
    public static readonly string NameUIBoss = "BossView";

    //加载界面
    public static readonly string NameUILoading = "LoadingView";

    //七天乐
    public static readonly string NameUISevenDay = "SevenDayView";

    //客栈界面
    public static readonly string NameUIKezhan = "KezhanView";

    //主界面
    public static readonly string NameUIMain = "MainView";

    //护送界面
    public static readonly string NameUIHusong = "HusongView";

    //活动界面
    public static readonly string NameUIHuodong = "HuodongView";

    //VIP界面
    public static readonly string NameUIVip = "VipView";

    //充值
    public static readonly string NameUICharge = "ChargeView";

    //boss排行榜
    public static readonly string NameUIBossRank = "BossRankView";

    //boss任务
    public static readonly string NameUIBossMission = "BossMissonView";

    /// <summary>
    /// Separate from NameUILogin's "LoginView". String comparison is exact and case-sensitive, so
    /// neither name matches the other.
    /// </summary>
    public static readonly string NameUINewLogin = "NewLoginView";

    /// <summary>
    /// The boss views are BossView, BossRankView, BossMissonView, this one and BossRecordView
    /// below. Each holds a distinct string, so each names a different view.
    /// </summary>
    public static readonly string NameUIBossReward = "BossRewardView";

    public static readonly string NameUIBossRecord = "BossRecordView";

    //日常本
    public static readonly string NameUIDailyDungeon = "DailyDungeonView";

    //武功本
    public static readonly string NameUIWgDungeon = "WgDungeonView";

    //门派
    public static readonly string NameUIMenpai = "MenpaiView";

    //主界面的顶部界面
    public static readonly string NameUIMainTop = "MainTopView";

    //主界面的底部界面
    public static readonly string NameUIMainBottom = "MainBottomView";

    //阵法界面
    public static readonly string NameUIFormation = "FormationView";

    //武功强化界面
    public static readonly string NameUIWugongStren = "WugongStrenView";

    //武功进阶界面
    public static readonly string NameUIWugongJingjie = "WugongJingjieView";

    //副本界面
    public static readonly string NameUIDungeon = "DungeonView";

    //武功修炼界面
    public static readonly string NameUIWugong = "WugongView";

    //点迹详情
    public static readonly string NameUIDianjiDetail = "DianjiDetailView";

    //背包
    public static readonly string NameUIBag = "BagView";

    //武功图鉴
    public static readonly string NameUIWugongTujianView = "WugongTujianView";

    //道具合并选择
    public static readonly string NameUIItemSelect = "ItemSelectView";

    //战斗界面
    public static readonly string NameUIShowCombat = "BattleView";

    //战斗结算
    public static readonly string NameUIBattleResult = "BattleResultView";

    //角色注册
    public static readonly string NameUIRegister = "RegisterView";

    //账号选择
    public static readonly string NameUIAccounts = "AccountView";

    //创建角色
    public static readonly string NameUICreateChar = "CreateView";

    //系统设置
    public static readonly string NameUISetting = "SettingView";

    //GM
    public static readonly string NameUIGm = "GmView";

    //GM选择界面
    public static readonly string NameUIGmChoose = "GmChooseView";

    //行会
    public static readonly string NameUIGuildMain = "GuildMainView";

    //行会
    public static readonly string NameUIGuildContri = "GuildContriView";

    //行会
    public static readonly string NameUIGuildMemberSetting = "GuildMemberSettingView";

    //行会
    public static readonly string NameUIGuildLog = "GuildLogView";

    //器阵选择界面
    public static readonly string NameUIQizhenSelect = "QizhenSelectView";

    //商店
    public static readonly string NameUIShop = "ShopView";

    //提示弹窗
    public static readonly string NameUIPrompt = "PromptView";

    //道具tips
    public static readonly string NameUIItemDetail = "ItemDetailView";

    //副本宝箱
    public static readonly string NameUIDungeonBox = "DungeonBoxView";

    //画卷详情
    public static readonly string NameUIItemBookDetail = "ItemBookDetailView";

    //武器详情
    public static readonly string NameUIEquipDetail = "EquipDetailView";

    //武器操作
    public static readonly string NameUIEquipOperation = "EquipOperationView";

    //武器转换
    public static readonly string NameUIEquipSelectEx2 = "EquipSelectEx2View";

    //武器转换
    public static readonly string NameUIEquipSelectEX = "EquipSelectEXView";

    //出售
    public static readonly string NameUISell = "SellView";

    //选择角色
    public static readonly string NameUIBagChoose = "BagChooseView";

    //物品品阶变化
    public static readonly string NameUIItemQuality = "ItemQualityView";

    //物品获得界面
    public static readonly string NameUIItemShow = "ItemGainView";

    /// <summary>
    /// The value is the field name minus the NameUI prefix, unlike NameUIItemShow above, whose
    /// value is "ItemGainView".
    /// </summary>
    public static readonly string NameUIItemNumSelect = "ItemNumSelectView";

    //武功宝箱
    public static readonly string NameUIItemBoxSelect1 = "ItemBoxSelect1View";

    //装备宝箱
    public static readonly string NameUIItemBoxSelect2 = "ItemBoxSelect2View";

    //掉落查看
    public static readonly string NameUIItemDrop = "ItemDropView";

    //排行榜
    public static readonly string NameUIRank = "GuildRankView";

    //充值
    public static readonly string NameUIRecharge = "RechargeView";

    public static readonly string NameUIMail = "MailView";

    /// <summary>
    /// "AdShopView" and the "AdsView" held by NameUIAdsView are distinct strings, so the two fields
    /// name different views.
    /// </summary>
    public static readonly string NameUIAdShop = "AdShopView";

    //华山之巅
    public static readonly string NameUIArena = "ArenaView";

    //排行奖励
    public static readonly string NameUIArenaRankReward = "ArenaRankRewardView";

    //对手选择界面
    public static readonly string NameUIArenaChoose = "ArenaChooseView";
    
    //签到界面
    public static readonly string NameUISign = "SignView";

    //英雄召唤界面
    public static readonly string NameUIHeroCall = "HeroCallView";

    //招募界面
    public static readonly string NameUIHeroCreate = "HeroCreateView";

    //任务界面
    public static readonly string NameUIMission = "MissionView";

    //好友界面
    public static readonly string NameUIFriend = "FriendView";

    //聊天界面
    public static readonly string NameUIChat = "ChatView";

    /// <summary>
    /// Has no comment of its own but follows the usual rule: field NameUIGuide, value "GuideView".
    /// </summary>
    public static readonly string NameUIGuide = "GuideView";

    /// <summary>
    /// 商城界面
    /// </summary>
    public static readonly string NameUIFuncShop = "FuncShopView";

    //古城界面
    public static readonly string NameUITower = "TowerView";

    //古城领主界面
    public static readonly string NameUITowerLeader = "TowerLeaderView";

    //属性详情
    public static readonly string NameUIHeroAttrDetail = "HeroAttrDetailView";

    //军机阁转换
    public static readonly string NameUIHeroTrans = "HeroTransView";

    //非重复武器选择
    public static readonly string NameUIEquipSelect = "EquipSelectView";

    //月例
    public static readonly string NameUIYueli = "YueliView";

    /// <summary>
    /// "TitleView" and "TitleAttrDetailView" share only a stem. Exact comparison treats them as
    /// unrelated names.
    /// </summary>
    public static readonly string NameUITitle = "TitleView";

    public static readonly string NameUITitleAttrDetail = "TitleAttrDetailView";

    public static readonly string NameUIJmAttrDetail = "JmAttrDetailView";

    public static readonly string NameUIHelp = "HelpView";

    public static readonly string NameUILingshu = "LingshuView";

    /// <summary>
    /// Distinct from "QizhenSelectView" and "QizhenListView". Each select or list view has its own
    /// string.
    /// </summary>
    public static readonly string NameUIRongzhenSelect = "RongzhenSelectView";

    public static readonly string NameUIDjYanduiList = "DjYanduiListView";

    /// <summary>
    /// The value drops the Dj of the field name, while NameUIDjYanduiList keeps it in
    /// "DjYanduiListView". Search for "YanduSpeedView" when tracing this view.
    /// </summary>
    public static readonly string NameUIDjYanduSpeed = "YanduSpeedView";

    public static readonly string NameUIOfflineReward = "OfflineRewardView";

    /// <summary>
    /// "ZhushuView" and "ZhushuDetailView" differ only by Detail, and exact comparison keeps them
    /// apart.
    /// </summary>
    public static readonly string NameUIZhushu = "ZhushuView";

    public static readonly string NameUIZhushuDetail = "ZhushuDetailView";

    public static readonly string NameUIQizhenList = "QizhenListView";

    public static readonly string NameUIShangzhenSetting = "ShangzhenSettingView";

    /// <summary>
    /// The Wg fields from here to NameUIWgZsStrenView keep the Wg abbreviation in both the field
    /// name and the value.
    /// </summary>
    public static readonly string NameUIWgAttrDetail = "WgAttrDetailView";

    public static readonly string NameUIWgChoose = "WgChooseView";

    public static readonly string NameUIWgSort = "WgSortView";

    public static readonly string NameUIWgFormationDetail = "WgFormationDetailView";

    /// <summary>
    /// From this field to NameUIMenpaiRankView, the field names themselves end in View. Each value
    /// is still the name minus the NameUI prefix, for example "WgZsStrenView".
    /// </summary>
    public static readonly string NameUIWgZsStrenView = "WgZsStrenView";

    /// <summary>
    /// Four purchase views, one per line. Each value is its field name minus the NameUI prefix.
    /// </summary>
    public static readonly string NameUIBuyTongbiView = "BuyTongbiView";
    public static readonly string NameUIBuyXuexiView = "BuyXuexiView";
    public static readonly string NameUIBuyWuxueView = "BuyWuxueView";
    public static readonly string NameUIBuyLingwuView = "BuyLingwuView";

    public static readonly string NameUIAdsView = "AdsView";

    /// <summary>
    /// Distinct from both "MenpaiView" and "GuildRankView", so it names its own view.
    /// </summary>
    public static readonly string NameUIMenpaiRankView = "MenpaiRankView";

    /// <summary>
    /// Six levels at indexes 0 to 5: index 0 holds 0, then 40 to 120 in steps of 20, so
    /// MenpaiNeedLevel[3] is 80. Index 6 or above throws IndexOutOfRangeException, and readonly
    /// leaves each element open to reassignment.
    /// </summary>
    public static readonly int[] MenpaiNeedLevel = { 0, 40, 60, 80, 100, 120 };
}
