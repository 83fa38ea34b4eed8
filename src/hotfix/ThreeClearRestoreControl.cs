/*
 * Keeps a ThreeClearMemento snapshot of a game and persists it as JSON in playerSave under
 * "ThreeClearSaveKey". LoadMemento reads the snapshot back. CheckThreeClearRestore compares its
 * level with the requested one. SaveMemento first copies board, selection, operation and usage
 * data from the ThreeClearTool given to Init, then writes. SetEnterTime, SetPauseTime, SaveMemento
 * and SetDefeat dereference _memento directly, so CreateMemento or a successful LoadMemento has to
 * come first.
 */
using System;
using Newtonsoft.Json;
using ShineEngine;
using src.game.repository;

namespace hotfix
{
	public class ThreeClearRestoreControl
	{
		private bool _isRestore;

		private ThreeClearTool _threeClearTool;

		private ThreeClearMemento _memento;

		private JsonSerializerSettings _jsetting;

		private const string ThreeClearSaveKey = "ThreeClearSaveKey";

		public bool IsRestore => _isRestore;

		public void Init(ThreeClearTool threeClearTool)
		{
			_threeClearTool = threeClearTool;
		}

		public void SetRestoreState(bool isRestore)
		{
			_isRestore = isRestore;
		}

		public void RecordMementoLog(string message, Action callback = null)
		{
	        Ctrl.localLog("ThreeClearRecord--" + message);
	    }

		public void RestoreMementoLog(string message, Action callback = null)
		{
	        Ctrl.localLog("ThreeClearRestore--" + message);
	    }

		public void CreateMemento()
		{
			_memento = new ThreeClearMemento();
		}

		public ThreeClearMemento GetMemento()
		{
			return _memento;
		}

		public virtual void LoadMemento()
		{
			// Cleared first, so an empty save and a parse failure both leave no memento.
			_memento = null;
			try
			{
				string @string = HGameC.playerSave.getString("ThreeClearSaveKey");
				if (string.IsNullOrEmpty(@string))
				{
					return;
				}
				RecordMementoLog(@string);
				_memento = JsonConvert.DeserializeObject<ThreeClearMemento>(@string, GetJsonSetting());
			}
			catch (Exception ex)
			{
				Ctrl.errorLog("羊了个羊：数据解析错误，不再进行恢复!", ex.ToString());
			}
		}

		public void SetEnterTime(long gameTimer)
		{
			// State 2 is the value SetDefeat writes. Entering turns it back to 1, clears the pause
			// time and then saves.
			_memento.GameLaunchTime = gameTimer;
			if (_memento.State == 2)
			{
				_memento.State = 1;
			}
			_memento.PauseGameTime = 0L;
			SaveMemento();
		}

		public virtual void SetPauseTime(long gameTimer)
		{
			// Writes only the pause time onto the existing snapshot. Unlike SaveMemento, it does
			// not refresh the board data from the tool.
			_memento.PauseGameTime = gameTimer;
			string value = JsonConvert.SerializeObject(_memento, GetJsonSetting());
			RestoreMementoLog(value);
			HGameC.playerSave.setString("ThreeClearSaveKey", value);
		}

		public virtual void SaveMemento()
		{
			_memento.Level = _threeClearTool.GetLevel;
			_memento.OperationList = _threeClearTool.OperationList;
			_memento.SelectList = _threeClearTool.SelectList;
			_memento.GameItemDataList = _threeClearTool.GameItemDataList;
			_memento.UndoUseCount = _threeClearTool.UndoUseCount;
			_memento.PropUseCount = _threeClearTool.PropUseCount;
			string value = JsonConvert.SerializeObject(_memento, GetJsonSetting());
			RestoreMementoLog(value);
			HGameC.playerSave.setString("ThreeClearSaveKey", value);
		}

		public virtual void ClearMemento()
		{
			RecordMementoLog("清除记录快照");
			HGameC.playerSave.setString("ThreeClearSaveKey", "");
			_memento = null;
		}

		private JsonSerializerSettings GetJsonSetting()
		{
			if (_jsetting != null)
			{
				return _jsetting;
			}
			// Built on first use and cached. Default and null values are left out of the JSON, so
			// they read back as defaults.
			JsonSerializerSettings result = new JsonSerializerSettings
			{
				DefaultValueHandling = DefaultValueHandling.Ignore,
				NullValueHandling = NullValueHandling.Ignore
			};
			_jsetting = result;
			return result;
		}

		public int CheckThreeClearRestore(int level)
		{
			// Returns 1 for a saved game of this level whose State is not 2, 2 for one whose State
			// is 2, and 0 otherwise. A memento for another level is erased; for example, a save
			// for level 5 checked against level 6 returns 0 and clears the save.
			if (GetMemento() != null && GetMemento().Level == level)
			{
				if (GetMemento().State != 2)
				{
					return 1;
				}
				return 2;
			}
			if (GetMemento() != null)
			{
				ClearMemento();
			}
			return 0;
		}

		public void SetDefeat()
		{
			_memento.State = 2;
			SaveMemento();
		}
	}
}
