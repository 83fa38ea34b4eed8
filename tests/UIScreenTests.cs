using System;
using ShineEngine;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>The ShineEngine UI: screens opened and closed through the game's UI control, their lists, inputs and texts.</summary>
public class UIScreenTests
{
	/// <summary>Boot with the shipped tables, then the controls a screen goes through (scene, UI) as GameMainControl.init makes them.</summary>
	static HPlayer start()
	{
		HPlayer me=Boot.start();
		BaseC.config.loadSync();

		if(GameC.scene==null)
		{
			GameC.scene=GameC.factory.createSceneControl();
			GameC.scene.init();
		}

		if(GameC.ui==null)
			GameC.ui=GameC.factory.createGameUIControl();

		if(!GameC.ui.inited())
			GameC.ui.init();

		return me;
	}

	static GPrerogativeGiftConfig gift(int id,bool freeAd,int luckyCount)
	{
		GPrerogativeGiftConfig c=new GPrerogativeGiftConfig();
		c.id=id;
		c.freeAd=freeAd;
		c.freeAdIcon="icon_freeAd";
		c.luckyRewardCount=new DIntData();
		c.luckyRewardCount.key=luckyCount>0 ? 1 : 0;
		c.luckyRewardCount.value=luckyCount;
		c.luckyRewardIcon="icon_lucky";
		c.turnplateCount=new DIntData[0];
		return c;
	}

	static void click(UIButton button)
	{
		button.button.OnPointerClick(new PointerEventData(EventSystem.current));
	}

	[Fact]
	public void AFunctionIDOpensItsScreenWhichListsOneElementPerDatumAndClosesOnItsButton()
	{
		HPlayer me=start();
		HFreeAdTipUI ui=HGameUI.freeAdTip;

		//747: no ads and 5 lucky rewards; 748: no ads only
		HConfigReadData data=(HConfigReadData)GameC.factory.createConfigReadData();
		data.gPrerogativeGiftDic=new IntObjectMap<GPrerogativeGiftConfig>();
		data.gPrerogativeGiftDic.put(747,gift(747,true,5));
		data.gPrerogativeGiftDic.put(748,gift(748,true,0));
		data.addToConfigOne(ConfigType.PrerogativeGift);

		IntList shown=new IntList();
		IntList hidden=new IntList();
		int showIndex=me.addListener(413,o=>shown.add((int)o));
		int hideIndex=me.addListener(414,o=>hidden.add((int)o));

		try
		{
			//as the outer screen opens a function: type 1, the function id, the screen's show arguments
			GameC.ui.showUIByType(1,747,747);
			Host.runFrames(2,1f/30f);

			Assert.Same(ui,GameC.ui.getUIByID(ui.id));
			Assert.True(ui.isShowAndInited);
			Assert.Equal(new[]{ui.id},shown.toArray());
			UIModel_freeAdTipUI model=(UIModel_freeAdTipUI)ui.getSModel();
			Assert.Same(UIControl.getUIRoot().transform,ui.gameObject.transform.parent);
			Assert.Equal(GTextEnum.RemoveAd_privileges_title,model.titleText.text.text);

			string[] texts={GTextEnum.RemoveAd_privileges01,string.Format(GTextEnum.RemoveAd_privileges03,5)};
			Assert.Equal(2,model.viewList.gridSize);

			for(int i=0;i<2;++i)
			{
				Assert.True(model.viewList.getGrid(i).gameObject.activeSelf);
				Assert.Equal(texts[i],model.viewList.getGrid(i).text.text.text);
			}

			//a second open of the shown single screen changes nothing: no claim mode, no second enter
			ui.Open(false,747,true);
			Host.runFrames(1,1f/30f);
			Assert.Equal(1,shown.size());
			Assert.Same(model,ui.getSModel());
			Assert.Equal(GTextEnum.RemoveAd_privileges_title,model.titleText.text.text);

			//shown again with other data: the list refreshes, the element left over hides
			ui.showOrRefresh(748);
			Assert.True(model.viewList.getGrid(0).gameObject.activeSelf);
			Assert.Equal(GTextEnum.RemoveAd_privileges01,model.viewList.getGrid(0).text.text.text);
			Assert.False(model.viewList.getGrid(1).gameObject.activeSelf);

			//not in claim mode its button only closes it; the prefab goes with it
			click(model.Button_receive);
			Host.runFrames(2,1f/30f);

			Assert.False(ui.isShow);
			Assert.Null(ui.gameObject);
			Assert.Equal(new[]{ui.id},hidden.toArray());
		}
		finally
		{
			me.removeListener(showIndex);
			me.removeListener(hideIndex);

			if(ui.isShow)
				ui.hide();
		}
	}

	[Fact]
	public void TypedNameReachesTheRenameScreenWhichCountsItsWidthAndLocksTheButtonWhenEmpty()
	{
		start();
		HToResetNameUI ui=HGameUI.toResetName;

		try
		{
			ui.show();
			Host.runFrames(2,1f/30f);
			UIModel_toResetNameUI model=(UIModel_toResetNameUI)ui.getSModel();
			int max=Global.playerNameLength;

			//no rename cost row: renaming is free
			Assert.Equal(GTextEnum.Free,model.Text_free.text.text);
			Assert.Equal("0/"+max,model.Text_num.text.text);
			Assert.False(model.Button_reset.button.interactable);

			//printable ASCII counts one, anything else two
			model.InputField.inputField.text="Ab 中";
			Assert.Equal("6/"+max,model.Text_num.text.text);
			Assert.True(model.Button_reset.button.interactable);
			Assert.Equal(max+2-4,model.InputField.inputField.characterLimit);

			model.InputField.setString("");
			Assert.Equal("0/"+max,model.Text_num.text.text);
			Assert.False(model.Button_reset.button.interactable);
		}
		finally
		{
			ui.hide();
			Host.runFrames(1,1f/30f);
		}
	}
	[Fact]
	public void TabTogglesOfTheHelpScreenReachItsHandlerWhichSwitchesThePanels()
	{
		start();
		HGameHelpUI ui=HGameUI.gameHelp;

		try
		{
			ui.show();
			Host.runFrames(2,1f/30f);
			UIModel_gameHelpUI model=(UIModel_gameHelpUI)ui.getSModel();
			UIObject[] panels={model.guide,model.level,model.prop};
			UIToggle[] tabs={model.label_left_toggle0,model.label_left_toggle1,model.label_left_toggle2};

			//the screen turns its first tab on when it is made; each tab turned on shows its panel only (a blank prefab
			//links no toggle group, so the tabs are turned off here as the group would)
			Assert.True(tabs[0].isOn);
			Assert.True(model.guide.gameObject.activeSelf);
			tabs[0].isOn=false;

			foreach(int tab in new[]{2,1,0})
			{
				tabs[tab].isOn=true;

				for(int i=0;i<3;++i)
				{
					Assert.Equal(i==tab,panels[i].gameObject.activeSelf);
				}

				tabs[tab].isOn=false;
			}

			//no guide rows for the player's level: the empty text instead of the list
			Assert.False(model.guide_sScrollView.gameObject.activeSelf);
			Assert.True(model.guide_Text_empty.gameObject.activeSelf);
		}
		finally
		{
			ui.hide();
			Host.runFrames(1,1f/30f);
		}
	}

	/// <summary>
	/// A bar split into one segment per threshold (the dream florist's has one, at 10 points) fills its last segment
	/// in part: 1 point fills a tenth, and 350 of thresholds 100 to 400 fill 350 of 400.
	/// </summary>
	[Fact]
	public void ASegmentedBarFillsItsLastSegmentInPart()
	{
		UnityEngine.UI.Slider slider=new GameObject("bar",typeof(RectTransform)).AddComponent<UnityEngine.UI.Slider>();
		slider.fillRect=new GameObject("fill",typeof(RectTransform)).GetComponent<RectTransform>();
		slider.fillRect.sizeDelta=new Vector2(400,20);
		hotfix.ProgressCommonComponent bar=new hotfix.ProgressCommonComponent(slider);

		bar.Init(new[]{10});
		bar.SetProgress(1);
		Assert.Equal(0.1f,slider.value,3);

		bar.Init(new[]{100,200,300,400});
		Assert.Equal(350f,bar.CalculateProgressWidth(350),3);
	}

	/// <summary>
	/// The loading screen shown with a curtain and hidden, then shown for a loading type whose row has no spine (no
	/// curtain): hideLoad hides it again.
	/// </summary>
	[Fact]
	public void TheLoadingScreenWithoutACurtainHidesAfterOneWithACurtain()
	{
		start();
		HLoadSceneUI ui=HGameUI.loadScene;
		HConfigReadData data=(HConfigReadData)GameC.factory.createConfigReadData();
		GLoadSpineConfig plain=new GLoadSpineConfig();
		plain.id=99;
		plain.spinePath="";
		data.gLoadSpineDic=new IntObjectMap<GLoadSpineConfig>();
		data.gLoadSpineDic.put(99,plain);
		data.addToConfigOne(ConfigType.LoadSpine);
		//the touch control the curtain turns off, as GameMainControl.init makes it
		GTouchControl touch=GGameC.touch;
		GGameC.touch=GameC.factory.createTouchControl();

		try
		{
			ui.showLoad(3);
			Host.runFrames(60,1f/30f);
			ui.hideLoad();
			Host.runFrames(120,1f/30f);
			Assert.False(ui.isShow);

			ui.showLoad(99);
			Host.runFrames(2,1f/30f);
			ui.hideLoad();
			Host.runFrames(120,1f/30f);
			Assert.False(ui.isShow);
		}
		finally
		{
			ui.hide();
			Host.runFrames(1,1f/30f);
			GGameC.touch=touch;
		}
	}
}
