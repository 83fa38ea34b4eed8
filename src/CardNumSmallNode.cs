/*
 * A small card that stands for two suits of one colour at once: its own suit, taken from
 * originalNum / 13, and the partner returned by otherSuit. doRefreshCardFront rebuilds the front
 * from the Card_small_1 prefab, and refreshNumShow fills in the rank, both suit sprites and a red
 * or black background. The CardBaseNode overload of matchClear accepts pair cards, jokers by
 * colour, suit wildcards that equal either suit, and otherwise cards one rank away (or 12 away, so
 * the ranks wrap), checked with colorMatch. makeOperationArgs records the item IDs of both
 * represented cards and adds one more ID when the card is mirrored.
 */
using System;
using ShineEngine;
using TriPeaks.EnumDeclare;
using TriPeaks.Global;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 小牌
/// </summary>
public class CardNumSmallNode : CardNumNode
{
	protected override void doRefreshCardFront(GRoleSkinConfig roleSkinFront)
	{
		string prefabName = "Card_small_1";
		_frontNumName = "png/card/Card_1";
		if (_numTransform != null)
		{
			// Destroys the previous front before loading a new one, so repeated refreshes do not
			// stack prefab copies under the anim root.
			UnityEngine.Object.Destroy(_numTransform.gameObject);
		}
		_numTransform = LoadControl.getAsset(CardResource.FRONT_NODE_PREFABS_PATH_S + prefabName + ".prefab").transform;
		GGameUtils.setCustomParent(_numTransform, _animRootTransform, moveDefaultPos: false);
		// Moves the front to first sibling so it is drawn behind the prop and other children of
		// the anim root.
		_numTransform.SetAsFirstSibling();
		// A card in the Spare position keeps its front hidden even after the front is rebuilt.
		if (_nodeData.position == CardNodePosition.Spare)
		{
			_numTransform.gameObject.SetActive(false);
		}
		_contentTransform = _numTransform.Find("Content");
		_frontBgImg = _numTransform.Find("CardBg").GetComponent<Image>();
		if (initNum)
		{
			refreshNumShow(_contentTransform, _originalNum);
		}
	}

	protected override void refreshNumShow(Transform contentTransform, int InOriginalNum)
	{
		Image numImg = contentTransform.Find("BigNumAnchor/NumImg").GetComponent<Image>();
		Image suitImg = contentTransform.Find("SuitAnchor/SuitImg").GetComponent<Image>();
		Image pairedSuitImg = contentTransform.Find("SuitAnchor2/SuitImg").GetComponent<Image>();
		// originalNum encodes suit block × 13 + rank index. For example, 27 gives numIndex 27 % 13
		// + 1 = 2 and suit value 53 + 27 / 13 = 55.
		int numIndex = InOriginalNum % 13 + 1;
		CardSuit cardSuit = (CardSuit)(53 + InOriginalNum / 13);
		// The partner suit is fetched before the switch because its sprite is drawn in the second
		// suit anchor.
		int pairedSuit = (int)otherSuit();
		switch (cardSuit)
		{
		case CardSuit.hearts:
		case CardSuit.diamond:
		{
			string redBgPath = string.Format(CardResource.FRONT_CARD_PATH_3, CardResource.FRONT_SMALL_RED_PATH_S);
			_frontBgImg.sprite = LoadControl.getSprite(redBgPath);
			break;
		}
		case CardSuit.spade:
		case CardSuit.club:
		{
			// Black cards take their rank sprites from a separate range, so the index is shifted
			// before the path is built.
			numIndex += CardResource.BLACK_BIG_CARD_START_INDEX_I;
			string blackBgPath = string.Format(CardResource.FRONT_CARD_PATH_3, CardResource.FRONT_SMALL_BLACK_PATH_S);
			_frontBgImg.sprite = LoadControl.getSprite(blackBgPath);
			break;
		}
		}
		string numPath = string.Format(CardResource.FRONT_CARD_PATH_2, _frontNumName, numIndex);
		string suitPath = string.Format(CardResource.FRONT_CARD_PATH_2, _frontNumName, (int)cardSuit);
		string pairedSuitPath = string.Format(CardResource.FRONT_CARD_PATH_2, _frontNumName, pairedSuit);
		Sprite numSprite = LoadControl.getSprite(numPath);
		Sprite suitSprite = LoadControl.getSprite(suitPath);
		Sprite pairedSuitSprite = LoadControl.getSprite(pairedSuitPath);
		numImg.sprite = numSprite;
		suitImg.sprite = suitSprite;
		pairedSuitImg.sprite = pairedSuitSprite;
	}

	/// <summary>
	/// 对子匹配消除
	/// </summary>
	public override bool matchClear(CardBaseNode from)
	{
		if (from == null)
		{
			return false;
		}
		// Both this card and a numeric source must already have their fronts initialised;
		// otherwise nothing matches.
		if (!_initFront || (from is CardNumNode && !from.initFront()))
		{
			return false;
		}
		// A pair-type source matches unconditionally.
		if (from.nodeType == NodeType.pair)
		{
			return true;
		}
		// The two joker types each match only one colour group: joker1 matches hearts or diamond,
		// redJoker matches spade or club.
		if (from.nodeType == NodeType.joker1)
		{
			return suit() == CardSuit.hearts || suit() == CardSuit.diamond;
		}
		if (from.nodeType == NodeType.redJoker)
		{
			return suit() == CardSuit.spade || suit() == CardSuit.club;
		}
		if (from is CardNumNode)
		{
			CardNumNode cardNumNode = from as CardNumNode;
			// A big card carries two ranks. Its showNum is tried first and its showBigNum only if
			// that fails. For example, with this showNum at 13 and the other at 1, the gap is 12,
			// which counts as adjacent, so colorMatch decides.
			if (cardNumNode is CardNumBigNode)
			{
				int rankGap = Mathf.Abs(showNum - cardNumNode.showNum);
				bool matched = false;
				if (rankGap == 1 || rankGap == 12)
				{
					matched = colorMatch(originalNum, cardNumNode.originalNum);
				}
				if (!matched)
				{
					CardNumBigNode cardNumBigNode = cardNumNode as CardNumBigNode;
					rankGap = Mathf.Abs(showNum - cardNumBigNode.showBigNum);
					if (rankGap == 1 || rankGap == 12)
					{
						matched = colorMatch(originalNum, cardNumBigNode.OriginalBigNum);
					}
				}
				return matched;
			}

			// A suit wildcard matches when its suit equals either of the two suits this card
			// represents.
			if (cardNumNode is CardSuitWildNode)
			{
				CardSuitWildNode cardSuitWildNode = cardNumNode as CardSuitWildNode;
				CardSuit cardSuit = cardSuitWildNode.suit();
				return matchSuit(cardSuit.ToString());
			}
			int rankDiff = Mathf.Abs(showNum - cardNumNode.showNum);
			if (rankDiff == 1 || rankDiff == 12)
			{
				return colorMatch(originalNum, cardNumNode.originalNum);
			}
		}
		return false;
	}

	/// <summary>
	/// 卡牌匹配
	/// </summary>
	/// <param name="cardNumber">卡牌数据</param>
	public override bool matchClear(CardNumber cardNumber)
	{
		// Matches a plain CardNumber by rank adjacency, including the 12-gap wrap, followed by the
		// colour check.
		int rankGap = Mathf.Abs(showNum - cardNumber.showNum);
		if (rankGap == 1 || rankGap == 12)
		{
			return colorMatch(originalNum, cardNumber.originNum);
		}
		return false;
	}

	public override bool equalNum(int originNum)
	{
		CardSuit cardSuit = (CardSuit)(53 + originNum / 13);
		return originalNum == originNum && matchSuit(cardSuit.ToString());
	}

	/// <summary>
	/// 花色匹配
	/// </summary>
	public override bool matchSuit(string suitName)
	{
		CardSuit cardSuit = (CardSuit)(53 + originalNum / 13);
		// Suits are compared by enum name, so suitName must be exactly the CardSuit member name.
		if (!suitName.Equals(cardSuit.ToString()))
		{
			return suitName.Equals(otherSuit().ToString());
		}
		return true;
	}

	/// <summary>
	/// 获取另一种花色
	/// </summary>
	public CardSuit otherSuit()
	{
		CardSuit cardSuit = (CardSuit)(53 + originalNum / 13);
		// Any suit value outside the four cases leaves hearts as the result.
		CardSuit result = CardSuit.hearts;
		switch (cardSuit)
		{
		case CardSuit.hearts:
			result = CardSuit.diamond;
			break;
		case CardSuit.diamond:
			result = CardSuit.hearts;
			break;
		case CardSuit.spade:
			result = CardSuit.club;
			break;
		case CardSuit.club:
			result = CardSuit.spade;
			break;
		}
		return result;
	}

	public override SList<int> getAllSuit()
	{
		// The list holds the own suit first, then the partner suit.
		SList<int> sList = new SList<int>(1);
		sList.add((int)suit());
		sList.add((int)otherSuit());
		return sList;
	}

	/// <summary>
	/// 获得该对子包含的卡牌的originNum
	/// </summary>
	protected override int[] makeOperationArgs()
	{
		// Shifts originalNum by whole 13-card blocks into the partner suit, which keeps the rank.
		// For example, if otherSuit is one above suit, 3 becomes 16, and both give rank index 3 (3
		// % 13 = 16 % 13).
		int pairedNum = originalNum + ((int)otherSuit() - (int)suit()) * 13;
		// The mirrored form uses code 94 with three IDs: a type-2 item with param 5 placed before
		// the two card IDs.
		if (IsMirror)
		{
			return new int[5]
			{
				94,
				3,
				GGameLevelItemConfig.getIDByTypeParam(2, 5),
				GGameLevelItemConfig.getIDByTypeParam(1, originalNum),
				GGameLevelItemConfig.getIDByTypeParam(1, pairedNum)
			};
		}
		return new int[4]
		{
			75,
			2,
			GGameLevelItemConfig.getIDByTypeParam(1, originalNum),
			GGameLevelItemConfig.getIDByTypeParam(1, pairedNum)
		};
	}
}
