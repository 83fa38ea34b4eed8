/*
 * Saves and restores a block puzzle snapshot as JSON in player save under one fixed key.
 * SetMapInfo creates or updates the in-memory memento from live game state and writes it to save
 * on every call. LoadMemento reads the memento back, and CheckBlockRestore decides whether it
 * matches the requested function and level. ClearMemento erases both the saved string and the
 * memento. Default and null values are left out of the JSON.
 */
using Newtonsoft.Json;
using ShineEngine;
using System;
using System.Collections.Generic;


namespace hotfix
{
	public class TBlockRestoreControl
	{
		/** --方块存储Key */
		private const string BlockSaveKey = "BlockSaveKey";
		/** --Json相关设置 */
		private JsonSerializerSettings _setting;
		/** 方块保存对象 */
		private BlockMemento _memento;

		/** --创建快照 */
		public void CreateMemento()
		{
			// Replaces any current memento with an empty one without writing anything to save.
			_memento = new BlockMemento();
		}

		/** --获取备忘录 */
		public BlockMemento GetMemento()
		{
			return _memento;
		}

		/** --加载检测存储信息是否可读取 */
		public void LoadMemento()
		{
			// Cleared first, so an empty save and a parse failure both leave no memento.
			_memento = null;

			string blockInfo;
			try
			{
				//取记录
				blockInfo = HGameC.playerSave.getString(BlockSaveKey);
				if (string.IsNullOrEmpty(blockInfo)) return;

				Ctrl.localLog("TBlockRecord--" + blockInfo);
				_memento = JsonConvert.DeserializeObject<BlockMemento>(blockInfo, GetJsonSetting());
			}
			catch (Exception xe)
			{
				// The exception is logged and swallowed; the saved string is left in place.
				Ctrl.errorLog("block：数据解析错误，不再进行恢复!", xe.ToString());
			}
		}

		/** --检测快照 */
		public TBlockDefine.GameState CheckBlockRestore(int functionId, int level)
		{
			// A memento for the same function and level means a game to resume: gameState 4 maps
			// to failed and any other state to playing. A memento for a different game is erased
			// from save, and with no memento the result is none.
			if (GetMemento() != null && GetMemento().functionId == functionId && GetMemento().level == level)
			{
				if (GetMemento().gameState == 4)
				{
					return TBlockDefine.GameState.failed;
				}
				return TBlockDefine.GameState.playing;
			}
			else if (GetMemento() != null)
			{
				ClearMemento();
			}
			return TBlockDefine.GameState.none;
		}

		/** --设置信息 */
		public void SetMapInfo(int functionId,//功能类型
			int levelId,//关卡ID
			int gameState,//游戏状态
			int score,//得分
			List<int> stone,//石头
			List<TBlockItem> tableMapItem,//地图背包方块
			Dictionary<int, Dictionary<int, TBlockGridCell>> mapGrid,//地图格子
			int roundCount,//总轮次
			Dictionary<int, int> propUseCount//道具使用次数
		)
		{
			//根据类型存储	
			string mapInfo = GetMapInfo(mapGrid);
			// Both conversions run before the memento is touched. stone and propUseCount are
			// stored by reference, not copied.
			var blocks = GetBlocks(tableMapItem);

			if (_memento == null)
			{
				_memento = new BlockMemento();
			}

			_memento.functionId = functionId;
			_memento.level = levelId;
			_memento.gameState = gameState;
			_memento.score = score;
			_memento.mapInfo = mapInfo;
			_memento.roundCount = roundCount;
			_memento.stone = stone;
			_memento.blocks = blocks;
			_memento.PropUseCount = propUseCount;

			string saveString = JsonConvert.SerializeObject(_memento, GetJsonSetting());
			Ctrl.localLog("TBlockRestore--" + saveString);
			HGameC.playerSave.setString(BlockSaveKey, saveString);
		}

		/// <summary>
		/// Flattens the grid into comma-separated item types, with i over MapWidth outside and j
		/// over MapHeight inside. E.g. mapGrid[0] = {1, 0} and mapGrid[1] = {2, 3} give "1,0,2,3".
		/// Every index pair within width and height must exist in mapGrid.
		/// </summary>
		private string GetMapInfo(Dictionary<int, Dictionary<int, TBlockGridCell>> mapGrid)
		{
			string mapInfo = "";
			for (int i = 0; i < TBlockDefine.MapWidth; i++)
			{
				for (int j = 0; j < TBlockDefine.MapHeight; j++)
				{
					TBlockGridCell cell = mapGrid[i][j];
					if (mapInfo != "")
					{
						mapInfo += "," + cell.itemType;
					}
					else
					{
						mapInfo = cell.itemType + "";
					}
				}
			}
			return mapInfo;
		}

		/// <summary>
		/// Copies each block's saved fields into a serializable record in the same order; an empty
		/// list gives an empty list.
		/// </summary>
		private List<BlockSetMapInfoData> GetBlocks(List<TBlockItem> tableMapItem)
		{
			List<BlockSetMapInfoData> blocks = new List<BlockSetMapInfoData>();
			for (int k = 0; k < tableMapItem.Count; k++)
			{
				TBlockItem item = tableMapItem[k];
				BlockSetMapInfoData data = new BlockSetMapInfoData
				{
					id = item.data.id,
					isActive = item.isActive(),
					roteType = item.roteType,
					stoneType = item.data.stoneType,
					stoneIndex = item.stoneIndex,
					blockType = item.data.blockType
				};
				blocks.Add(data);
			}
			return blocks;
		}



		/** --销毁快照 */
		public void ClearMemento()
		{
			Ctrl.localLog("TBlockRecord--清除记录快照");
			// LoadMemento treats an empty string as no save, so this write makes later loads find
			// nothing.
			HGameC.playerSave.setString(BlockSaveKey, "");
			_memento = null;
		}

		/** --获取Json配置 */
		private JsonSerializerSettings GetJsonSetting()
		{
			// Built once and then reused for both serialization and deserialization.
			if (_setting != null) return _setting;
			JsonSerializerSettings setting = new JsonSerializerSettings
			{
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore,
			};
			return _setting = setting;
		}
	}

	//备忘录内容
	[Serializable]
	public class BlockMemento
	{
		public int functionId;//类型ID
		public int level;//关卡ID
		/// <summary>
		/// CheckBlockRestore reads 4 as failed and any other value as playing.
		/// </summary>
		public int gameState;//游戏状态
		public int score;//得分
		public string mapInfo;//地图
		public int roundCount;//总轮次
		public List<int> stone;        //石头放置信息
		public List<BlockSetMapInfoData> blocks;//方块信息
		public Dictionary<int, int> PropUseCount;//道具数量
	}

	[Serializable]
	public class BlockSetMapInfoData
	{
		public int id;
		public bool isActive;
		public int roteType;
		public int stoneType;
		public int stoneIndex;//石头装载的gird索引
		public int blockType;
	}

}
