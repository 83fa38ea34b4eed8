/*
 * Serves as the singleton entry point that lazily creates one JamClearLevelMgr and forwards UI
 * loading, level entry, exit, revive and level status queries to it. OnBattleUILoaded, EnterLevel
 * and GetLevelStatue create the manager on demand, while ExitLevel and OnDestroy do nothing when
 * none exists. OnDestroy also drops the manager, so the next call builds a fresh one. The class
 * also exposes the view mode flag that jam elements read, and an online check.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Hotfix
{
	public class JamClearActivityManager : Singleton<JamClearActivityManager>
	{
		public enum PropType
		{
			Revoke = 1,
			MoveOut = 2,
			Reorder = 3,
			All = 4,
		}

		public enum ConfigElementType
		{
			None = -1,
			Empty = 1,
			Wall = 2,
			Jam = 3,
			Box = 4,
			Warehouse = 5,
			Bolt = 6,
			Lock = 7,
			Key = 8,
			MysteryMerchant = 9,
			Comb1 = 10,
			Grape = 11,
			Fence = 12,
		}

		/// <summary>
		/// Runtime element kinds. They match ConfigElementType up to Warehouse (5), but the single
		/// config Bolt becomes three runtime pieces, so Lock, Key and MysteryMerchant have
		/// different numbers in the two enums.
		/// </summary>
		public enum ElementType
		{
			None = -1,
			Empty = 1,
			Wall = 2,
			Jam = 3,
			Box = 4,
			Warehouse = 5,
			BoltHead = 6,
			BoltMiddle = 7,
			BoltTail = 8,
			Lock = 9,
			Key = 10,
			MysteryMerchant = 11,
		}

		public enum UsePropErrorCode
		{
			None = -1,                  // 没错误，可以使用
			NotEnough = 1,              // 道具不足
			NotExist = 2,               // 关卡中不存在此道具
			RevokeQueueEmpty = 3,       // 撤回队列为空
			JamMoveToGridFail = 4,      // 果酱移动到场地失败
			JamMoveToWarehouseFail = 5, // 果酱移动到仓库失败
			EliminateAreaEmpty = 6,     // 消除区为空，弹右下角通知UI
			StorageAreaFull = 7,        // 存储区已满，弹右下角通知UI
			HasJamOnMove = 8,           // 有果酱在移动中（回退动画或重排动画）
			NoJamInGround = 9,          // 场地上无果酱
			JamCountNotEqual = 10,      // 果酱生成的个数不匹配
			ReorderAnimPlaying = 11,    // 重排动画正在播放中
			UseUp = 12,                 // 道具使用次数为0
		}

		/// <summary>
		/// Values start at 1. JamClearBoltTailElement subtracts 1 to get 0 to 3, and None stays
		/// negative.
		/// </summary>
		public enum Direction
		{
			None = -1,
			Up = 1,
			Down = 2,
			Left = 3,
			Right = 4,
		}

		public JamClearLevelMgr levelManager = null;
		public bool isColorType = false;         // 测试用，是否使用果酱颜色块

		public void OnBattleUILoaded(Transform parent, Dictionary<ElementType, GameObject> archetypeMap, List<GameObject> jamList,
				List<Transform> clearAreaObjList, Transform storageAreaParent)
		{
			InitLevelMgr();
			levelManager.OnBattleUILoaded(parent, archetypeMap, jamList, clearAreaObjList, storageAreaParent);
		}

		public void EnterLevel(int level, bool isFirst)
		{
			InitLevelMgr();
			GJamClearLevelConfig config = GJamClearLevelConfig.getG(level);
			levelManager.CreateLevel(level,config, isFirst);
		}

        public void ExitLevel()
        {
            if (levelManager != null)
            {
                levelManager.ExitLevel();
            }
        }

        public void OnDestroy()
        {
            if (levelManager != null)
            {
                levelManager.Release();
                levelManager = null;
            }
        }

        public bool GetJamViewModule()
        {
            return isColorType;
        }
        
        public void ShowGiftViewByMysteryMerchant(int index, System.Action callback)
        {
        }

        /// <summary>
        /// 视频后复活
        /// </summary>
        public void ReviveGame()
        {
          levelManager.ReviveGame();
        }

        public int GetLevelStatue(int level)
        {
            InitLevelMgr();
            return levelManager.GetStatue(level);
        }
        
        private void InitLevelMgr()
        {
            if (levelManager == null)
            {
                levelManager = new JamClearLevelMgr();
                levelManager.Init();
            }
        }

        public bool CheckOnLine()
        {
            // When offline, the mini-game is quit and both the battle and defeat windows are
            // hidden in its completion callback; the result is returned either way.
            var isOnLine = HGameC.player.hsystem.checkOnline(true);
            if (!isOnLine)
            {
                HGameC.player.miniGame.QuitMiniGame(() =>
                {
                    //退出界面
                    HGameUI.jamClearBattle.hide();
                    HGameUI.miniGameDefeat.hide();
                });
            }

            return isOnLine;
        }
	}
}
