/*
 * A scissors card: on init it builds a prop overlay from the jelly skeleton, hides that overlay's
 * Anim child, and shows a scissors image in its Image_prop child instead. Eliminating the card
 * hides the image, plays sound 101 and tells the scene to clear every balloon. Returning it to the
 * hand also hides the image. It can always be deep-eliminated and rocket-killed, but can be
 * wild-killed only when isTop() holds.
 */
using System;
using ShineEngine;
using TriPeaks.EnumDeclare;
using TriPeaks.Global;
using UnityEngine;
using hotfix;

/// <summary>
/// 消除剪刀牌
/// </summary>
public class CardNumScissorsNode : CardNumNode
{
	/// <summary>
	/// Assigned only in doInit, which is why the later handlers check it for null before hiding it.
	/// </summary>
	private ImageLoader propImageLoader;

	/// <summary>
	/// 初始化
	/// </summary>
	/// <param name="nodeData">牌的数据</param>
	public override void doInit(NodeData nodeData)
	{
		base.doInit(nodeData);
		_cardPropData = new CardPropData(_animRootTransform, CardResource.JELLY_SPINE_ANIM_CLIP_NAME_STRINGS, -1, CardResource.JELLY_CARD_SKELETON_DATA_PATH_S);
		_cardPropData.propGameObj.SetActive(true);
		_cardPropData.propGameObj.transform.Find("Anim").gameObject.SetActive(false);
		propImageLoader = _cardPropData.propGameObj.transform.Find("Image_prop").GetComponent<ImageLoader>();
		// The native size is set in the callback registered before load, so it uses the dimensions
		// of the sprite once it has loaded.
		propImageLoader.setOverFunc(delegate
		{
			propImageLoader.image.SetNativeSize();
		});
		propImageLoader.load("uiTexture/gameInner/scissors.png");
		propImageLoader.gameObject.SetActive(true);
	}

	public override bool canBeDeepEliminate()
	{
		return true;
	}

	public override bool canBeRocketKill()
	{
		return true;
	}

	public override bool canBeWildKill()
	{
		return isTop();
	}

	protected override void doEliminateOnce()
	{
		base.doEliminateOnce();
		// Guards against elimination reaching this card before doInit has assigned the loader.
		if (null != propImageLoader)
		{
			propImageLoader.gameObject.SetActive(false);
		}
		GMainC.audio.playSoundByID(101, true);
		_scene.clearAllBalloon();
	}

	protected override int[] makeOperationArgs()
	{
		// Same layout as the other card types: an operation code, the number of item IDs that
		// follow (here 1), then those IDs.
		return new int[3]
		{
			79,
			1,
			GGameLevelItemConfig.getIDByTypeParam(1, originalNum)
		};
	}

	/// <summary>
	/// 播放翻转中间动画
	/// </summary>
	/// <param name="inMedAction">中间的执行action</param>
	/// <param name="completeAction">结束时候的执行action</param>
	public override void restoreTurnBackToFront(Action inMedAction = null, Action completeAction = null)
	{
		base.restoreTurnBackToFront(inMedAction, completeAction);
	}

	public override void restoreToHand(Action inMedAction = null, Action completeAction = null)
	{
		base.restoreToHand(inMedAction, completeAction);
		if (null != propImageLoader)
		{
			propImageLoader.gameObject.SetActive(false);
		}
	}
}
