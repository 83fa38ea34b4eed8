/*
 * Runs one Klondike solitaire table. It holds the stock, the waste, seven tableau piles and four
 * foundation piles as lists of card nodes. It moves cards between those piles with animations,
 * scoring, undo records, hints, automatic play and two special tools, the magic stick and the
 * shuffle. A game starts with Init (a random or scripted deal), or with Restore followed by
 * Resume. Both queue resource loads and build card nodes only once loading has finished. Player
 * actions need the Normal state and switch to Operating while an animation runs, with a 5000 ms
 * fallback back to Normal. After each change, Operate saves the whole table as a memento, and
 * KlondikeOperation entries let Undo replay moves backwards.
 */
using ShineEngine;
using System.Collections.Generic;
using System.Linq;
using Spine.Unity;
using DG.Tweening;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Klondike
{
	public class KlondikeManager
	{
		/// <summary>
		/// Resource ids queued by AddLoadResource. Init and Resume rebuild this set, and Dispose
		/// unloads it only after a load has finished.
		/// </summary>
		private IntSet _loadResourceSet;
		//数据类
		private List<int> _gameCardList;
		/// <summary>
		/// Undo stack. Moves, draws, recycles, magic-stick moves and shuffles push an entry. Undo
		/// replays the last entry in reverse and then removes it.
		/// </summary>
		private SList<KlondikeOperation> _operationList;

		private readonly KlondikeUiAdapter _adapter;
		private readonly KlondikeType _type = KlondikeType.Normal;
		/// <summary>
		/// Seven piles, each ordered from the bottom card (index 0) to the top. Each card's
		/// Position.Index must match its slot, because GetChildCards, GetChildCount and the move
		/// methods all index by it.
		/// </summary>
		private SList<SList<KlondikeCard>> _tableauCards;
		/// <summary>
		/// The last element is the top of the stock. DrawCard and Undo pop from the end.
		/// </summary>
		private SList<KlondikeCard> _stockCards;
		private SList<KlondikeCard> _wasteCards;
		private SList<SList<KlondikeCard>> _foundationCards;
		/// <summary>
		/// Card id (0–51) to node. NewCard fills it. ResumeBackup refuses to run unless all 52 ids
		/// are present.
		/// </summary>
		private IntObjectMap<KlondikeCard> _idCardMap;

		//分数
		private readonly int _wasteToTableau;
		/// <summary>
		/// The three negative scores mirror the positive ones, so undoing a move takes back exactly
		/// what it gave.
		/// </summary>
		private readonly int _tableauToWaste;
		private readonly int _tableauToFoundation;
		private readonly int _foundationToTableau;
		private readonly int _wasteToFoundation;
		private readonly int _foundationToWaste;
		/// <summary>
		/// Number of face-down cards in the tableau. Reaching zero runs OnAllFront. Cards that sit
		/// face-down in the stock are not counted.
		/// </summary>
		private int _backCardCount;
		private readonly System.Action<int> _scoreChangeCallback;
		private readonly System.Action _finishCallback;
		private readonly System.Action _allFrontCallback;
		private readonly System.Action _noMovableCallback;
		private readonly System.Action _noUsefulMoveCallback;
		/// <summary>
		/// Called at the start of every Operate. The argument is true only when the call comes from
		/// DrawCard or RecycleCards.
		/// </summary>
		private readonly System.Action<bool> _operateCallback;

		//提示标识
		private int _showHintIndex;
		/// <summary>
		/// Raw running score. Display amounts for the Normal type are scaled separately in the move
		/// methods and never written back here.
		/// </summary>
		public int Score;
		/// <summary>
		/// False while resources load, and after Clear has dropped the piles.
		/// </summary>
		public bool IsReady;
		/// <summary>
		/// Set once the resource set has loaded, so later Init or Resume calls build cards at once
		/// instead of loading again. Dispose resets it.
		/// </summary>
		private bool _isLoadResource;

		//收牌图集id映射表
		private readonly StringIntMap _buildIconIdMap;
		/// <summary>
		/// Receives each card sent to a foundation, from both MoveCard and
		/// ForceMoveSingleCardPosition.
		/// </summary>
		private readonly System.Action<KlondikeCard> _collectCallback;

		/// <summary>
		/// Handle of the AutoPlay or AutoComplete interval, or -1 when neither runs. Every place
		/// that stops the timer sets it back to -1.
		/// </summary>
		private int _autoCompleteInterval = -1;
		/// <summary>
		/// Handle of the fallback timeout that SetOperateState starts, or -1.
		/// </summary>
		private int _canOperateTimeOut = -1;

		#region 运行状态
		/// <summary>
		/// Finish is sticky. SetNormalState and SetOperateState ignore calls once it is reached,
		/// and only SetWaitingState can replace it.
		/// </summary>
		private enum PlayState {
			Waiting,		// 加载中，等待ui资源
			Normal,			// 正常
			Operating,		// 动画移动中
			Finish,			// 已完成
		}
		private PlayState _state = PlayState.Waiting;
		public bool IsAutoPlaying
		{
			get { return _autoCompleteInterval > 0; }
		}
		/// <summary>
		/// Only Normal accepts player actions. Waiting, Operating and Finish all reject them.
		/// </summary>
		public bool CanOperate
		{
			get { return _state == PlayState.Normal; }
		}
		public bool IsFinish
		{
			get { return _state == PlayState.Finish; }
		}
		private void SetWaitingState()
		{
			_state = PlayState.Waiting;
		}
		/// <summary>
		/// Most animations pass this method as their completion callback to reopen input.
		/// </summary>
		private void SetNormalState()
		{
			// 已完成设置为已完成以后，后续不可再更改
			if (_state == PlayState.Finish)
			{
				return;
			}

			_state = PlayState.Normal;
		}
		
		/// <summary>
		/// Each call restarts the 5000 ms timeout, so the table reopens to input even if an
		/// animation's completion callback never comes.
		/// </summary>
		private void SetOperateState()
		{
			// 已完成设置为已完成以后，后续不可再更改
			if (_state == PlayState.Finish)
			{
				return;
			}
			
			_state = PlayState.Operating;
			
			//清理时间
			if (_canOperateTimeOut > 0) {
				TimeDriver.instance.clearTimeOut(_canOperateTimeOut);
			}
			
			//设置操作时间
			_canOperateTimeOut = TimeDriver.instance.setTimeOut(SetNormalState, 5000);
		}
		private void SetFinishState()
		{
			_state = PlayState.Finish;
		}
		#endregion

		/// <summary>
		/// Scoring needs both wasteToTableau and tableauToFoundation to be positive. Otherwise all
		/// six move scores are zero and no move ever changes Score.
		/// </summary>
		public KlondikeManager(UIModel model, KlondikeType type, System.Action<int> scoreChangeCallback, System.Action finishCallback = null, System.Action allFrontCallback = null, System.Action noMovableCallback = null, System.Action noUsefulMoveCallback = null, System.Action<bool> operateCallback = null, int wasteToTableau = 0, int tableauToFoundation = 0, StringIntMap buildIconIdMap = null, System.Action<KlondikeCard> collectCallback = null)
		{
			SetWaitingState();
			_adapter = new KlondikeUiAdapter(model);
			_type = type;
			_scoreChangeCallback = scoreChangeCallback;
			_finishCallback = finishCallback;
			_allFrontCallback = allFrontCallback;
			_noMovableCallback = noMovableCallback;
			_noUsefulMoveCallback = noUsefulMoveCallback;
			_operateCallback = operateCallback;
			_buildIconIdMap = buildIconIdMap;
			_collectCallback = collectCallback;
			//卡牌计分
			if (wasteToTableau > 0 && tableauToFoundation > 0)
			{
				// Example: wasteToTableau 5 and tableauToFoundation 10 give waste→foundation 15,
				// tableau→waste −5, foundation→tableau −10 and foundation→waste −15.
				_wasteToTableau = wasteToTableau;
				_tableauToWaste = -wasteToTableau;
				_tableauToFoundation = tableauToFoundation;
				_foundationToTableau = -_tableauToFoundation;
				_wasteToFoundation = _wasteToTableau + _tableauToFoundation;
				_foundationToWaste = -_wasteToFoundation;
			}
			else
			{
				_wasteToTableau = _tableauToWaste = _tableauToFoundation = _foundationToTableau = _wasteToFoundation = _foundationToWaste = 0;
			}
		}

		/// <summary>
		/// Stops a running auto timer so its callback cannot outlive the manager.
		/// </summary>
		~KlondikeManager()
		{
			if (_autoCompleteInterval > 0)
			{
				TimeDriver.instance.clearInterval(_autoCompleteInterval);
				_autoCompleteInterval = -1;
			}
		}

		/// <summary>
		/// Rebuilds the pile lists from a saved memento as plain card data, not UI nodes. Resume
		/// later replaces each one with a real node. The method returns false on a null memento, an
		/// element outside 0–103, or any exception, and a false return can leave the lists partly
		/// filled.
		/// </summary>
		public bool Restore(KlondikeRestoreMemento memento)
		{
			if (memento == null)
				return false;
			try
			{
				//生成数据
				_stockCards = new SList<KlondikeCard>();
				_wasteCards = new SList<KlondikeCard>();
				_tableauCards = new SList<SList<KlondikeCard>>();
				for (int i = 0; i < 7; i++)
				{
					_tableauCards.add(new SList<KlondikeCard>());
				}

				_foundationCards = new SList<SList<KlondikeCard>>();
				for (int i = 0; i < 4; i++)
				{
					_foundationCards.add(new SList<KlondikeCard>());
				}
				_idCardMap = new IntObjectMap<KlondikeCard>();
				_operationList = new SList<KlondikeOperation>();
				// Only face-down tableau cards are counted below. Stock cards are face-down too,
				// but never counted.
				_backCardCount = 0;
				//复原
				for (int j = 0; j < memento.Stock.Count; j++)
				{
					var element = memento.Stock[j];
					var card = ConvertMementoElement(element);
					if (card == null)
						return false;
					card.Position = new KlondikeCardPosition
					{
						Type = KlondikeCardType.Stock,
						Index = j,
						List = 0,
					};
					_stockCards.add(card);
				}
				for (int j = 0; j < memento.Waste.Count; j++)
				{
					var element = memento.Waste[j];
					var card = ConvertMementoElement(element);
					if (card == null)
						return false;
					card.Position = new KlondikeCardPosition
					{
						Type = KlondikeCardType.Waste,
						Index = j,
						List = 0,
					};
					_wasteCards.add(card);
				}

				for (int k = 0; k < memento.Tableau.Count; k++)
				{
					var listMemento = memento.Tableau[k];
					for (int j = 0; j < listMemento.Count; j++)
					{
						var element = listMemento[j];
						var card = ConvertMementoElement(element);
						if (card == null)
							return false;
						card.Position = new KlondikeCardPosition
						{
							Type = KlondikeCardType.Tableau,
							Index = j,
							List = k,
						};
						// _backCardCount counts only the tableau, so this is the only loop that
						// checks IsFront for counting.
						if (!card.IsFront)
						{
							_backCardCount++;
						}
						_tableauCards[k].add(card);
					}
				}

				for (int k = 0; k < memento.Foundation.Count; k++)
				{
					var listMemento = memento.Foundation[k];
					for (int j = 0; j < listMemento.Count; j++)
					{
						var element = listMemento[j];
						var card = ConvertMementoElement(element);
						if (card == null)
							return false;
						card.Position = new KlondikeCardPosition
						{
							Type = KlondikeCardType.Foundation,
							Index = j,
							List = k,
						};
						_foundationCards[k].add(card);
					}
				}
			}
			catch (System.Exception e)
			{
				Ctrl.localLogError(e);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Decodes one memento value. 0–51 is a face-down card and 52–103 a face-up one, and any
		/// other quotient returns null. Example: 66 gives face-up, Id 14, Number 14 % 13 + 1 = 2,
		/// Suit Heart + 1.
		/// </summary>
		private KlondikeCard ConvertMementoElement(int element)
		{
			var card = new KlondikeCard();
			var type = element / 52;
			if (type == 0)
			{
				card.IsFront = false;
			}
			else if (type == 1)
			{
				card.IsFront = true;
			}
			else
			{
				return null;
			}
			var num = element % 52;
			card.Id = num;
			card.Number = num % 13 + 1;
			card.Suit = (KlondikeCardSuit)((num / 13) + (int)KlondikeCardSuit.Heart);
			return card;
		}

		/// <summary>
		/// Saves the whole table as a memento. MiniGame and Normal tables hand it to their own
		/// restore control, and SubGame tables keep nothing. The callback runs before the snapshot.
		/// Any exception is logged and the method returns false.
		/// </summary>
		private bool Operate(bool isCount = false)
		{
			try
			{
				if (_operateCallback != null)
				{
					_operateCallback(isCount);
				}
				
				//备份，记录当前的牌局
				var memento = new KlondikeRestoreMemento
				{
					TimeStamp = DateControl.getTimeMillis(),
					Score = Score,
					Stock = new List<int>(),
					Waste = new List<int>(),
					Tableau = new List<List<int>>(),
					Foundation = new List<List<int>>(),
				};
				for (int j = 0; j < 7; j++)
				{
					memento.Tableau.Add(new List<int>());
				}

				for (int j = 0; j < 4; j++)
				{
					memento.Foundation.Add(new List<int>());
				}
				foreach (var card in _stockCards)
				{
					var element = ConvertToRestoreMementoElement(card);
					memento.Stock.Add(element);
				}

				foreach (var card in _wasteCards)
				{
					var element = ConvertToRestoreMementoElement(card);
					memento.Waste.Add(element);
				}

				for (int i = 0; i < _tableauCards.Count; i++)
				{
					foreach (var card in _tableauCards[i])
					{
						var element = ConvertToRestoreMementoElement(card);
						memento.Tableau[i].Add(element);
					}
				}

				for (int i = 0; i < _foundationCards.Count; i++)
				{
					foreach (var card in _foundationCards[i])
					{
						var element = ConvertToRestoreMementoElement(card);
						memento.Foundation[i].Add(element);
					}
				}

				if (_type == KlondikeType.MiniGame)
				{
					Singleton<MiniKlondikeRestoreControl>.Instance.RecordOperate(memento);
				}
				else if (_type == KlondikeType.Normal)
				{
					Singleton<KlondikeRestoreControl>.Instance.RecordOperate(memento);
				}

				return true;
			}
			catch (System.Exception e)
			{
				Ctrl.localLogError(e);
				return false;
			}
		}

		/// <summary>
		/// Inverse of ConvertMementoElement: the card id, plus 52 when the card is face-up.
		/// </summary>
		private int ConvertToRestoreMementoElement(KlondikeCard card)
		{
			var num = card.Id;
			if (card.IsFront)
			{
				num += 52;
			}
			return num;
		}

		/// <summary>
		/// Swaps the UI model and cancels the fallback timer, then waits. Only a later Init or
		/// Resume brings the table back to Normal.
		/// </summary>
		public void UpdateUiModel(UIModel model)
		{
			_adapter.UpdateUiModel(model);
			if (_canOperateTimeOut > 0)
			{
				TimeDriver.instance.clearTimeOut(_canOperateTimeOut);
				_canOperateTimeOut = -1;
			}
			SetWaitingState();
		}

		/// <summary>
		/// An unknown path is printed and skipped, so it never enters the load set.
		/// </summary>
		private void AddLoadResource(string path)
		{
			int id = LoadControl.getResourceIDByName(path, true);
			if (id == -1)
			{
				Ctrl.print("不存在的path,", path);
				return;
			}
			_loadResourceSet.add(id);
		}

		/// <summary>
		/// Starts a fresh game. It stops auto play, resets the score, the face-down count, the hint
		/// cursor and the undo stack, and then queues the card resources. Cards are dealt only once
		/// loading completes, or at once if the set was already loaded.
		/// </summary>
		public void Init(int[][] dataList = null)
		{
			if (_autoCompleteInterval > 0)
			{
				TimeDriver.instance.clearInterval(_autoCompleteInterval);
				_autoCompleteInterval = -1;
			}
			Score = 0;
			_backCardCount = 0;
			_showHintIndex = 0;
			_operationList = new SList<KlondikeOperation>();
			_loadResourceSet = new IntSet();
			
			AddLoadResource(KlondikeUtil.CARD_NODE_ROOT_PREFABS_PATH_S);
			AddLoadResource(KlondikeUtil.FRONT_NODE_PREFABS_PATH_S);
			AddLoadResource(KlondikeUtil.BACK_NODE_PREFABS_PATH_S);
			AddLoadResource(KlondikeUtil.FRONT_CARD_PATH_3);
			// Queues FRONT_CARD_PATH_2 for the numbers 1–13, 27–39 and 53–56, which is 30 paths in
			// all.
			for (int num = 1; num < 57; num++)
			{
				if (num is <= 13 or >= 27 and <= 39 or >= 53)
					AddLoadResource(string.Format(KlondikeUtil.FRONT_CARD_PATH_2, num));
			}
			
			IsReady = false;
			// When loading, IsReady stays false and input checks on IsReady fail until the
			// callback runs.
			if (!_isLoadResource)
			{
				LoadControl.loadSet(_loadResourceSet, () =>
				{
					IsReady = true;
					_isLoadResource = true;
					CreateTableCard(dataList);
				});
			}
			else
			{
				IsReady = true;
				CreateTableCard(dataList);
			}
		}

		/// <summary>
		/// Orders 0–51 by a random key, giving a shuffled deck that holds each id exactly once.
		/// </summary>
		private static List<int> NewGameCardList()
		{
			return Enumerable.Range(0, 52).OrderBy(i => MathUtils.randomInt()).ToList();
		}

		/// <summary>
		/// Rebuilds empty piles and a new id map, then deals from dataList if given, otherwise at
		/// random. It ends in Normal unless the game has already finished.
		/// </summary>
		private void CreateTableCard(int[][] dataList = null)
		{
			_stockCards = new SList<KlondikeCard>();
			_wasteCards = new SList<KlondikeCard>();
			_tableauCards = new SList<SList<KlondikeCard>>();
			for (int i = 0; i < 7; i++)
			{
				_tableauCards.add(new SList<KlondikeCard>());
			}

			_foundationCards = new SList<SList<KlondikeCard>>();
			for (int i = 0; i < 4; i++)
			{
				_foundationCards.add(new SList<KlondikeCard>());
			}
			_idCardMap = new IntObjectMap<KlondikeCard>();
			if (dataList != null)
			{
				AddTableCardByData(dataList);
			}
			else
			{
				AddTableCardByRandom();
			}
			SetNormalState();
		}

		/// <summary>
		/// Standard deal: pile i gets i face-down cards and one face-up card. That is 21 face-down
		/// and 28 cards in total, leaving 24 for the stock. Operate saves the opening layout as the
		/// first memento.
		/// </summary>
		private void AddTableCardByRandom()
		{
			_gameCardList = NewGameCardList();

			var index = 0;
			for (int i = 0; i < 7; i++)
			{
				//创建背面没开的卡片
				for (int j = 0; j < i; j++)
				{
					NewCard(_gameCardList[index++], KlondikeCardType.Tableau, i);
					_backCardCount++;
				}
				//创建正面的一张卡牌
				NewCard(_gameCardList[index++], KlondikeCardType.Tableau, i).TurnBackToFront(null);
			}
			
			// index is 28 here after the seven piles, so deck entries 28–51 become the stock.
			for (int i = index; i < _gameCardList.Count; i++)
			{
				NewCard(_gameCardList[i], KlondikeCardType.Stock);
			}

			Operate();
			AddBuildIconOnStart();
			GMainC.audio.playSoundByID(36, true);
		}

		/// <summary>
		/// Deals a scripted layout. Each row of dataList is a tableau pile, and each int is a
		/// LoadCardData code. Only the first seven rows are used. Fixed cards are taken out of a
		/// shuffled deck first. Wildcards are then filled in three passes, and whatever is left of
		/// the deck becomes the stock.
		/// </summary>
		private void AddTableCardByData(int[][] dataList)
		{
			if (dataList == null)
			{
				return;
			}

			var dataListList = new SList<SList<LoadCardData>>();
			for (int i = 0; i < 7; i++)
			{
				dataListList.add(new SList<LoadCardData>());
			}

			bool flag = true;
			var gameCardList = NewGameCardList();
			for (int i = 0; i < System.Math.Min(7, dataList.Length); i++)
			{
				for (int j = 0; j < dataList[i].Length; j++)
				{
					int data = dataList[i][j];
					var cardData = new LoadCardData(data);
					dataListList[i].add(cardData);
					var id = cardData.ToId();
					if (id >= 0)
					{
						// An id missing from the deck was already used by an earlier fixed card.
						// The break only leaves this row, but the false flag makes the deal fall
						// back to random.
						if (!gameCardList.Contains(id))
						{
							Ctrl.localLogError("纸牌接龙残局有重复牌：" + data);
							flag = false;
							break;
						}

						gameCardList.Remove(id);
					}
				}
			}

			foreach (var list in dataListList)
			{
				foreach (var cardData in list)
				{
					// First pass: colour-only wildcards, which are the most constrained, pick
					// before the looser kinds use up their cards.
					if (cardData.Suit is LoadCardSuit.Red or LoadCardSuit.Black)
					{
						// The && short-circuits, so once any pick fails no further Random calls
						// are made.
						flag = flag && cardData.Random(gameCardList);
					}
				}
			}

			foreach (var list in dataListList)
			{
				foreach (var cardData in list)
				{
					// Second pass: any-suit cards with a set number.
					if (cardData.Suit == LoadCardSuit.All && cardData.Num > 0)
					{
						flag = flag && cardData.Random(gameCardList);
					}
				}
			}

			foreach (var list in dataListList)
			{
				foreach (var cardData in list)
				{
					// Third pass: cards still with Num 0. The earlier passes set Num on the cards
					// they resolved, so those are not picked twice.
					if (cardData.Num == 0)
					{
						flag = flag && cardData.Random(gameCardList);
					}
				}
			}

			// No node has been created yet at this point, so the random deal starts from the empty
			// piles that CreateTableCard made.
			if (!flag)
			{
				Ctrl.localLogError("纸牌接龙残局随机失败");
				AddTableCardByRandom();
				return;
			}
			for (int i = 0; i < 7; i++)
			{
				foreach (var cardData in dataListList[i])
				{
					var card = NewCard(cardData.ToId(), KlondikeCardType.Tableau, i);
					// IsBack cards stay face-down as InitCard left them, and are counted. All
					// other cards are turned face-up.
					if (cardData.IsBack)
					{
						_backCardCount++;
					}
					else
					{
						card.TurnBackToFront(null);
					}
				}
			}

			// The stock follows the remaining deck order, which NewGameCardList left random.
			foreach (var id in gameCardList)
			{
				NewCard(id, KlondikeCardType.Stock);
			}

			Operate();
			AddBuildIconOnStart();
			GMainC.audio.playSoundByID(36, true);
		}

		/// <summary>
		/// With an auto timer running, this call only stops the timer and keeps the piles. The
		/// piles are dropped, and IsReady cleared, only by a call made while no timer runs.
		/// </summary>
		public void Clear()
		{
			if (_autoCompleteInterval > 0)
			{
				TimeDriver.instance.clearInterval(_autoCompleteInterval);
				_autoCompleteInterval = -1;
			}
			else
			{
				_stockCards = null;
				_tableauCards = null;
				_wasteCards = null;
				_foundationCards = null;
				IsReady = false;
			}
		}

		/// <summary>
		/// Unloads resources only if a load has completed. The flag is cleared either way, so the
		/// next Init or Resume loads again.
		/// </summary>
		public void Dispose()
		{
			if (_isLoadResource)
			{
				LoadControl.unloadSet(_loadResourceSet);
			}
			_isLoadResource = false;
		}

		/// <summary>
		/// Rebuilds card nodes for piles already held in memory, such as those filled by Restore.
		/// Returns false when Clear has dropped any pile list.
		/// </summary>
		public bool Resume()
		{
			if (_autoCompleteInterval > 0)
			{
				TimeDriver.instance.clearInterval(_autoCompleteInterval);
				_autoCompleteInterval = -1;
			}
			if (_stockCards == null || _tableauCards == null || _wasteCards == null || _foundationCards == null)
			{
				return false;
			}

			_loadResourceSet = new IntSet();
			AddLoadResource(KlondikeUtil.CARD_NODE_ROOT_PREFABS_PATH_S);
			AddLoadResource(KlondikeUtil.FRONT_NODE_PREFABS_PATH_S);
			AddLoadResource(KlondikeUtil.BACK_NODE_PREFABS_PATH_S);
			AddLoadResource(KlondikeUtil.FRONT_CARD_PATH_3);
			for (int num = 1; num < 57; num++)
			{
				if (num is <= 13 or >= 27 and <= 39 or >= 53)
					AddLoadResource(string.Format(KlondikeUtil.FRONT_CARD_PATH_2, num));
			}

			IsReady = false;
			if (!_isLoadResource)
			{
				LoadControl.loadSet(_loadResourceSet, () =>
				{
					IsReady = true;
					_isLoadResource = true;
					//重新生成卡牌
					ResumeTableCard();
				});
			}
			else
			{
				IsReady = true;
				//重新生成卡牌
				ResumeTableCard();
			}
			SetNormalState();
			return true;
		}

		/// <summary>
		/// Replaces each stored card with a new node in the same slot. The index is passed
		/// explicitly, so AddCard places the node without appending, and the assignment below
		/// overwrites the old entry. Stock cards stay face-down, waste and foundation cards turn
		/// face-up, and tableau cards follow their saved IsFront.
		/// </summary>
		private void ResumeTableCard()
		{
			for (int i = 0; i < _stockCards.Count; i++)
			{
				var cardData = _stockCards[i];
				var card = NewCard(cardData.Id, KlondikeCardType.Stock, 0, i);
				_stockCards[i] = card;
			}
			for (int i = 0; i < _wasteCards.Count; i++)
			{
				var cardData = _wasteCards[i];
				var card = NewCard(cardData.Id, KlondikeCardType.Waste, 0, i);
				card.TurnBackToFront();
				_wasteCards[i] = card;
			}
			for (int i = 0; i < _foundationCards.Count; i++)
			{
				var list = _foundationCards[i];
				for (int j = 0; j < list.Count; j++)
				{
					var cardData = list[j];
					var card = NewCard(cardData.Id, KlondikeCardType.Foundation, i, j);
					card.TurnBackToFront();
					list[j] = card;
				}
			}
			for (int i = 0; i < _tableauCards.Count; i++)
			{
				var list = _tableauCards[i];
				for (int j = 0; j < list.Count; j++)
				{
					var cardData = list[j];
					var card = NewCard(cardData.Id, KlondikeCardType.Tableau, i, j);
					if (cardData.IsFront)
					{
						card.TurnBackToFront();
					}
					list[j] = card;
				}
			}
			SetNormalState();
			// A restored table with no face-down cards reports all-front at once, because no later
			// flip would trigger it.
			if (_backCardCount == 0)
			{
				OnAllFront();
			}
		}

		/// <summary>
		/// Creates the node for card id num, places it, and registers it in _idCardMap. With index
		/// -1 it is appended to the chosen pile.
		/// </summary>
		private KlondikeCard NewCard(int num, KlondikeCardType type, int list = 0, int index = -1)
		{
			var node = KlondikeUtil.CreateCard(_adapter, this, num);
			InitCard(node, type, list, index);
			_idCardMap.put(num, node);
			return node;
		}

		/// <summary>
		/// 初始化节点
		/// </summary>
		/// <param name="node"></param>
		/// <param name="type"></param>
		/// <param name="list"></param>
		/// <param name="index"></param>
		private void InitCard(KlondikeCard node, KlondikeCardType type, int list, int index = -1)
		{
			// Placement happens before the node is shown face-down. Callers that need a face-up
			// card turn it afterwards.
			AddCard(node, type, list, index);
			node.ShowCardBack();
		}

		/// <summary>
		/// 将节点加入
		/// </summary>
		/// <param name="node"></param>
		/// <param name="type"></param>
		/// <param name="list"></param>
		/// <param name="index"></param>
		private void AddCard(KlondikeCard node, KlondikeCardType type, int list, int index = -1)
		{
			// With index -1 the node is appended to its pile and takes its index from the new
			// count. Any other index means the caller already puts the node in that slot. Either
			// way the UI transform and the logical position are then set to match.
			if (index == -1)
			{
				switch (type)
				{
					case KlondikeCardType.Foundation:
						_foundationCards[list].add(node);
						index = _foundationCards[list].Count - 1;
						break;
					case KlondikeCardType.Stock:
						_stockCards.add(node);
						index = _stockCards.Count - 1;
						break;
					case KlondikeCardType.Waste:
						_wasteCards.add(node);
						index = _wasteCards.Count - 1;
						break;
					case KlondikeCardType.Tableau:
						_tableauCards[list].add(node);
						index = _tableauCards[list].Count - 1;
						break;
				}
			}

			node.SetUiPosition(KlondikeUtil.GetUiPosition(_adapter, type, list, index));
			node.SetUiParent(KlondikeUtil.GetParent(_adapter, type, list));
			node.SetUiIndex(index);
			node.SetPosition(type, list, index);
		}

		/// <summary>
		/// The logical position is set at once. The UI node flies under the table root so it draws
		/// above every pile, and is moved back under its pile with its sibling index when the tween
		/// ends. The collect callback fires when the flight starts, not when it lands.
		/// </summary>
		private void MoveCard(KlondikeCard node, KlondikeCardPosition position, float time, System.Action callback = null)
		{
			node.SetPosition(position);
			//先切到操作节点下
			node.SetUiParent(_adapter.Table.transform);
			//移动位置
			node.MoveUiPosition(KlondikeUtil.GetUiPosition(_adapter, position.Type, position.List, position.Index), time, () =>
			{
				//动画结束，换回父节点和索引
				node.SetUiParent(KlondikeUtil.GetParent(_adapter, position.Type, position.List));
				node.SetUiIndex(position.Index);
				if (callback != null)
				{
					callback();
				}
			});
			//收牌时播放动画
			if (position.Type == KlondikeCardType.Foundation)
			{
				_collectCallback?.Invoke(node);
			}
		}

		/// <summary>
		/// 查找放置节点
		/// </summary>
		/// <param name="card"></param>
		/// <param name="destination"></param>
		/// <returns></returns>
		private bool GetMovableDestination(KlondikeCard card, out KlondikeCardPosition destination)
		{
			// Looks for a legal place for a card and its cards above. A foundation is tried first,
			// but only for a card with nothing on top that is not already on a foundation. After
			// that, tableau piles are tried in order, skipping the card's own pile. Example: a red
			// 7 finds a black 8 at index 4 of pile 3 and returns pile 3, index 5.
			if (card == null)
			{
				destination = default(KlondikeCardPosition);
				return false;
			}
			if (card.Position.Type != KlondikeCardType.Foundation && GetChildCount(card) <= 0)
			{
				for (int i = 0; i < _foundationCards.Count; i++)
				{
					SList<KlondikeCard> cardList = _foundationCards[i];
					// An ace takes the first empty foundation. Any other card needs a foundation
					// whose top card has the same suit and a number one lower.
					if (card.Number == 1)
					{
						if (cardList.Count == 0)
						{
							destination = new KlondikeCardPosition
							{
								Type = KlondikeCardType.Foundation,
								List = i,
								Index = 0,
							};
							return true;
						}
					}
					else if (cardList.Count > 0)
					{
						KlondikeCard last = cardList.getLast();
						if (card.Suit == last.Suit && card.Number == last.Number + 1)
						{
							destination = new KlondikeCardPosition
							{
								Type = KlondikeCardType.Foundation,
								List = i,
								Index = cardList.Count,
							};
							return true;
						}
					}
				}
			}
			for (int i = 0; i < _tableauCards.Count; i++)
			{
				if (!(card.Position.Type == KlondikeCardType.Tableau && card.Position.List == i))
				{
					SList<KlondikeCard> cardList = _tableauCards[i];
					// Only a king may go to an empty pile. Any other card needs a legal top card
					// to rest on.
					if (card.Number != 13)
					{
						if (cardList.Count > 0)
						{
							KlondikeCard last = cardList.getLast();
							if (IsLegalConnect(last, card))
							{
								destination = last.Position;
								destination.Index++;
								return true;
							}
						}
					}
					else if (cardList.Count == 0)
					{
						destination = new KlondikeCardPosition
						{
							Type = KlondikeCardType.Tableau,
							List = i,
							Index = 0,
						};
						return true;
					}
				}
			}
			destination = default(KlondikeCardPosition);
			return false;
		}

		/// <summary>
		/// 尝试自动连接节点
		/// </summary>
		/// <param name="card"></param>
		public void TryAutoConnectCard(KlondikeCard card)
		{
			// Tap handler. It does nothing unless the table is Normal and ready, and it also
			// ignores a waste card with cards drawn after it. A failed run check returns quietly.
			// A run with no destination plays a sound and shakes every card in the run.
			if (!CanOperate)
			{
				return;
			}
			if (!IsReady)
			{
				return;
			}
			// In the waste these are later draws that lie on top of the card, so only the top
			// waste card can be tapped.
			SList<KlondikeCard> childCards = GetChildCards(card);
			// 选择牌堆里的牌时，只可能选择最上面的一张牌，且不能带出多张牌，直接过滤掉
			if (card.Position.Type == KlondikeCardType.Waste && childCards.Count > 0)
			{
				return;
			}
			// 检查是否可以带牌
			KlondikeCard lastCard = card;
			// The cards above must form a face-up descending run with alternating colours, or the
			// run cannot be lifted.
			foreach (KlondikeCard childCard in childCards)
			{
				if (IsLegalConnect(lastCard, childCard))
				{
					lastCard = childCard;
				}
				else //无法带出
				{
					return;
				}
			}

			//寻找可移动的节点
			KlondikeCardPosition destination;
			if (GetMovableDestination(card, out destination)) //找到则自动移动，完成后打开交互
			{
				// Input stays closed until the first card of the run lands.
				SetOperateState();
				MoveCardPosition(card.Position, destination, SetNormalState);
			}
			else  //没找到则没有操作
			{
				GMainC.audio.playSoundByID(41, true);
				card.NoOperation();
				foreach (KlondikeCard childCard in childCards)
				{
					childCard.NoOperation();
				}
			}
		}

		/// <summary>
		/// 获取节点下子节点的数量
		/// </summary>
		/// <param name="card"></param>
		/// <returns></returns>
		private int GetChildCount(KlondikeCard card)
		{
			// Number of cards lying on this card: Count − Index − 1. Example: a pile of 5 with the
			// card at index 2 gives 2. Returns -1 when the pile cannot be found.
			SList<KlondikeCard> cardList = GetCardList(card);
			if (cardList == null)
			{
				return -1;
			}
			return cardList.Count - card.Position.Index - 1;
		}

		/// <summary>
		/// 获取节点所在数组
		/// </summary>
		/// <param name="card"></param>
		/// <returns></returns>
		private SList<KlondikeCard> GetCardList(KlondikeCard card)
		{
			// Any exception while looking up the pile is swallowed, and null is returned.
			SList<KlondikeCard> cardList = null;
			try
			{
				switch (card.Position.Type)
				{
					case KlondikeCardType.Tableau:
						cardList = _tableauCards[card.Position.List];
						break;
					case KlondikeCardType.Foundation:
						cardList = _foundationCards[card.Position.List];
						break;
					case KlondikeCardType.Stock:
						cardList = _stockCards;
						break;
					case KlondikeCardType.Waste:
						cardList = _wasteCards;
						break;
				}
			}
			catch
			{
			}
			return cardList;
		}

		/// <summary>
		/// 获取节点下所有子节点
		/// </summary>
		/// <param name="card"></param>
		/// <returns></returns>
		private SList<KlondikeCard> GetChildCards(KlondikeCard card)
		{
			// Returns the cards after the card's slot, bottom to top. The list is empty for a top
			// card or an unknown pile.
			SList<KlondikeCard> childCards = new SList<KlondikeCard>();
			SList<KlondikeCard> cardList = GetCardList(card);
			if (cardList == null)
			{
				return childCards;
			}
			for (int i = card.Position.Index + 1; i < cardList.Count; i++)
			{
				childCards.add(cardList[i]);
			}
			return childCards;
		}

		/// <summary>
		/// 判断两张卡牌是否颜色不同
		/// </summary>
		/// <param name="card1"></param>
		/// <param name="card2"></param>
		/// <returns></returns>
		private static bool IsDifferentColor(KlondikeCard card1, KlondikeCard card2)
		{
			// Clubs and spades count as black, and hearts and diamonds as red. The result is false
			// for null cards, for the same colour, and for any other suit value.
			if (card1 != null && card2 != null)
			{
				if (card1.Suit is KlondikeCardSuit.Club or KlondikeCardSuit.Spade)
				{
					if (card2.Suit is KlondikeCardSuit.Heart or KlondikeCardSuit.Diamond)
						return true;
				}
				if (card2.Suit is KlondikeCardSuit.Club or KlondikeCardSuit.Spade)
				{
					if (card1.Suit is KlondikeCardSuit.Heart or KlondikeCardSuit.Diamond)
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 判断两张卡牌是否可以连接
		/// </summary>
		/// <param name="up"></param>
		/// <param name="down"></param>
		/// <returns></returns>
		private bool IsLegalConnect(KlondikeCard up, KlondikeCard down)
		{
			// up must be exactly one higher than down, both must be face-up, and the colours must
			// differ. Example: a black 8 up and a red 7 down gives true.
			return up.IsFront && down.IsFront && IsDifferentColor(up, down) && up.Number == down.Number + 1;
		}

		/// <summary>
		/// Player moves go through here, so they are recorded for undo and never flip cards back.
		/// </summary>
		private void MoveCardPosition(KlondikeCardPosition source, KlondikeCardPosition destination, System.Action callback = null)
		{
			MoveCardPosition(source, destination, false, false, callback);
		}

		/// <summary>
		/// 移动卡牌位置
		/// </summary>
		/// <param name="source"></param>
		/// <param name="destination"></param>
		/// <param name="isUndo">是否是操作记录的重做，重做时不需要记录</param>
		/// <param name="isTurnBack">是否是带出的牌翻过去的，用于标记是否需要翻回来</param>
		/// <param name="callback"></param>
		private void MoveCardPosition(KlondikeCardPosition source, KlondikeCardPosition destination, bool isUndo, bool isTurnBack,
			System.Action callback = null)
		{
			// Moves a card and everything above it, updates the face-down count, records or
			// reverses the undo entry, scores, saves a memento, and checks for a dead table. Undo
			// calls it with the source and destination swapped.
			SList<KlondikeCard> sourceList = null;
			int index = 0;
			// Read before the lists change, because the score animation needs the moved card
			// itself.
			KlondikeCard sourceCard = GetCard(source);
			// A tableau source moves from source.Index to the top of the pile. Foundation and
			// waste sources always move just their last card. A stock source leaves sourceList
			// null.
			switch (source.Type)
			{
				case KlondikeCardType.Tableau:
					sourceList = _tableauCards[source.List];
					index = source.Index;
					break;
				case KlondikeCardType.Foundation:
					sourceList = _foundationCards[source.List];
					index = sourceList.Count - 1;
					break;
				case KlondikeCardType.Waste:
					sourceList = _wasteCards;
					index = sourceList.Count - 1;
					break;
			}
			// On bad input the callback still runs, so a caller that passed SetNormalState does
			// not leave the table in Operating.
			if (sourceList == null)
			{
				Debug.LogWarning("移动源数据错误");
				if (callback != null)
				{
					callback();
				}
				return;
			}

			SList<KlondikeCard> destinationList = null;
			switch (destination.Type)
			{
				case KlondikeCardType.Tableau:
					destinationList = _tableauCards[destination.List];
					break;
				case KlondikeCardType.Foundation:
					destinationList = _foundationCards[destination.List];
					break;
				case KlondikeCardType.Waste:
					destinationList = _wasteCards;
					break;
			}
			
			if (destinationList == null)
			{
				Debug.LogWarning("移动目标数据错误");
				if (callback != null)
				{
					callback();
				}
				return;
			}

			// Cards keep their order and take consecutive slots at the end of the destination.
			// Example: a 3-card run onto a pile of 6 takes indices 6, 7 and 8. Only the first
			// card's flight carries the callback.
			for (int i = index; i < sourceList.Count; i++)
			{
				KlondikeCard card = sourceList[i];
				var d = new KlondikeCardPosition
				{
					Type = destination.Type,
					List = destination.List,
					Index = destinationList.Count,
				};
				var newDestination = d;
				MoveCard(card, newDestination, KlondikeUtil.AUTO_MOVE_CARD_TIME, i == index ? callback : null);
				destinationList.add(card);
			}

			var isTurnNext = false;
			sourceList.removeRange(index, sourceList.Count);
			// Turns over the tableau card the run uncovered. CheckBuildIcon runs before the
			// decrement, so it sees the face-down count including this card.
			if (source.Type == KlondikeCardType.Tableau && source.Index > 0)
			{
				KlondikeCard next = sourceList[source.Index - 1];
				if (!next.IsFront)
				{
					next.TurnBackToFront();
					isTurnNext = true;
					CheckBuildIcon(next, _backCardCount);
					_backCardCount--;
					if (_backCardCount == 0)
					{
						OnAllFront();
					}
				}
			}
			VibrationControl.play(VibrationType.LIGHT);
			//玩家操作记录，以便撤销及计分
			if (!isUndo)
			{
				// IsTurnNextBackToFront lets Undo know it must turn the uncovered card face-down
				// again.
				_operationList.add(new KlondikeOperation
				{
					Type = KlondikeOperationType.Move,
					Source = source,
					Destination = destination,
					IsTurnNextBackToFront = isTurnNext,
				});
				//若操作改变了牌面，则重置提示的index
				_showHintIndex = 0;
			}
			else
			{
				// On undo the destination is the original source pile, and destination.Index is
				// the original source index. If the forward move revealed the card below, that
				// card is turned face-down and counted again.
				if (isTurnBack)
				{
					if (destination.Type == KlondikeCardType.Tableau && destination.Index > 0)
					{
						var next = destinationList[destination.Index - 1];
						if (next.IsFront)
						{
							next.TurnFrontToBack();
							_backCardCount++;
						}
					}
				}
			}
			
			// The score depends only on the pile types. Undoing waste→tableau is scored as
			// tableau→waste, which removes exactly what the move gave. Tableau→tableau moves score
			// zero.
			var score = 0;
			switch (source.Type)
			{
				case KlondikeCardType.Waste:
					switch (destination.Type)
					{
						case KlondikeCardType.Foundation:
							score = _wasteToFoundation;
							break;
						
						case KlondikeCardType.Tableau:
							score = _wasteToTableau;
							break;
					}
					break;
				case KlondikeCardType.Tableau:
					switch (destination.Type)
					{
						case KlondikeCardType.Waste:
							score = _tableauToWaste;
							break;
						case KlondikeCardType.Foundation:
							score = _tableauToFoundation;
							break;
					}
					break;
				case KlondikeCardType.Foundation:
					switch (destination.Type)
					{
						case KlondikeCardType.Waste:
							score = _foundationToWaste;
							break;
						case KlondikeCardType.Tableau:
							score = _foundationToTableau;
							break;
					}
					break;
			}

			if (score != 0)
			{
				// Score always gets the raw value, and the callback gets the raw delta. For Normal
				// tables only the amount shown on the card is scaled by the player's rate and
				// rounded.
				Score += score;
				if (sourceCard != null)
				{
					if (score > 0)
					{
						ScoreUp(sourceCard, score, _scoreChangeCallback);
						if (_type == KlondikeType.Normal)
						{
							float rate = HGameC.player.cardSolitaire.GetRealRate();
							score = (int)GGameUtils.ChinaRound(score * rate);
						}
						sourceCard.ScoreUp(score);
					}
					else
					{
						ScoreDown(sourceCard, score, _scoreChangeCallback);
						if (_type == KlondikeType.Normal)
						{
							float rate = HGameC.player.cardSolitaire.GetRealRate();
							score = (int)GGameUtils.ChinaRound(score * rate);
						}
						sourceCard.ScoreDown(score);
					}
				}
			}
			
			// The snapshot is taken after the lists and the face-down count are final, even though
			// animations may still be running.
			Operate();
			
			//判断是否没有可移动的牌
			if (_wasteCards.Count == 0 && _stockCards.Count == 0 && _backCardCount > 0 && !FindMovableCard(out KlondikeCardPosition d1, out KlondikeCardPosition d2))
			{
				// Reported only when the stock and waste are both empty, face-down cards remain,
				// and FindMovableCard finds nothing.
				if (_noMovableCallback != null)
				{
					_noMovableCallback();
				}
			}
			
			// A foundation landing plays a different sound id from other moves.
			GMainC.audio.playSoundByID(destination.Type == KlondikeCardType.Foundation ? 28 : 35, true);
		}

		/// <summary>
		/// Magic-stick move of exactly one card. The card may come from any slot, even mid-pile or
		/// the stock, and may be face-down, so the neighbouring indices are shifted. A face-down
		/// card sent to a foundation turns itself face-up. Undo calls this with the positions
		/// swapped and the flip flags from the record.
		/// </summary>
		private void ForceMoveSingleCardPosition(KlondikeCardPosition source, KlondikeCardPosition destination, bool isUndo, bool isTurnSelf, bool isTurnNext, System.Action callback = null)
		{
			SList<KlondikeCard> sourceList = null;
			switch (source.Type)
			{
				case KlondikeCardType.Tableau:
					sourceList = _tableauCards[source.List];
					break;
				case KlondikeCardType.Foundation:
					sourceList = _foundationCards[source.List];
					break;
				case KlondikeCardType.Waste:
					sourceList = _wasteCards;
					break;
				case KlondikeCardType.Stock:
					sourceList = _stockCards;
					break;
			}
			if (sourceList == null)
			{
				Debug.LogWarning("移动源数据错误");
				if (callback != null)
				{
					callback();
				}
				return;
			}

			SList<KlondikeCard> destinationList = null;
			switch (destination.Type)
			{
				case KlondikeCardType.Tableau:
					destinationList = _tableauCards[destination.List];
					break;
				case KlondikeCardType.Foundation:
					destinationList = _foundationCards[destination.List];
					break;
				case KlondikeCardType.Waste:
					destinationList = _wasteCards;
					break;
				case KlondikeCardType.Stock:
					destinationList = _stockCards;
					break;
			}
			if (destinationList == null)
			{
				Debug.LogWarning("移动目标数据错误");
				if (callback != null)
				{
					callback();
				}
				return;
			}
			// Unlike MoveCardPosition, the exact slot source.Index is taken, so a buried card can
			// be pulled out.
			var card = sourceList[source.Index];
			//将放置区域后面的牌都移动一个位置
			for (int i = source.Index + 1; i < sourceList.Count; ++i)
			{
				// Cards above the removed one slide down a slot. Example: taking index 2 from a
				// pile of 5 moves the cards at 3 and 4 to 2 and 3.
				sourceList[i].Position.Index--;
			}
			sourceList.remove(source.Index);
			// Cards at or above the insertion point move up one slot to make room.
			for (int i = destination.Index; i < destinationList.Count; i++)
			{
				destinationList[i].Position.Index++;
			}
			destinationList.insert(destination.Index, card);
			bool innerTurnSelf = false; //此牌是否是从背面翻回来的
			bool innerTurnNext = false; //此牌是否是将之前的牌手动翻了回来
			
			card.Position = destination;
			bool isAllFront = false;
			if (destination.Type == KlondikeCardType.Foundation) //如果是放入收牌区
			{
				// Only a tableau source lowers _backCardCount, matching the rule that stock cards
				// are never counted.
				if (!card.IsFront)
				{
					card.TurnBackToFront();
					innerTurnSelf = true;
					
					if (source.Type == KlondikeCardType.Tableau)
					{
						_backCardCount--;
						if (_backCardCount == 0)
						{
							isAllFront = true;
						}
					}
				}
				//如果此牌正面朝上，考虑上一张牌是否翻回正面
				else if (source.Type == KlondikeCardType.Tableau && source.Index > 0)
				{
					// sourceList has already lost the card, so source.Index − 1 is the card it lay
					// on.
					KlondikeCard last = sourceList[source.Index - 1];
					if (!last.IsFront)
					{
						last.TurnBackToFront();
						innerTurnNext = true;
					
						_backCardCount--;
						if (_backCardCount == 0)
						{
							isAllFront = true;
						}
					}
				}
				_collectCallback?.Invoke(card);
			}
			// The record carries both flip flags, because this kind of move can turn the card
			// itself, the card below it, or neither.
			if (!isUndo)
			{
				_operationList.add(new KlondikeOperation
				{
					Type = KlondikeOperationType.MagicStick,
					Source = source,
					Destination = destination,
					IsTurnNextBackToFront = innerTurnNext,
					IsTurnSelfBackToFront = innerTurnSelf,
				});
				
				//若操作改变了牌面，则重置提示的index
				_showHintIndex = 0;
			}
			else
			{
				// Turning the card back counts it again only when it returns to the tableau. A
				// card going back to the stock stays uncounted.
				if (isTurnSelf)
				{
					card.TurnFrontToBack();
					if (destination.Type == KlondikeCardType.Tableau)
					{
						_backCardCount++;
					}
				}

				if (isTurnNext)
				{
					if (destination.Type == KlondikeCardType.Tableau && destination.Index > 0)
					{
						var next = destinationList[destination.Index - 1];
						if (next.IsFront)
						{
							next.TurnFrontToBack();
							_backCardCount++;
						}
					}
				}
			}

			// Stock is scored the same as waste, because a magic-stick move can start from or undo
			// into the stock.
			var score = 0;
			switch (source.Type)
			{
				case KlondikeCardType.Stock:
				case KlondikeCardType.Waste:
					switch (destination.Type)
					{
						case KlondikeCardType.Foundation:
							score = _wasteToFoundation;
							break;
						case KlondikeCardType.Tableau:
							score = _wasteToTableau;
							break;
					}
					break;
				case KlondikeCardType.Tableau:
					switch (destination.Type)
					{
						case KlondikeCardType.Stock:
						case KlondikeCardType.Waste:
							score = _tableauToWaste;
							break;
						case KlondikeCardType.Foundation:
							score = _tableauToFoundation;
							break;
					}
					break;
				case KlondikeCardType.Foundation:
					switch (destination.Type)
					{
						case KlondikeCardType.Stock:
						case KlondikeCardType.Waste:
							score = _foundationToWaste;
							break;
						case KlondikeCardType.Tableau:
							score = _foundationToTableau;
							break;
					}
					break;
			}

			if (score != 0)
			{
				Score += score;
				if (card != null)
				{
					if (score > 0)
					{
						ScoreUp(card, score, _scoreChangeCallback);
						if (_type == KlondikeType.Normal)
						{
							float rate = HGameC.player.cardSolitaire.GetRealRate();
							score = (int)GGameUtils.ChinaRound(score * rate);
						}
						card.ScoreUp(score);
					}
					else
					{
						ScoreDown(card, score, _scoreChangeCallback);
						if (_type == KlondikeType.Normal)
						{
							float rate = HGameC.player.cardSolitaire.GetRealRate();
							score = (int)GGameUtils.ChinaRound(score * rate);
						}
						card.ScoreDown(score);
					}
				}
			}
			
			Operate();
			
			//判断是否没有可移动的牌
			if (_wasteCards.Count == 0 && _stockCards.Count == 0 && _backCardCount > 0 && !FindMovableCard(out KlondikeCardPosition d1, out KlondikeCardPosition d2))
			{
				if (_noMovableCallback != null)
				{
					_noMovableCallback();
				}
			}
			
			GMainC.audio.playSoundByID(destination.Type == KlondikeCardType.Foundation ? 28 : 35, true);
			// Other cards' indices shifted, so every card is moved back into place after the
			// flight. When the move exposed the last hidden card, OnAllFront runs after the
			// callback.
			MoveCard(card, destination, KlondikeUtil.MAGIC_MOVE_CARD_TIME, () =>
			{
				if (!isAllFront)
				{
					RelocateAllCards(callback);
				}
				else
				{
					RelocateAllCards(() =>
					{
						if (callback != null)
						{
							callback();
						}

						OnAllFront();
					});
				}
			});
		}

		/// <summary>
		/// 分数增加
		/// </summary>
		/// <param name="card"></param>
		/// <param name="delta"></param>
		/// <param name="callback"></param>
		private void ScoreUp(KlondikeCard card, int delta, System.Action<int> callback)
		{
			// Returns at once when there is no score image, and then the score callback does not
			// run either. Otherwise it spawns min(delta, FLY_SCORE_MAX_COUNT) icons near the card.
			// Icon i starts after i × FLY_SCORE_INTERVAL seconds + 1 ms, and each icon is
			// destroyed when its flight ends.
			if (_adapter.ImageScore == null)
			{
				return;
			}
			Vector3 start = card.Transform.position;
			// The icons are children of the score image and move with DOLocalMove, so zero here is
			// the image's own origin.
			Vector3 end = Vector3.zero;
			for (int i = 0; i < System.Math.Min(delta, KlondikeUtil.FLY_SCORE_MAX_COUNT); ++i)
			{
				var iconNode = new GameObject("score_fly");
				iconNode.transform.SetParent(_adapter.ImageScore.transform);
				// Sibling index 0 draws each new icon behind the score image's existing children.
				iconNode.transform.SetSiblingIndex(0);
				ImageLoader imageIcon = iconNode.AddComponent<ImageLoader>();
				imageIcon.setAutoNativeSize(true);
				imageIcon.load(GGlobal.cardSolitairePointsIcon);
				var transform = iconNode.transform;
				transform.position = start + KlondikeUtil.RandomPosition(0.2f, 0.2f);
				transform.localScale = Vector3.one * 0.5f;
				TimeDriver.instance.setTimeOut(() =>
				{
					transform.DOLocalMove(end + KlondikeUtil.RandomPosition(10f, 10f), KlondikeUtil.FLY_SCORE_TIME)
						.SetEase(Ease.InQuart).OnComplete(() =>
						{
							Object.Destroy(iconNode);
						});
				}, (int)(i * KlondikeUtil.FLY_SCORE_INTERVAL * 1000) + 1);
			}
			if (callback != null)
			{
				callback(delta);
			}
		}

		/// <summary>
		/// 分数减少
		/// </summary>
		/// <param name="card"></param>
		/// <param name="delta"></param>
		/// <param name="callback"></param>
		private void ScoreDown(KlondikeCard card, int delta, System.Action<int> callback)
		{
			// Losses have no animation and only forward the negative delta.
			if (callback != null)
			{
				callback(delta);
			}
		}

		/// <summary>
		/// 撤销
		/// </summary>
		/// <returns></returns>
		public bool Undo()
		{
			// Needs Normal and ready. An empty stack plays the error sound and returns false. The
			// last entry is replayed in reverse with isUndo set, so the replay pushes no new
			// entry. After that a fresh memento is saved and the entry is removed.
			if (!CanOperate)
			{
				return false;
			}
			if (!IsReady)
			{
				return false;
			}
			if (_operationList.Count <= 0)
			{
				GMainC.audio.playSoundByID(41, true);
				return false;
			}
			var operation = _operationList.getLast();
			switch (operation.Type)
			{
				case KlondikeOperationType.Move: {
					SetOperateState();
					// The recorded destination is passed as the source. For a tableau run the cut
					// starts at the index where the run landed.
					MoveCardPosition(operation.Destination, operation.Source, true, operation.IsTurnNextBackToFront, SetNormalState);
					break;
				}
				case KlondikeOperationType.Draw: {
					// If the waste is empty nothing moves, but the entry is still removed below.
					if (_wasteCards.Count > 0)
					{
						KlondikeCard card = _wasteCards.pop();
						_stockCards.add(card);
						// The stock node is raised above its siblings while the card flies back,
						// and lowered again when it lands.
						_adapter.Stock.transform.SetAsLastSibling();
						card.SetPosition(KlondikeCardType.Stock, 0, _stockCards.Count - 1);
						card.SetUiParent(KlondikeUtil.GetParent(_adapter, KlondikeCardType.Stock));
						SetOperateState();
						card.AntiDrawCard(() =>
						{
							//关掉之后打开将到最后切回第一位置
							_adapter.Stock.transform.SetAsFirstSibling();
							SetNormalState();
						});
					}
					break;
				}
				case KlondikeOperationType.Recycle: {

					SetOperateState();
					// Reverses a recycle exactly. A recycle turned waste [a,b,c] into stock
					// [c,b,a], and popping from the stock end rebuilds waste [a,b,c]. Only the
					// last card's animation reopens input.
					while (_stockCards.Count > 0)
					{
						KlondikeCard card = _stockCards.pop();
						_wasteCards.add(card);
						card.SetPosition(KlondikeCardType.Waste, 0, _wasteCards.Count - 1);
						card.SetUiParent(KlondikeUtil.GetParent(_adapter, KlondikeCardType.Waste));
						if (_stockCards.Count > 0)
						{
							card.DrawCard();
						}
						else
						{
							card.DrawCard(SetNormalState);
						}
					}
					//回收之后无解
					CheckNoUsefulMove();
					break;
				}
				case KlondikeOperationType.MagicStick:
					SetOperateState();
					// The recorded flags tell ForceMoveSingleCardPosition which cards to turn
					// face-down again.
					ForceMoveSingleCardPosition(operation.Destination, operation.Source, true, operation.IsTurnSelfBackToFront, operation.IsTurnNextBackToFront, SetNormalState);
					break;
				case KlondikeOperationType.Shuffle:
					SetOperateState();
					//revert shuffle
					ResumeBackup(operation.TableBackup);
					RelocateAllCards(SetNormalState);
					break;
			}
			//撤销之后都记录
			Operate();
			// The entry is removed only after the replay, because the replay reads it.
			_operationList.remove(_operationList.Count - 1);
			return true;
		}
		
		/// <summary>
		/// 点击放大
		/// </summary>
		/// <param name="card"></param>
		public void StartClick(KlondikeCard card)
		{
			// Click feedback only. It scales the card and its run when the card could be lifted.
			// Face-down tableau cards, covered waste cards and broken runs get no feedback. It
			// does not check IsReady.
			if (!CanOperate)
			{
				return;
			}
			if (card.Position.Type == KlondikeCardType.Tableau && !card.IsFront)
			{
				return;
			}
			SList<KlondikeCard> childCards = GetChildCards(card);
			// 选择牌堆里的牌时，只可能选择最上面的一张牌，且不能带出多张牌，直接过滤掉
			if (card.Position.Type == KlondikeCardType.Waste && childCards.Count > 0)
			{
				return;
			}
			
			
			KlondikeCard lastCard = card;
			foreach (KlondikeCard childCard in childCards)
			{
				if (IsLegalConnect(lastCard, childCard))
				{
					lastCard = childCard;
				}
				else //无法带出
				{
					return;
				}
			}
			
			card.ScaleOnClick();
			foreach (KlondikeCard childCard in childCards)
			{
				childCard.ScaleOnClick();
			}
		}
		
		/// <summary>
		/// 开始移动
		/// </summary>
		/// <param name="card"></param>
		/// <param name="position"></param>
		public bool StartDrag(KlondikeCard card, Vector2 position)
		{
			// Uses the same lift rules as tapping. On success it enters Operating, which EndDrag
			// relies on to reopen input. A false return means the drag must not begin.
			if (!CanOperate)
			{
				return false;
			}
			SList<KlondikeCard> childCards = GetChildCards(card);
			// 选择牌堆里的牌时，只可能选择最上面的一张牌，且不能带出多张牌，直接过滤掉
			if (card.Position.Type == KlondikeCardType.Waste && childCards.Count > 0)
			{
				return false;
			}
			// 检查是否可以带牌
			KlondikeCard lastCard = card;
			foreach (KlondikeCard childCard in childCards)
			{
				if (IsLegalConnect(lastCard, childCard))
				{
					lastCard = childCard;
				}
				else //无法带出
				{
					return false;
				}
			}

			SetOperateState();
			card.StartDrag(position);
			foreach (KlondikeCard childCard in childCards)
			{
				childCard.StartDrag(position);
			}
			return true;
		}
		
		/// <summary>
		///开始拖动
		/// </summary>
		/// <param name="card"></param>
		/// <param name="position"></param>
		public void OnDrag(KlondikeCard card, Vector2 position)
		{
			// The cards above follow the pointer together with the dragged card.
			card.OnDrag(position);
			foreach (KlondikeCard childCard in GetChildCards(card))
			{
				childCard.OnDrag(position);
			}
		}

		/// <summary>
		/// 结束移动
		/// </summary>
		/// <param name="card"></param>
		/// <param name="position"></param>
		public void EndDrag(KlondikeCard card, Vector2 position)
		{
			// Drop handler. It hit-tests the pointer in screen space against each tableau column
			// and then each foundation. Child i of the adapter's tableau and foundation nodes is
			// treated as pile i. Any legal drop moves the run and reopens input when it lands.
			// Otherwise the cards snap back.
			var camera = UIControl.getUICameraComponent();
			int num = _adapter.Tableau.transform.childCount;
			for (int i = 0; i < num; i++)
			{
				if (!(card.Position.Type == KlondikeCardType.Tableau && i == card.Position.List)) //不能是自己拖自己
				{
					Transform tableau = _adapter.Tableau.transform.GetChild(i);
					Vector2 screenPoint = RectTransformUtility.WorldToScreenPoint(camera, tableau.position);
					if (IsInCardWidth(position, screenPoint))
					{
						int count = tableau.childCount;
						// For a non-king, any card node in the column within card height of the
						// pointer counts as a hit. The target is still the pile's current top
						// card.
						if (card.Number != 13 && count > 0)
						{
							for (int j = 0; j < count; j++)
							{
								Transform childTrans = tableau.GetChild(j);
								Vector2 childPoint = RectTransformUtility.WorldToScreenPoint(camera, childTrans.position);
								if (IsInCardHeight(position, childPoint))
								{
									SList<KlondikeCard> cardList = _tableauCards[i];
									if (cardList.Count > 0)
									{
										KlondikeCard last = cardList.getLast();
										if (IsLegalConnect(last, card))
										{
											KlondikeCardPosition newDestination = last.Position;
											newDestination.Index++;
											MoveCardPosition(card.Position, newDestination, SetNormalState);
											return;
										}
									}
								}
							}
						}
						else if (card.Number == 13 && count == 0 && IsInCardHeight(position, screenPoint))
						{
							// A king drops onto an empty column only when the pointer is near the
							// column's own origin.
							MoveCardPosition(card.Position, new KlondikeCardPosition
							{
								Type = KlondikeCardType.Tableau,
								List = i,
								Index = 0,
							}, SetNormalState);
							return;
						}
					}
				}
			}
			// Only a single card, with nothing on it, can be dropped on a foundation.
			if (GetChildCount(card) <= 0)
			{
				int foundationCount = _adapter.Foundation.transform.childCount;
				for (int i = 0; i < foundationCount; i++)
				{
					Transform foundation = _adapter.Foundation.transform.GetChild(i);
					Vector2 screenPoint = RectTransformUtility.WorldToScreenPoint(camera, foundation.position);
					if (IsInCardWidth(position, screenPoint) && IsInCardHeight(position, screenPoint))
					{
						SList<KlondikeCard> cardList = _foundationCards[i];
						if (card.Number == 1)
						{
							if (cardList.Count == 0)
							{
								MoveCardPosition(card.Position, new KlondikeCardPosition
								{
									Type = KlondikeCardType.Foundation,
									List = i,
									Index = 0,
								}, SetNormalState);
								return;
							}
						}
						else if (cardList.Count > 0)
						{
							KlondikeCard last = cardList.getLast();
							if (card.Suit == last.Suit && card.Number == last.Number + 1)
							{
								MoveCardPosition(card.Position, new KlondikeCardPosition
								{
									Type = KlondikeCardType.Foundation,
									List = i,
									Index = cardList.Count,
								}, SetNormalState);
								return;
							}
						}
					}
				}
			}
			// Only the lead card's snap-back carries SetNormalState, so input reopens once.
			GMainC.audio.playSoundByID(41, true);
			card.ResumeCard(SetNormalState);
			foreach (KlondikeCard childCard in GetChildCards(card))
			{
				childCard.ResumeCard();
			}
		}

		/// <summary>
		/// 当前面向上的节点数达成目标
		/// </summary>
		private void OnAllFront()
		{
			// Runs when no face-down tableau card remains. The all-front callback fires only if
			// the game has not also just finished.
			Debug.Log("全部翻至正面，可以自动收牌");
			if (!CheckFinish()) //未完成则继续
			{
				_allFrontCallback?.Invoke();
			}
		}

		/// <summary>
		/// 判断是否已经完成
		/// </summary>
		/// <returns></returns>
		private bool CheckFinish()
		{
			// The game is finished when each of the four foundations holds 13 cards. Finish is
			// set, and the callback fires, only on the first such call. Later calls return true
			// quietly.
			if (IsFinish)
			{
				return true;
			}
			foreach (SList<KlondikeCard> cardList in _foundationCards)
			{
				if (cardList.Count != 13)
				{
					return false;
				}
			}
			SetFinishState();
			Debug.Log("全部完成，可以结算");
			_finishCallback?.Invoke();
			return true;
		}

		/// <summary>
		/// 是否有额外可用的移动
		/// </summary>
		/// <returns></returns>
		private bool FindUsefulMove()
		{
			// Every waste card is checked, not just the top one, because recycling can bring any
			// of them up. A waste card counts if it fits a tableau pile or any foundation.
			foreach (var card in _wasteCards)
			{
				if (GetMovableDestination(card, out var position) || CanMoveToFoundation(card, out position))
				{
					return true;
				}
			}
			return FindMovableCard(out var destination1, out var destination2);
		}

		/// <summary>
		/// 检查是否无解
		/// </summary>
		private void CheckNoUsefulMove()
		{
			// Called after the stock runs out or a recycle is undone. The callback fires when no
			// waste card and no table move can be played.
			if (!FindUsefulMove())
			{
				if (_noUsefulMoveCallback != null)
				{
					_noUsefulMoveCallback();
				}
			}
		}

		/// <summary>
		/// 自动整理
		/// </summary>

		public void AutoPlay()
		{
			// Calling again while running stops it. Each tick waits while an animation runs, and
			// the timer ends once nothing is left or a full pass through the stock finds no move.
			if (_autoCompleteInterval > 0)
			{
				TimeDriver.instance.clearInterval(_autoCompleteInterval);
				_autoCompleteInterval = -1;
				return;
			}
			if(!IsReady)
			{
				return;
			}
			
			// Counts draws and recycles since the last real move. Example: with 5 cards in the
			// stock and 3 in the waste, the timer stops on the tick after nine idle steps, when 9
			// > 8.
			int idleSteps = 0;
			_autoCompleteInterval = TimeDriver.instance.setInterval((d) =>
			{
				// Ticks are skipped while an animation keeps the table out of Normal.
				if (!CanOperate)
				{
					return;
				}
				
				// Clear may have dropped the piles while the timer was still running.
				if (_wasteCards == null || _stockCards == null || _foundationCards == null || _tableauCards == null)
				{
					TimeDriver.instance.clearInterval(_autoCompleteInterval);
					_autoCompleteInterval = -1;
					return;
				}

				if (FindMovableCard(out KlondikeCardPosition source, out KlondikeCardPosition destination))
				{
					idleSteps = 0;
					MoveCardPosition(source, destination, () =>
					{
						if (CheckFinish())
						{
							TimeDriver.instance.clearInterval(_autoCompleteInterval);
							_autoCompleteInterval = -1;
						}
					});
				}
				else if (idleSteps > _stockCards.Count + _wasteCards.Count)
				{
					Debug.LogWarning("没有可移动的牌");
					TimeDriver.instance.clearInterval(_autoCompleteInterval);
					_autoCompleteInterval = -1;
				}
				else if (_stockCards.Count > 0)
				{
					idleSteps++;
					DrawCard();
				}
				else if (_wasteCards.Count > 0)
				{
					idleSteps++;
					RecycleCards();
				}
				else
				{
					Debug.LogWarning("没有可移动的牌");
					TimeDriver.instance.clearInterval(_autoCompleteInterval);
					_autoCompleteInterval = -1;
				}
			}, (int)(KlondikeUtil.AUTO_COMPLETE_INTERVAL_TIME * 1000));
		}

		/// <summary>
		/// Runs FindAutoCompleteCard on a timer, drawing or recycling when it finds nothing, until
		/// every foundation is full or no cards remain anywhere. Unlike AutoPlay, it has no idle
		/// limit and does not wait for Normal before a tick.
		/// </summary>
		public void AutoComplete()
		{
			if (_autoCompleteInterval > 0)
			{
				TimeDriver.instance.clearInterval(_autoCompleteInterval);
				_autoCompleteInterval = -1;
			}
			if (!IsReady)
			{
				return;
			}
			
			_autoCompleteInterval = TimeDriver.instance.setInterval((d) =>
			{
				if (FindAutoCompleteCard(out var source, out var destination))
				{
					MoveCardPosition(source, destination, () =>
					{
						if (CheckFinish())
						{
							TimeDriver.instance.clearInterval(_autoCompleteInterval);
							_autoCompleteInterval = -1;
						}
					});
				}
				else if (_stockCards.Count > 0)
				{
					DrawCard();
				}
				else if (_wasteCards.Count > 0)
				{
					RecycleCards();
				}
				else
				{
					Debug.LogWarning("算法出错，无法自动收牌");
					TimeDriver.instance.clearInterval(_autoCompleteInterval);
					_autoCompleteInterval = -1;
				}
			}, (int)(KlondikeUtil.AUTO_COMPLETE_INTERVAL_TIME * 1000));
		}

		/// <summary>
		/// 算法自动查找可移动的牌
		/// </summary>
		/// <param name="source"></param>
		/// <param name="destination"></param>
		/// <returns></returns>
		private bool FindAutoCompleteCard(out KlondikeCardPosition source, out KlondikeCardPosition destination)
		{
			// The loop runs once, and the break just shares the failure exit. The top waste card
			// goes first to any legal place. Otherwise the target is the next card for the lowest
			// foundation. The tableau card that is that target goes to its foundation if it is on
			// top. If it is covered, the card directly on it is moved to another tableau pile.
			while (true)
			{
				//废堆检测
				if (_wasteCards.Count > 0)
				{
					var card = _wasteCards.getLast();
					if (GetMovableDestination(card, out var wasteDestination))
					{
						source = card.Position;
						destination = wasteDestination;
						return true;
					}
				}
				var cardMap = new SMap<KlondikeCardSuit, int>();
				var suit = KlondikeCardSuit.Heart;
				// Starts above any real number, so the first foundation top always replaces it.
				// Example: tops H5, D3, S7, C4 select Diamond 3, so the search is for D4.
				var num = 14;
				foreach (var cardList in _foundationCards)
				{
					if (cardList.Count > 0)
					{
						KlondikeCard card = cardList.getLast();
						cardMap.put(card.Suit, card.Number);
						if (card.Number < num)
						{
							suit = card.Suit;
							num = card.Number;
						}
					}
				}

				// While a suit has no foundation yet, the target becomes the ace of the first
				// missing suit in the order Heart, Diamond, Spade, Club.
				if (cardMap.Count != 4)
				{
					num = 0;
					if (!cardMap.contains(KlondikeCardSuit.Heart))
					{
						suit = KlondikeCardSuit.Heart;
					}
					else if (!cardMap.contains(KlondikeCardSuit.Diamond))
					{
						suit = KlondikeCardSuit.Diamond;
					}
					else if (!cardMap.contains(KlondikeCardSuit.Spade))
					{
						suit = KlondikeCardSuit.Spade;
					}
					else
					{
						suit = KlondikeCardSuit.Club;
					}
				}
				if (FindTableauCard(suit, num + 1, out KlondikeCardPosition destination1))
				{
					SList<KlondikeCard> cardList = _tableauCards[destination1.List];
					if (cardList.Count == destination1.Index + 1)
					{
						source = destination1;
						// Picks the foundation whose bottom card has the target suit, or the first
						// empty foundation met before one.
						for (int i = 0; i < _foundationCards.Count; ++i)
						{
							cardList = _foundationCards[i];
							if (cardList.Count > 0)
							{
								if (cardList[0].Suit == suit)
								{
									destination = new KlondikeCardPosition
									{
										Type = KlondikeCardType.Foundation,
										List = i,
										Index = cardList.Count,
									};
									return true;
								}
							}
							else
							{
								destination = new KlondikeCardPosition
								{
									Type = KlondikeCardType.Foundation,
									List = i,
									Index = 0,
								};
								return true;
							}
						}
					}
					else if (cardList.Count > destination1.Index + 1)
					{
						// Only the card directly on the target is moved. Any cards above it go
						// with it as a run.
						KlondikeCard card = cardList[destination1.Index + 1];
						for (int i = 0; i < _tableauCards.Count; ++i)
						{
							if (card.Position.Type != KlondikeCardType.Tableau || card.Position.List != i)
							{
								cardList = _tableauCards[i];
								if (cardList.Count > 0)
								{
									KlondikeCard last = cardList.getLast();
									if (IsLegalConnect(last, card))
									{
										source = card.Position;
										destination = last.Position;
										destination.Index++;
										return true;
									}
								}
							}
						}
					}
				}
				break;
			}
			source = default(KlondikeCardPosition);
			destination = default(KlondikeCardPosition);
			return false;
		}

		public void StopAuto()
		{
			// Stops AutoPlay or AutoComplete, whichever is running. Does nothing when neither
			// runs.
			if (_autoCompleteInterval > 0)
			{
				TimeDriver.instance.clearInterval(_autoCompleteInterval);
				_autoCompleteInterval = -1;
			}
		}

		public bool Hint()
		{
			// Each call shows the next move in FindMovableCard's order. _showHintIndex n selects
			// the move numbered n, counting from 0, and wraps to 0 past the end. Any move that
			// changes the table resets the cursor. With no table move, it points at the stock
			// while the stock or waste has cards.
			if (!IsReady)
			{
				return false;
			}
			if (FindMovableCard(out var source, out var destination, _showHintIndex))
			{
				_showHintIndex++;
				ShowHint(source, destination);
			}
			else if (_showHintIndex > 0)
			{
				_showHintIndex = 0;
				if (FindMovableCard(out source, out destination, _showHintIndex))
				{
					_showHintIndex++;
					ShowHint(source, destination);
				}
			}
			else if (_stockCards.Count > 0)
			{
				ShowEmptyHint(new KlondikeCardPosition
				{
					Type = KlondikeCardType.Stock,
					List = 0,
				});
			}
			else if (_wasteCards.Count > 0)
			{
				ShowEmptyHint(new KlondikeCardPosition
				{
					Type = KlondikeCardType.Stock,
					List = 0,
				});
			}
			else
			{
				return false;
			}
			GMainC.audio.playSoundByID(12, true);
			return true;
		}
		
		/// <summary>
		/// Same search and cursor as Hint, but silent.
		/// </summary>
		public bool AutoHint()
		{
			if (!IsReady)
			{
				return false;
			}
			if (FindMovableCard(out var source, out var destination, _showHintIndex))
			{
				_showHintIndex++;
				ShowHint(source, destination);
			}
			else if (_showHintIndex > 0)
			{
				_showHintIndex = 0;
				if (FindMovableCard(out source, out destination, _showHintIndex))
				{
					_showHintIndex++;
					ShowHint(source, destination);
				}
			}
			else if (_stockCards.Count > 0)
			{
				ShowEmptyHint(new KlondikeCardPosition
				{
					Type = KlondikeCardType.Stock,
					List = 0,
				});
			}
			else if (_wasteCards.Count > 0)
			{
				ShowEmptyHint(new KlondikeCardPosition
				{
					Type = KlondikeCardType.Stock,
					List = 0,
				});
			}
			else
			{
				return false;
			}
			return true;
		}

		private void ShowHint(KlondikeCardPosition source, KlondikeCardPosition destination)
		{
			// Highlights the moving card, or the whole run for a covered tableau card (Count −
			// Index cards). At the destination it highlights the card that will be covered, or the
			// empty slot when the index is 0. Other destination types get no destination effect.
			KlondikeCard card = GetCard(source);
			if (card == null)
			{
				return;
			}
			if (source.Type == KlondikeCardType.Tableau)
			{
				var list = _tableauCards[source.List];
				if (source.Index != list.Count - 1)
				{
					ShowCardsHint(source, list.Count - source.Index);
				}
				else
				{
					card.ShowHint();
				}
			}
			else
			{
				card.ShowHint();
			}
			switch (destination.Type)
			{
				case KlondikeCardType.Foundation:
				{
					if (destination.Index > 0)
					{
						destination.Index--;
						GetCard(destination).ShowHint();
					}
					else
					{
						ShowEmptyHint(destination);
					}

					break;
				}
				case KlondikeCardType.Tableau:
				{
					if (destination.Index > 0)
					{
						destination.Index--;
						GetCard(destination).ShowHint();
					}
					else
					{
						ShowEmptyHint(destination);
					}
					break;
				}
			}
			
		}

		private void ShowCardsHint(KlondikeCardPosition position, int count = 1)
		{
			// Stretches two effects over a run. They are centred halfway between the first and
			// last card, and their length is the gap in card heights plus one. Example: with card
			// height 200 and a gap of 100, size is 1.5. The effects are placed under the pile and
			// then reparented to the source card, keeping their world position so they follow it.
			KlondikeCard source = GetCard(position);
			KlondikeCardPosition temp1 = position;
			temp1.Index += count - 1;
			KlondikeCard destination = GetCard(temp1);
			if (source != null && destination != null)
			{
				Vector3 start = source.GetUiLocalPosition();
				Vector3 end = destination.GetUiLocalPosition();
				Vector3 position2 = (start + end) / 2; //位置
				var size = (start.y - end.y) / KlondikeUtil.NODE_RECT_SIZE_VECTOR2.y + 1; //长度
				// One effect gets the size back through its ×100 y scale. The other uses the
				// reduced value directly as its y scale.
				size /= 100f; //3d向缩小
				//背面纸牌移动修饰
				_adapter.SpineHint3.setActive(true);
				_adapter.SpineHint3.transform.SetParent(KlondikeUtil.GetParent(_adapter, KlondikeCardType.Tableau, position.List));
				_adapter.SpineHint3.transform.localPosition = position2;
				_adapter.SpineHint3.transform.localScale = new Vector3(1, size * 100);
				var spine1 = _adapter.SpineHint3.transform.GetComponent<SkeletonAnimation>();
				spine1.timeScale = 1;
				spine1.AnimationState.ClearTrack(0);
				spine1.AnimationState.SetAnimation(0, "idle", false).Complete += (entry) =>
				{
					_adapter.SpineHint3.setActive(false);
					_adapter.SpineHint3.transform.SetParent(_adapter.Table.transform);
				};
				_adapter.SpineHint3.transform.SetParent(source.GetEffect3Transform());
				//正面纸牌移动修饰
				_adapter.SpineHint4.setActive(true);
				_adapter.SpineHint4.transform.SetParent(KlondikeUtil.GetParent(_adapter, KlondikeCardType.Tableau, position.List));
				_adapter.SpineHint4.transform.localPosition = position2;
				_adapter.SpineHint4.transform.localScale = new Vector3(0.01f, size);
				var spine2 = _adapter.SpineHint4.transform.GetComponent<SkeletonGraphic>();
				spine2.timeScale = 1;
				spine2.AnimationState.ClearTrack(0);
				spine2.AnimationState.SetAnimation(0, "idle2", false).Complete += (entry) =>
				{
					_adapter.SpineHint4.setActive(false);
					_adapter.SpineHint4.transform.SetParent(_adapter.Table.transform);
				};
				_adapter.SpineHint4.transform.SetParent(source.GetEffect4Transform());
			}
		}

		private void ShowEmptyHint(KlondikeCardPosition position)
		{
			// Plays both empty-slot effects at slot 0 of the given pile. Callers use it for empty
			// tableau or foundation destinations and to point at the stock.
			Vector3 uiPosition = KlondikeUtil.GetUiPosition(_adapter, position.Type, position.List, 0);
			//要移动的那一列没有的状态
			_adapter.SpineHint.setActive(true);
			_adapter.SpineHint.transform.position = uiPosition;
			var spine1 = _adapter.SpineHint.transform.GetComponent<SkeletonGraphic>();
			spine1.timeScale = 1;
			spine1.AnimationState.ClearTrack(0);
			spine1.AnimationState.SetAnimation(0, "idle", false).Complete += (entry) =>
			{
				_adapter.SpineHint.setActive(false);
			};
			//移动起点的那一列没有的牌
			_adapter.SpineHint2.setActive(true);
			_adapter.SpineHint2.transform.position = uiPosition;
			var spine2 = _adapter.SpineHint2.transform.GetComponent<SkeletonGraphic>();
			spine2.timeScale = 1;
			spine2.AnimationState.ClearTrack(0);
			spine2.AnimationState.SetAnimation(0, "idle2", false).Complete += (entry) =>
			{
				_adapter.SpineHint2.setActive(false);
			};
		}

		/// <summary>
		/// 查找下一个可移动节点
		/// </summary>
		/// <param name="suit"></param>
		/// <param name="num"></param>
		/// <param name="position"></param>
		/// <returns></returns>
		private bool FindTableauCard(KlondikeCardSuit suit, int num, out KlondikeCardPosition position, bool containBack = false)
		{
			// Returns the first match, scanning piles 0 to 6 from bottom to top. Face-down cards
			// are skipped unless containBack is set.
			foreach (var cardList in _tableauCards)
			{
				foreach (var card in cardList)
				{
					if (containBack || card.IsFront)
					{
						if (card.Suit == suit && card.Number == num)
						{
							position = card.Position;
							return true;
						}
					}
				}
			}
			position = default;
			return false;
		}

		private KlondikeCard GetCard(KlondikeCardPosition position)
		{
			// Returns null when the pile or slot index is past the end, so callers must check for
			// null.
			switch (position.Type)
			{
				case KlondikeCardType.Foundation:
					if (_foundationCards.Count > position.List)
					{
						var list = _foundationCards[position.List];
						if (list.Count > position.Index)
						{
							return list[position.Index];
						}
					}
					break;
				case KlondikeCardType.Stock:
					if (_stockCards.Count > position.Index)
					{
						return _stockCards[position.Index];
					}
					break;
				case KlondikeCardType.Tableau:
					if (_tableauCards.Count > position.List)
					{
						var list = _tableauCards[position.List];
						if (list.Count > position.Index)
						{
							return list[position.Index];
						}
					}
					break;
				case KlondikeCardType.Waste:
					if (_wasteCards.Count > position.Index)
					{
						return _wasteCards[position.Index];
					}
					break;
			}
			return null;
		}
		
		private bool FindMovableCard(out KlondikeCardPosition source, out KlondikeCardPosition destination, int index = 0)
		{
			// Lists the possible moves in a fixed order and returns the one numbered index,
			// counting from 0. First the top waste card, then each tableau top to a foundation
			// (piles 6 down to 0), then the lowest liftable run in each pile onto another pile.
			// Last, a card covering the next card a foundation needs is moved aside.
			int firstIndex = -1;
			//废堆检测
			if (_wasteCards.Count > 0)
			{
				KlondikeCard card = _wasteCards.getLast();
				if (GetMovableDestination(card, out var destination1))
				{
					firstIndex++;
					if (firstIndex == index)
					{
						source = card.Position;
						destination = destination1;
						return true;
					}
				}
			}
			// 所有顶牌是否可以收牌到收牌区
			for (int i = _tableauCards.Count - 1; i >= 0; --i)
			{
				SList<KlondikeCard> cardList = _tableauCards[i];
				if (cardList.Count > 0)
				{
					KlondikeCard card = cardList.getLast();
					for (int j = 0; j < _foundationCards.Count; j++)
					{
						SList<KlondikeCard> foundation = _foundationCards[j];
						// A non-ace needs a same-suit foundation one lower. An ace counts only
						// once, for the first empty foundation, and the break stops it being
						// counted again.
						if (card.Number != 1)
						{
							if (foundation.Count > 0)
							{
								KlondikeCard last = foundation.getLast();
								if (card.Suit == last.Suit && card.Number == last.Number + 1)
								{
									firstIndex++;
									if (firstIndex == index)
									{
										source = card.Position;
										destination = new KlondikeCardPosition
										{
											Type = KlondikeCardType.Foundation,
											List = j,
											Index = foundation.Count,
										};
										return true;
									}
								}
							}
						}
						else
						{
							if (foundation.Count == 0)
							{
								firstIndex++;
								if (firstIndex == index)
								{
									source = card.Position;
									destination = new KlondikeCardPosition
									{
										Type = KlondikeCardType.Foundation,
										List = j,
										Index = 0,
									};
									return true;
								}
								break;
							}
						}
					}
				}
			}
			// 所有纸牌是否可以对叠连接
			for (int i = _tableauCards.Count - 1; i >= 0; --i)
			{
				SList<KlondikeCard> cardList = _tableauCards[i];
				if (cardList.Count > 0)
				{
					for (int j = 0; j < cardList.Count; j++)
					{
						KlondikeCard card = cardList[j];
						// Scans up from the first face-up card. If the cards above it fail the run
						// test, the scan continues at the next card up. Example: [down, down, B9,
						// R8, B7] gives the run B9–R8–B7, which seeks a red 10 elsewhere.
						if (card.IsFront)
						{
							KlondikeCard lastCard = card;
							bool isFail = false;
							for (int k = j + 1; k < cardList.Count; k++)
							{
								KlondikeCard nextCard = cardList[k];
								if (IsLegalConnect(lastCard, nextCard))
								{
									lastCard = nextCard;
								}
								else
								{
									isFail = true;
									break;
								}
							}
							if (!isFail)
							{
								// A king already at the bottom of a pile gains nothing by moving,
								// so the pile is skipped.
								if (j == 0 && card.Number == 13) //自己拉开的一列，不需要移动啥
								{
									break;
								}
								for (int k = 0; k < _tableauCards.Count; k++)
								{
									if (card.Position.List != k)
									{
										SList<KlondikeCard> tableau = _tableauCards[k];
										if (card.Number != 13)
										{
											if (tableau.Count > 0)
											{
												KlondikeCard last = tableau.getLast();
												if (IsLegalConnect(last, card))
												{
													firstIndex++;
													if (firstIndex == index)
													{
														source = card.Position;
														destination = last.Position;
														destination.Index += 1;
														return true;
													}
												}
											}
										}
										else if (tableau.Count == 0)
										{
											// A king counts just one empty pile as a destination,
											// thanks to the break below.
											firstIndex++;
											if (firstIndex == index)
											{
												source = card.Position;
												destination = new KlondikeCardPosition
												{
													Type = KlondikeCardType.Tableau,
													List = k,
													Index = 0,
												};
												return true;
											}
											break;
										}
									}
								}
								// Each pile contributes only its first liftable run, whether or
								// not that run had a destination.
								break;
							}
						}
					}
				}
			}
			//最后检测收牌区是否可以放牌到tableau
			for (int i = 0; i < _foundationCards.Count; i++)
			{
				// Finds the face-up tableau card one above this foundation's top card in the same
				// suit. Then it looks for a place for the card lying directly on it, which would
				// uncover it.
				SList<KlondikeCard> cardList = _foundationCards[i];
				if (cardList.Count > 0)
				{
					KlondikeCard card = cardList.getLast();
					if (FindTableauCard(card.Suit, card.Number + 1, out KlondikeCardPosition destination1) && _tableauCards[destination1.List].Count > destination1.Index + 1)
					{
						KlondikeCard cardReal = _tableauCards[destination1.List][destination1.Index + 1];
						for (int j = 0; j < _tableauCards.Count; j++)
						{
							if (cardReal.Position.List != j)
							{
								SList<KlondikeCard> tableau = _tableauCards[j];
								if (tableau.Count > 0)
								{
									KlondikeCard last = tableau.getLast();
									if (IsLegalConnect(last, cardReal))
									{
										firstIndex++;
										if (firstIndex == index)
										{
											source = cardReal.Position;
											destination = last.Position;
											destination.Index += 1;
											return true;
										}
									}
								}
							}
						}
					}
				}
			}
			source = default(KlondikeCardPosition);
			destination = default(KlondikeCardPosition);
			return false;
		}

		/// <summary>
		/// 判断触摸位置是否在节点的宽度内（以节点中心为中心轴）
		/// </summary>
		/// <param name="position"></param>
		/// <param name="center"></param>
		/// <returns></returns>
		private static bool IsInCardWidth(Vector2 position, Vector2 center)
		{
			// The hit width is the card width divided by WIDTH_RADIO on each side of the centre.
			// The * 1f does not change the value.
			float width = KlondikeUtil.NODE_RECT_SIZE_VECTOR2.x / KlondikeUtil.WIDTH_RADIO * 1f;
			return center.x - width <= position.x && position.x <= center.x + width;
		}

		/// <summary>
		/// 判断触摸位置是否在节点的高度内（以节点中心为中心轴）
		/// </summary>
		/// <param name="position"></param>
		/// <param name="center"></param>
		/// <returns></returns>
		private static bool IsInCardHeight(Vector2 position, Vector2 center)
		{
			// Same test as IsInCardWidth, using the card height and HEIGHT_RADIO.
			float height = KlondikeUtil.NODE_RECT_SIZE_VECTOR2.y / KlondikeUtil.HEIGHT_RADIO * 1f;
			return center.y - height <= position.y && position.y <= center.y + height;
		}

		/// <summary>
		/// 抽牌
		/// </summary>
		public void DrawCard()
		{
			// Moves the top stock card to the end of the waste and keeps the table in Operating
			// until its flip animation ends. The Draw record needs no data, because Undo just pops
			// the waste. When the draw empties the stock, a dead-table check runs.
			if (!CanOperate)
			{
				return;
			}
			if (!IsReady)
			{
				return;
			}
			if (_stockCards.Count <= 0)
			{
				return;
			}
			
			SetOperateState();
			KlondikeCard card = _stockCards.pop();
			_wasteCards.add(card);
			card.SetPosition(KlondikeCardType.Waste, 0, _wasteCards.Count - 1);
			card.SetUiParent(KlondikeUtil.GetParent(_adapter, KlondikeCardType.Waste));
			card.DrawCard(SetNormalState);
			VibrationControl.play(VibrationType.LIGHT);
			Operate(true);
			_operationList.add(new KlondikeOperation
			{
				Type = KlondikeOperationType.Draw,
			});
			//把牌全部抽完，检测是否无解
			_showHintIndex = 0;
			if (_stockCards.Count == 0)
			{
				CheckNoUsefulMove();
			}
		}

		/// <summary>
		/// 回收
		/// </summary>
		public void RecycleCards()
		{
			// Allowed only when the stock is empty and the waste is not. Popping the waste end
			// reverses the order: waste [a,b,c] becomes stock [c,b,a], so a, the first card drawn,
			// is drawn first again.
			if (!CanOperate)
			{
				return;
			}
			if (!IsReady)
			{
				return;
			}

			if (_stockCards.Count > 0)
			{
				return;
			}
			if (_wasteCards.Count <= 0)
			{
				return;
			}
			
			SetOperateState();
			while (_wasteCards.Count > 0)
			{
				KlondikeCard card = _wasteCards.pop();
				_stockCards.add(card);
				card.SetPosition(KlondikeCardType.Stock, 0, _stockCards.Count - 1);
				card.SetUiParent(KlondikeUtil.GetParent(_adapter, KlondikeCardType.Stock));
				if (_wasteCards.Count > 0)
				{
					card.AntiDrawCard();
				}
				else
				{
					// Only the last card's animation reopens input.
					card.AntiDrawCard(SetNormalState);
				}
				
			}
			VibrationControl.play(VibrationType.LIGHT);
			Operate(true);
			_operationList.add(new KlondikeOperation
			{
				Type = KlondikeOperationType.Recycle,
			});
			_showHintIndex = 0;
		}

		/// <summary>
		/// 魔术棒
		/// </summary>
		/// <returns></returns>
		public bool MagicStick(bool isForce = false)
		{
			// Sends one card to a foundation. The groups are tried in order: face-down tableau
			// cards, the stock, the waste, then face-up tableau cards. Within a group, the fitting
			// card with the lowest number wins, and on a tie the first one met is kept. isForce
			// skips the state check but not IsReady.
			if (!CanOperate && !isForce)
			{
				return false;
			}

			if (!IsReady)
			{
				return false;
			}

			KlondikeCard source = null;
			KlondikeCardPosition destination = default;
			foreach (var cardList in _tableauCards)
			{
				foreach (var card in cardList)
				{
					if (!card.IsFront)
					{
						// The number comparison comes before the fit test, so a card only replaces
						// the current pick if it both fits and is lower. Example: face-down H2 and
						// S3 that both fit give H2.
						if (source == null || card.Number < source.Number)
						{
							if (CanMoveToFoundation(card, out var destination1))
							{
								source = card;
								destination = destination1;
							}
						}
					}
				}
			}
			if (source != null)
			{
				SetOperateState();
				MagicStickMove(source, destination, SetNormalState);
				return true;
			}
			
			foreach (var card in _stockCards)
			{
				if (source == null || card.Number < source.Number)
				{
					if (CanMoveToFoundation(card, out var destination1))
					{
						source = card;
						destination = destination1;
					}
				}
			}

			if (source != null)
			{
				SetOperateState();
				MagicStickMove(source, destination, SetNormalState);
				return true;
			}
			foreach (var card in _wasteCards)
			{
				if (source == null || card.Number < source.Number)
				{
					if (CanMoveToFoundation(card, out var destination1))
					{
						source = card;
						destination = destination1;
					}
				}
			}
			if (source != null)
			{
				SetOperateState();
				MagicStickMove(source, destination, SetNormalState);
				return true;
			}
			
			foreach (var cardList in _tableauCards)
			{
				foreach (var card in cardList)
				{
					if (card.IsFront)
					{
						if (source == null || card.Number < source.Number)
						{
							if (CanMoveToFoundation(card, out var destination1))
							{
								source = card;
								destination = destination1;
							}
						}
					}
				}
			}
			if (source != null)
			{
				SetOperateState();
				MagicStickMove(source, destination, SetNormalState);
				return true;
			}
			
			GMainC.audio.playSoundByID(41, true);
			
			return false;
		}

		/// <summary>
		/// 魔术棒移动特殊动画
		/// </summary>
		/// <param name="source"></param>
		/// <param name="destination"></param>
		/// <param name="callback"></param>
		private void MagicStickMove(KlondikeCard source, KlondikeCardPosition destination, System.Action callback = null)
		{
			// Lifts the card, rocks it through +angle, −angle and back over ¼, ½ and ¼ of the
			// shake time, then performs the forced move. source.Position is read only when the
			// sequence completes.
			GMainC.audio.playSoundByID(120, true);
			var sequence = DOTween.Sequence();
			sequence.Append(source.Transform.DOLocalMoveY(KlondikeUtil.MAGIC_UP_CARD_DISTANCE,
				KlondikeUtil.MAGIC_UP_CARD_TIME).SetEase(KlondikeUtil.MOVE_EASE));
			sequence.Append(source.Transform.DOLocalRotate(new Vector3(0, 0, KlondikeUtil.MAGIC_SHAKE_CARD_ANGLE),
				KlondikeUtil.MAGIC_SHAKE_CARD_TIME / 4).SetEase(KlondikeUtil.MOVE_EASE));
			sequence.Append(source.Transform.DOLocalRotate(new Vector3(0, 0, -KlondikeUtil.MAGIC_SHAKE_CARD_ANGLE),
				KlondikeUtil.MAGIC_SHAKE_CARD_TIME / 2).SetEase(KlondikeUtil.MOVE_EASE));
			sequence.Append(source.Transform.DOLocalRotate(new Vector3(0, 0, 0),
				KlondikeUtil.MAGIC_SHAKE_CARD_TIME / 4).SetEase(KlondikeUtil.MOVE_EASE));
			sequence.OnComplete(() =>
			{
				ForceMoveSingleCardPosition(source.Position, destination, false, false, false, () =>
				{
					if (callback != null)
					{
						callback();
					}
				});
			});
		}

		/// <summary>
		/// 判断卡牌是否能放置在收牌区
		/// </summary>
		/// <param name="card"></param>
		/// <param name="pos"></param>
		/// <returns></returns>
		private bool CanMoveToFoundation(KlondikeCard card, out KlondikeCardPosition pos)
		{
			// Checks only the foundation tops, not where the card lies or what covers it. The
			// first fitting foundation is returned.
			pos = default(KlondikeCardPosition);
			for (int i = 0; i < _foundationCards.Count; i++)
			{
				SList<KlondikeCard> cardList = _foundationCards[i];
				if (card.Number == 1)
				{
					if (cardList.Count == 0)
					{
						pos = new KlondikeCardPosition
						{
							Type = KlondikeCardType.Foundation,
							List = i,
							Index = 0,
						};
						return true;
					}
				}
				else if (cardList.Count > 0)
				{
					KlondikeCard last = cardList.getLast();
					if (card.Suit == last.Suit && card.Number == last.Number + 1)
					{
						pos = new KlondikeCardPosition
						{
							Type = KlondikeCardType.Foundation,
							List = i,
							Index = cardList.Count,
						};
						return true;
					}
				}
			}
			return false;
		}

		public bool Shuffle()
		{
			// Needs Normal, ready, and at least one card in the stock or waste. The backup is
			// taken before anything moves. With fewer than two face-down cards in total, it
			// returns false and nothing has changed. Face-up cards are never involved, so
			// _backCardCount stays the same.
			if (!CanOperate)
			{
				return false;
			}

			if (!IsReady)
			{
				return false;
			}
			//牌堆中无牌时提示无法洗牌
			if (_wasteCards.Count+_stockCards.Count <= 0)
			{
				HGameUI.getTips().showText(GTextEnum.Klondike_shuffle_no_stock, default, 1200);
				GMainC.audio.playSoundByID(41, true);
				return false;
			}

			//记录操作
			KlondikeTableBackup backup = Backup();

			//收集所有背面牌
			CollectAllBackCard(out SList<KlondikeCard> tableauList, out SList<KlondikeCard> stockList, out SList<KlondikeCard> backList);
			if (backList.Count <= 1)
			{
				return false;
			}
			
			GMainC.audio.playSoundByID(121, true);
			SetOperateState();

			// 废牌堆的牌收回牌堆中
			while (_wasteCards.Count > 0)
			{
				KlondikeCard card = _wasteCards.pop();
				_stockCards.add(card);
				card.SetPosition(KlondikeCardType.Stock, 0, _stockCards.Count - 1);
				card.TurnFrontToBack();
			}

			//背面的牌伸出来一个晃动
			for (int i = 0; i < backList.Count - 1; ++i)
			{
				backList[i].MoveUiPosition(KlondikeUtil.GetShufflePosition(_adapter), KlondikeUtil.SHUFFLE_MOVE_TIME);
			}

			backList.getLast().MoveUiPosition(KlondikeUtil.GetShufflePosition(_adapter), KlondikeUtil.SHUFFLE_MOVE_TIME, () =>
			{
				KlondikeCard first = backList[0];
				var firstY = first.Transform.localPosition.y;
				KlondikeCard last = backList.getLast();
				var lastY = last.Transform.localPosition.y;
				Sequence sequence = DOTween.Sequence();
				sequence.Append(first.Transform.DOLocalMoveY(firstY + KlondikeUtil.SHUFFLE_EXCHANGE_DISTANCE, KlondikeUtil.SHUFFLE_EXCHANGE_TIME / 4).SetEase(KlondikeUtil.MOVE_EASE));
				sequence.Join(last.Transform.DOLocalMoveY(lastY - KlondikeUtil.SHUFFLE_EXCHANGE_DISTANCE, KlondikeUtil.SHUFFLE_EXCHANGE_TIME / 4).SetEase(KlondikeUtil.MOVE_EASE));
				sequence.Append(first.Transform.DOLocalMoveY(firstY - KlondikeUtil.SHUFFLE_EXCHANGE_DISTANCE, KlondikeUtil.SHUFFLE_EXCHANGE_TIME / 2).SetEase(KlondikeUtil.MOVE_EASE));
				sequence.Join(last.Transform.DOLocalMoveY(lastY + KlondikeUtil.SHUFFLE_EXCHANGE_DISTANCE, KlondikeUtil.SHUFFLE_EXCHANGE_TIME / 2).SetEase(KlondikeUtil.MOVE_EASE));
				sequence.Append(first.Transform.DOLocalMoveY(firstY, KlondikeUtil.SHUFFLE_EXCHANGE_TIME / 4).SetEase(KlondikeUtil.MOVE_EASE));
				sequence.Join(last.Transform.DOLocalMoveY(lastY, KlondikeUtil.SHUFFLE_EXCHANGE_TIME / 4).SetEase(KlondikeUtil.MOVE_EASE));
				sequence.OnComplete(() =>
				{
					// 随机交换位置
					ShuffleList(stockList);
					// 最多交换牌堆数-1（tableau有几列，最多交换几次，但必须交换一次）
					var exchangeCount = MathUtils.randomRange2(1, _stockCards.Count);
					exchangeCount = System.Math.Min(exchangeCount, tableauList.Count);
					for (int i = 0; i < exchangeCount; ++i)
					{
						int index = MathUtils.randomRange(0, tableauList.Count);
				
						// SwapCards exchanges pile slots, while the helper lists keep their own
						// order. The later shuffles therefore move whichever slots those cards now
						// hold, which can again cross between stock and tableau.
						SwapCards(stockList[i], tableauList[index]);
					}

					//先把剩下的牌洗一遍
					ShuffleList(stockList);
					//再洗一遍tableau
					ShuffleList(tableauList);
					
					//一起归位
					RelocateAllCards(SetNormalState);
					//记录操作
					Operate();
					// The Shuffle entry is pushed only when the animation ends, so an Undo before
					// then cannot see it.
					_operationList.add(new KlondikeOperation{ Type = KlondikeOperationType.Shuffle, TableBackup = backup});
				});
			});
			return true;
		}
		
		/// <summary>
		/// 记录洗牌之前的备份
		/// </summary>
		/// <returns></returns>
		private KlondikeTableBackup Backup()
		{
			// Records only card ids per pile. Face state is not kept, because a shuffle changes no
			// card's face.
			var mmr = new KlondikeTableBackup();
			mmr.StockCards = new IntList();
			foreach (var card in _stockCards)
			{
				mmr.StockCards.add(card.Id);
			}
			mmr.WasteCards = new IntList();
			foreach (var card in _wasteCards)
			{
				mmr.WasteCards.add(card.Id);
			}
			mmr.FoundationCards = new SList<IntList>();
			foreach (var list in _foundationCards)
			{
				IntList idList = new IntList();
				foreach (var card in list)
				{
					idList.add(card.Id);
				}
				mmr.FoundationCards.add(idList);
			}
			mmr.TableauCards = new SList<IntList>();
			foreach (var list in _tableauCards)
			{
				IntList idList = new IntList();
				foreach (var card in list)
				{
					idList.add(card.Id);
				}
				mmr.TableauCards.add(idList);
			}
			return mmr;
		}

		/// <summary>
		/// 根据记录放回洗牌之前的数据
		/// </summary>
		/// <param name="backup"></param>
		private void ResumeBackup(KlondikeTableBackup backup)
		{
			// Needs all 52 ids in the map, and otherwise returns without changes. Waste cards are
			// turned face-up again because Shuffle turned them down. Other cards keep their face.
			if (_idCardMap == null || _idCardMap.Count != 52)
				return;
			_stockCards.clear();
			for (var i = 0; i < backup.StockCards.Count; i++)
			{
				var id = backup.StockCards[i];
				var card = _idCardMap[id];
				card.SetPosition(KlondikeCardType.Stock, 0, i);
				_stockCards.add(card);
			}
			_wasteCards.clear();
			for (var i = 0; i < backup.WasteCards.Count; i++)
			{
				var id = backup.WasteCards[i];
				var card = _idCardMap[id];
				card.SetPosition(KlondikeCardType.Waste, 0, i);
				card.TurnBackToFront();
				_wasteCards.add(card);
			}
			for (var i = 0; i < backup.FoundationCards.Count; i++)
			{
				var list = backup.FoundationCards[i];
				_foundationCards[i].clear();
				for (var j = 0; j < list.Count; j++)
				{
					var id = list[j];
					var card = _idCardMap[id];
					card.SetPosition(KlondikeCardType.Foundation, i, j);
					_foundationCards[i].add(card);
				}
			}
			for (var i = 0; i < backup.TableauCards.Count; i++)
			{
				var list = backup.TableauCards[i];
				_tableauCards[i].clear();
				for (var j = 0; j < list.Count; j++)
				{
					var id = list[j];
					var card = _idCardMap[id];
					card.SetPosition(KlondikeCardType.Tableau, i, j);
					_tableauCards[i].add(card);
				}
			}
		}
		
		/// <summary>
		/// 收集所有背面牌，返回tableau中的背面牌和剩余牌堆中的牌
		/// </summary>
		/// <returns></returns>
		private void CollectAllBackCard(out SList<KlondikeCard> tableauList, out SList<KlondikeCard> stockList, out SList<KlondikeCard> backList)
		{
			// stockList holds the stock in order, then the waste from the top down, which is the
			// order Shuffle gives them in the stock. tableauList holds the face-down tableau
			// cards. backList holds both.
			tableauList = new SList<KlondikeCard>();
			stockList = new SList<KlondikeCard>();
			backList = new SList<KlondikeCard>();

			foreach (var card in _stockCards)
			{
				stockList.add(card);
				backList.add(card);
			}

			for (int i = _wasteCards.Count - 1; i >= 0; --i)
			{
				var card = _wasteCards[i];
				stockList.add(card);
				backList.add(card);
			}

			foreach (KlondikeCard card in _tableauCards.SelectMany(list => list))
			{
				if (!card.IsFront)
				{
					tableauList.add(card);
					backList.add(card);
				}
			}
		}

		private void ShuffleList(SList<KlondikeCard> list)
		{
			// Swaps each position with a randomly chosen one, using SwapCards so that the pile
			// slots and Position change, not the list itself.
			for (int i = 0; i < list.Count; ++i)
			{
				var index = MathUtils.randomRange(0, list.Count);
				if (i != index)
				{
					SwapCards(list[i], list[index]);
				}
			}
		}

		/// <summary>
		/// 交换两牌Index和位置
		/// </summary>
		/// <param name="node1"></param>
		/// <param name="node2"></param>
		private void SwapCards(KlondikeCard node1, KlondikeCard node2)
		{
			// Both lists are fetched before the swap, because the swap changes the Position values
			// GetList reads. This works inside one pile or across piles. Only the data changes,
			// and RelocateAllCards moves the nodes.
			var list1 = GetList(node1);
			var list2 = GetList(node2);

			list1[node1.Position.Index] = node2;
			list2[node2.Position.Index] = node1;
			(node1.Position, node2.Position) = (node2.Position, node1.Position);
		}

		/// <summary>
		/// Returns null for a position type outside the four piles.
		/// </summary>
		private SList<KlondikeCard> GetList(KlondikeCard node)
		{
			switch (node.Position.Type)
			{
				case KlondikeCardType.Stock:
					return _stockCards;
				case KlondikeCardType.Waste:
					return _wasteCards;
				case KlondikeCardType.Tableau:
					return _tableauCards[node.Position.List];
				case KlondikeCardType.Foundation:
					return _foundationCards[node.Position.List];
				default:
					return null;
			}
		}

		/// <summary>
		/// Animates every card to the slot its Position names. The callback is timed by an empty
		/// DOTween sequence delayed RELOCATE_MOVE_TIME, not by the cards' own tweens.
		/// </summary>
		private void RelocateAllCards(System.Action callback = null)
		{
			foreach (KlondikeCard node in _tableauCards.SelectMany(list => list))
			{
				RelocateCard(node);
			}
			foreach (KlondikeCard node in _foundationCards.SelectMany(list => list))
			{
				RelocateCard(node);
			}
			foreach (KlondikeCard node in _wasteCards)
			{
				RelocateCard(node);
			}
			foreach (KlondikeCard node in _stockCards)
			{
				RelocateCard(node);
			}
			DOTween.Sequence().SetDelay(KlondikeUtil.RELOCATE_MOVE_TIME).OnComplete(() =>
			{
				if (callback != null)
				{
					callback();
				}
			});
		}

		private void RelocateCard(KlondikeCard node, System.Action callback = null)
		{
			// Starts the flight and sets the parent and sibling index in the same step.
			node.MoveUiPosition(KlondikeUtil.GetUiPosition(_adapter, node.Position.Type, node.Position.List, node.Position.Index),
				KlondikeUtil.RELOCATE_MOVE_TIME, callback);
			node.SetUiParent(KlondikeUtil.GetParent(_adapter, node.Position.Type, node.Position.List));
			node.SetUiIndex(node.Position.Index);
		}
		
		//纸牌洗牌道具数相关
		private readonly IntIntMap _propUseCountMap = new IntIntMap(4);
		public int GetPropState(int itemId)
		{
			if (_propUseCountMap.get(itemId) >= 3)
			{
				return 1;
			}

			return 0;
		}

		public void AddPropUseCount(int itemId)
		{
			_propUseCountMap.put(itemId, _propUseCountMap.get(itemId) + 1);
		}

		/// <summary>
		/// 开局时随机给正面牌添加建筑图标
		/// </summary>
		private void AddBuildIconOnStart()
		{
			// When the map holds more than one icon, randomInt(2) + 1 decides how many cards get
			// one, and the whole map otherwise. frontCount is the number of face-up cards not yet
			// visited. Each card is chosen when randomInt(frontCount) falls below the icons still
			// to place, and the method returns once none remain.
			if (_buildIconIdMap == null || _buildIconIdMap.Count <= 0)
			{
				return;
			}
			int iconCount = _buildIconIdMap.Count > 1 ? MathUtils.randomInt(2) + 1 : _buildIconIdMap.Count;
			int frontCount = 0;
			foreach (var cardList in _tableauCards)
			{
				foreach (var card in cardList)
				{
					if (card.IsFront)
					{
						frontCount++;
					}
				}
			}
			foreach (var cardList in _tableauCards)
			{
				foreach (var card in cardList)
				{
					if (card.IsFront)
					{
						if (MathUtils.randomInt(frontCount) < iconCount)
						{
							AddBuildIcon(card);
							iconCount--;
							if (iconCount <= 0)
							{
								return;
							}
						}
						frontCount--;
					}
				}
			}
		}

		/// <summary>
		/// 给卡牌随机添加一个建筑图标
		/// </summary>
		/// <param name="card"></param>
		private void AddBuildIcon(KlondikeCard card)
		{
			// Walks the map to the randomly chosen position, skipping empty keys without counting
			// them. The chosen icon is assigned and removed, so it is never given out again.
			if (card == null)
			{
				return;
			}
			int index = MathUtils.randomInt(_buildIconIdMap.Count);
			int i = 0;
			_buildIconIdMap.forEachS((k, v) =>
			{
				if (string.IsNullOrEmpty(k))
				{
					return;
				}
				if (i == index)
				{
					card.SetBuildIconId(k, v);
					_buildIconIdMap.remove(k);
				}
				i++;
			});
		}

		/// <summary>
		/// 翻开背面牌时检查是否添加建筑图标
		/// </summary>
		/// <param name="card"></param>
		/// <param name="restCount"></param>
		private void CheckBuildIcon(KlondikeCard card, int restCount)
		{
			// restCount is the face-down count including the card just turned. Example: 5
			// face-down cards and 2 icons left give an icon when randomInt(5) < 2.
			if (_buildIconIdMap == null || _buildIconIdMap.Count <= 0 || restCount <= 0)
			{
				return;
			}
			int count = _buildIconIdMap.Count;
			if (MathUtils.randomInt(restCount) < count)
			{
				AddBuildIcon(card);
			}
		}

		/// <summary>
		/// One scripted tableau card, written as a decimal code. Per the constructor below, the
		/// thousands part decides the back flag, the hundreds digit the suit, and the last two
		/// digits the number. Zero fields are wildcards that Random fills.
		/// </summary>
		private class LoadCardData
		{
			public int Num;
			public LoadCardSuit Suit;
			public bool IsBack;

			private LoadCardData()
			{
				Num = 0;
				Suit = LoadCardSuit.All;
				IsBack = false;
			}

			public LoadCardData(int data)
			{
				// Example: 2312 gives face-down (2312 / 1000 = 2), suit 3 (Spade) and number 12.
				// For 1105, 1105 / 1000 = 1, so the card is face-up, a Heart 5.
				IsBack = data / 1000 > 1;
				Suit = (LoadCardSuit)((data % 1000) / 100);
				Num = (data % 100);
			}

			/// <summary>
			/// Returns -1 for a wildcard. Otherwise it computes (Num − 1) + (suit − 1) × 13.
			/// Example: Spade 12 gives 11 + 2 × 13 = 37.
			/// </summary>
			public int ToId()
			{
				if (Suit < LoadCardSuit.Heart || Suit > LoadCardSuit.Club)
				{
					return -1;
				}

				if (Num <= 0)
				{
					return -1;
				}
				return (Num - 1) + ((int)(Suit - 1) * 13);
			}

			/// <summary>
			/// Inverse of ToId for 0–51. Out of range gives null.
			/// </summary>
			private static LoadCardData FromId(int id)
			{
				if (id < 0 || id > 51)
				{
					return null;
				}

				return new LoadCardData
				{
					Suit = (LoadCardSuit)(id / 13 + 1),
					Num = id % 13 + 1
				};
			}

			/// <summary>
			/// A fully fixed card keeps its value. A wildcard takes the first id in rest whose
			/// number matches (any number when Num ≤ 0) and whose suit fits the colour or suit
			/// rule. It claims that id by removing it from rest. rest comes from NewGameCardList,
			/// so the first match is random.
			/// </summary>
			public bool Random(List<int> rest)
			{
				if (Num > 0 && Suit is LoadCardSuit.Heart or LoadCardSuit.Diamond or LoadCardSuit.Spade or LoadCardSuit.Club)
				{
					return true;
				}
				foreach (var id in rest)
				{
					LoadCardData data = FromId(id);
					if (Num <= 0 || data.Num == Num)
					{
						if (Suit == LoadCardSuit.Red && data.Suit is not (LoadCardSuit.Heart or LoadCardSuit.Diamond))
						{
							continue;
						}
						if (Suit == LoadCardSuit.Black && data.Suit is not (LoadCardSuit.Spade or LoadCardSuit.Club))
						{
							continue;
						}
						if ((Suit is LoadCardSuit.Heart or LoadCardSuit.Diamond or LoadCardSuit.Spade or LoadCardSuit.Club) && data.Suit != Suit)
						{
							continue;
						}
						Num = data.Num;
						Suit = data.Suit;
						rest.Remove(id);
						return true;
					}
				}
				Ctrl.localLogError("纸牌接龙找不到满足条件的随机牌, Num: " + Num + ", Suit: " + Suit);
				return false;
			}
		}

		/// <summary>
		/// MiniGame and Normal save mementos through their own restore controls, and only Normal
		/// scales the score shown on a card. SubGame does neither.
		/// </summary>
		public enum KlondikeType
		{
			Normal,
			MiniGame,
			SubGame,
		}
		
		/// <summary>
		/// Heart to Club are 1–4, matching the code's hundreds digit. All means any suit, and Red
		/// and Black restrict only the colour.
		/// </summary>
		private enum LoadCardSuit
		{
			All,
			Heart,
			Diamond,
			Spade,
			Club,
			Red,
			Black,
		}
	}
}
