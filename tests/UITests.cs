using System;
using ShineEngine;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>Job 4: a screen's generated model binds on a blank prefab and a click reaches the screen's handler.</summary>
public class UITests
{
	[Fact]
	public void WindowMaskModelBindsAndItsButtonCallsTheGivenAction()
	{
		Boot.start();
		int id=(int)HUIConstDefine.UIWindowMask;

		//as HGameUI builds it, and as HEndGameUI shows it
		HWindowMaskUI ui=new HWindowMaskUI();
		ui.construct(id);
		int clicks=0;
		ui.show((Action)(()=>++clicks));
		Host.runFrames(2,1f/30f);

		Assert.True(ui.isShowAndInited);
		UIModel_windowMaskUI model=(UIModel_windowMaskUI)ui.getSModel();
		Assert.Same(ui.gameObject,model.gameObject);
		Assert.StartsWith("windowMaskUI",ui.gameObject.name);
		Assert.Equal("Button",model.Button.gameObject.name);

		model.Button.button.OnPointerClick(new PointerEventData(EventSystem.current));
		Assert.Equal(1,clicks);
	}
}
