/*
 * Manages the up-to-four zhaoshi (moves) of one wugong in two modes. While some moves are still
 * inactive, btnFunc sends WgZsActive and the panel shows the type 1 cost for the next activation.
 * Once all moves are active, the player selects a row and btnFunc sends WgZsLvUp for that row,
 * priced from the type 2 cost config. The fields `wugong`, `chooseIndex`, `currentObj` and
 * `costObjs` carry state between calls. The GEWugongZsChange event refetches the wugong and
 * redraws both the rows and the button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using view;
using UnityEngine.UI;
using Protobuf;

public class WugognZsStrenPanel : PanelBase
{
	/// <summary>
	/// Move rows. Rows at or beyond the config's zhaoshi_id.Count are hidden.
	/// </summary>
	private GameObject[] items = new GameObject[4];
	private PBWugong wugong;

	private Button btnFunc;
	private Button btnReset;

	private GameObject costContent;

	private GameObject costPerfab;

	/// <summary>
	/// Row whose "select" child is currently shown. It changes together with `chooseIndex`.
	/// </summary>
	private GameObject currentObj;
	
	GameObject content = null;
	private Text costText;
	/// <summary>
	/// A value of -1 means no row is selected; the upgrade click does nothing while this is
	/// negative.
	/// </summary>
	int chooseIndex = -1;
	/// <summary>
	/// Cost entries created for the current view, destroyed before each redraw.
	/// </summary>
	List<GameObject> costObjs = new List<GameObject>();

	public override void OnStart()
	{
		content = CommonGameObject.GetChild(rootObj, "content");
		for (int i = 0; i < 4; i++)
		{
			items[i] = CommonGameObject.GetChild(content, "zhaoshi/item" + (i + 1));
		}
		costContent = CommonGameObject.GetChild(content, "cost");
		costPerfab = CommonGameObject.GetChild(costContent, "item");
		
		btnFunc = CommonGameObject.GetChildComponent<Button>(content, "bottom/btnFunc");
		btnReset = CommonGameObject.GetChildComponent<Button>(content, "bottom/btnReset");
		costText = CommonGameObject.GetChildComponent<Text>(content, "bottom/cost");
		
		AddButtonClick(btnReset, OnResetClick);
		AddBackButtonClick();
	}

	public override void OnShow()
	{
		// args[0] is a boxed long entity id, not the wugong object itself.
		wugong = Singleton<PlayerManager>.Instance.GetWugongByEntityId((long) args[0]);
		// Clears any highlight and selection left from a previous show before redrawing.
		SetShow(currentObj, false);
		currentObj = null;
		chooseIndex = -1;

		UpdateZhoshiItems();
		UpdateButton();
		
		// Forces an immediate layout rebuild of every ContentSizeFitter under `content`, so the
		// sizes match the new text.
		ForceRebuildContentSize();
		RegisterEvent(GameEventID.GEWugongZsChange, OnZhaoshiChange);
	}

	private void OnResetClick(GameObject go)
	{
		GameUtil.ShowUIMessage("暂未开放武学重置！");
	}

	void ForceRebuildContentSize()
	{
		var sizeFitter = content.GetComponentsInChildren<ContentSizeFitter>();
		for (int i = 0; i < sizeFitter.Length; i++)
		{
			LayoutRebuilder.ForceRebuildLayoutImmediate(sizeFitter[i].GetComponent<RectTransform>());
		}
	}
	
	private void OnZhaoshiChange(ClientEvent e)
	{
		// Refetches by entity id so ZsLevel and the active count reflect the server change.
		wugong = Singleton<PlayerManager>.Instance.GetWugongByEntityId(wugong.EntityId);
		UpdateZhoshiItems();
		UpdateButton();
	}

	private void UpdateButton()
	{
		var currentConf = Singleton<WugongProvider>.Instance.GetConfById(wugong.ConfId);
		// Fewer active moves than configured moves means activate mode; otherwise the panel is in
		// upgrade mode.
		if (GameUtil.GetActiveZhaoshiCount(wugong) < currentConf.zhaoshi_id.Count)
		{
			
			GameUtil.SetButtonText(btnFunc,"领悟");
			// The click lambda reads the `wugong` field when clicked, so it uses the latest
			// refetched entity.
			AddButtonClick(btnFunc, o =>
			{
				Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.WgZsActive, PBUtil.Long(wugong.EntityId));
            });
			UpdateCostOfLingWu();
		}
		else
		{
			GameUtil.SetButtonText(btnFunc,"精研");;
			AddButtonClick(btnFunc, o =>
			{
				if (chooseIndex < 0)
				{
					return;
				}
                Singleton<IL_NetManager>.Instance.SendMessage2Server(RequestCode.WgZsLvUp, PBUtil.PairIntLong(chooseIndex , wugong.EntityId));
            });
			// On entering upgrade mode with nothing chosen, the first row is selected. That call
			// also draws the upgrade cost.
			if (chooseIndex < 0)
			{
				OnChooseZhaoshiClick(items[0],0);
			}
			else
			{
				UpdateCostOfJingyan();
			}
		}
	}

	private void UpdateCostOfLingWu()
	{
		var wgConf = Singleton<WugongProvider>.Instance.GetConfById(wugong.ConfId);
		var index = GameUtil.GetActiveZhaoshiCount(wugong);
		// The next activation is level = active count + 1. For example, with 2 moves active, the
		// panel uses the level 3, type 1 row matching the wugong's quality.
		var conf = Singleton<WgZsCostProvider>.Instance.GetConfByCondition(e =>
			e.level == index + 1 && e.type == 1 && e.quality == wgConf.quality);
		// With no matching cost row, the method logs and leaves the previous cost display
		// untouched.
		if (conf == null)
		{
			CommonDebugLog.Log(" error  return ");
			return;
		}
		GameUtil.DestroyObjs(costObjs);
		// Each cost pair is an item id (key) and an amount (value), shown as required over owned.
		conf.cost.ForEach(e =>
		{
			GameUtil.CreateAndInitItem(costContent,costPerfab,o =>
			{
				var text = CommonGameObject.GetChildComponent<Text>(o, "Text");
				var impConf = Singleton<ItemProvider>.Instance.GetConfById(e.key);
				text.text = string.Format(StringConst.colorText[impConf.quality], GameUtil.GetNameByConfId(e.key))
				            +
				            string.Format("\n{0}/{1}", GameUtil.TranslateItemCount( e.value ) , Singleton<PlayerManager>.Instance.GetItemCountById(e.key));
				costObjs.Add(o);
			});
		});
		string cost = "";
		// The requirement line is green when the wugong level meets need_level and red otherwise,
		// shown as need/current.
		if (wugong.Level >= conf.need_level)
		{
			cost = string.Format("需求等级：<color=green>{0}/{1}</color>\n", conf.need_level , wugong.Level);
		}
		else
		{
			cost = string.Format("需求等级：<color=red>{0}/{1}</color>\n", conf.need_level , wugong.Level);
		}

		if (Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.TONGQIAN) >= conf.coin)
		{
			cost += string.Format("消耗铜币：<color=green>{0}/{1}</color>", conf.coin,Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.TONGQIAN));	
		}
		else
		{
			cost += string.Format("消耗铜币：<color=red>{0}/{1}</color>", conf.coin,Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.TONGQIAN));
		}

		costText.text = cost;

	}

	private void UpdateCostOfJingyan()
	{
		// Sums only the positive move levels; locked moves have negative entries and are skipped.
		var totalAddPro = 0;
		foreach (var i in wugong.ZsLevel)
		{
			if (i > 0)
			{
				totalAddPro += i;
			}
		}

		var wgConf = Singleton<WugongProvider>.Instance.GetConfById(wugong.ConfId);
		// The remaining pool is 10 for quality 6 and 15 for any other quality, minus levels spent.
		// For example, quality 5 with ZsLevel {2,3,-1,0} gives a total of 5 and a remaining 10.
		var leftPro = (wgConf.quality == 6 ? 10 : 15) - totalAddPro;
		// The type 2 cost row is picked by quality and the selected row's 1-based position.
		var conf = Singleton<WgZsCostProvider>.Instance.GetConfByCondition(e =>
			e.quality == wgConf.quality && e.type == 2 && e.level == chooseIndex + 1);
		GameUtil.DestroyObjs(costObjs);
		conf.cost.ForEach(e =>
		{
			GameUtil.CreateAndInitItem(costContent,costPerfab,o =>
			{
				var text = CommonGameObject.GetChildComponent<Text>(o, "Text");
				var impConf = Singleton<ItemProvider>.Instance.GetConfById(e.key);
				if (Singleton<PlayerManager>.Instance.GetItemCountById(e.key) >= e.value)
				{
					text.text = string.Format("{0}\n<color=green>{1}/{2}</color>", string.Format(StringConst.colorText[impConf.quality], GameUtil.GetNameByConfId(e.key)) , Singleton<PlayerManager>.Instance.GetItemCountById(e.key) , GameUtil.TranslateItemCount( e.value ));
				}
				else
				{
					text.text = string.Format("{0}\n<color=red>{1}/{2}</color>", string.Format(StringConst.colorText[impConf.quality], GameUtil.GetNameByConfId(e.key)) , Singleton<PlayerManager>.Instance.GetItemCountById(e.key) , GameUtil.TranslateItemCount( e.value ));
				}
				costObjs.Add(o);
			});
		});

		// This value is replaced below by the jingyan line, so only the item rows built above show
		// the pair costs.
		var coinCost = GameUtil.GetItemDescByPair(conf.cost);

		var testGot = 0;

		// The base figure depends on the number of moves: 1→15, 2→35, 3→60, 4→90, and any other
		// count leaves 0.
		switch (wgConf.zhaoshi_id.Count)
		{
			case 1:
				testGot = 15;
				break;
			case 2:
				testGot = 35;
				break;
			case 3:
				testGot = 60;
				break;
			case 4:
				testGot = 90;
				break;
		}
		
		if (Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.WUXUEDIAN) >= conf.jingyan)
		{
			 coinCost = string.Format("{0}：<color=green>{1}/{2}</color>\n", Singleton<ItemProvider>.Instance.GetConfById(109).name,conf.jingyan,Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.WUXUEDIAN));
		}
		else
		{
			 coinCost = string.Format("{0}：<color=red>{1}/{2}</color>\n", Singleton<ItemProvider>.Instance.GetConfById(109).name,conf.jingyan,Singleton<PlayerManager>.Instance.GetItemCountById(CurrencyType.WUXUEDIAN));
		}

		// For example, 3 moves with 5 levels spent shows a total of 60 + 5 = 65%.
		coinCost += string.Format("剩余{0}%可用,当前总概率{1}%", leftPro , testGot + totalAddPro);
		costText.text = coinCost;
		// Upgrading is disabled once the remaining pool reaches zero or below.
		if (leftPro <= 0)
		{
			btnFunc.interactable = false;
		}
		else
		{
			btnFunc.interactable = true;
		}
	}

	private void UpdateZhoshiItems()
	{
		var conf = Singleton<WugongProvider>.Instance.GetConfById(wugong.ConfId);

		for (int i = 0; i < 4; i++)
		{
			if (i >= conf.zhaoshi_id.Count)
			{
				items[i].SetActive(false);
			}
			else
			{
				items[i].SetActive(true);
				var desc = CommonGameObject.GetChildComponent<Text>(items[i], "Text");
				var str = conf.zhaoshi_name[i] + "：" + GameUtil.GetAbilityDescByIdAndLevel(conf.zhaoshi_id[i], 1);
				var pro = 0;
				// A negative level marks a locked move, which shows only its base chance.
				// Otherwise the level is added to the base; for example, a base of 10 with level 3
				// shows 13%.
				if (wugong.ZsLevel[i] < 0)
				{
					str += "(未解锁)";
					pro = GameConst.WugongZhaoshiBasePro[i];
				}
				else
				{
					pro = GameConst.WugongZhaoshiBasePro[i] + wugong.ZsLevel[i];
				}

				desc.text = str + string.Format("（{0}%概率触发）", pro);
				// Each visible row routes its click to OnChooseZhaoshiClick with its own index.
				AddButtonClick(items[i], OnChooseZhaoshiClick, i);
			}
		}
	}

	private void OnChooseZhaoshiClick(GameObject go, int index)
	{
		var conf = Singleton<WugongProvider>.Instance.GetConfById(wugong.ConfId);
		// Selection is refused until every configured move is active, so activate mode never sets
		// `chooseIndex`.
		if (GameUtil.GetActiveZhaoshiCount(wugong) < conf.zhaoshi_id.Count)
		{
			CommonDebugLog.Log("  not active all so ,can't choose");
			return;
		}
		// Clicking the selected row again does nothing, which avoids redrawing the cost.
		if (chooseIndex == index)
		{
			return;
		}
		// The highlight moves from the old row to the new one, then the cost is redrawn for the
		// new index.
		SetShow(currentObj,false);
		chooseIndex = index;
		currentObj = go;
		SetShow(currentObj,true);
		UpdateCostOfJingyan();
	}

	private void SetShow(GameObject go, bool show)
	{
		// A null row is allowed, so the reset in OnShow and the first selection need no checks.
		if (go == null)
		{
			return;
		}
		var obj = CommonGameObject.GetChild(go, "select");
		if (show)
		{
			obj.SetActive(true);
		}
		else
		{
			obj.SetActive(false);
		}
	}
}
