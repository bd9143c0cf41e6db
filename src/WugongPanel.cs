/*
 * Runs a three-tab martial-skill panel: tab 0 is a paged list of the player's skills, tab 1 lists
 * preset skill combinations and tab 2 lists formations, with a strip of nine equip slots above.
 * OnStart resolves every child object by path and wires the buttons. OnShow registers the client
 * events, reads the saved page, and opens the tab given in args or tab 0. OnClose resets paging so
 * the next show redraws. Every equip action sends a WugongInFormation request that pairs a slot
 * index with a skill entity id, whether it comes from dragging a list item or a slot, or from a
 * combination's one-click button. The panel only reads the slot array from PlayerManager and
 * redraws through UpdateTopInfo and UpdateLearnInfo when equip, level-up, break or sort events
 * arrive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Protobuf;
using UnityEngine;
using UnityEngine.UI;
using view;

public class WugongPanel : PanelBase
{
	/// <summary>
	/// The three tab pages, paired index for index with btns: 0 is the skill list, 1 the
	/// combinations and 2 the formations, matching the cases in OnWugongTabClick.
	/// </summary>
	private GameObject[] objs = new GameObject[3];

    private Button[] btns = new Button[3];

    /// <summary>
    /// Six page markers under the top strip; UpdateTopInfo lights the one whose 1-based position
    /// equals formationPage.
    /// </summary>
    private GameObject[] formationPageObjs = new GameObject[6];

    private GameObject topInfo;

    /// <summary>
    /// Nine equip slots: entries 0 to 5 are formation/item1..6 and entries 6 to 8 are
    /// zhen/item1..3. The index is both the slot position sent to the server and the index into
    /// GetUserWugongs, and GetEndAtItemIndex scans all nine.
    /// </summary>
    private GameObject[] itemsList = new GameObject[9];

    private Text titleText;

    private Text activeFormationText;

    private GameObject btnPre;
    private GameObject btnNext;
    private GameObject btnHelp;

    private GameObject btnAttr;

    private GameObject btnSetting;

    private GameObject learnContent;

    private GameObject learnPrefab;

    private Text learnCountText;

    private GameObject learnPageContent;

    private GameObject learnPagePrefab;

    private GameObject btnLearnPre;

    private GameObject btnLearnNext;

    private GameObject btnSort;

    private GameObject btnChoose;

    private GameObject zuheContent;

    private GameObject zuhePrefab;

    private GameObject formationContent;

    private GameObject formationPrefab;

    /// <summary>
    /// Tab currently shown; -1 means none, so the first OnWugongTabClick after OnClose is never
    /// skipped by its same-tab guard.
    /// </summary>
    private int tabIndex = -1;

    /// <summary>
    /// 1-based top page, kept in 1..6 by OnTopPageClick.
    /// </summary>
    private int formationPage = 1;

    /// <summary>
    /// 1-based page of the skill list; page p shows entries 20*(p-1) up to 20*p-1.
    /// </summary>
    private int learnPage = 1;

    private Text formationKezhiText;
    private Text formationBeikeText;
    private Text currentFromationAttrText;
    private Text nextFromationAttrText;
    private GameObject btnFormationHelp;
    private GameObject btnFormationLv;
    private GameObject btnFormationActive;
    private GameObject btnFormationPre;
    private GameObject btnFormationNext;
    /// <summary>
    /// Page count from the last UpdateLearnInfo; 0 until that has run.
    /// </summary>
    private int maxLearnPage = 0;

    /// <summary>
    /// Size of the full skill list, taken in OnShow and shown even when showWugongList is filtered.
    /// </summary>
    private int maxWugongCount = 0;
    /// <summary>
    /// 0-based index of the selected formation, -1 until one is chosen; its config id is this value
    /// plus 1.
    /// </summary>
    private int zhenfaPage = -1;

    /// <summary>
    /// Skills listed on tab 0, in the sort or filter order last chosen.
    /// </summary>
    private List<PBWugong> showWugongList = new List<PBWugong>();

    /// <summary>
    /// The update methods read the fields set here, so they stay null until this has run.
    /// </summary>
    public override void OnStart()
    {
        for (int i = 0; i < this.btns.Length; i++)
        {
            this.btns[i] = CommonGameObject.GetChildComponent<Button>(this.rootObj, "bg/btns/btn" + (i + 1));
            this.objs[i] = CommonGameObject.GetChild(this.rootObj, "bg/obj" + (i + 1));
            // Each tab button passes its own index to OnWugongTabClick.
            this.AddButtonClick <int>(this.btns[i],this.OnWugongTabClick, i);
        }
        this.topInfo = CommonGameObject.GetChild(this.rootObj, "bg/top");
        for (int j = 0; j < 6; j++)
        {
            this.itemsList[j] = CommonGameObject.GetChild(this.topInfo, "formation/item" + (j + 1));
        }

        // The three zhen slots follow the six formation slots, so they take indices 6 to 8.
        for(int j = 0; j < 3; ++j)
        {
            itemsList[j + 6] = CommonGameObject.GetChild(topInfo, "zhen/item" + (j + 1));
        }

        for (int i = 0; i < formationPageObjs.Length; ++i)
        {
            formationPageObjs[i] = CommonGameObject.GetChild(this.topInfo, "progress/item" + (i + 1));
        }

        this.titleText = CommonGameObject.GetChildComponent<Text>(this.topInfo, "title/Text");
        this.activeFormationText = CommonGameObject.GetChildComponent<Text>(this.topInfo, "info");
        this.btnPre = CommonGameObject.GetChild(this.topInfo, "btnPre");
        this.btnNext = CommonGameObject.GetChild(this.topInfo, "btnNext");
        this.btnHelp = CommonGameObject.GetChild(this.topInfo, "btnHelp");
        this.btnAttr = CommonGameObject.GetChild(this.topInfo, "btnAttr");
        this.btnSetting = CommonGameObject.GetChild(this.topInfo, "btnSetting");
        // Prev and next pass -1 and 1 as the step added to formationPage.
        this.AddButtonClick<int>(this.btnPre, this.OnTopPageClick, -1);
        this.AddButtonClick<int>(this.btnNext, this.OnTopPageClick, 1);
        this.AddButtonClick<int>(this.btnHelp, this.OnHelpClick, 1);
        this.AddButtonClick(this.btnAttr, this.OnAttrClick);
        this.AddButtonClick(this.btnSetting, this.OnSettingClick);

        this.learnContent = CommonGameObject.GetChild(this.objs[0], "list");
        this.learnPrefab = CommonGameObject.GetChild(this.learnContent, "item");
        this.learnCountText = CommonGameObject.GetChildComponent<Text>(this.objs[0], "count/Text");
        this.learnPageContent = CommonGameObject.GetChild(this.objs[0], "page");
        this.learnPagePrefab = CommonGameObject.GetChild(this.learnPageContent, "item");
        this.btnLearnPre = CommonGameObject.GetChild(this.objs[0], "btnPre");
        this.btnLearnNext = CommonGameObject.GetChild(this.objs[0], "btnNext");
        this.btnSort = CommonGameObject.GetChild(this.objs[0], "btnSort");
        this.btnChoose = CommonGameObject.GetChild(this.objs[0], "btnChoose");
        this.zuheContent = CommonGameObject.GetChild(this.objs[1], "list/Viewport/Content");
        this.zuhePrefab = CommonGameObject.GetChild(this.zuheContent, "item");
        this.formationContent = CommonGameObject.GetChild(this.objs[2], "list/Viewport/Content");
        this.formationPrefab = CommonGameObject.GetChild(this.formationContent, "item");

        this.formationKezhiText = CommonGameObject.GetChildComponent<Text>(this.objs[2], "kezhi");
        this.formationBeikeText = CommonGameObject.GetChildComponent<Text>(this.objs[2], "beike");
        this.currentFromationAttrText = CommonGameObject.GetChildComponent<Text>(this.objs[2], "currentAttr");
        this.nextFromationAttrText = CommonGameObject.GetChildComponent<Text>(this.objs[2], "nextAttr");
        this.btnFormationHelp = CommonGameObject.GetChild(this.objs[2], "btnHelp");

        this.btnFormationLv = CommonGameObject.GetChild(this.objs[2], "btns/btnLv");
        this.btnFormationActive = CommonGameObject.GetChild(this.objs[2], "btns/btnActive");
        this.btnFormationPre = CommonGameObject.GetChild(this.objs[2], "btnPre");
        this.btnFormationNext = CommonGameObject.GetChild(this.objs[2], "btnNext");

        this.AddButtonClick<int>(this.btnLearnPre, this.OnLearnPageClick, -1);
        this.AddButtonClick<int>(this.btnLearnNext, this.OnLearnPageClick, 1);
        this.AddButtonClick(btnSort, this.OnSortClick);
        this.AddButtonClick(btnChoose,this.OnChooseClick);
        this.AddButtonClick(this.btnFormationHelp,OnFormationHelpClick);
        this.AddButtonClick<int>(this.btnFormationPre, this.OnFormationPageChangeClick, -1);
        this.AddButtonClick<int>(this.btnFormationNext, this.OnFormationPageChangeClick, 1);
        this.AddButtonClick(btnFormationLv,OnFormationLvClick);
        this.AddButtonClick(btnFormationActive,OnFormationActiveClick);
    }

    /// <summary>
    /// Steps the top page by index and wraps it. From page 6 a step of 1 gives 7, which becomes 1;
    /// from page 1 a step of -1 gives 0, which becomes 6. The new page is stored in
    /// PlayerManager.WgIndex before the strip is redrawn.
    /// </summary>
    private void OnTopPageClick(GameObject go, int index)
    {
        this.formationPage += index;
        if (this.formationPage < 1)
        {
            this.formationPage = 6;
        }
        if (this.formationPage >= 7)
        {
            this.formationPage = 1;
        }
        Singleton<PlayerManager>.Instance.WgIndex = this.formationPage;
        this.UpdateTopInfo();
    }

    /// <summary>
    /// Index 1, the only value OnStart wires, opens the help view with argument 3; any other index
    /// passes 14, the same argument OnFormationHelpClick uses.
    /// </summary>
    private void OnHelpClick(GameObject go, int index)
    {
        if (index == 1)
        {
            Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIHelp, true, new object[]
            {
                3
            }, null);
            return;
        }
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIHelp, true, new object[]
        {
            14
        }, null);
    }

    private void OnAttrClick(GameObject go)
    {
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIWgAttrDetail, true, null, null);
    }

    private void OnSettingClick(GameObject go)
    {
        GameUtil.ShowUIMessage("暂未开放！");
    }

    private void OnSortClick(GameObject go)
    {
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIWgSort, true, null, null);
    }

    private void OnChooseClick(GameObject go)
    {
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIWgChoose, true, null, null);
    }

    private void OnLearnPageClick(GameObject go, int index)
    {
        // The learn page wraps within 1 to maxLearnPage. With 0 pages, the page stays at 1.
        this.learnPage += index;
        if (this.learnPage < 1)
        {
            this.learnPage = this.maxLearnPage;
        }
        if (this.learnPage > this.maxLearnPage || this.learnPage < 1)
        {
            this.learnPage = 1;
        }
        this.UpdateLearnInfo();
    }

	/// <summary>
	/// Clicking the tab already shown does nothing. Tab 2 also needs function 16 to be open; if it
	/// is closed the call returns before tabIndex or the visible page change. Tab 0 reloads its
	/// list with sort type 1 every time it is entered, which drops any earlier sort or filter.
	/// </summary>
	private void OnWugongTabClick(GameObject go, int index)
	{
		if( this.tabIndex == index ) return;
		if( index == 2 && !Singleton<FunOpenProvider>.Instance.GetFunIsOpenByFunId(16, true) ) return;
		this.tabIndex = index;
		GameUtil.SetTabStatus(this.btns, index);
		GameUtil.SetTabObjectShow(this.objs, index);
		switch( index )
		{
		case 0:
			this.showWugongList = Singleton<PlayerManager>.Instance.GetWugongListBySortType(null, 1);
			this.UpdateLearnInfo();
			break;
		case 1:
			this.UpdateZuheInfo();
			break;
		case 2:
			this.UpdateZhenfaInfo();
			break;
		}
	}

	/// <summary>
	/// Handles a finished equip change by redrawing both the slot strip and the list, whose items
	/// show each skill's worn slot.
	/// </summary>
	private void OnWgIntoFormation(ClientEvent e)
	{
		this.UpdateTopInfo();
		this.UpdateLearnInfo();
	}

	/// <summary>
	/// The combination list is built once. If formationItem prefabs already exist the early return
	/// keeps them, so the rows and their ownership markers are those from the first build. Only
	/// configs with isShow equal to 1 get a row.
	/// </summary>
	private void UpdateZuheInfo()
	{
		this.topInfo.SetActive(true);
		List<GameObject> listItems = this.getListItems("formationItem");
		if( listItems.Count > 0 ) return;
		this.destoryAllPerfabItems("formationItem");
		List<WugongFormationCfg> allConfig = Singleton<WugongFormationProvider>.Instance.GetAllConfig();
		for( int i = 0; i < allConfig.Count; i++ )
		{
            if (allConfig[i].isShow != 1)
            {
                continue;
            }
			// Each row lists its member skills in slots item1 onwards. The state marker shows for
			// members the player does not own, and clicking a member opens the item book detail
			// with its config id plus 20000.
			GameUtil.InitPrefabItem(this.zuheContent, getListItemPerfab("formationItem", this.zuhePrefab), delegate(GameObject o)
			{
				CommonGameObject.GetChildComponent<Text>(o, "name").text = allConfig[i].name;
				GameObject btnOk = CommonGameObject.GetChild(o, "btnOK");
				GameObject slots = CommonGameObject.GetChild(o, "list");
				for( int j = 0; j < allConfig[i].formation.Count; j++ )
				{
					WugongCfg conf = Singleton<WugongProvider>.Instance.GetConfById(allConfig[i].formation[j]);
					GameObject slot = CommonGameObject.GetChild(slots, "item" + (j + 1));
					slot.SetActive(true);
					Text nameText = CommonGameObject.GetChildComponent<Text>(slot, "name");
					nameText.text = conf.name;
					nameText.color = StringConst.colorInfo[conf.quality];
					CommonGameObject.GetChild(slot, "state").SetActive(Singleton<PlayerManager>.Instance.GetWugongByConfId(conf.id) == null);
					AddButtonClick(slot, delegate(GameObject gameObject)
					{
						Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIItemBookDetail, true, new object[]
						{
							conf.id + 20000,
							false
						}, null);
					});
				}
				WugongFormationCfg frmationItemData = allConfig[i];
				// One-click equip first collects the members that are not worn (WugongWearPos is
				// 0). It rejects the action if there are more of them than
				// GetWugongFormationRemainCount, and then if any of them is unowned. The checks
				// run in that order, so a lack of slots is reported first.
				AddButtonClick(btnOk, delegate(GameObject gameObject)
				{
					int wugongFormationRemainCount = Singleton<PlayerManager>.Instance.GetWugongFormationRemainCount();
					List<int> res = frmationItemData.formation.FindAll((int e) => Singleton<PlayerManager>.GetInstance().WugongWearPos(e) == 0);
					CommonDebugLog.Log(string.Format("not in {0} and remain count {1}", res.Count, wugongFormationRemainCount));
					if (res.Count > wugongFormationRemainCount)
					{
						GameUtil.ShowUIMessage("可上阵武学位置数量不足");
                        return;
					}
                    for (int m = 0; m < res.Count; ++m)
                    {
                        if (Singleton<PlayerManager>.Instance.GetWugongByConfId(res[m]) == null)
                        {
                            GameUtil.ShowUIMessage("有未获得的武功，不能一键上阵");
                            return;
                        }
                            
                    }
                    // Takes the first empty entries among slots 0 to 5 only, stopping once there
                    // are as many as needed. With two members to place and slots {a,0,b,0,0,c},
                    // positions 1 and 3 are chosen: res[0] goes to 1 and res[1] to 3, with one
                    // request each.
                    long[] userWugongs = Singleton<PlayerManager>.Instance.GetUserWugongs();
					List<int> emptyPositions = new List<int>();
					for( int j = 0; j < 6; j++ )
					{
						if( userWugongs[j] == 0L )
						{
							emptyPositions.Add(j);
							if( emptyPositions.Count >= res.Count )
							{
								break;
							}
						}
					}
					CommonDebugLog.Log(string.Format("wear count is {0}", emptyPositions.Count));
					for( int k = 0; k < emptyPositions.Count; k++ )
					{
						Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.WugongInFormation, PBUtil.PairIntLong(emptyPositions[k], Singleton<PlayerManager>.Instance.GetWugongByConfId(res[k]).EntityId));
					}
				});
			});
		}
	}


    /// <summary>
    /// Hides the top strip and rebuilds every formation row from ZhenfaProvider. Each row object is
    /// named after its config id and wired to ZhenfaItemClick with its list index.
    /// </summary>
    private void UpdateZhenfaInfo()
    {
        this.topInfo.SetActive(false);
        this.destoryAllPerfabItems("zhenfaItem");
        List<ZhenfaCfg> allConfig = Singleton<ZhenfaProvider>.Instance.GetAllConfig();
        for (int i = 0; i < allConfig.Count; i++)
        {
            GameUtil.InitPrefabItem(this.formationContent, getListItemPerfab("zhenfaItem", this.formationPrefab), delegate(GameObject o)
            {
                CommonGameObject.GetChildComponent<Text>(o, "name").text = allConfig[i].name;
                GameObject state = CommonGameObject.GetChild(o, "state");
                GameObject zhen = CommonGameObject.GetChild(o, "zhen");
                state.SetActive(false);
                zhen.SetActive(false);
                o.name = allConfig[i].id + "";
                this.AddButtonClick<int>(o, ZhenfaItemClick, i);
            });
        }
        // Selects the first row. If zhenfaPage is already 0 from an earlier visit this call
        // returns at once, since OnClose leaves zhenfaPage as it is.
        this.ZhenfaItemClick(null, 0);
    }

	/// <summary>
	/// Shows the formation at list index by reading config id index + 1. A repeat click on the
	/// selected row is ignored.
	/// </summary>
	private void ZhenfaItemClick(GameObject go, int index)
	{
		if( this.zhenfaPage == index ) return;
		this.zhenfaPage = index;
		GameUtil.SetTabStatus(this.getListItems("zhenfaItem"), index);
		ZhenfaCfg zhenfaConf = Singleton<ZhenfaProvider>.Instance.GetConfById(index + 1);
		string kezhiText = "";
		string beikeText = "";
		int kezhiCount = 0;
		int beikeCount = 0;
		// Entry i of additions refers to the formation with config id i+1. Entries of 0 or more go
		// to the kezhi text with a plus sign. Negative entries go to the beike text and carry
		// their own minus sign. Each value is divided by 100 for the percent shown, so 1500 reads
		// 15% and -2000 reads -20%.
		for( int i = 0; i < zhenfaConf.additions.Count; i++ )
		{
			ZhenfaCfg otherConf = Singleton<ZhenfaProvider>.Instance.GetConfById(i + 1);
			if( zhenfaConf.additions[i] >= 0 )
			{
				kezhiCount++;
				kezhiText += string.Format(kezhiCount + "." + otherConf.name + "+" + zhenfaConf.additions[i] / 100 + "%伤害\r\n");
			}
			else
			{
				beikeCount++;
				beikeText += string.Format(beikeCount + "." + otherConf.name + zhenfaConf.additions[i] / 100 + "%伤害\r\n");
			}
		}
		// The level-up cost always comes from entry 1 of ZhenfaCostProvider and is compared with
		// how many of item lv_cost the player holds. When need exceeds have, the button is
		// disabled and the count uses colour entry 6; otherwise it uses entry 2. For example, have
		// 3 and need 5 shows 3/5 with the button off.
		Text costText = CommonGameObject.GetChildComponent<Text>(this.btnFormationLv, "cost");
        int have = (int)Singleton<PlayerManager>.Instance.GetItemCountById(zhenfaConf.lv_cost);
        int need = Singleton<ZhenfaCostProvider>.Instance.GetConfById(1).cost;
        if (need > have)
		{
			this.btnFormationLv.GetComponent<Button>().interactable = false;
			costText.text = "消耗：" + GameUtil.GetNameByConfId(zhenfaConf.lv_cost) + string.Format(StringConst.colorText[6], have + "/" + need);
		}
		else
		{
			this.btnFormationLv.GetComponent<Button>().interactable = true;
			costText.text = "消耗：" + GameUtil.GetNameByConfId(zhenfaConf.lv_cost) + string.Format(StringConst.colorText[2], have + "/" + need);
		}
		this.formationKezhiText.text = kezhiText;
		this.formationBeikeText.text = beikeText;
		// The current level is always shown as 0 with no effect, and level_attr[0] is shown as the
		// level 1 preview.
		this.currentFromationAttrText.text = "0级\r\n当前等级无效果";
		ZhenfaAttrCfg attrConf = Singleton<ZhenfaAttrProvider>.Instance.GetConfById(zhenfaConf.level_attr[0]);
		this.nextFromationAttrText.text = "1级\r\n" + GameUtil.getAttrDescByListForLine(attrConf.attr, false, "\r\n") + "\r\n" + attrConf.buff_desc;
	}

    private void OnFormationLvClick(GameObject go)
    {
    }

    private void OnFormationActiveClick(GameObject go)
    {
    }

    private void OnFormationHelpClick(GameObject go)
    {
        Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIHelp, true, new object[]
        {
            14
        }, null);
    }

	/// <summary>
	/// The step in index is not read. For the selected formation the level 0 text stays, and
	/// level_attr[1] is shown as the level 2 preview.
	/// </summary>
	private void OnFormationPageChangeClick(GameObject go, int index)
	{
		ZhenfaCfg zhenfaConf = Singleton<ZhenfaProvider>.Instance.GetConfById(this.zhenfaPage + 1);
		this.currentFromationAttrText.text = "0级\r\n当前等级无效果";
		ZhenfaAttrCfg attrConf = Singleton<ZhenfaAttrProvider>.Instance.GetConfById(zhenfaConf.level_attr[1]);
		this.nextFromationAttrText.text = "2级\r\n" + GameUtil.getAttrDescByListForLine(attrConf.attr, false, "\r\n") + "\r\n" + attrConf.buff_desc;
	}

	/// <summary>
	/// Parameter 0 is the sort or show type. With more parameters, 1 and 2 are a show type and an
	/// index array passed to GetWugongListByShowType; otherwise the list is re-sorted by parameter
	/// 0 alone. The page goes back to 1 so it cannot point past the end of the new list.
	/// </summary>
	private void OnWgUpdateSortLearn(ClientEvent e)
	{
		int showType = e.GetParameter<int>(0);
		if( e.GetParametersCout() > 1 )
		{
			int wugongShowType = e.GetParameter<int>(1);
            int[] indexArr = e.GetParameter<int[]>(2);
			this.showWugongList = Singleton<PlayerManager>.Instance.GetWugongListByShowType(wugongShowType, indexArr, showType);
		}
		else
		{
			this.showWugongList = Singleton<PlayerManager>.Instance.GetWugongListBySortType(null, showType);
		}
		this.learnPage = 1;
		this.UpdateLearnInfo();
	}

	/// <summary>
	/// Rebuilds tab 0: the page markers, the items of learnPage and then the top strip. The page
	/// count is the list length over 20, rounded up, so 41 skills give 3 pages and an empty list
	/// gives no markers.
	/// </summary>
	private void UpdateLearnInfo()
	{
		this.learnCountText.text = "武学数量:" + this.maxWugongCount;
		this.maxLearnPage = Convert.ToInt32(Math.Ceiling(this.showWugongList.Count / 20.0));
		this.destoryAllPerfabItems("learnItem");
		for( int i = 0; i < this.maxLearnPage; i++ )
		{
			GameUtil.InitPrefabItem(this.learnPageContent, getListItemPerfab("learnItem", this.learnPagePrefab), delegate(GameObject o)
			{
				CommonGameObject.GetChild(o, "state").SetActive(i + 1 == this.learnPage);
			});
		}
        // Each existing item gets an unregister event for its hot tip before the items are
        // destroyed, so the tips are removed first.
        for (int i = 0; i < this.getListItems("wgItem").Count; i++)
        {
            ClientEvent clientEvent = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEUnRegisterHotTips, false);
            clientEvent.AddParameter(this);
            clientEvent.AddParameter(this.getListItems("wgItem")[i].gameObject);
        }
        this.destoryAllPerfabItems("wgItem");
        {
			// For learnPage 2 with 27 skills, i runs from 20 to 39 but items are built only for 20
			// to 26.
			for( int i = 20 * (this.learnPage - 1); i < 20 * this.learnPage; i++ )
			{
				if( this.showWugongList.Count > i )
				{
					// Each entry is fetched again by entity id, so the item uses PlayerManager's
					// entry for that id.
					PBWugong wugong = Singleton<PlayerManager>.Instance.GetWugongByEntityId(this.showWugongList[i].EntityId);
					GameUtil.InitPrefabItem(this.learnContent, getListItemPerfab("wgItem", this.learnPrefab), delegate(GameObject o)
					{
						// Registers a hot tip on the item with WUGONG_ONE_TIPS, two zero floats
						// and the skill's entity id.
						ClientEvent clientEvent = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERegisterHotTips, false);
						clientEvent.AddParameter(this);
						clientEvent.AddParameter(o);
						clientEvent.AddParameter(new object[]
						{
							StringKey.WUGONG_ONE_TIPS,
							0f,
							0f
						});
						clientEvent.AddParameter(new object[]
						{
							wugong.EntityId
						});
						o.name = "item" + (i + 1);
						Text nameText = CommonGameObject.GetChildComponent<Text>(o, "name");
						Text levelText = CommonGameObject.GetChildComponent<Text>(o, "level");
						GameObject posObj = CommonGameObject.GetChild(o, "pos");
						WugongCfg conf = Singleton<WugongProvider>.Instance.GetConfById(wugong.ConfId);
						nameText.text = conf.name;
						nameText.color = StringConst.colorInfo[conf.quality];
						levelText.text = "LV." + wugong.Level;
						// A worn skill shows the numeral for its slot; a result of 0 or less hides
						// the marker.
						int wearPos = Singleton<PlayerManager>.Instance.WugongWearPos(wugong.ConfId);
						if( wearPos > 0 )
						{
							posObj.SetActive(true);
							CommonGameObject.GetChildComponent<Text>(posObj, "Text").text = StringConst.numInfo[wearPos];
						}
						else
						{
							posObj.SetActive(false);
						}
                        // Dropping an item sends a WugongInFormation request that pairs the slot
                        // under the pointer with this skill. Slots 6 to 8 need function id slot +
                        // 31, that is 37 to 39, to be open. A drop on no slot gives -1, which this
                        // check passes through to the request.
                        o.GetComponent<UGUIForDrag>().EndDragDelegateEx = delegate (UnityEngine.EventSystems.PointerEventData data)
                            {
                                Vector2 pos = data.position;
                                CommonDebugLog.Log(string.Format(" x is {0} and y is {1}",pos.x,pos.y));
                                int destinationIndex = this.GetEndAtItemIndex(pos);
                                if (destinationIndex >= 6 && !Singleton<FunOpenProvider>.Instance.GetFunIsOpenByFunId(destinationIndex + 31, true))
                                {
                                    return;
                                }
                                Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.WugongInFormation, PBUtil.PairIntLong(destinationIndex, wugong.EntityId));
                                CommonDebugLog.Log(" return index is " + destinationIndex);
                            };
						AddButtonClick(o, delegate(GameObject gameObject)
						{
							Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIWugongStren, true, new object[]
							{
								wugong
							}, null);
						});
					});
				}
			}
		}
		this.UpdateTopInfo();
	}

	/// <summary>
	/// Redraws the header, the active-setting line, the page markers and one slot for each entry of
	/// GetUserWugongs. Those entries index itemsList, so there can be at most nine.
	/// </summary>
	private void UpdateTopInfo()
	{
		this.topInfo.SetActive(true);
        titleText.text = "武学组合<b><color=green>" + StringConst.numInfo[this.formationPage] + "</color></b>";
		this.activeFormationText.text = string.Format("当前上阵设定：{0} {1} {2}",string.Format(StringConst.colorText[2],"日常"),string.Format(StringConst.colorText[8],"门派"),string.Format(StringConst.colorText[8],"巅峰"));
        for (int i = 0; i < this.formationPageObjs.Length; ++i)
        {
            CommonGameObject.GetChild(formationPageObjs[i], "state").SetActive(i+1 == this.formationPage);
        }
        long[] userWugongs = Singleton<PlayerManager>.Instance.GetUserWugongs();
		for( int i = 0; i < userWugongs.Length; i++ )
		{
			long id = userWugongs[i];
			Text nameText = CommonGameObject.GetChildComponent<Text>(this.itemsList[i], "name");
			Text levelText = CommonGameObject.GetChildComponent<Text>(this.itemsList[i], "level");
			PBWugong wugong = Singleton<PlayerManager>.Instance.GetWugongByEntityId(id);
			levelText.text = string.Empty;
			// An empty slot shows its numeral i+1 in white and cannot be dragged. Slots 6 to 8
			// whose function id i+31 is closed also show that function's tip_info in the level
			// text.
			if( wugong == null )
			{
				nameText.text = StringConst.numInfo[i + 1];
				nameText.color = Color.white;
				this.itemsList[i].GetComponent<UGUIForDrag>().drag = false;
                if (i >= 6 && !Singleton<FunOpenProvider>.Instance.GetFunIsOpenByFunId (i + 31, false)) 
                {
                    levelText.text = Singleton<FunOpenProvider>.Instance.GetConfById(i + 31).tip_info;
                }
			}
			else
			{
				WugongCfg conf = Singleton<WugongProvider>.Instance.GetConfById(wugong.ConfId);
				nameText.text = conf.name;
				nameText.color = StringConst.colorInfo[conf.quality];
				levelText.text = "LV." + wugong.Level;
				// A filled slot can be dragged to another slot. The drop sends its entity id with
				// the target index, under the same 37-to-39 function check as list items, and a
				// click opens the strengthen view for it.
				UGUIForDrag dragger = this.itemsList[i].GetComponent<UGUIForDrag>();
				dragger.drag = true;
                dragger.EndDragDelegateEx = delegate (UnityEngine.EventSystems.PointerEventData data)
                {
                    Vector2 pos = data.position;
                    CommonDebugLog.Log(string.Format(" x is {0} and y is {1}", pos.x, pos.y));
                    int destinationIndex = this.GetEndAtItemIndex(pos);
                    if (destinationIndex >= 6 && !Singleton<FunOpenProvider>.Instance.GetFunIsOpenByFunId(destinationIndex + 31,true))
                    {
                        return;
                    }
                    Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.WugongInFormation, PBUtil.PairIntLong(destinationIndex, id));
                    CommonDebugLog.Log(" return index is " + destinationIndex);
                };
				AddButtonClick(this.itemsList[i], delegate(GameObject gameObject)
				{
					Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUIWugongStren, true, new object[]
					{
						wugong
					}, null);
				});
			}
		}
	}

	private void OnWugongBreak(ClientEvent e)
	{
		this.UpdateLearnInfo();
	}

	private void OnWugognLevelUp(ClientEvent e)
	{
		this.UpdateLearnInfo();
	}

	/// <summary>
	/// Registers the four refresh events, caches the skill count and sets formationPage to WgIndex
	/// plus 1. It then raises a lock-state check for tab button 2 against function 16 and opens the
	/// tab in args[0] if given, else tab 0; that tab click does the first draw.
	/// </summary>
	public override void OnShow()
	{
        RegisterEvent(GameEventID.GEWugongLevelUp, new Action<ClientEvent>(OnWugognLevelUp));
        RegisterEvent(GameEventID.GEWugongBreak, OnWugongBreak);
        RegisterEvent(GameEventID.GEWgIntoFormation, OnWgIntoFormation);
        RegisterEvent(GameEventID.GEUpdateWugongShowType, OnWgUpdateSortLearn);
		this.maxWugongCount = Singleton<PlayerManager>.Instance.GetWugongList().Count;
		this.formationPage = Singleton<PlayerManager>.Instance.WgIndex + 1;
		ClientEvent clientEvent = Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GECheckGameFunLockState, false);
		clientEvent.AddParameter(this.btns[2].gameObject);
		clientEvent.AddParameter(16);
		clientEvent.AddParameter(false);
		clientEvent.AddParameter(new object[]
		{
			0.6f,
			0.6f
		});
		if( this.args != null && this.args.Length > 0 )
		{
			this.OnWugongTabClick(null, (int)this.args[0]);
            return;
		}
		this.OnWugongTabClick(null, 0);
	}

	/// <summary>
	/// Resets paging and tabIndex so the next OnShow redraws from page 1 instead of being stopped
	/// by the same-tab guard.
	/// </summary>
	public override void OnClose()
	{
		this.tabIndex = -1;
		this.formationPage = 1;
		this.learnPage = 1;
		this.maxLearnPage = 0;
		base.OnClose();
	}

	/// <summary>
	/// Returns the first of the nine slots whose transform position is within one full rect width
	/// horizontally and one full rect height vertically of the point, or -1 if none is. A slot at x
	/// 100 with width 80 accepts x strictly between 20 and 180.
	/// </summary>
	private int GetEndAtItemIndex(Vector2 position)
	{
		for( int i = 0; i < 9; i++ )
		{
			RectTransform slotRect = this.itemsList[i].transform.GetComponent<RectTransform>();
			if( Math.Abs(position.x - slotRect.position.x) < slotRect.rect.width )
			{
				if( Math.Abs(position.y - slotRect.position.y) < slotRect.rect.height )
				{
					CommonDebugLog.Log(" is in this area ");
					return i;
				}
			}
		}
		return -1;
	}
}
