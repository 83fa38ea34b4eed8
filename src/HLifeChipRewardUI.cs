/*
 * Runs a card-pack reveal for the card list passed as the first show argument. onEnter checks that
 * the list matches the card slots and fills each slot through LoadCard. It then chains PlaySpine,
 * ShowCard, HideCard and finally hide. _canTouch gates the finger-tap handler, so a tap during the
 * pack spine or the "openPack" clip jumps straight to HideCard. _animUpdateIndex holds the
 * per-frame poll that waits for the current Animation clip to stop.
 */
using System;
using Generic;
using HotCour;
using ShineEngine;
using Spine.Unity;
using src.common;
using src.common.view;
using TriPeaks.Utils;
using UnityEngine;

public class HLifeChipRewardUI:HGameUIBase
{
	public HPlayer hme=HGameC.player;
	private UIModel_lifeChipRewardUI _model;
	
	/// <summary>
	/// One element per child of item_cards, built once in init; onEnter requires the incoming card
	/// list to have exactly this count.
	/// </summary>
	private readonly SList<UIElement_lifeChipCard> _cardElements = new SList<UIElement_lifeChipCard>();
	private bool _canTouch = false;
	/// <summary>
	/// Handle of the per-frame poll started by ShowCard or HideCard, -1 when none has been started
	/// since entry.
	/// </summary>
	private int _animUpdateIndex = -1;


	protected override UIModel createModel()
	{
		return _model = new UIModel_lifeChipRewardUI();
	}

	protected override void init()
	{
		base.init();
		registPlayerEventListener(EventType.OnFingerTap,OnTouch);
		InitCardElement();
	}

	protected override void onEnter()
	{
		base.onEnter();
		
		// The pattern both checks the argument type and binds cards; any other argument closes the
		// screen at once.
		if (_showArgs.Length <= 0 || !(_showArgs[0] is SList<CardCollectPackCard> cards))
		{
			hide();
			return;
		}
		
		// Cards map to slots by index, so a count mismatch or an empty list hides instead of
		// leaving slots half filled.
		if (cards.Count != _cardElements.Count || cards.Count <= 0)
		{
			hide();
			return;
		}
		
		// Clears a poll left over from an earlier showing so it cannot hide this one.
		if (_animUpdateIndex > 0)
		{
			clearUpdate(_animUpdateIndex);
		}
		_animUpdateIndex = -1;
		
		for (int i = 0; i < cards.Count; i++)
		{
			var packCard = cards[i];
			var element = _cardElements[i];
			LoadCard(packCard, element);
		}
		
		_model.Image_title.setActive(true);
		_canTouch = false;
		// The pack animation comes from the first card's pack id only.
		PlaySpine(cards[0].CardPackId, () =>
		{
			ShowCard(HideCard);
		});
	}

	private void InitCardElement()
	{
		_cardElements.clear();
		var holderList = _model.item_cards.transform;
		for (int i = 0, c = holderList.childCount; i < c; i++)
		{
			var child = holderList.GetChild(i);
			var element = new UIElement_lifeChipCard();
			element.init(child.gameObject);
			_cardElements.add(element);
		}
	}

	private void LoadCard(CardCollectPackCard packCard, UIElement_lifeChipCard element)
	{
		var cardConfig = GCardCollectCardConfig.getG(packCard.TopicId, packCard.CardId);
		
		// The slot stays inactive until ShowCard activates every element.
		element.setActive(false);
		element.back.setActive(true);
		element.Image.load(cardConfig.cardImage);
		element.Image_name.setActive(true);
		GGameUtils.setGrayButton(element.Button_card, false);
		element.Text_name.setString(cardConfig.cardName);
		
		var grid = element.grid_level.transform;
		// Stars: child i is shown while careLevel > i, so careLevel 3 with five children shows the
		// first three.
		for (int i = 0, c = grid.childCount; i < c; i++)
		{
			grid.GetChild(i).gameObject.SetActive(cardConfig.careLevel > i);
		}
		
		// New cards get the new badge; repeats show instead the first item of the card's
		// repetition reward.
		element.Image_new.setActive(!packCard.IsRepeat);
		element.transformation.setActive(packCard.IsRepeat);
		if (packCard.IsRepeat)
		{
			var rewardConfig = RewardConfig.get(cardConfig.repetitionRewardId);
			var itemConfig = GItemConfig.getG(rewardConfig.items[0].key);
			element.Image_gold.load(itemConfig.icon);
			element.Text_num.setString($"{rewardConfig.items[0].value}");
		}
	}

	private void PlaySpine(int packId, Action callback)
	{
		// Taps are accepted from the moment the pack starts, so a tap during it skips ahead to
		// HideCard.
		_canTouch = true;
		var packConfig = GCardCollectCardPackConfig.getG(packId);
		if (packConfig == null)
		{
			_model.Image_pack.setActive(false);
			callback?.Invoke();
			return;
		}
				
		_model.Image_pack.setActive(true);
		// Scale zero keeps the spine invisible until its load finishes; the over callback restores
		// scale 1 and starts the animation.
		_model.Image_pack.transform.localScale = Vector3.zero;
		_model.Image_pack.setOverFunc(() =>
		{
			setTimeOut(() =>
			{
				_model.Image_pack.transform.localScale = Vector3.one;

			}, 200);
			_model.Image_pack.transform.localScale = Vector3.one;
			_model.Image_pack.skeletonGraphic.AnimationState
				.SetAnimation(0, packConfig.spineAnim, false)
				.Complete +=(entry) =>
				{
					// Hides the pack after its animation only while taps are still accepted;
					// HideCard has already hidden it otherwise.
					if (_canTouch)
					{
						_model.Image_pack.setActive(false);
					}
				};
		});
		_model.Image_pack.load(packConfig.spineName);
		
		// Moves on to ShowCard after a fixed 2000 ms, whatever the spine length; skipped when a
		// tap has already run HideCard.
		setTimeOut(() =>
		{
			if (_canTouch)
			{
				callback?.Invoke();
			}
		}, 2000);
	}

	private void ShowCard(Action callback)
	{
		_canTouch = true;
		foreach (var element in _cardElements)
		{
			element.setActive(true);
		}
		var anim = _model.item_cards.transform.GetComponent<Animation>();
		anim.Play("openPack");
		// Polls each frame until "openPack" stops, then runs the callback, which is HideCard.
		_animUpdateIndex = setUpdate(() =>
		{
			if (!anim.isPlaying)
			{
				clearUpdate(_animUpdateIndex);
				callback?.Invoke();
			}
		});
	}

	private void HideCard()
	{
		// Turning taps off stops later taps from restarting the collect animation.
		_canTouch = false;
		_model.Image_pack.setActive(false);
		_model.Image_title.setActive(false);
		foreach (var element in _cardElements)
		{
			element.setActive(true);
		}

		// Stops ShowCard's poll when tapped mid-open, so HideCard is not called again from it.
		if (_animUpdateIndex > 0)
		{
			clearUpdate(_animUpdateIndex);
		}
		var anim = _model.item_cards.transform.GetComponent<Animation>();
		anim.Play("collectCard");
		_animUpdateIndex = setUpdate(() =>
		{
			if (!anim.isPlaying)
			{
				clearUpdate(_animUpdateIndex);
				hide();
			}
		});
	}

	protected override void onExit()
	{
		base.onExit();
		// Lets the outer game UI check for further packs to open, but only while it is shown.
		if (HGameUI.gameOuter.isShow)
		{
			HGameUI.gameOuter.CheckCardCollectOpenPack();
		}
	}

	private void OnTouch()
	{
		if (!_canTouch)
		{
			return;
		}
		HideCard();
	}
}
