/*
 * Lets the player pick one of eight fixed reward slots and how many of the item in args[1] to use,
 * from 1 to the owned count. Buttons add or subtract one or jump to either limit, and the slider
 * sets the count in proportion; both clamp to the same range. Confirming passes [count, index] to
 * args[2] as an Action<List<int>> and closes the view, while cancelling only closes it.
 */
using Protobuf;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using view;

public class ItemBoxSelect2Panel : PanelBase {

	GameObject[] rewards = new GameObject[8];

	Text numText;
	Slider slider;

	long selectNum;
	long maxCount;
	int selectIndex;

	public override void OnStart() {

		AddBackButtonClick ();

		for (int i = 0; i < rewards.Length; i++) {
			// A per-iteration copy gives each click handler its own slot index.
			int index = i;
			rewards [i] = CommonGameObject.GetChild (rootObj, "bg/reward/item" + (i + 1));
			AddButtonClick (rewards [i], OnRewardChooseClick, index);
		}

		numText = CommonGameObject.GetChildComponent<Text> (rootObj, "bg/num");
		slider = CommonGameObject.GetChildComponent<Slider> (rootObj, "bg/Slider");

		AddButtonClick (CommonGameObject.GetChildComponent<Button> (rootObj, "bg/btnAdd"), OnChangeBtnClick, 1);
		AddButtonClick (CommonGameObject.GetChildComponent<Button> (rootObj, "bg/btnReduce"), OnChangeBtnClick, -1);
		// 999999 and -999999 push selectNum past either bound, so the clamp in OnChangeBtnClick
		// lands on maxCount or 1.
		AddButtonClick (CommonGameObject.GetChildComponent<Button> (rootObj, "bg/btnMax"), OnChangeBtnClick, 999999);
		AddButtonClick (CommonGameObject.GetChildComponent<Button> (rootObj, "bg/btnReset"), OnChangeBtnClick, -999999);
		// Slider drags go to OnSliderChange, which updates the text but does not move the slider
		// back.
		slider.onValueChanged.AddListener ((a) => {
			OnSliderChange (slider.gameObject);
		});

		AddButtonClick (CommonGameObject.GetChildComponent<Button> (rootObj, "bg/btnSure"), OnSureBtnClick);
		AddButtonClick (CommonGameObject.GetChildComponent<Button> (rootObj, "bg/btnCancel"), OnCancelBtnClick);
	}

	public override void OnShow() {

		ItemCfg itemCfg = ItemProvider.Instance.GetConfById ((int)args [1]);
		// The count starts at everything owned, and no slot is selected until the player clicks
		// one.
		maxCount = PlayerManager.Instance.GetItemCountById ((int)args [1]);
		selectNum = maxCount;
		selectIndex = -1;

		for (int i = 0; i < rewards.Length; i++) {
			Text name = CommonGameObject.GetChildComponent<Text> (rewards [i], "name");
			Text count = CommonGameObject.GetChildComponent<Text> (rewards [i], "count");

			// All check marks are cleared, which matches selectIndex being -1.
			CommonGameObject.GetChild (rewards [i], "check/Image").SetActive (false);
		}
		UpdateView ();
	}

	void UpdateView(){
		numText.text = selectNum + "";
		// The slider position is selectNum over maxCount; 3 of 12 gives 0.25.
		slider.value = 1f * selectNum / maxCount;
	}

	void OnRewardChooseClick(GameObject go, int index){
		selectIndex = index;
		for (int i = 0; i < rewards.Length; i++) {
			GameObject check = CommonGameObject.GetChild (rewards [i], "check/Image");
			if (i == index) {
				check.SetActive (true);
			} else {
				check.SetActive (false);
			}
		}
	}

	void OnSliderChange(GameObject go){
		// The *100 and /100 cancel out; a slider value of 0.5 with 7 owned gives 3, since the cast
		// truncates. The result is then kept between 1 and maxCount, as the buttons do.
		selectNum = (int)(slider.value * 100 * maxCount / 100);
		if (selectNum < 1) selectNum = 1;
		if (selectNum > maxCount)  selectNum = maxCount;
		numText.text = selectNum + "";
	}

	void OnChangeBtnClick(GameObject go, int change){
		// With 5 owned and 5 selected, +1 gives 6 and is clamped back to 5. Reset gives -999994
		// and is clamped to 1.
		selectNum += change;
		if (selectNum < 1) selectNum = 1;
		if (selectNum > maxCount)  selectNum = maxCount;
		UpdateView ();
	}

	void OnSureBtnClick(GameObject go){
		// Confirm is refused until a slot has been clicked.
		if (selectIndex == -1) {
			GameUtil.ShowUIMessage ("没有选择对应的奖励");
			return;
		}
		// The list holds the count first, then the zero-based slot index.
		if (null != args [2]) ((Action<List<int>>)args [2]) (new List<int> { (int)selectNum, selectIndex });
		IL_UIManager.Instance.ShowView (GameSetting.NameUIItemBoxSelect2, false);
	}

	void OnCancelBtnClick(GameObject go){
		IL_UIManager.Instance.ShowView (GameSetting.NameUIItemBoxSelect2, false);
	}
}
