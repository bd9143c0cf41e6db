/*
 * Drives the title screen. Two main tabs pick a title type, and up to eight sub tabs pick a sub
 * type. A list shows each configured title the player has data for, with its progress, and a
 * detail area shows the selected title's levels, effects, requirement and equip button. Selection
 * cascades: OnMainBtnTabClick relabels the sub tabs and selects sub tab 0, OnSubBtnTabClick
 * rebuilds the list, and the list build selects its first row, which fills the detail area.
 * Equipping sends a request to the server, and the GeTitleEquip event refreshes the detail and the
 * active title header.
 */
using System;
using System.Linq;
using Protobuf;
using UnityEngine;
using UnityEngine.UI;
using view;

public class TitlePanel : PanelBase
{
   /// <summary>
   /// Main tabs; index i matches config type i + 1.
   /// </summary>
   private Button[] btns = new Button[2];
   /// <summary>
   /// First row of sub tabs, indices 0 to 3, matching sub_type 1 to 4.
   /// </summary>
   private GameObject[] btn1s = new GameObject[4];
   /// <summary>
   /// Second row of sub tabs, registered with indices 4 to 7 so the same handler matches them to
   /// sub_type 5 to 8; the row is shown only for the second main tab.
   /// </summary>
   private GameObject[] btn2s = new GameObject[4];

   private GameObject itemContent;
   private GameObject itemPrefab;
   private GameObject btnSure;
   private GameObject btnAttr;
   private GameObject btnHide;
   private GameObject btnChoose;

   private Text activeNameText;
   private Text activeDescText;

   private Text nameText;
   private Text currentLevelText;
   private Text currentDescText;
   private Text nextDescText;
   private Text progressText;
   private Text gainText;
   private Button btnEquip;

   /// <summary>
   /// Both start at -1 so the first selection of index 0 is not rejected by the same-index guards.
   /// </summary>
   private int mainChooseIndex = -1;
   private int subChooseIndex = -1;
   private bool hideNoGet = false;
   
   /// <summary>
   /// Kept so the equip event can refresh the detail of the last selected title.
   /// </summary>
   private int chooseTitleId = 0;

   public override void OnStart()
   {
      for (int i = 0; i < btns.Length; i++)
      {
         btns[i] = CommonGameObject.GetChildComponent<Button>(rootObj, string.Format("{0}/{1}{2}", "bg/btns", "btn", (i + 1)));
         int index = i;
         AddButtonClick<int>(btns[i], OnMainBtnTabClick, index);
      }

      for (int i = 0; i < btn1s.Length; i++)
      {
         btn1s[i] = CommonGameObject.GetChild(rootObj, string.Format("{0}/{1}{2}", "bg/btns1", "btn", (i + 1)));
         int index = i;
         AddButtonClick<int>(btn1s[i], OnSubBtnTabClick, index);
      }
      
      for (int i = 0; i < btn2s.Length; i++)
      {
         btn2s[i] = CommonGameObject.GetChild(rootObj, string.Format("{0}/{1}{2}", "bg/btns2", "btn", (i + 1)));
         // The offset of 4 keeps these indices apart from those of btn1s, so one handler serves
         // both rows.
         int index = i + 4;
         AddButtonClick<int>(btn2s[i], OnSubBtnTabClick, index);
      }
      
      activeNameText = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/activeNameText");
      activeDescText = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/activeDescText");
      
      nameText = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/info/name");
      currentLevelText = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/info/currentLevel");
      currentDescText = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/info/currentDesc");
      nextDescText = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/info/nextDesc");
      progressText = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/info/progressText");
      gainText = CommonGameObject.GetChildComponent<Text>(rootObj, "bg/info/gainText");
      // btnEquip and btnSure are the same node, fetched once as a Button for label and
      // interactable changes and once as a GameObject for click binding.
      btnEquip = CommonGameObject.GetChildComponent<Button>(rootObj, "bg/info/sureBtn");

      btnSure = CommonGameObject.GetChild(rootObj, "bg/info/sureBtn");
      btnAttr = CommonGameObject.GetChild(rootObj, "bg/attrBtn");
      btnChoose = CommonGameObject.GetChild(rootObj, "bg/chooseBtn");
      btnHide = CommonGameObject.GetChild(rootObj, "bg/hideBtn");
      itemContent = CommonGameObject.GetChild(rootObj, "bg/info/list/Viewport/Content");
      itemPrefab = CommonGameObject.GetChild(itemContent, "item");

      AddButtonClick(btnSure, OnSureClick);
      AddButtonClick(btnAttr, OnAttrClick);
      AddButtonClick(btnChoose, OnChooseClick);
      AddButtonClick(btnHide, OnHideClick);
      AddBackButtonClick();
   }

   public override void OnShow()
   {
      // Passing index 0 starts the cascade through tab, sub tab, list and detail.
      OnMainBtnTabClick(null, 0);
      RegisterEvent(GameEventID.GeTitleEquip, OnTitleEquip);
   }

   public void OnSureClick(GameObject go)
   {
   }

   public void OnAttrClick(GameObject go)
   {
      Singleton<IL_UIManager>.Instance.ShowView(GameSetting.NameUITitleAttrDetail);
   }

   public void OnChooseClick(GameObject go)
   {
      // The filter button only shows a message.
      GameUtil.ShowUIMessage("称号筛选");
   }

   public void OnHideClick(GameObject go)
   {
      // The flag is flipped and mirrored onto the button's state indicator.
      hideNoGet = !hideNoGet;
      var state = CommonGameObject.GetChild(rootObj, "bg/hideBtn/state");
      state.SetActive(hideNoGet);
   }

   public void OnMainBtnTabClick(GameObject go, int index)
   {
      // Reselecting the current main tab does nothing.
      if (mainChooseIndex == index) return;

      mainChooseIndex = index;
      // Resetting the sub index lets UpdateTabUIInfo's call to OnSubBtnTabClick(null, 0) pass its
      // guard even when sub tab 0 was already chosen under the previous main tab.
      subChooseIndex = -1;
      GameUtil.SetTabStatus(btns, index);
      UpdateTabUIInfo();
   }

   public void OnSubBtnTabClick(GameObject go, int index)
   {
      if (subChooseIndex == index) return;

      var confList =
         TitleProvider.Instance.GetConfListByCondition(e => e.type == mainChooseIndex + 1 && e.sub_type ==  index + 1);
      // A sub tab with no configs shows a notice and leaves the previous selection and list
      // unchanged.
      if (confList.Count == 0)
      {
         GameUtil.ShowUIMessage("敬请期待！");
         return;
      }
      
      subChooseIndex = index;
      GameUtil.SetTabStatus(btn1s, index);
      CommonDebugLog.Log(" mainChooseIndex  " + mainChooseIndex + " subChooseIndex " + subChooseIndex);
      // For a second-row index (4 to 7) the btn2s tab at index - 4 is highlighted; for a first-row
      // index, index + 4 is passed to btn2s.
      if (index >= 4)
      {
         GameUtil.SetTabStatus(btn2s, index - 4);
      }
      else
      {
         GameUtil.SetTabStatus(btn2s, index + 4);
      }
      UpdateSubUIInfo();
   }

   public void OnItemClick(GameObject go, Tuple<int, int> data)
   {
      // The tuple carries the row index for highlighting and the title id for the detail area.
      GameUtil.SetTabStatus(getListItems("items"), data.Item1);
      chooseTitleId = data.Item2;
      UpdateChooseTitleInfo(data.Item2);
   }

   public void UpdateTabUIInfo()
   {
      // Main tab 0 uses label set 1 and shows the equipped title's name and effect in the header;
      // the other tab uses label set 2 for both rows and blanks the header.
      if (mainChooseIndex == 0)
      {
         for (int i = 0; i < btn1s.Length; i++) {
            CommonGameObject.GetChildComponent<Text>(btn1s[i], "Text").text = StringConst.titleTypes[1][i];
         }
         UpdateCurrentTitleNameAndAttr();
         CommonGameObject.GetChild(rootObj, "bg/btns2").SetActive(false);
      }
      else
      {
         activeNameText.text = "";
         activeDescText.text = "";
         for (int i = 0; i < btn1s.Length; i++) {
            CommonGameObject.GetChildComponent<Text>(btn1s[i], "Text").text = StringConst.titleTypes[2][i];
         }
         CommonGameObject.GetChild(rootObj, "bg/btns2").SetActive(true);
         for (int i = 0; i < btn2s.Length; i++) {
            CommonGameObject.GetChildComponent<Text>(btn2s[i], "Text").text = StringConst.titleTypes[2][i+4];
         }
      }
      // Always ends by selecting sub tab 0, which rebuilds the list.
      OnSubBtnTabClick(null, 0);
   }

   private void UpdateCurrentTitleNameAndAttr()
   {
      activeNameText.text = TitleManager.Instance.GetCurrentTitleName();
      activeDescText.text = TitleManager.Instance.GetCurrentTitleAttr();
   }

   public void UpdateSubUIInfo()
   {
      destoryAllPerfabItems("items");
      var confList =
         TitleProvider.Instance.GetConfListByCondition(e => e.type == mainChooseIndex + 1 && e.sub_type ==  subChooseIndex + 1);
      if (confList.Count > 0)
      {
         GameUtil.SortByFunction(confList, e => e.id);
         for (var i = 0; i < confList.Count; i++)
         {
            TitleCfg conf = confList[i];
            var item = TitleManager.Instance.GetDataById(conf.id);
            if (item != null)
            {
               GameUtil.InitPrefabItem(itemContent, getListItemPerfab("items", itemPrefab), o =>
               {
                  var name = CommonGameObject.GetChildComponent<Text>(o, "name");
                  var text = CommonGameObject.GetChildComponent<Text>(o, "process/Text");
                  var process = CommonGameObject.GetChildComponent<Slider>(o, "process");

                  name.text = conf.name;
                  CommonDebugLog.Log(string.Format("data process is {0}, level is {1}", item.Process, item.Level));
                  // A level at or past the number of level_need entries counts as maxed and shows
                  // full progress.
                  if (item.Level >= conf.level_need.Count)
                  {
                     text.text = "100%";
                     process.value = 1f;
                  }
                  else
                  {
                     // The percent uses integer division against the current level's requirement:
                     // Process 3 with level_need[Level] 10 gives 300 / 10, shown as "30%", with
                     // the slider at 0.3.
                     text.text = string.Format("{0}%",item.Process * 100 / conf.level_need[item.Level]);
                     process.value = 1f * item.Process / conf.level_need[item.Level];
                  }
                  // The click binds the loop index as the row index, together with the config id.
                  AddButtonClick<Tuple<int, int>>(o, OnItemClick, Tuple.Create(i, conf.id));
               });
            }
         }
         // The first config that has player data is selected, which is the title shown in row 0.
         var firstConf = confList.FirstOrDefault(c => TitleManager.Instance.GetDataById(c.id) != null);
         if (firstConf != null)
         {
            OnItemClick(null, Tuple.Create(0, firstConf.id));
         }
      }
   }

   /// <summary>
   /// Refreshes both the detail, whose equip label may flip, and the header showing the equipped
   /// title.
   /// </summary>
   private void OnTitleEquip(ClientEvent e)
   {
      UpdateChooseTitleInfo(chooseTitleId);
      UpdateCurrentTitleNameAndAttr();
   }
   
   /// <summary>
   /// The level indexes both config lists: current effects come from attrs[Level - 1], next effects
   /// from attrs[Level], and progress from level_need[Level]. For example, Level 2 with three
   /// requirements shows attrs[1], attrs[2] and Process against level_need[2], while Level 3 shows
   /// max level and completion.
   /// </summary>
   public void UpdateChooseTitleInfo(int id)
   {
      TitleCfg conf = TitleProvider.Instance.GetConfById(id);
      PBTitleItem info = TitleManager.Instance.GetDataById(id);
      nameText.text = conf.name;
      currentLevelText.text = string.Format("当前称号等级：" + StringConst.colorText[2], "Lv." + info.Level);
      // Level 0 means the title is not yet earned, so there is no current effect.
      if (info.Level == 0)
      {
         currentDescText.text = "称号效果：暂无效果";
      }
      else
      {
         currentDescText.text = "称号效果：\n" + GameUtil.getAttrDescByList(conf.attrs[info.Level - 1]);
      }

      if (info.Level >= conf.level_need.Count)
      {
         nextDescText.text = "下级称号效果：已满级";
      }
      else
      {
         nextDescText.text = "下级称号效果：\n" + GameUtil.getAttrDescByList(conf.attrs[info.Level]);
      }

      if (info.Level >= conf.level_need.Count)
      {
         progressText.text = "收集进度：已完成";
         gainText.text = "";
      }
      else
      {
         progressText.text = string.Format("收集进度：" + StringConst.colorText[2], info.Process + "/" + conf.level_need[info.Level]);
         gainText.text = "获取条件：" + GetConditionInfoByConf(conf);
      }

      // Only type 1 titles get an equip button; other types hide it.
      if (conf.type == 1)
      {
         btnEquip.gameObject.SetActive(true);
         // An unearned title shows the equip label but the button is disabled.
         if (info.Level == 0)
         {
            GameUtil.SetButtonText(btnEquip, "装备");
            btnEquip.interactable = false;
         }
         else
         {
            btnEquip.interactable = true;
            // For the equipped title the button turns into unequip and sends id 0; otherwise it
            // sends this title's id.
            if (TitleManager.Instance.CurrentTitle == id)
            {
               GameUtil.SetButtonText(btnEquip, "卸下");
               AddButtonClick<int>(btnEquip, OnTitleEquipClick, 0);
            }
            else
            {
               GameUtil.SetButtonText(btnEquip, "装备");
               AddButtonClick<int>(btnEquip, OnTitleEquipClick, id);
            }
         }
      }
      else
      {
         btnEquip.gameObject.SetActive(false);
      }
   }

   private void OnTitleEquipClick(GameObject go, int id)
   {
      // The panel is refreshed from the GeTitleEquip event handler, not here.
      Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.EquipTitle, PBUtil.Int(id));
   }


   /// <summary>
   /// Builds the requirement text for the next level by matching the condition and inserting
   /// level_need[info.Level]. It is called only when the level is below level_need.Count, so the
   /// index is in range. A condition matching none of the cases returns an empty string.
   /// </summary>
   private string GetConditionInfoByConf(TitleCfg conf)
   {
      PBTitleItem info = TitleManager.Instance.GetDataById(conf.id);
      if (conf.condition == TitleCondition.WG_120)
      {
         return string.Format("累计提升 {0} 个武学达到120级", conf.level_need[info.Level]);
      }
      if (conf.condition == TitleCondition.WG_JJ_10)
      {
         return string.Format("累计提升 {0} 个武学十层境界", conf.level_need[info.Level]);
      }
      if (conf.condition == TitleCondition.WG_STUDY)
      {
         return string.Format("累计学习 {0} 个武学", conf.level_need[info.Level]);
      }
      if (conf.condition == TitleCondition.FOUR_JINGTONG)
      {
         return string.Format("角色【精通修炼】4个达到 {0} 层", conf.level_need[info.Level]);
      }
      if (conf.condition == TitleCondition.QUAN_JINGTONG)
      {
         return string.Format("角色【拳法精通】达到 {0} 层", conf.level_need[info.Level]);
      }
      if (conf.condition == TitleCondition.DAO_JINGTONG)
      {
         return string.Format("角色【刀法精通】达到 {0} 层", conf.level_need[info.Level]);
      }
      if (conf.condition == TitleCondition.JIAN_JINGTONG)
      {
         return string.Format("角色【剑法精通】达到 {0} 层", conf.level_need[info.Level]);
      }
      if (conf.condition == TitleCondition.QI_JINGTONG)
      {
         return string.Format("角色【奇门精通】达到 {0} 层", conf.level_need[info.Level]);
      }
      if (conf.condition == TitleCondition.CHUSHI)
      {
         return string.Format("门派出师 {0} 次", conf.level_need[info.Level]);
      }
      if (conf.condition == TitleCondition.YUELI_1)
      {
         // For these conditions the requirement value is an id looked up in LevelProvider, and
         // that config's desc is shown instead of a number.
         return "血刀派阅历达到 " + Singleton<LevelProvider>.Instance.GetConfById(conf.level_need[info.Level]).desc;
      }
      if (conf.condition == TitleCondition.YUELI_2)
      {
         return "华山派阅历达到 " + Singleton<LevelProvider>.Instance.GetConfById(conf.level_need[info.Level]).desc;
      }
      if (conf.condition == TitleCondition.YUELI_3)
      {
         return "崆峒派阅历达到 " + Singleton<LevelProvider>.Instance.GetConfById(conf.level_need[info.Level]).desc;
      }
      if (conf.condition == TitleCondition.YUELI_4)
      {
         return "少林派阅历达到 " + Singleton<LevelProvider>.Instance.GetConfById(conf.level_need[info.Level]).desc;
      }
      if (conf.condition == TitleCondition.ZHEN_1)
      {
         return string.Format("【温家五行阵】等级达到 {0} 级", conf.level_need[info.Level]);
      }
      if (conf.condition == TitleCondition.ZHEN_2)
      {
         return string.Format("【丐帮打狗阵】等级达到 {0} 级", conf.level_need[info.Level]);
      }
      if (conf.condition == TitleCondition.ZHEN_3)
      {
         return string.Format("【少林罗汉阵】等级达到 {0} 级", conf.level_need[info.Level]);
      }
      if (conf.condition == TitleCondition.ZHEN_4)
      {
         return string.Format("【天罡北斗阵】等级达到 {0} 级", conf.level_need[info.Level]);
      }
      if (conf.condition == TitleCondition.ZHEN_5)
      {
         return string.Format("【昆仑两仪阵】等级达到 {0} 级", conf.level_need[info.Level]);
      }
      if (conf.condition == TitleCondition.ZHEN_6)
      {
         return string.Format("【一字长蛇阵】等级达到 {0} 级", conf.level_need[info.Level]);
      }
      if (conf.condition == TitleCondition.EQUIP_XUANTIE)
      {
         return string.Format("使用道具‘玄铁令’ {0} 次", conf.level_need[info.Level]);
      }
      if (conf.condition == TitleCondition.EQUIP_TIANGANG)
      {
         return string.Format("获得 {0} 件‘赤炎’装备", conf.level_need[info.Level]);
      }

      return "";
   }
}
