using System;
using System.Linq;
using ShineEngine;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>
/// The game: the player's current main-line level is entered as the hall enters it and played in the card scene
/// (CardControl, CardSceneBase) by taps on the cards, which the cards' own pointer handlers pass to the scene. The
/// level's layout is the shipped card data (Configs/data/Resources/cardData/main/level1.asset), its rows the shipped
/// configs (level 1 with fixed cards: the hand king of hearts; the ace, two and three of diamonds, the ace covering the
/// two; four sevens in the stock; 500 coins for the win).
/// </summary>
public class LevelTests
{
	/// <summary>The player taps a card: a click on the card's object, which its PointerBehaviour hands to the card.</summary>
	static void tap(CardSceneBase scene,int instanceID)
	{
		scene.getCardNode(instanceID).transform.GetComponent<PointerBehaviour>().OnPointerClick(new PointerEventData(EventSystem.current));
		Host.runFrames(30,1f/30f);
	}

	[Fact]
	public void MainLevelIsEnteredFromTheHallPlayedByTapsAndItsWinPaysThePlayer()
	{
		HPlayer me=PlayerEnv.start();
		long gold=me.role.getCurrency(CurrencyType.Gold);

		//the touch control GameMainControl.init makes (the loading curtain locks touches with it)
		if(GGameC.touch==null)
			GGameC.touch=GameC.factory.createTouchControl();

		//the hall's currency column, which the hall shows with its main screen
		if(!HGameUI.commonColumn.isShow)
			HGameUI.commonColumn.show();

		//what the hall's play button calls (HGameOuterUI.OnPlayClick): the level screen, whose play button pays the bet
		//and enters the current main-line level behind the loading curtain
		HGameUI.gameOuter.ShowPlay();
		Host.runFrames(2,1f/30f);
		Assert.True(HGameUI.enterLevel.isShow);
		((UIModel_enterLevelUI)HGameUI.enterLevel.getSModel()).root_Button_play.button.OnPointerClick(new PointerEventData(EventSystem.current));
		Host.runFrames(120,1f/30f);
		Assert.True(HGameC.scene.isSceneID(SceneType.GAME));
		Assert.False(HGameUI.enterLevel.isShow);

		//the level scene as Unity loads it: its root object carries CardActive, which starts HGameC.card
		GameObject root=UnityEngine.Object.Instantiate(Resources.Load<GameObject>("scene/cardScene"));
		root.AddComponent<CardActive>();
		Host.runFrames(300,1f/30f);

		CardSceneBase scene=HGameC.card.GetCardSceneBase();
		Assert.True(scene.ready);
		Assert.Equal(new[]{4},scene.HandList.toArray());
		Assert.Equal(new[]{5,6,7,8},scene.SpareList.toArray());

		//the two under the ace is covered, the three does not go onto the king, and on level 1 the stock is not drawn
		//while a desk card (the ace) goes onto the hand card: all stay
		tap(scene,1);
		tap(scene,3);
		tap(scene,5);
		Assert.Equal(new[]{1,2,3},scene.DesktopSets.toArray().OrderBy(v=>v));
		Assert.Equal(new[]{4},scene.HandList.toArray());
		Assert.Equal(new[]{5,6,7,8},scene.SpareList.toArray());

		//ace onto the king, then the two it uncovers, then the three: the desk is clear
		tap(scene,2);
		tap(scene,1);
		tap(scene,3);
		Assert.Empty(scene.DesktopSets.toArray());
		Assert.Equal(new[]{4,2,1,3},scene.HandList.toArray());

		Host.runFrames(300,1f/30f);

		//the win's coins reach the player, the main line moves on to level 2 and the result screen shows
		Assert.Equal(gold+500,me.role.getCurrency(CurrencyType.Gold));
		Assert.Equal(2,me.hrole.getHPartData().levelLevel);
		Assert.True(HGameUI.endGame.isShow);

		//the scene closes as when Unity unloads it
		UnityEngine.Object.Destroy(root);
		HGameUI.endGame.hide();
		Host.runFrames(2,1f/30f);
		Assert.Null(HGameC.card.GetCardSceneBase());
	}
}
