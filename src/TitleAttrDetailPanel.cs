/*
 * Lists title effects in two sections, each a header row followed by text rows. The passive
 * section has one row per entry from GetTitleAttrInfo. The active section has one row with the
 * current title's attribute text. Either section shows a placeholder row when it has nothing to
 * show.
 */
using System;
using Protobuf;
using UnityEngine;
using UnityEngine.UI;
using view;

public class TitleAttrDetailPanel : PanelBase
{
   private GameObject content;
   private GameObject titlePrefab;
   private GameObject prefab;
   public override void OnStart()
   {
      content = CommonGameObject.GetChild(rootObj, "list/Viewport/Content");
      titlePrefab = CommonGameObject.GetChild(content, "title");
      prefab = CommonGameObject.GetChild(content, "Text");
      AddBackButtonClick();
   }

   public override void OnShow()
   {
      // Both the header pool and the line pool are cleared before rebuilding, so every show starts
      // from an empty list. Rows are appended in call order, which sets their on-screen order.
      destoryAllPerfabItems("items");
      destoryAllPerfabItems("titles");
      GameUtil.InitPrefabItem(content, getListItemPerfab("titles", titlePrefab), o =>
      {
         var tilte = CommonGameObject.GetChildComponent<Text>(o, "name");
         tilte.text = "被动效果";
      });

      if (TitleManager.Instance.GetTitleAttrInfo().Count == 0)
      {
         GameUtil.InitPrefabItem(content, getListItemPerfab("items", prefab), o =>
         {
            var tilte = o.GetComponent<Text>();
            tilte.text = "暂无效果";
         });
      }
      else
      {
         foreach (var attr in TitleManager.Instance.GetTitleAttrInfo())
         {
            GameUtil.InitPrefabItem(content, getListItemPerfab("items", prefab), o =>
            {
               var tilte = o.GetComponent<Text>();
               // Each entry's key is cast to int as the attribute type and paired with its value
               // to build the description line.
               tilte.text = GameUtil.getAttrDesc((int)attr.Key, attr.Value);
            });
         }
      }

      GameUtil.InitPrefabItem(content, getListItemPerfab("titles", titlePrefab), o =>
      {
         var tilte = CommonGameObject.GetChildComponent<Text>(o, "name");
         tilte.text = "主动效果";
      });
      GameUtil.InitPrefabItem(content, getListItemPerfab("items", prefab), o =>
      {
         var currentAttr = TitleManager.Instance.GetCurrentTitleAttr();
         // An empty string from GetCurrentTitleAttr gets the placeholder text instead of an effect
         // line.
         if (currentAttr.Equals(""))
         {
            var tilte = o.GetComponent<Text>();
            tilte.text = "暂无效果";
         }
         else
         {
            var tilte = o.GetComponent<Text>();
            tilte.text = currentAttr;
         }
      });
   }
}
