/*
 * Shows a help panel describing the items passed in when it opens. On entry, the first show
 * argument, an array of item ids, fills the child slots item1, item2 and so on under the items
 * container with each item's name, explanation and icon. Unused slots are hidden, and the close
 * button hides the panel.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Random = UnityEngine.Random;

using ShineEngine;

public class HPrePropHelpUI : HGameUIBase
{
	private UIModel_prePropHelpUI _model;
	public HPlayer hme = HGameC.player;

	protected override ShineEngine.UIModel createModel()
	{
		return _model = new UIModel_prePropHelpUI();
	}

	protected override void registLogics()
	{
		base.registLogics();
	}

	protected override void init()
	{
		base.init();

		_model.Button_close.click = OnClickButtonClose;
	}

	protected override void dispose()
	{
		base.dispose();
	}

	protected override void onEnter()
	{
		base.onEnter();

		// The first show argument must be an int array, or this cast throws.
		int[] levelItems = (int[])_showArgs[0];

		RefreshUI(levelItems);
	}

	protected override void onExit()
	{
		base.onExit();
	}

	void RefreshUI(int[] levelItems)
	{
		_model.Text_title.setString(GTextEnum.PrePropHelp_title);
		_model.Text_continue.setString(GTextEnum.Click_to_continue);

		var itemsParent = _model.items.transform;

		int childTotal = _model.items.transform.childCount;
		// Uses the smaller count, so 5 ids with 3 slots fills 3 slots and ignores the extra ids.
		int total = levelItems.Length > childTotal ? childTotal : levelItems.Length;

		for (int i = 0; i < total; ++i)
		{
			// Slot names start at 1 while i starts at 0.
			var itemObj = itemsParent.Find("item" + (i + 1));
			itemObj.gameObject.SetActive(true);

			var titleObj = itemObj.Find("Title");
			var textObj = itemObj.Find("Text");
			var imgObj = itemObj.Find("Image");

			var itemConfig = GItemConfig.getG(levelItems[i]);

			titleObj.GetComponent<Text>().text = itemConfig.name;
			textObj.GetComponent<Text>().text = itemConfig.explain;
			imgObj.GetComponent<ImageLoader>().load(itemConfig.icon);
		}

		// Hides the remaining slots, so 2 ids with 4 slots hides item3 and item4.
		for (int i = total; i < childTotal; ++i)
		{
			var itemObj = itemsParent.Find("item" + (i + 1));
			itemObj.gameObject.SetActive(false);
		}
	}

	void OnClickButtonClose()
	{
		hide();
	}
}
