/*
 * When built as random, onUsePre rewards one wild node through rewardOneCard(-1, ...); otherwise
 * it rewards color wild cards with true. onUseWatchPig rewards them with false, then refreshes the
 * end button and spare state.
 */
using GamePlus.utils;
using TriPeaks.EnumDeclare;

public class CardPropColorWild : CardBaseProp
{
	private bool _isRandom;

	public CardPropColorWild(bool isRandom = false)
	{
		_isRandom = isRandom;
	}

	public override void onUsePre()
	{
		if (_isRandom)
		{
			_scene.rewardOneCard(-1, NodeType.wild, -1);
		}
		else
		{
			_scene.rewardColorWildCards(true);
		}
	}

	public override void onUseWatchPig()
	{
		_scene.rewardColorWildCards(false);
		_scene.checkEndBtnState(true);
		_scene.checkSpareMoreCard(true);
	}
}
