using System;
using System.IO;
using HedgehogTeam.EasyTouch;
using UnityEngine;
using Xunit;

/// <summary>Decorate: a start in a context of its own, its saves in a folder of its own.</summary>
public class JobsDecorateTests
{
	/// <summary>
	/// Level 1 won opens decorate (function 606); the area's tip in the hall unlocks the first area, the hall's
	/// decorate button opens the decorate screen and its shop; online, the set's row buys the set (decorateBuy) for
	/// its gold, its reward (decorateReward) and its item's npc (decorateNpc) show, and the item is put in place from
	/// the shop (decoratePut): the decorate screen shows its beauty, also after a second start.
	/// </summary>
	[Fact]
	public void LevelOneWonOpensDecorateWhoseShopBuysTheSetAndPutsItsItem()
	{
		string dir=Path.Combine(Path.GetTempPath(),"JobsDecorateTests-"+Guid.NewGuid().ToString("N"));
		string[] re=JobsBoardGamesTests.start(dir,"wait 10\nclick bottom_Button\nwait 150\nclick Level_root_Button_play\nwait 30\nclick root_Button_play\nwait 300\nclick Desktop/2\nwait 30\nclick Desktop/1\nwait 30\nclick Desktop/3\nwait 300\n"
			+"click Button_receive\nwait 300\nclick decoratePopItem_101\nwait 60\nclick bottomGroup_Node_decorate/Button\nwait 150\nclick button_items\nwait 60\nonline\n"
			+"click sScroll/g0/button_main\nwait 60\nclick btn_yes\nwait 60\nlook decorateReward\nclick decorateRewardUI(Clone)/Button\nwait 120\nlook decorateNpc\nclick Button_next\nwait 30\n"
			+"look commonColumn\nclick sScroll/g1/button_main\nwait 120\nclick Button_check\nwait 200\nscreens\nlook decorate\n");
		Assert.Contains("decorateRewardUI(Clone)/decorateCostItem/Text_cost text=\"1\"",re[0]);
		Assert.Contains("decorateNpcUI(Clone)/Text_name text=\"npc_hero_1\"",re[0]);
		Assert.Contains("Node_gold_Button_gold_Text_num text=\"400\"",re[0]);
		Assert.Contains("tapped UIRoot/decoratePutUI(Clone)/Button_check\nscreens: gameOuter trophyTips buildSpeak sceneTips decorate commonColumn",re[0]);
		Assert.Contains("decorateUI(Clone)/Text_beautification text=\"1\"",re[0]);
		Assert.Equal("",re[1]);

		re=JobsBoardGamesTests.start(dir,"wait 10\nclick bottom_Button\nwait 150\nclick bottomGroup_Node_decorate/Button\nwait 150\nlook decorate\nclick button_items\nwait 60\nlook decorateShop\n");
		Assert.Contains("decorateUI(Clone)/Text_beautification text=\"1\"",re[0]);
		Assert.Contains("decorateShopUI(Clone)/sScroll/g1/text_used text=\"1/1\"",re[0]);
		Assert.Equal("",re[1]);
	}

	/// <summary>
	/// The hall's touches on its items (a decorate item takes a touch-up to be chosen in edit mode): after a drag of the
	/// view that starts and ends on an item, the touch-up that ends the drag is not the item's, but the next touch-up on
	/// it is.
	/// </summary>
	[Fact]
	public void AfterADragTheNextTouchUpOnAnItemReachesIt()
	{
		Boot.start();
		TouchedItem item=new TouchedItem();
		BuildingEventSystem events=Singleton<BuildingEventSystem>.Instance;
		events.AddBuildEntity(item);

		try
		{
			Gesture onItem=new Gesture{pickedObject=item.obj};
			events.StartDrag(onItem);
			Assert.False(events.OnTouchUp(onItem));
			Assert.True(events.OnTouchUp(onItem));
			Assert.Equal(1,item.touchUps);
		}
		finally
		{
			events.DeleteBuildEntity(item);
		}
	}

	/// <summary>An item of the hall that counts the touch-ups it is given.</summary>
	class TouchedItem:IBuildingEvent
	{
		public GameObject obj=new GameObject("item");
		public int touchUps;

		public GameObject GetCurrentObject(){return obj;}
		public void Click(GameObject collider){}
		public void DoubleClick(GameObject collider){}
		public void StartLongClick(GameObject collider){}
		public void EndLongClick(GameObject collider){}
		public void OnTouchUp(GameObject collider){touchUps++;}
	}
}
