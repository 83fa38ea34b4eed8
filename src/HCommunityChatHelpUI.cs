/*
 * Shows a scrolling list of community players who gave help, each row with their level, name, head
 * image, frame and the helped item's icon. onEnter reads the list and a flag from the show
 * arguments and sends GetCommunityHelpItemRequest when the flag is false. AddShowList queues later
 * lists and sends the request itself. When the window hides, HideAction takes the oldest queued
 * list and reopens this UI with it and flag true after a 100 delay, so queued lists are shown one
 * after another without the request being sent again.
 */
using System.Collections.Generic;
using ShineEngine;
using UnityEngine;

public class HCommunityChatHelpUI : HGameUIBase
{
	public HPlayer hme=HGameC.player;
	private List<SList<CommunityHelpPlayersData>> waitShowData = new List<SList<CommunityHelpPlayersData>>(10);
	private UIModel_communityChatHelpUI _model;
	SList<CommunityHelpPlayersData> helpList;
	
	protected override UIModel createModel()
	{
		return _model=new UIModel_communityChatHelpUI();
	}
	
	protected override void registLogics()
	{
		base.registLogics();
	}
	
	protected override void init()
	{
		_model.closebtn.click=hide;
		_model.scrollview.setDataActionWithIndex(OnDataAction);
		_model.btn_message.click=hide;
	}
	
	protected override void dispose()
	{
		base.dispose();
	}

	protected override void onEnter()
	{
		base.onEnter();
		helpList=(SList<CommunityHelpPlayersData>)_showArgs[0];
		_model.scrollview.setDataList(helpList);
		if(!(bool)_showArgs[1])
		{
			GetCommunityHelpItemRequest.create().send();
		}		
		setHideOverCall(HideAction);
		_model.Text_info.setString(GTextEnum.Community_helpbtn);
		_model.title.setString(GTextEnum.Community_gethelp);
	}
	/// <summary>
	/// Fills one row from helpList at the given index. A portraitID of -1 is replaced with 1 on the
	/// shared show data before the head image is drawn.
	/// </summary>
	private void OnDataAction(UIElement_communityChatHelpItem element,int index)
	{
		CommunityHelpPlayersData val=helpList[index];
		HRoleShowData roleShowData=(HRoleShowData)val.showData;
		element.level.setString(roleShowData.levelLevel.ToString());
		element.Text_name.setString(roleShowData.name.ToString());
		if(roleShowData.portraitID==-1)
		{
			roleShowData.portraitID=1;
		}
		
		if(roleShowData!=null)
		{
			// The head image is sized as a square whose side is the head icon's rect height.
			Vector2 value=Vector2.one*element.headIcon.transform.rect.height;
			HGameC.playerUtil.SetHeadImg(element.headIcon.imageLoader,roleShowData,value);
			element.headBg.load(GRoleSkinConfig.getG(2,roleShowData.frameID).iconPath);
		}

		element.itemIcon.load(ItemConfig.get(val.itemID).icon);

	}
	public void AddShowList(SList<CommunityHelpPlayersData> data)
	{
		waitShowData.Add(data);
		GetCommunityHelpItemRequest.create().send();
	}
	private void HideAction()
	{
		if(waitShowData.Count > 0)
		{
			SList<CommunityHelpPlayersData> data=waitShowData[0];
			waitShowData.RemoveAt(0);
			TimeDriver.instance.setTimeOut(delegate{HGameUI.communityChatHelp.Open2(true,new object[]
			{
				data,
				true
			});},100);
		}
	}
	protected override void onExit()
	{
		base.onExit();
	}
}
