/*
 * Turns a view name into a loaded panel instance and drives that panel's lifecycle. Init fits the
 * canvas scaler to the screen and fills the name-to-type, layer and bottom-bar tables. ShowView
 * either updates a pending load, re-shows or hides an existing panel, or records the request and
 * asks UIManager to create the window. CallUIStart then builds the panel from the recorded
 * request, and CallUIShow, CallUIClose and CallUIDestroy forward later lifecycle callbacks by
 * name. A name moves from loadingViewMap to loadedViewMap in CallUIStart and leaves loadedViewMap
 * in CallUIDestroy.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace view
{
    public class IL_UIManager : Singleton<IL_UIManager>
    {
        /// <summary>
        /// 已经加载的窗口<UI 名字, UI 对象>
        /// </summary>
        private Dictionary<string, PanelBase> loadedViewMap = new Dictionary<string, PanelBase>();

        /// <summary>
        /// 正在加载的窗口<UI 名字, 是否 Active, Args, CallBack> 
        /// </summary>
        private Dictionary<string, Tuple<bool, object[], Action>> loadingViewMap =
            new Dictionary<string, Tuple<bool, object[], Action>>();

        /// <summary>
        /// 窗口层级设置
        /// 默认值是 2
        /// 层级配置如下
        /// 1: 背景层
        /// 2: 默认UI层
        /// 3: 设置层(新手引导, Loading 界面)
        /// </summary>
        private Dictionary<string, int> panelLayerConfig = new Dictionary<string, int>();

        /// <summary>
        /// Panels named here are only deactivated when hidden, so their instance and state survive;
        /// every other panel is destroyed on hide.
        /// </summary>
        private List<String> mainBottomUiName = new List<string>();

        /// <summary>
        /// Read by CallUIStart to pick the panel class to instantiate for a newly loaded window
        /// object, matched by the object's name.
        /// </summary>
        private Dictionary<string, Type> typeMap = new Dictionary<string, Type>();

        /// <summary>
        /// UI 初始化.
        /// </summary>
        public void Init()
        {
            // 按宽度做匹配
            float referenceWith = UIManager.instance.CanvasScaler.referenceResolution.x;
            float referenceHeigth = UIManager.instance.CanvasScaler.referenceResolution.y;
            float widthRatio = Screen.width / referenceWith;
            float heigthRatio = Screen.height / referenceHeigth;

            // When the screen is relatively wider than the reference, minRatio equals heigthRatio,
            // so matchValue becomes 1 and the scaler matches height. For example, a 720x1280
            // reference on a 1440x1280 screen gives ratios 2 and 1, so matchValue is 1. Otherwise
            // it stays 0 and the scaler matches width.
            float minRatio = Mathf.Min(widthRatio, heigthRatio);
            float matchValue = 0;
            if (widthRatio > heigthRatio)
            {
                matchValue = minRatio / heigthRatio;
            }
            else
            {
                matchValue = 0;
            }

            UIManager.instance.CanvasScaler.matchWidthOrHeight = matchValue;

            // Every name passed to ShowView needs an entry here. A missing name never leaves
            // loadingViewMap, because CallUIStart returns before removing it, so later ShowView
            // calls for that name only overwrite the pending entry.
            typeMap[GameSetting.NameUIBackground] = typeof(BackgroundPanel);
            typeMap[GameSetting.NameUILoading] = typeof(LoadingPanel);
            typeMap[GameSetting.NameUILogin] = typeof(LoginPanel);
            typeMap[GameSetting.NameUIServer] = typeof(ServerPanel);

            typeMap[GameSetting.NameUICreateChar] = typeof(CreateCharPanel);
            typeMap[GameSetting.NameUITools] = typeof(ToolsPanel);
            typeMap[GameSetting.NameUIGm] = typeof(GmPanel);
            typeMap[GameSetting.NameUIGmChoose] = typeof(GmChoosePanel);
            typeMap[GameSetting.NameUIMainBottom] = typeof(MainBottomPanel);

            typeMap[GameSetting.NameUINewLogin] = typeof(NewLoginPanel);
            typeMap[GameSetting.NameUIMenpai] = typeof(MenpaiPanel);
            typeMap[GameSetting.NameUIDailyDungeon] = typeof(DailyDungeonPanel);
            typeMap[GameSetting.NameUIWgDungeon] = typeof(WgDungeonPanel);
            typeMap[GameSetting.NameUIMain] = typeof(MainPanel);
            typeMap[GameSetting.NameUIWugong] = typeof(WugongPanel);
            typeMap[GameSetting.NameUIMainTop] = typeof(MainTopPanel);
            typeMap[GameSetting.NameUISign] = typeof(SignPanel);
            typeMap[GameSetting.NameUIHusong] = typeof(HusongPanel);
            typeMap[GameSetting.NameUIFormation] = typeof(FormationPanel);
            typeMap[GameSetting.NameUIBossRank] = typeof(BossRankPanel);
            typeMap[GameSetting.NameUIRank] = typeof(RankPanel);
            typeMap[GameSetting.NameUIBossReward] = typeof(BossRewardPanel);
            typeMap[GameSetting.NameUIBossMission] = typeof(BossMissionPanel);
            typeMap[GameSetting.NameUIBossRecord] = typeof(BossRecordPanel);

            typeMap[GameSetting.NameUIWugongStren] = typeof(WugongStrenPanel);
            typeMap[GameSetting.NameUIWugongJingjie] = typeof(WugongJingjiePanel);
            typeMap[GameSetting.NameUIEquipSelect] = typeof(EquipSelectPanel);
            typeMap[GameSetting.NameUIEquipSelectEX] = typeof(EquipSelectExPanel);
            typeMap[GameSetting.NameUIEquipSelectEx2] = typeof(EquipSelectEx2Panel);
            typeMap[GameSetting.NameUIQizhenSelect] = typeof(QizhenSelectPanel);
            typeMap[GameSetting.NameUIWgZsStrenView] = typeof(WugognZsStrenPanel);

            typeMap[GameSetting.NameUICharge] = typeof(ChargePanel);
            typeMap[GameSetting.NameUIBag] = typeof(BagPanel);
            typeMap[GameSetting.NameUIHuodong] = typeof(HuodongPanel);
            typeMap[GameSetting.NameUIDungeon] = typeof(DungeonPanel);
            typeMap[GameSetting.NameUIKezhan] = typeof(KezhanPanel);
            typeMap[GameSetting.NameUIDianjiDetail] = typeof(DianjiDetailPanel);
            typeMap[GameSetting.NameUIMail] = typeof(MailPanel);
            typeMap[GameSetting.NameUIFriend] = typeof(FriendPanel);
            typeMap[GameSetting.NameUIMission] = typeof(MissionPanel);
            typeMap[GameSetting.NameUIChat] = typeof(ChatPanel);
            typeMap[GameSetting.NameUIBoss] = typeof(BossPanel);
            typeMap[GameSetting.NameUIArena] = typeof(ArenaPanel);
            typeMap[GameSetting.NameUIArenaRankReward] = typeof(ArenaRankRewardPanel);
            typeMap[GameSetting.NameUIArenaChoose] = typeof(ArenaChoosePanel);

            typeMap[GameSetting.NameUIHeroCall] = typeof(HeroCallPanel);
            typeMap[GameSetting.NameUIWugongTujianView] = typeof(WugongTujianPanel);
            typeMap[GameSetting.NameUISevenDay] = typeof(SevenDayPanel);
            typeMap[GameSetting.NameUIVip] = typeof(VipPanel);
            typeMap[GameSetting.NameUISetting] = typeof(SettingPanel);
            typeMap[GameSetting.NameUIShowCombat] = typeof(BattlePanael);
            typeMap[GameSetting.NameUIBattleResult] = typeof(BattleResultPanel);
            typeMap[GameSetting.NameUIItemShow] = typeof(ItemShowPanel);
            typeMap[GameSetting.NameUIFuncShop] = typeof(FuncShopPanel);
            typeMap[GameSetting.NameUITower] = typeof(TowerPanel);
            typeMap[GameSetting.NameUITowerLeader] = typeof(TowerLeaderPanel);
            typeMap[GameSetting.NameUIItemNumSelect] = typeof(ItemNumSelectPanel);
            typeMap[GameSetting.NameUIItemBoxSelect1] = typeof(ItemBoxSelect1Panel);
            typeMap[GameSetting.NameUIItemBoxSelect2] = typeof(ItemBoxSelect2Panel);
            typeMap[GameSetting.NameUIRegister] = typeof(RegisterPanel);
            typeMap[GameSetting.NameUIAccounts] = typeof(AccountPanel);
            typeMap[GameSetting.NameUIGuildMain] = typeof(GuildMainPanel);
            typeMap[GameSetting.NameUIGuildContri] = typeof(GuildContriPanel);
            typeMap[GameSetting.NameUIGuildMemberSetting] = typeof(GuildMemberSettingPanel);
            typeMap[GameSetting.NameUIGuildLog] = typeof(GuildLogPanel);
            typeMap[GameSetting.NameUIHeroAttrDetail] = typeof(HeroAttrDetailPanel);
            typeMap[GameSetting.NameUIEquipDetail] = typeof(EquipDetailPanel);
            typeMap[GameSetting.NameUIEquipOperation] = typeof(EquipOperationPanel);
            typeMap[GameSetting.NameUIItemDetail] = typeof(ItemDetailPanel);
            typeMap[GameSetting.NameUIPrompt] = typeof(PromptPanel);
            typeMap[GameSetting.NameUISell] = typeof(SellPanel);
            typeMap[GameSetting.NameUIBagChoose] = typeof(BagChoosePanel);
            typeMap[GameSetting.NameUIItemQuality] = typeof(ItemQualityPanel);
            typeMap[GameSetting.NameUIDungeonBox] = typeof(DungeonBoxPanel);
            typeMap[GameSetting.NameUIItemBookDetail] = typeof(BookDetailPanel);
            typeMap[GameSetting.NameUIYueli] = typeof(YueliPanel);
            typeMap[GameSetting.NameUITitle] = typeof(TitlePanel);
            typeMap[GameSetting.NameUITitleAttrDetail] = typeof(TitleAttrDetailPanel);
            typeMap[GameSetting.NameUIJmAttrDetail] = typeof(JmAttrDetailPanel);
            typeMap[GameSetting.NameUIHelp] = typeof(HelpPanel);
            typeMap[GameSetting.NameUILingshu] = typeof(LingshuPanel);
            typeMap[GameSetting.NameUIRongzhenSelect] = typeof(RongzhenSelectPanel);
            typeMap[GameSetting.NameUIDjYanduiList] = typeof(DjYanduiListPanel);
            typeMap[GameSetting.NameUIDjYanduSpeed] = typeof(YanduSpeedPanel);
            typeMap[GameSetting.NameUIOfflineReward] = typeof(OfflineRewardPanel);
            typeMap[GameSetting.NameUIZhushu] = typeof(ZhushuPanel);
            typeMap[GameSetting.NameUIZhushuDetail] = typeof(ZhushuDetailPanel);
            typeMap[GameSetting.NameUIQizhenList] = typeof(QizhenListPanel);
            typeMap[GameSetting.NameUIShangzhenSetting] = typeof(ShangzhenSettingPanel);
            typeMap[GameSetting.NameUIWgAttrDetail] = typeof(WgAttrDetailPanel);
            typeMap[GameSetting.NameUIWgChoose] = typeof(WgChoosePanel);
            typeMap[GameSetting.NameUIWgSort] = typeof(WgSortPanel);
            typeMap[GameSetting.NameUIWgFormationDetail] = typeof(WgFormationDetailPanel);
            typeMap[GameSetting.NameUINotice] = typeof(NoticePanel);
            typeMap[GameSetting.NameUIGuide] = typeof(GuidePanel);
            typeMap[GameSetting.NameUIBuyTongbiView] = typeof(BuyTongbiPanel);
            typeMap[GameSetting.NameUIBuyXuexiView] = typeof(BuyXuexiPanel);
            typeMap[GameSetting.NameUIBuyWuxueView] = typeof(BuyWuxuePanel);
            typeMap[GameSetting.NameUIBuyLingwuView] = typeof(BuyLingwuPanel);
            typeMap[GameSetting.NameUIMenpaiRankView] = typeof(MenpaiRankPanel);

            typeMap[GameSetting.NameUIAdsView] = typeof(AdsPanel);
            

            // 配置默认层级
            panelLayerConfig[GameSetting.NameUIBackground] = 1;
            // Names not listed in panelLayerConfig fall back to layer 2 in ShowView.
            panelLayerConfig[GameSetting.NameUITools] = 1;
            panelLayerConfig[GameSetting.NameUIMain] = 1;
            panelLayerConfig[GameSetting.NameUIDungeon] = 1;
            panelLayerConfig[GameSetting.NameUIFormation] = 1;
            panelLayerConfig[GameSetting.NameUIBag] = 1;
            panelLayerConfig[GameSetting.NameUIMenpai] = 1;
            panelLayerConfig[GameSetting.NameUIWugong] = 1;
            // ShowView passes layer minus one to CreateWindow, so these layer 3 panels are created
            // with index 2, default panels with 1 and layer 1 panels with 0.
            panelLayerConfig[GameSetting.NameUIGuide] = 3;
            panelLayerConfig[GameSetting.NameUILoading] = 3;

            // The same six panels are also configured as layer 1 above. CallUIShow raises
            // GEMainTopStateChange for each of them.
            mainBottomUiName.Add(GameSetting.NameUIMain);
            mainBottomUiName.Add(GameSetting.NameUIFormation);
            mainBottomUiName.Add(GameSetting.NameUIBag);
            mainBottomUiName.Add(GameSetting.NameUIMenpai);
            mainBottomUiName.Add(GameSetting.NameUIWugong);
            mainBottomUiName.Add(GameSetting.NameUIDungeon);
        }


        public List<String> GetMainBottomUiName()
        {
            // Returns the live list rather than a copy, so changes made by a caller also change
            // which panels are kept on hide.
            return mainBottomUiName;
        }


        /// <summary>
        /// 统一的显示 UI 调用方式.
        /// </summary>
        public void ShowView(string viewName, bool show = true, params object[] args)
        {
            // Forwards with no callback; args is whatever the params array collected, which is
            // empty when the caller passes nothing.
            ShowView(viewName, show, args, null);
        }

        public void ShowView(string viewName, bool show, object[] args, Action action)
        {
            // 如果 UI 正在加载,更新加载参数
            if (loadingViewMap.ContainsKey(viewName))
            {
                // Only the latest request is kept: a hide issued while loading stores false, and
                // CallUIStart then creates the panel inactive with these args and this callback.
                loadingViewMap[viewName] = new Tuple<bool, object[], Action>(show, args, action);
                return;
            }


            // 如果 weindow 已经加载出来
            if (loadedViewMap.ContainsKey(viewName))
            {
                PanelBase loadedView = loadedViewMap[viewName];
                // 显示该窗口
                if (show)
                {
                    // Args are replaced before OnShow so the panel reads the new arguments on
                    // re-show.
                    loadedView.Args = args;
                    if (loadedView.isActive())
                    {
                        // An already active panel gets OnShow and the callback immediately,
                        // because setActive(true) would not change its state.
                        loadedView.OnShow();
                        if (action != null)
                        {
                            action();
                        }
                    }
                    else
                    {
                        // The callback is stored so the show path can run it.
                        loadedView.CallBack = action;
                        loadedView.setActive(true);
                    }
                }
                else // 隐藏 UI
                {
                    // 底部主界面特殊处理
                    if (mainBottomUiName.Contains(viewName))
                    {
                        // Deactivating keeps the panel in loadedViewMap, so the next ShowView
                        // takes the loaded path instead of creating the window again.
                        loadedView.setActive(false);
                    }
                    else
                    {
                        loadedView.Destroy();
                    }
                }
            }
            else // 如果窗口还没加载出来
            {
                // 如果第一次调用是隐藏界面,不管
                if (!show)
                {
                    // Nothing is recorded for a hide, so a later show starts a fresh load.
                    return;
                }

                // The entry is recorded before CreateWindow so CallUIStart finds it, and so
                // repeated ShowView calls for this name hit the loading branch rather than
                // creating a second window.
                loadingViewMap[viewName] = new Tuple<bool, object[], Action>(true, args, action);
                int index = panelLayerConfig.ContainsKey(viewName) ? panelLayerConfig[viewName] : 2;
                UIManager.instance.CreateWindow(viewName, index - 1);
            }
        }

        public void CallUIShow(string name)
        {
            // Names that are still loading or were never loaded are ignored.
            if (!loadedViewMap.ContainsKey(name))
            {
                return;
            }

            Util.onTalkingDataPageBegin(PlayerManager.Instance.GetPlayerId() + "_" + name);

            PanelBase panel = loadedViewMap[name];

            // OnShow runs before the stored callback, and the callback is cleared so it fires only
            // once per show.
            panel.OnShow();
            if (panel.CallBack != null)
            {
                panel.CallBack();
                panel.CallBack = null;
            }

            if (mainBottomUiName.Contains(name))
            {
                ClientEventManager.GetInstance().AddEvent(GameEventID.GEMainTopStateChange, false).AddParameter(name);
            }

            // Raised for every shown panel with the marker "ui" followed by the view name.
            ClientEvent evt = ClientEventManager.Instance.AddEvent(GameEventID.GEGuideStateUpdate, false);
            evt.AddParameter<string>("ui");
            evt.AddParameter<string>(name);
        }

        // ui加载完毕
        public void CallUIStart(GameObject go)
        {
            if (!typeMap.ContainsKey(go.name))
            {
                // Objects whose names are not in typeMap get no panel and keep any pending
                // loadingViewMap entry.
                return;
            }

            Type type = typeMap[go.name];

            // Requires a pending entry created by ShowView; without one this indexer throws
            // KeyNotFoundException.
            Tuple<bool, object[], Action> loadInfo = loadingViewMap[go.name];
            // Removed before the panel is registered, so a ShowView issued during OnStart takes
            // the loaded path.
            var b = loadingViewMap.Remove(go.name);
            CommonDebugLog.Log(" remove  " + go.name + " success " + b);
            
            PanelBase panel = (PanelBase) Activator.CreateInstance(type);
            panel.RootObj = go;
            // Active state, args and callback are all set before OnStart, and the panel is stored
            // in loadedViewMap first, so OnStart can rely on Args and the lookup by name.
            panel.setActive(loadInfo.Item1);
            panel.Args = loadInfo.Item2;
            panel.CallBack = loadInfo.Item3;
            loadedViewMap[go.name] = panel;

            panel.OnStart();
        }

        public void CallUIClose(string name)
        {
            if (!loadedViewMap.ContainsKey(name))
            {
                return;
            }

            // Ends the page tracking begun in CallUIShow under the same player-id and name key.
            Util.onTalkingDataPageEnd(PlayerManager.Instance.GetPlayerId() + "_" + name);

            loadedViewMap[name].OnClose();
        }

        /// <summary>
        /// 回调. UI销毁
        /// </summary>
        /// <param name="name">UI 名字.</param>
        public void CallUIDestroy(string name)
        {
            if (!loadedViewMap.ContainsKey(name))
            {
                return;
            }

            // OnDestroy runs while the panel is still registered; removing it afterwards lets the
            // next ShowView for this name load a new window.
            loadedViewMap[name].OnDestroy();
            loadedViewMap.Remove(name);
        }

        public PanelBase GetPanelByName(string name)
        {
            // Returns null for names that are still loading, so callers must handle a missing
            // panel.
            if (loadedViewMap.ContainsKey(name))
            {
                return loadedViewMap[name];
            }

            return null;
        }
    }
}
