/*
 * Moves messages between the game client and its server as length-prefixed Protobuf frames, each
 * keyed by a numeric message code. Init fills a table that maps each response code to a parser and
 * a typed handler, and most of those handlers are methods on other manager singletons.
 * ProcessServerEvent looks up the incoming code, parses the payload, calls the handler and then
 * raises a guide-update client event. SendMessage2Server builds the outgoing frame and passes it
 * to NetworkManager, and OnUpdate uses it to send a Ping on every tenth call. OnDisConnect clears
 * no-panel updates and, in the main game state, shows a prompt whose confirmation returns to the
 * login state. Init must run before any incoming message is processed.
 */
using Google.Protobuf;
using Protobuf;
using System;
using System.Collections.Generic;

/// <summary>
/// One shared instance through Singleton&lt;IL_NetManager&gt;. serverEventMap is the only table:
/// RegisterServerEvent writes it during Init and ProcessServerEvent reads it, so each code maps to
/// whatever its latest registration left there.
/// </summary>
public class IL_NetManager : Singleton<IL_NetManager>
{
    #region members

    //缓存收到消息的函数对应的parse <parse pack struct>  ，function(action) to process the server msg
    private Dictionary<int, KeyValuePair<MessageParser, Action<IMessage>>> serverEventMap = new Dictionary<int, KeyValuePair<MessageParser, Action<IMessage>>>();

    /// <summary>
    /// Counts OnUpdate calls since the last Ping. Between pings it runs from 0 to 9, and it is set
    /// back to 0 right after each send.
    /// </summary>
    private int passTime = 0;
    #endregion

    #region main functions

    /// <summary>
    /// Counts calls rather than elapsed time, so the ping interval depends on how often the caller
    /// runs this method; if nothing calls it, no pings are sent.
    /// </summary>
    public void OnUpdate()
    {
        passTime = passTime + 1;
        // Trace from 0: calls one to nine leave the counter at 1 to 9. The tenth call makes it 10,
        // passes this test, sends and resets, so exactly one Ping goes out per ten calls.
        if (passTime >= 10)
        {
            // A null message makes SendMessage2Server write only the length 2 and the Ping code,
            // with no payload bytes.
            this.SendMessage2Server(RequestCode.Ping, null);
            passTime = 0;
        }
    }

    /// <summary>
    /// process pong from server
    /// </summary>
    private void OnReceivePong(PBUnKnow pb)
    {
        // Only logs. It does not touch passTime, so pings keep going out every ten calls whether
        // or not pongs arrive.
        CommonDebugLog.Log(" on receive pong message =======");
    }

    /// <summary>
    /// register the process cs structure
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="code"></param>
    /// <param name="parse"></param>
    /// <param name="action"></param>
    private void RegisterServerEvent<T>(int code, MessageParser<T> parse, Action<T> action) where T : IMessage
    {
        // The map stores handlers as Action<IMessage> so that codes with different message types
        // fit in one dictionary. This wrapper casts back to T before calling the typed handler,
        // and the cast matches because the same call pairs it with a MessageParser<T>.
        Action<IMessage> notifyAction = e => action((T)e);
        // Uses indexer assignment rather than Add. Registering a code a second time, or calling
        // Init again, replaces the earlier parser and handler instead of throwing, so the last
        // registration for a code wins.
        serverEventMap[code] = new KeyValuePair<MessageParser, Action<IMessage>>(parse, notifyAction);
    }

    /// <summary>
    /// register all the message list
    /// </summary>
    public void Init()
    {
        // Each handler on another manager is a method group bound to the object that
        // Singleton<X>.Instance returns while Init runs, and the delegate keeps that object
        // afterwards. The parser given for each code must match what the server sends under it,
        // because ProcessServerEvent parses the bytes with it unchecked. Pong, LoginNoRole and
        // ServerMessageBox are handled inside this class.
        this.RegisterServerEvent<PBUnKnow>(ResponseCode.Pong, PBUnKnow.Parser, OnReceivePong);
        this.RegisterServerEvent<PBUnKnow>(ResponseCode.LoginNoRole, PBUnKnow.Parser, OnLoginNoRole);
        this.RegisterServerEvent<PBCharLoginSuccess>(ResponseCode.LoginSuccess, PBCharLoginSuccess.Parser, Singleton<PlayerManager>.Instance.OnLoginSuccess);
        // The handler must accept exactly the message type given here, since
        // RegisterServerEvent<T> ties the parser and the handler to one T when the code is
        // compiled. Reward codes use PBGainLose, PBPairGainLose or PBTripleGainLose depending on
        // the code.
        this.RegisterServerEvent<PBGainLose>(ResponseCode.GainHookReward, PBGainLose.Parser, Singleton<PlayerManager>.Instance.OnGainHookReward);
        this.RegisterServerEvent<PBOfflinePvpItemList>(ResponseCode.MenpaiPvpInfo, PBOfflinePvpItemList.Parser, Singleton<PlayerManager>.Instance.OnMenpaiPvpInfo);
        this.RegisterServerEvent<PBCombatData>(ResponseCode.MenpaiPvpBattle, PBCombatData.Parser, Singleton<PlayerManager>.Instance.OnMenpaiPvpBattle);
        this.RegisterServerEvent<PBMenpaiMasterXlRes>(ResponseCode.MenpaiXiulianRes, PBMenpaiMasterXlRes.Parser, Singleton<PlayerManager>.Instance.OnMenpaiXiulianRes);
        this.RegisterServerEvent<PBPairGainLose>(ResponseCode.DianjiShoulu, PBPairGainLose.Parser, Singleton<DianjiManager>.Instance.OnDianjiShoulu);
        this.RegisterServerEvent<PBGainLose>(ResponseCode.DianjiBuyQueue, PBGainLose.Parser, Singleton<DianjiManager>.Instance.OnDianjiBuyQueue);
        this.RegisterServerEvent<PBInt>(ResponseCode.DianjiYandu, PBInt.Parser, Singleton<DianjiManager>.Instance.OnDianjiYandu);
        this.RegisterServerEvent<PBInt>(ResponseCode.DianjiStopYandu, PBInt.Parser, Singleton<DianjiManager>.Instance.OnDianjiStopYandu);
        this.RegisterServerEvent<PBPairGainLose>(ResponseCode.DianjiCompleteYandu, PBPairGainLose.Parser, Singleton<DianjiManager>.Instance.OnDianjiCompleteYandu);
        this.RegisterServerEvent<PBTripleGainLose>(ResponseCode.DianjiYanduSpeed, PBTripleGainLose.Parser, Singleton<DianjiManager>.Instance.OnDianjiYanduSpeed);
        this.RegisterServerEvent<PBInt>(ResponseCode.DianjiTimeok, PBInt.Parser, Singleton<DianjiManager>.Instance.OnDianjiTimeok);
        this.RegisterServerEvent<PBPairLongTriple>(ResponseCode.Zhushu, PBPairLongTriple.Parser, Singleton<DianjiManager>.Instance.OnZhushu);
        // The PBString payload is routed to OnServerMessage, which shows its Value as a UI
        // message.
        this.RegisterServerEvent<PBString>(ResponseCode.ServerMessageBox, PBString.Parser, OnServerMessage);
        this.RegisterServerEvent<PBPairIntLongList>(ResponseCode.AttrChange, PBPairIntLongList.Parser, Singleton<PlayerManager>.Instance.OnAttrChange);
        this.RegisterServerEvent<PBGainLose>(ResponseCode.PlayerGainLose, PBGainLose.Parser, Singleton<PlayerManager>.Instance.OnPlayerGainLose);
        this.RegisterServerEvent<PBChatRs>(ResponseCode.ChatRs, PBChatRs.Parser, Singleton<ShejiaoManager>.Instance.OnChatResult);
        this.RegisterServerEvent<PBChatHistory>(ResponseCode.ChatHistory, PBChatHistory.Parser, Singleton<ShejiaoManager>.Instance.OnChatHistory);
        this.RegisterServerEvent<PBInt>(ResponseCode.PlayerGainExp, PBInt.Parser, Singleton<PlayerManager>.Instance.OnGainExp);
        this.RegisterServerEvent<PBGainLose>(ResponseCode.WugongZsActive, PBGainLose.Parser, Singleton<PlayerManager>.Instance.OnWugongZsActive);
        this.RegisterServerEvent<PBGainLose>(ResponseCode.WugongZsLvUp, PBGainLose.Parser, Singleton<PlayerManager>.Instance.OnWugongZsLevelUp);
        this.RegisterServerEvent<PBWugongList>(ResponseCode.WugongSync, PBWugongList.Parser, Singleton<PlayerManager>.Instance.OnWugongSync);
        this.RegisterServerEvent<PBMissionList>(ResponseCode.MissionChange, PBMissionList.Parser, Singleton<PlayerManager>.Instance.OnMissionChange);
        // Several codes share PBCombatData, among them MenpaiPvpBattle, DailyBattle,
        // WgDungeonBattle, ArenaBattle, HusongRob and GuildBossAttack. Each has its own handler,
        // so the code, not the message type, decides what runs.
        this.RegisterServerEvent<PBCombatData>(ResponseCode.DailyBattle, PBCombatData.Parser, Singleton<DungeonManager>.Instance.OnDailyBattle);
        this.RegisterServerEvent<PBInt>(ResponseCode.HuodongAccChargeChange, PBInt.Parser, Singleton<HuodongManager>.Instance.OnAccChargeChange);
        this.RegisterServerEvent<PBInt>(ResponseCode.HuodongTurntableScoreChange, PBInt.Parser, Singleton<HuodongManager>.Instance.OnHuodongTurntableScoreChange);
        this.RegisterServerEvent<PBInt>(ResponseCode.HuodongCallProcessChange, PBInt.Parser, Singleton<HuodongManager>.Instance.OnHuodongCallProcessChange);
        this.RegisterServerEvent<PBPairGainLose>(ResponseCode.HuodongExchange, PBPairGainLose.Parser, Singleton<HuodongManager>.Instance.OnHuodongExchange);
        this.RegisterServerEvent<PBPairGainLose>(ResponseCode.HuodongChargeGift, PBPairGainLose.Parser, Singleton<HuodongManager>.Instance.OnHuodongChargeGift);
        this.RegisterServerEvent<PBIntTripleList>(ResponseCode.HuodongTurnPlay, PBIntTripleList.Parser, Singleton<HuodongManager>.Instance.OnHuodongTurnPlay);
        this.RegisterServerEvent<PBPairGainLose>(ResponseCode.HuodongAccChargeGain, PBPairGainLose.Parser, Singleton<HuodongManager>.Instance.OnAccChargeGain);
        this.RegisterServerEvent<PBPairGainLose>(ResponseCode.HuodongAccLoginGain, PBPairGainLose.Parser, Singleton<HuodongManager>.Instance.OnHuodongAccLoginGain);
        this.RegisterServerEvent<PBInt>(ResponseCode.HuodongEnd, PBInt.Parser, Singleton<HuodongManager>.Instance.OnHuodongEnd);
        this.RegisterServerEvent<PBCombatData>(ResponseCode.WgDungeonBattle, PBCombatData.Parser, Singleton<DungeonManager>.Instance.OnWgDungeonBattle);
        this.RegisterServerEvent<PBPairGainLose>(ResponseCode.MissionGain, PBPairGainLose.Parser, Singleton<PlayerManager>.Instance.OnMissionGain);
        this.RegisterServerEvent<PBVipInfo>(ResponseCode.UpdateVipInfo, PBVipInfo.Parser, Singleton<VipManager>.Instance.OnVipChange);
        this.RegisterServerEvent<PBLongGainLose>(ResponseCode.MailGain, PBLongGainLose.Parser, Singleton<ShejiaoManager>.Instance.OnMailGain);
        this.RegisterServerEvent<PBLong>(ResponseCode.MailDelete, PBLong.Parser, Singleton<ShejiaoManager>.Instance.OnMailDelete);
        this.RegisterServerEvent<PBGainLose>(ResponseCode.MailGainAll, PBGainLose.Parser, Singleton<ShejiaoManager>.Instance.OnMailGainAll);
        // MailDeleteAll uses PBUnKnow, as do Pong, LoginNoRole, FriendDeleteAllApply, GuildBeKick
        // and GuildExit. A parser is still supplied, so these codes also go through ParseFrom
        // before their handler runs.
        this.RegisterServerEvent<PBUnKnow>(ResponseCode.MailDeleteAll, PBUnKnow.Parser, Singleton<ShejiaoManager>.Instance.OnMailDeleteAll);
        this.RegisterServerEvent<PBPairGainLose>(ResponseCode.GainDailyProcess, PBPairGainLose.Parser, Singleton<PlayerManager>.Instance.OnGainDailyProcess);
        this.RegisterServerEvent<PBTitleList>(ResponseCode.TitleProcessChange, PBTitleList.Parser, Singleton<TitleManager>.Instance.OnTitleProcessChange);
        this.RegisterServerEvent<PBInt>(ResponseCode.TitleEquip, PBInt.Parser, Singleton<TitleManager>.Instance.OnTitleEquip);
        this.RegisterServerEvent<PBPairGainLose>(ResponseCode.SevenGainReward, PBPairGainLose.Parser, Singleton<PlayerManager>.Instance.OnSevenGainReward);
        this.RegisterServerEvent<PBPairList>(ResponseCode.SevenChange, PBPairList.Parser, Singleton<PlayerManager>.Instance.OnSevenChange);
        this.RegisterServerEvent<PBPairGainLose>(ResponseCode.SevenDayBuy, PBPairGainLose.Parser, Singleton<PlayerManager>.Instance.OnSevenDayBuy);
        this.RegisterServerEvent<PBPairGainLose>(ResponseCode.KezhanGain, PBPairGainLose.Parser, Singleton<PlayerManager>.Instance.OnKezhanGain);
        this.RegisterServerEvent<PBGainLose>(ResponseCode.QizhenZhuzao, PBGainLose.Parser, Singleton<PlayerManager>.Instance.OnQizhenZhuzao);
        this.RegisterServerEvent<PBGainLose>(ResponseCode.QizhenRongzhu, PBGainLose.Parser, Singleton<PlayerManager>.Instance.OnQizhenRongzhu);
        this.RegisterServerEvent<PBPairIntLong>(ResponseCode.BuyMenpaiPvpTimes, PBPairIntLong.Parser, Singleton<DungeonManager>.Instance.BuyMenpaiPvpTimes);
        this.RegisterServerEvent<PBGainLose>(ResponseCode.FastBattle, PBGainLose.Parser, Singleton<DungeonManager>.Instance.OnFastBattle);
        this.RegisterServerEvent<PBPairGainLose>(ResponseCode.DailyBuy, PBPairGainLose.Parser, Singleton<DungeonManager>.Instance.OnDailyBuy);
        this.RegisterServerEvent<PBGainLose>(ResponseCode.WgDungeonBuy, PBGainLose.Parser, Singleton<DungeonManager>.Instance.OnBuyWgDungeonTimes);
        this.RegisterServerEvent<PBGainLose>(ResponseCode.WgDungeonSweep, PBGainLose.Parser, Singleton<DungeonManager>.Instance.OnWgDungeonSweep);
        this.RegisterServerEvent<PBArenaInfo>(ResponseCode.ArenaInfo, PBArenaInfo.Parser, Singleton<PlayerManager>.Instance.OnArenaInfo);
        this.RegisterServerEvent<PBArenaList>(ResponseCode.ArenaGetPlayer, PBArenaList.Parser, Singleton<PlayerManager>.Instance.OnArenaPlayer);
        this.RegisterServerEvent<PBCombatData>(ResponseCode.ArenaBattle, PBCombatData.Parser, Singleton<PlayerManager>.Instance.OnArenaBattle);
        this.RegisterServerEvent<PBRankInfo>(ResponseCode.RankInfo, PBRankInfo.Parser, Singleton<PlayerManager>.Instance.OnRankInfo);
        this.RegisterServerEvent<PBShopList>(ResponseCode.ShopInfo, PBShopList.Parser, Singleton<ShopManager>.Instance.OnShopInfo);
        this.RegisterServerEvent<PBGainLose>(ResponseCode.ItemUse, PBGainLose.Parser, Singleton<PlayerManager>.Instance.OnPlayerItemUse);
        this.RegisterServerEvent<PBPairGainLose>(ResponseCode.QianjiCall, PBPairGainLose.Parser, Singleton<PlayerManager>.Instance.OnQianjiCall);
        this.RegisterServerEvent<PBGainLose>(ResponseCode.BookResolve, PBGainLose.Parser, Singleton<PlayerManager>.Instance.OnBookResolve);
        this.RegisterServerEvent<PBInt>(ResponseCode.MasterDiscountTimesRecovery, PBInt.Parser, Singleton<PlayerManager>.Instance.OnMasterDiscountTimesRecovery);
        this.RegisterServerEvent<PBPairGainLose>(ResponseCode.QizhenResolveSuccess, PBPairGainLose.Parser, Singleton<PlayerManager>.Instance.OnQizhenResolveSuccess);
        this.RegisterServerEvent<PBPairGainLose>(ResponseCode.AdShopBuy, PBPairGainLose.Parser, Singleton<ShopManager>.Instance.OnAdShopBuy);
        this.RegisterServerEvent<PBPairGainLose>(ResponseCode.AdShopGainProcess, PBPairGainLose.Parser, Singleton<ShopManager>.Instance.OnAdGainProcess);
        this.RegisterServerEvent<PBPairGainLose>(ResponseCode.TokenCharge, PBPairGainLose.Parser, Singleton<PlayerManager>.Instance.OnTokenCharge);
        this.RegisterServerEvent<PBMailEntity>(ResponseCode.NewMail, PBMailEntity.Parser, Singleton<ShejiaoManager>.Instance.OnNewMail);
        this.RegisterServerEvent<PBGainLose>(ResponseCode.EquipLevelUp, PBGainLose.Parser, Singleton<EquipManager>.Instance.OnEquipLeveLUp);
        this.RegisterServerEvent<PBGainLose>(ResponseCode.EquipJinglian, PBGainLose.Parser, Singleton<EquipManager>.Instance.OnEquipJingLian);
        this.RegisterServerEvent<PBGainLose>(ResponseCode.EquipSell, PBGainLose.Parser, Singleton<EquipManager>.Instance.OnEquipSell);
        this.RegisterServerEvent<PBPairIntLong>(ResponseCode.BuyBagCount, PBPairIntLong.Parser, Singleton<PlayerManager>.Instance.OnBuyBagCount);
        this.RegisterServerEvent<PBBaokuInfo>(ResponseCode.HusongInfo, PBBaokuInfo.Parser, Singleton<DungeonManager>.Instance.OnHusongInfo);
        this.RegisterServerEvent<PBBaokuBegin>(ResponseCode.HusongBegin, PBBaokuBegin.Parser, Singleton<DungeonManager>.Instance.OnHusongBegin);
        this.RegisterServerEvent<PBCombatData>(ResponseCode.HusongRob, PBCombatData.Parser, Singleton<DungeonManager>.Instance.OnHusongRob);
        this.RegisterServerEvent<PBPairGainLose>(ResponseCode.HusongFresh, PBPairGainLose.Parser, Singleton<DungeonManager>.Instance.OnHusongFresh);
        this.RegisterServerEvent<PBPairIntLong>(ResponseCode.HusongBuyTimes, PBPairIntLong.Parser, Singleton<DungeonManager>.Instance.OnHusongBuyTimes);
        this.RegisterServerEvent<PBGainLose>(ResponseCode.MenpaiStudyWg, PBGainLose.Parser, Singleton<PlayerManager>.Instance.OnWugongStudyMenpai);
        this.RegisterServerEvent<PBCombatData>(ResponseCode.MenpaiNextLevel, PBCombatData.Parser, Singleton<PlayerManager>.Instance.OnMenpaiNextLevel);
        this.RegisterServerEvent<PBOfflinePvpItemList>(ResponseCode.MenpaiRank, PBOfflinePvpItemList.Parser, Singleton<PlayerManager>.Instance.OnMenpaiRank);
        this.RegisterServerEvent<PBPairGainLose>(ResponseCode.BookWgStudy, PBPairGainLose.Parser, Singleton<PlayerManager>.Instance.OnBookWgStudy);
        this.RegisterServerEvent<PBGainLose>(ResponseCode.RonglianEquipRollback, PBGainLose.Parser, Singleton<EquipManager>.Instance.OnRonglianEquipRollback);
        this.RegisterServerEvent<PBPairGainLose>(ResponseCode.FragCompose, PBPairGainLose.Parser, Singleton<PlayerManager>.Instance.OnFragCompose);
        this.RegisterServerEvent<PBPairIntLong>(ResponseCode.QizhenOpen, PBPairIntLong.Parser, Singleton<PlayerManager>.Instance.OnQizhenOpen);
        this.RegisterServerEvent<PBPairGainLose>(ResponseCode.QizhenEquip, PBPairGainLose.Parser, Singleton<PlayerManager>.Instance.OnQizhenEquip);
        this.RegisterServerEvent<PBLongList>(ResponseCode.WgIntoFormation, PBLongList.Parser, Singleton<PlayerManager>.Instance.OnWgIntoFormation);
        this.RegisterServerEvent<PBLong>(ResponseCode.WearEquip, PBLong.Parser, Singleton<EquipManager>.Instance.OnWearEquip);
        this.RegisterServerEvent<PBLong>(ResponseCode.UnWearEquip, PBLong.Parser, Singleton<EquipManager>.Instance.OnUnWearEquip);
        this.RegisterServerEvent<PBGainLose>(ResponseCode.StrenEquip, PBGainLose.Parser, Singleton<EquipManager>.Instance.OnStrenEquip);
        this.RegisterServerEvent<PBGainLose>(ResponseCode.ChuanchenEquip, PBGainLose.Parser, Singleton<EquipManager>.Instance.OnChuanchenEquip);
        this.RegisterServerEvent<PBPairGainLose>(ResponseCode.RonglianEquip, PBPairGainLose.Parser, Singleton<EquipManager>.Instance.OnRonglianEquip);
        this.RegisterServerEvent<PBGainLose>(ResponseCode.WugongLvUp, PBGainLose.Parser, Singleton<PlayerManager>.Instance.OnWugognLevelUp);
        this.RegisterServerEvent<PBGainLose>(ResponseCode.WugognBreak, PBGainLose.Parser, Singleton<PlayerManager>.Instance.OnWugognBreak);
        this.RegisterServerEvent<PBGainLose>(ResponseCode.WugongStarUp, PBGainLose.Parser, Singleton<PlayerManager>.Instance.OnWugognJingjieUp);
        this.RegisterServerEvent<PBTripleGainLose>(ResponseCode.ShopFuncBuy, PBTripleGainLose.Parser, Singleton<ShopManager>.Instance.OnShopFuncBuy);
        this.RegisterServerEvent<PBShop>(ResponseCode.ShopChange, PBShop.Parser, Singleton<ShopManager>.Instance.OnShopChange);
        this.RegisterServerEvent<PBPairGainLose>(ResponseCode.ShopFresh, PBPairGainLose.Parser, Singleton<ShopManager>.Instance.OnShopFresh);
        this.RegisterServerEvent<PBTripleGainLose>(ResponseCode.BuyCurrenry, PBTripleGainLose.Parser, Singleton<PlayerManager>.Instance.OnBuyCurrency);
        this.RegisterServerEvent<PBGainLose>(ResponseCode.ResolveFlag, PBGainLose.Parser, Singleton<PlayerManager>.Instance.OnResolveFlag);
        this.RegisterServerEvent<PBPairGainLose>(ResponseCode.ItemSell, PBPairGainLose.Parser, Singleton<PlayerManager>.Instance.OnItemSell);
        this.RegisterServerEvent<PBPairIntLong>(ResponseCode.ArenaTimesBuy, PBPairIntLong.Parser, Singleton<PlayerManager>.Instance.OnArenaTimesBuy);
        //副本相关
        this.RegisterServerEvent<PBCombatData>(ResponseCode.DungeonNormal, PBCombatData.Parser, Singleton<DungeonManager>.Instance.OnDungeonBattle);
        this.RegisterServerEvent<PBPairGainLose>(ResponseCode.DungeonGainMainReward, PBPairGainLose.Parser, Singleton<DungeonManager>.Instance.OnGainMainReward);
        // TowerReset and TowerRush both arrive as PBTowerRushResult but go to separate
        // DungeonManager handlers.
        this.RegisterServerEvent<PBTowerRushResult>(ResponseCode.TowerReset, PBTowerRushResult.Parser, Singleton<DungeonManager>.Instance.OnTowerReset);
        this.RegisterServerEvent<PBTowerRushResult>(ResponseCode.TowerRush, PBTowerRushResult.Parser, Singleton<DungeonManager>.Instance.OnTowerRush);
        this.RegisterServerEvent<PBTowerPvpInfo>(ResponseCode.TowerPvpInfo, PBTowerPvpInfo.Parser, Singleton<DungeonManager>.Instance.OnTowerPvpInfo);
        this.RegisterServerEvent<PBTowerBattleResult>(ResponseCode.TowerBattle, PBTowerBattleResult.Parser, Singleton<DungeonManager>.Instance.OnTowerBattle);
        this.RegisterServerEvent<PBTowerPvpInfo>(ResponseCode.TowerPVPOccupy, PBTowerPvpInfo.Parser, Singleton<DungeonManager>.Instance.OnTowerPvpOccupy);
        this.RegisterServerEvent<PBTowerBattleResult>(ResponseCode.TowerPVPBattle, PBTowerBattleResult.Parser, Singleton<DungeonManager>.Instance.OnTowerPvpBattle);
        //boss相关
        this.RegisterServerEvent<PBBossInfo>(ResponseCode.BOSS_INFO, PBBossInfo.Parser, Singleton<PlayerManager>.Instance.OnBossInfo);
        this.RegisterServerEvent<PBBattleBoss>(ResponseCode.BossBattle, PBBattleBoss.Parser, Singleton<PlayerManager>.Instance.OnBossBattle);
        this.RegisterServerEvent<PBBossBeHurt>(ResponseCode.BossHurt, PBBossBeHurt.Parser, Singleton<PlayerManager>.Instance.OnBossHurt);
        this.RegisterServerEvent<PBPairIntLong>(ResponseCode.BuyBossBattleTimes, PBPairIntLong.Parser, Singleton<DungeonManager>.Instance.OnBuyBossTimes);
        this.RegisterServerEvent<PBPairGainLose>(ResponseCode.GainBossReward, PBPairGainLose.Parser, Singleton<DungeonManager>.Instance.OnGainBossReward);
        this.RegisterServerEvent<PBBossRewardRecord>(ResponseCode.GetBossRecord, PBBossRewardRecord.Parser, Singleton<DungeonManager>.Instance.OnGetBossRecord);
        // BOSS_REBORN reuses PBBossInfo, the same type as BOSS_INFO, and has its own PlayerManager
        // handler.
        this.RegisterServerEvent<PBBossInfo>(ResponseCode.BOSS_REBORN, PBBossInfo.Parser, Singleton<PlayerManager>.Instance.OnBossReborn);
        //佳友信息相关
        this.RegisterServerEvent<PBRecommendFriendList>(ResponseCode.FriendRecommend, PBRecommendFriendList.Parser, Singleton<ShejiaoManager>.Instance.OnFriendRecommend);
        // FriendBeApply, FriendAdd and FriendInfoChange all carry PBFriendItem and differ only in
        // their code and handler.
        this.RegisterServerEvent<PBFriendItem>(ResponseCode.FriendBeApply, PBFriendItem.Parser, Singleton<ShejiaoManager>.Instance.OnFriendBeApply);
        this.RegisterServerEvent<PBFriendItem>(ResponseCode.FriendAdd, PBFriendItem.Parser, Singleton<ShejiaoManager>.Instance.OnFriendAdd);
        this.RegisterServerEvent<PBLong>(ResponseCode.FriendDelete, PBLong.Parser, Singleton<ShejiaoManager>.Instance.OnFriendDelete);
        this.RegisterServerEvent<PBLong>(ResponseCode.FriendSendGift, PBLong.Parser, Singleton<ShejiaoManager>.Instance.OnFriendSendGift);
        this.RegisterServerEvent<PBLong>(ResponseCode.FriendGainGift, PBLong.Parser, Singleton<ShejiaoManager>.Instance.OnFriendGainGift);
        this.RegisterServerEvent<PBFriendItem>(ResponseCode.FriendInfoChange, PBFriendItem.Parser, Singleton<ShejiaoManager>.Instance.OnFriendInfoChange);
        this.RegisterServerEvent<PBUnKnow>(ResponseCode.FriendDeleteAllApply, PBUnKnow.Parser, Singleton<ShejiaoManager>.Instance.OnFriendDeleteAllApply);
        //门派信息相关
        this.RegisterServerEvent<PBGuildList>(ResponseCode.GuildRecommend, PBGuildList.Parser, Singleton<GuildManager>.Instance.OnGuildRecommendList);
        this.RegisterServerEvent<PBGuildCreateInfo>(ResponseCode.GuildCreate, PBGuildCreateInfo.Parser, Singleton<GuildManager>.Instance.OnGuildCreate);
        this.RegisterServerEvent<PBGuild>(ResponseCode.GuildInfo, PBGuild.Parser, Singleton<GuildManager>.Instance.OnGuildInfo);
        this.RegisterServerEvent<PBPairIntLong>(ResponseCode.GuildApplySuccess, PBPairIntLong.Parser, Singleton<GuildManager>.Instance.OnGuildApplySuccess);
        this.RegisterServerEvent<PBApplyList>(ResponseCode.GuildApplyList, PBApplyList.Parser, Singleton<GuildManager>.Instance.OnGuildApplyList);
        this.RegisterServerEvent<PBLong>(ResponseCode.GuildAgreeJoin, PBLong.Parser, Singleton<GuildManager>.Instance.OnGuildAgreeJoin);
        this.RegisterServerEvent<PBLong>(ResponseCode.GuildRefuseJoin, PBLong.Parser, Singleton<GuildManager>.Instance.OnGuildRefuseJoin);
        this.RegisterServerEvent<PBGuildMember>(ResponseCode.GuildMemberJoin, PBGuildMember.Parser, Singleton<GuildManager>.Instance.OnMemberJoin);
        this.RegisterServerEvent<PBGuild>(ResponseCode.GuildJoinGuild, PBGuild.Parser, Singleton<GuildManager>.Instance.OnJoinGuild);
        this.RegisterServerEvent<PBGuildContriRes>(ResponseCode.GuildContriRes, PBGuildContriRes.Parser, Singleton<GuildManager>.Instance.OnGuildContriRes);
        this.RegisterServerEvent<PBGuildLogItemList>(ResponseCode.GuildContriRecord, PBGuildLogItemList.Parser, Singleton<GuildManager>.Instance.OnGuildContriRecord);
        // Arrives as PBString like ServerMessageBox, but goes to GuildManager instead of
        // OnServerMessage.
        this.RegisterServerEvent<PBString>(ResponseCode.GuildSaveAnnounce, PBString.Parser, Singleton<GuildManager>.Instance.OnGuildAnnounceSave);
        this.RegisterServerEvent<PBPairIntLong>(ResponseCode.GuildModityJob, PBPairIntLong.Parser, Singleton<GuildManager>.Instance.OnGuildModityJob);
        this.RegisterServerEvent<PBUnKnow>(ResponseCode.GuildBeKick, PBUnKnow.Parser, Singleton<GuildManager>.Instance.OnGuildBeKick);
        this.RegisterServerEvent<PBLong>(ResponseCode.GuildKick, PBLong.Parser, Singleton<GuildManager>.Instance.OnGuildKick);
        this.RegisterServerEvent<PBUnKnow>(ResponseCode.GuildExit, PBUnKnow.Parser, Singleton<GuildManager>.Instance.OnGuildExit);
        this.RegisterServerEvent<PBCombatData>(ResponseCode.GuildBossAttack, PBCombatData.Parser, Singleton<GuildManager>.Instance.OnGuildBossAttack);
        this.RegisterServerEvent<PBPairGainLose>(ResponseCode.GuildSkillLevelUp, PBPairGainLose.Parser, Singleton<GuildManager>.Instance.OnGuildSkillLevelUp);
        this.RegisterServerEvent<PBGuildMillInfo>(ResponseCode.GuildMillInfo, PBGuildMillInfo.Parser, Singleton<GuildManager>.Instance.OnGuildMillInfo);
        this.RegisterServerEvent<PBPairGainLose>(ResponseCode.GuildMillContri, PBPairGainLose.Parser, Singleton<GuildManager>.Instance.OnGuildMillContri);
        this.RegisterServerEvent<PBPairList>(ResponseCode.GuildMillMissionGain, PBPairList.Parser, Singleton<GuildManager>.Instance.OnGuildMillMissionGain);
        // GuildMillMissionStart is the only code in this list that uses PBPair.
        this.RegisterServerEvent<PBPair>(ResponseCode.GuildMillMissionStart, PBPair.Parser, Singleton<GuildManager>.Instance.OnGuildMillMissionStart);
        this.RegisterServerEvent<PBInt>(ResponseCode.GuildMillMissionUp, PBInt.Parser, Singleton<GuildManager>.Instance.OnGuildMillMissionUp);
        // Last registration. Any code the server sends that is not listed has no entry, and
        // ProcessServerEvent's lookup throws KeyNotFoundException for it.
        this.RegisterServerEvent<PBInt>(ResponseCode.GuildMillionMissionUpHigh, PBInt.Parser, Singleton<GuildManager>.Instance.OnGuildMillMissionUpHigh);
    }

    /// <summary>
    /// handle the network error respond
    /// </summary>
    public void OnDisConnect()
    {
        // Runs first and in every game state, before the state check below decides whether to show
        // a prompt.
        Singleton<GameStateManager>.GetInstance().RemoveAllNoPanelUpdate();

        // Callback handed to the prompt view. Only a true argument moves the game to the login
        // state; false leaves the current state as it is.
        Action<bool> action = (data) => {
            if (data)
            {
                Singleton<GameStateManager>.Instance.SetActiveState(GameStateType.ELogin);
            }
        };
        // Packed as an object array for ShowView: a title string, a body string, a true flag and
        // the callback above. How each one is used is up to the prompt view.
        object[] args = { "网络异常", "服务器连接断开，请重新登录", true, action };
        // Outside the main game state no prompt is shown and the callback never runs, so nothing
        // here switches to the login state.
        if (Singleton<GameStateManager>.Instance.GetCurrentStateType() == GameStateType.EMainGame)
        {
            Singleton<view.IL_UIManager>.Instance.ShowView(GameSetting.NameUIPrompt, true, args, null);
        }
    }

    /// <summary>
    /// sned message to the server
    /// </summary>
    /// <param name="id"></param>
    /// <param name="message"></param>
    public void SendMessage2Server(int id, IMessage message = null)
    {
        // Logs every outgoing code, Ping included, so the log gains one line per ten OnUpdate
        // calls even when the client is idle.
        CommonDebugLog.Log(" send message to server id = " + id);
        // Frame layout: a 16-bit length, a 16-bit message code, then the Protobuf payload. The
        // length counts the code and the payload but not itself.
        var bytes = new ByteBuffer();

        // message defaults to null, so calls such as the ping pass only an id.
        if (message == null)
        {
            // The body is just the 2-byte code, so the length is 2.
            bytes.WriteShort(2);
            // The cast to ushort keeps only the low 16 bits of id in the default unchecked
            // context, so a negative id or one above 65535 is sent as a different code.
            bytes.WriteShort((ushort)id);
        }
        else
        {
            var sendMsg = message.ToByteArray();
            // Example: a 10-byte payload gives a length of 12, the 2 code bytes plus 10. A payload
            // longer than 65533 bytes pushes the sum past 65535, and the cast then keeps only its
            // low 16 bits.
            bytes.WriteShort((ushort)(sendMsg.Length + 2));
            bytes.WriteShort((ushort)id);
            bytes.WriteBytes(sendMsg);
        }

        // The whole frame is built before this single hand-off to NetworkManager.
        NetworkManager.Instance.SendMessage(bytes);
    }

    /// <summary>
    /// deal with net event
    /// </summary>
    /// <param name="id"></param>
    /// <param name="bytes"></param>
    public void ProcessServerEvent(int id, byte[] bytes)
    {
        CommonDebugLog.Log(" receive server event id is " + id);
        // Dictionary indexer: an id with no registration throws KeyNotFoundException, so neither
        // the handler nor the guide event below runs for it.
        var notifyEvent = this.serverEventMap[id];
        // An entry without a parser gets its handler called with null, and the received bytes are
        // ignored.
        if (notifyEvent.Key == null)
        {
            notifyEvent.Value(null);
        }
        else
        {
            // The non-generic MessageParser.ParseFrom returns IMessage, and the registered wrapper
            // casts it back to the handler's type. Malformed bytes make ParseFrom throw before the
            // handler runs, and the guide event is then skipped too.
            var unpackMsg = notifyEvent.Key.ParseFrom(bytes);
            notifyEvent.Value(unpackMsg);
        }

        //服务器下发的事件，通知新手引导即将更新
        ClientEvent evt = Singleton<ClientEventManager>.Instance.AddEvent(
            GameEventID.GEGuideStateUpdate, false);
        // The event is added only after the handler returns, so the guide logic sees the state the
        // handler left. Its parameters are the marker "net" and the code as a string, e.g. "net"
        // and "305" for id 305.
        evt.AddParameter("net");
        evt.AddParameter("" + id);

    }

    /// <summary>
    /// show the message from server  tip
    /// </summary>
    /// <param name="req"></param>
    private void OnServerMessage(PBString req)
    {
        // Shows the server's text exactly as received through GameUtil; no formatting is done
        // here.
        GameUtil.ShowUIMessage(req.Value);
    }

    /// <summary>
    /// login no character into create role scene
    /// </summary>
    /// <param name="pb"></param>
    private void OnLoginNoRole(PBUnKnow pb)
    {
        // Only changes the game state; the PBUnKnow argument is not read.
        Singleton<GameStateManager>.GetInstance().SetActiveState(GameStateType.EChrCreate);
    }

    private void OnPong(IMessage message)
    {

    }
    #endregion
}
