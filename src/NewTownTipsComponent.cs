/*
 * Keeps one NewTownTipsData tip per room id and forwards room-level commands to it.
 * RefreshComponent reads an id and a NewTownItemEntity from the parameter array. SetData then
 * creates the tip the first time it sees the id and attaches it to the entity's "anchor" child, or
 * to the entity itself with the global build offset. The bulk methods walk _idList from the end,
 * so removing entries during a loop skips none. The per-room forwarders index _dataMap directly,
 * so their id has to have been registered through SetData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NewTownTipsComponent : SceneTipsComponent
{
	private readonly Dictionary<int, NewTownTipsData> _dataMap = new Dictionary<int, NewTownTipsData>();
	/// <summary>
	/// Holds the keys of _dataMap in the order they were added; SetData and RemovePopItem update
	/// both collections together.
	/// </summary>
	private readonly List<int> _idList = new List<int>();

	protected override SceneTipsData CreateData()
	{
		var data = new NewTownTipsData();
		var go = CreateGameObject();
		data.transform = go.transform;
		return data;
	}

	public override void RefreshComponent()
	{
		// The array must hold the room id at index 0 and the entity at index 1; a missing or
		// shorter array is ignored.
		if (m_paramArray == null || m_paramArray.Length < 2)
		{
			return;
		}
		var id = (int) m_paramArray[0];
		var entity = m_paramArray[1] as NewTownItemEntity;
		SetData(id, entity);
	}

	private void SetData(int id, NewTownItemEntity entity)
	{
		if (entity?.transform == null)
		{
			return;
		}
		NewTownTipsData data;
		var isInited = _dataMap.ContainsKey(id);
		if (isInited)
		{
			data = _dataMap[id];
		}
		else
		{
			// New tips come from the base GetData; CreateData here builds NewTownTipsData, which
			// is the type this cast expects.
			data = (NewTownTipsData) GetData();
			_idList.Add(id);
			_dataMap.Add(id, data);
		}

		// The entity serves as anchor while data.SetData runs, and an "anchor" child replaces it
		// afterwards if present.
		data.anchorObject = entity.gameObject;
		data.SetData(id, entity);
		var anchor = entity.transform.Find("anchor");
		if (null != anchor)
		{
			data.anchorObject = anchor.gameObject;
			data.RefreshPos(Vector3.zero);
		}
		else
		{
			data.anchorObject = entity.gameObject;
			data.RefreshPos(new Vector3(GGlobal.buildItemPositionOffset[0], GGlobal.buildItemPositionOffset[1], GGlobal.buildItemPositionOffset[2]));
		}
	}

	public NewTownTipsData GetData(int id)
	{
		return _dataMap[id];
	}

	/// <summary>
	/// Each tip is hidden and returned through RemovePopItem before both collections are cleared.
	/// </summary>
	public override void Destory()
	{
		base.Destory();
		HideAllPopItems();
		_idList.Clear();
		_dataMap.Clear();
	}

	private void RemovePopItem(int id)
	{
		if (!_dataMap.ContainsKey(id))
		{
			return;
		}
		_dataMap[id].HideTip();
		RemoveCurrentData(_dataMap[id]);
		_dataMap.Remove(id);
		_idList.Remove(id);
	}

	public void HideAllPopItems()
	{
		// Walks backward because RemovePopItem removes the id from _idList during the loop.
		for (int i = _idList.Count - 1; i >= 0; i--)
		{
			var id = _idList[i];
			RemovePopItem(id);
		}
	}

	public void PlayLottery()
	{
		for (int i = _idList.Count - 1; i >= 0; i--)
		{
			var id = _idList[i];
			if (!_dataMap.ContainsKey(id))
			{
				return;
			}
			_dataMap[id].PlayLottery();
		}
	}

	public void CompleteLottery()
	{
		for (int i = _idList.Count - 1; i >= 0; i--)
		{
			var id = _idList[i];
			var isInited = _dataMap.ContainsKey(id);
			if (isInited)
			{
				_dataMap[id].CompleteLottery();
			}
		}
	}

	public void RefreshNext()
	{
		for (int i = _idList.Count - 1; i >= 0; i--)
		{
			var id = _idList[i];
			if (_dataMap.ContainsKey(id))
			{
				// Only the tip whose id matches the room returned by GetMinLockedRoom is
				// refreshed.
				var nextUnlockRoomId = HGameC.player.newTown.GetMinLockedRoom(946, false);
				if (id == nextUnlockRoomId)
				{
					_dataMap[id].Refresh();
				}
			}
		}
	}

	public void OnClickRoomLocked(int roomId)
	{
		_dataMap[roomId].OnClickRoomUnlock();
	}

	/// <summary>
	/// Reattaches the tip to the entity's "anchor" child, or to the entity with the global offset,
	/// before the tip plays its unlock effect.
	/// </summary>
	public void NewTownShowUnlockEffect(int roomId, NewTownItemEntity entity, Action callback)
	{
		var data = _dataMap[roomId];
		data.anchorObject = entity.gameObject;
		var anchor = entity.transform.Find("anchor");
		if (null != anchor)
		{
			data.anchorObject = anchor.gameObject;
			data.RefreshPos(Vector3.zero);
		}
		else
		{
			data.anchorObject = entity.gameObject;
			data.RefreshPos(new Vector3(GGlobal.buildItemPositionOffset[0], GGlobal.buildItemPositionOffset[1], GGlobal.buildItemPositionOffset[2]));
		}

		data.NewTownShowUnlockEffect(entity, callback);
	}

	public void NewTownShowGotCoinEffect(int roomId, Action callback)
	{
		_dataMap[roomId].NewTownShowGotCoinEffect(callback);
	}

	public void NewTownShowUpCoinEffect(int roomId, Action callback)
	{
		_dataMap[roomId].NewTownShowUpCoinEffect(callback);
	}

	public void ShowReward3StageMask()
	{
		_dataMap[2].ShowReward3StageMask();
	}

	public void SetAllLottery(bool isBright, int time = 0)
	{
		for (int i = _idList.Count - 1; i >= 0; i--)
		{
			var id = _idList[i];
			var isInited = _dataMap.ContainsKey(id);
			if (isInited)
			{
				_dataMap[id].SetLottery(isBright, false, time);
			}
		}
	}
	
	public void SetLottery(int roomId, bool isBright, bool isSelect)
	{
		_dataMap[roomId].SetLottery(isBright, isSelect, 0);
	}

	public void ShowLotteryResult(int roomId, Action callback)
	{
		_dataMap[roomId].ShowLotteryResult(callback);
	}

	public void StartShowLotteryResult(int roomId)
	{
		_dataMap[roomId].StartShowLotteryResult();
	}

	public Vector3 GetRewardGoldPosition(int roomId)
	{
		return _dataMap[roomId].GetRewardGoldPosition();
	}
}
