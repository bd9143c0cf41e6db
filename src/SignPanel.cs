/*
 * Shows the sign-in mission rewards as a list and lets the player claim the current one. OnShow
 * rebuilds the list from the SIGN mission configs and subscribes to the completion event. Clicking
 * the button sends a MissionGain request. The completion handler then disables the button and
 * marks that mission's row without rebuilding the list. Rows are named by mission id so the
 * handler can find them.
 */
using Protobuf;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using view;

public class SignPanel : PanelBase
{
   private Button btnSign;
   private GameObject content;
   private GameObject prefab;
   public override void OnStart()
   {
      btnSign = CommonGameObject.GetChildComponent<Button>(rootObj, "content/btnSign");
      content = CommonGameObject.GetChild(rootObj, "content/list/Viewport/Content");
      prefab = CommonGameObject.GetChild(content, "item");
      AddButtonClick(btnSign, OnSignClick);
      AddBackButtonClick();
   }

   private void OnSignClick(GameObject go)
   {
      var pbSignMission = PlayerManager.Instance.GetSignMission();
      // Status 2 is treated as already claimed here and in the other methods, so this button sends
      // no further request once claimed.
      if (pbSignMission.Status == 2) return;

      Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.MissionGain, PBUtil.Int(pbSignMission.Id));
   }

   public override void OnShow()
   {
      UpdateAllSigItems();
      RegisterEvent(GameEventID.GESignMissionComplete, OnSignMissionComplete);
   }

   private void OnSignMissionComplete(ClientEvent e)
   {
      var pbSignMission = PlayerManager.Instance.GetSignMission();
      if (pbSignMission.Status == 2)
      {
         GameUtil.SetButtonText(btnSign, "已签到");
         btnSign.interactable = false;
      }

      // Rows are looked up by name, which UpdateAllSigItems sets to the mission id.
      var item = getItemByKeyAndNameInfo("items", pbSignMission.Id + "");
      if (item != null)
      {
         var state = CommonGameObject.GetChild(item, "state");
         state.SetActive(true);
      }
   }

   private void UpdateAllSigItems()
   {
      var currentSign = PlayerManager.Instance.GetSignMission();
      if (currentSign.Status == 2)
      {
         GameUtil.SetButtonText(btnSign, "已签到");
         btnSign.interactable = false;
      }

      // Old rows are cleared first so repeated shows do not stack duplicates.
      destoryAllPerfabItems("items");
      var list = MissionProvider.Instance.GetConfListByCondition(e => e.mission_type == MissionType.SIGN);
      GameUtil.SortByFunction(list, e => e.id);
      for (var i = 0; i < list.Count; i++)
      {
         GameUtil.InitPrefabItem(content, getListItemPerfab("items", prefab), o =>
         {
            var textName = CommonGameObject.GetChildComponent<Text>(o, "name");
            var textCount = CommonGameObject.GetChildComponent<Text>(o, "count");
            // Only the first reward entry of each mission is shown.
            GameUtil.FreshItemNameWithQuality(textName, list[i].reward[0].key);

            textCount.text = "x" + GameUtil.TranslateItemCount(list[i].reward[0].value);

            var state = CommonGameObject.GetChild(o, "state");
            // A row is marked done when its id precedes the current mission, or equals it once
            // claimed. For example, current id 3 with status 1 marks ids 1 and 2, and with status
            // 2 it also marks 3.
            if (list[i].id < currentSign.Id || (list[i].id == currentSign.Id && currentSign.Status == 2))
            {
               state.SetActive(true);
            }

            o.name = list[i].id + "";
         });
      }
   }
}
