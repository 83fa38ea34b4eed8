/*
 * Runs a basket-picking mini game. The constructor wraps each board and basket child and hooks
 * basket clicks. PlayGame resets score and bet, fills the board from GMonopolyNewGame1Config and
 * copies all configs into a pool. Each click on an unopened basket draws a config by weight
 * without replacement, plays its open and then idle animation, and flies its score to the counter.
 * Drawing fruitType 4, or failing to draw, ends the game: after a 1000 delay, score times bet goes
 * to HGameC.player.monopolyNew.GameOver.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using ShineEngine;
using UnityEngine;
using Advance;

public class MonopolyNewGame1View
{
	private UIElement_monopolyNewGame1 _model;

	private List<UIElement_monopolyBoardItem> _boardItems;

	private List<UIElement_monopolyBasket> _basketItems;

	private SList<GMonopolyNewGame1Config> _game1Configs;

	private ObscuredInt _score;

	private ObscuredInt _bet;

	private bool _isOver;

	private int _gameTag;

	/// <summary>
	/// Indices of baskets opened this round; a listed basket ignores further clicks.
	/// </summary>
	private List<int> _flippedBaskets = new List<int>();

	public MonopolyNewGame1View(UIElement_monopolyNewGame1 model)
	{
		_model = model;
		_model.gameObject.transform.localScale = Vector3.zero;
		_boardItems = new List<UIElement_monopolyBoardItem>(4);
		for (int i = 0; i < _model.boardItems.transform.childCount; i++)
		{
			Transform child = _model.boardItems.transform.GetChild(i);
			UIElement_monopolyBoardItem uIElement_monopolyBoardItem = new UIElement_monopolyBoardItem();
			uIElement_monopolyBoardItem.init(child.gameObject);
			_boardItems.Add(uIElement_monopolyBoardItem);
		}
		_basketItems = new List<UIElement_monopolyBasket>(9);
		for (int i = 0; i < _model.basket.transform.childCount; i++)
		{
			// Copy of i, so each click delegate captures its own basket index rather than the
			// shared loop variable.
			int index = i;
			Transform child = _model.basket.transform.GetChild(i);
			UIElement_monopolyBasket uIElement_monopolyBasket = new UIElement_monopolyBasket();
			uIElement_monopolyBasket.init(child.gameObject);
			uIElement_monopolyBasket.Image_basket.getPointer().onClick = delegate
			{
				OnBasketClick(index);
			};
			_basketItems.Add(uIElement_monopolyBasket);
		}
	}

	public void PlayGame(int bet)
	{
		_isOver = false;
		_score = 0;
		_bet = bet;
		_model.gameObject.transform.localScale = Vector3.one;
		_model.Text_bet.setString(string.Format("x{0}", _bet));
		_model.Text_num.setString("0");
		GMonopolyNewGame1Config[] valueArr = GMonopolyNewGame1Config.getGDic().getValueArr();
		for (int i = 0; i < _boardItems.Count; i++)
		{
			// Board slot i shows the first config whose fruitType is i + 1; fruitType 4 shows the
			// game-over text instead of a score.
			for (int j = 0; j < valueArr.Length; j++)
			{
				if (valueArr[j] != null && valueArr[j].fruitType == i + 1)
				{
					_boardItems[i].Image_icon.load(valueArr[j].icon);
					_boardItems[i].Text_num.setString("+" + valueArr[j].score);
					if (valueArr[j].fruitType == 4)
					{
						_boardItems[i].Text_num.setString(GTextEnum.Monopoly_gameover);
					}
					break;
				}
			}
		}
		for (int i = 0; i < _model.basket.transform.childCount; i++)
		{
			_basketItems[i].spine.skeleton.AnimationState.SetAnimation(0, "lanzi_idle", false);
		}
		// A clone, so draws can remove configs without altering the shared dictionary.
		_game1Configs = GMonopolyNewGame1Config.getGDic().clone().getValueList();
		_flippedBaskets.Clear();
	}

	private void OnBasketClick(int index)
	{
		if (!_isOver && !_flippedBaskets.Contains(index))
		{
			GMonopolyNewGame1Config gMonopolyNewGame1Config = RandomBasket();
			if (gMonopolyNewGame1Config != null)
			{
				_flippedBaskets.Add(index);
				_game1Configs.removeObj(gMonopolyNewGame1Config);
				_basketItems[index].spine.skeleton.AnimationState.ClearTracks();
				_basketItems[index].spine.skeleton.AnimationState.SetAnimation(0, gMonopolyNewGame1Config.openAnim, false);
				_basketItems[index].spine.skeleton.AnimationState.AddAnimation(0, gMonopolyNewGame1Config.idleAnim, true, 1f);
				if (gMonopolyNewGame1Config.score > 0 && HGameUI.monopolyNew.isShow)
				{
					HGameUI.monopolyNew.Game1FlyScore(_basketItems[index].transform, _model.Text_num.transform, gMonopolyNewGame1Config.score, delegate
					{
						// Score and counter update only when the fly animation completes, and only
						// if HGameUI.monopolyNew.isShow was true at click time.
						_score += gMonopolyNewGame1Config.score;
						_model.Text_num.setString(_score.ToString());
					});
				}
				if (gMonopolyNewGame1Config.fruitType == 4)
				{
					GameOver();
				}
			}
			else
			{
				GameOver();
			}
		}
	}

	private void ClearTag()
	{
		if (_gameTag > 0)
		{
			TimeDriver.instance.clearTimeOut(_gameTag);
		}
	}

	private void GameOver()
	{
		_isOver = true;
		ClearTag();
		// _gameTag keeps the timeout handle, so ClearTag (called here and from Dispose) can cancel
		// a pending report.
		_gameTag = TimeDriver.instance.setTimeOut(delegate
		{
			_isOver = false;
			HGameC.player.monopolyNew.GameOver((int)_score * (int)_bet, 1);
		}, 1000);
	}

	/// <summary>
	/// Weighted draw: weights 5, 3 and 2 give a total of 10 and a roll from 0 to 9; a roll of 6
	/// passes cumulative 5 and stops at 8, picking the second config. Returns null when the pool is
	/// empty or all weights are zero.
	/// </summary>
	private GMonopolyNewGame1Config RandomBasket()
	{
		GMonopolyNewGame1Config gMonopolyNewGame1Config = null;
		int totalWeight = 0;
		for (int i = 0; i < _game1Configs.Count; i++)
		{
			if (_game1Configs[i] != null)
			{
				totalWeight += _game1Configs[i].weight;
			}
		}
		int roll = UnityEngine.Random.Range(0, totalWeight);
		int cumulativeWeight = 0;
		for (int i = 0; i < _game1Configs.Count; i++)
		{
			if (_game1Configs[i] != null)
			{
				cumulativeWeight += _game1Configs[i].weight;
				if (roll < cumulativeWeight)
				{
					gMonopolyNewGame1Config = _game1Configs[i];
					break;
				}
			}
		}
		return gMonopolyNewGame1Config;
	}

	public void HideView()
	{
		_model.gameObject.transform.localScale = Vector3.zero;
	}

	public void OnRefreshLanguage()
	{
		_model.Text_rule.setString(GTextEnum.Monopoly_game1_title);
		_model.Text_desc.setString(GTextEnum.Monopoly_game1_dse);
	}

	public void Dispose()
	{
		ClearTag();
	}
}
